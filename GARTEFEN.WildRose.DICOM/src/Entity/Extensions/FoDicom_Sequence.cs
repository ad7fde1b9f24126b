/*
 * Converts DICOM sequences between fo-dicom DicomSequence items and the WDT_SQ model, recursing
 * into nested sequences in both directions. Reading builds one WD_SQItem per dataset item. Each
 * nested sequence becomes a WD_Entity<WDT_SQ>, and each element that has values becomes an entity
 * made by the factory. Writing walks the same shape back into new DicomDatasets.
 */
using FellowOakDicom;
using GARTEFEN.WildRose.DICOM.Type;

namespace GARTEFEN.WildRose.DICOM.Entity.Extensions;

public static class FoDicom_Sequence
{
    public static WDT_SQ ReadSequence(this DicomDataset ds, DicomTag tag)
    {
        var sq = new WDT_SQ();

        // Always returns a WDT_SQ and never null, so callers can assign the result directly; a
        // missing dataset, an absent tag or zero items give an empty one.
        if (ds == null || !ds.Contains(tag)) { return sq; }

        var seq = ds.GetSequence(tag);
        if (seq is null || seq.Items.Count == 0) { return sq; }

        foreach (var item in seq.Items)
        {
            var wdItem = new WD_SQItem();

            foreach (var citem in item)
            {
                if (citem is DicomSequence nested)
                {
                    // Recurses on the item's own dataset, so sequences nested at any depth are
                    // read the same way.
                    var nestedSq = item.ReadSequence(nested.Tag);
                    var nestedWD = new WD_Entity<WDT_SQ>(nested.Tag)
                    {
                        Value = nestedSq
                    };
                    wdItem.Entities.Add(nestedWD);
                }
                else if (citem is DicomElement el && el.Count > 0)
                {
                    var wd_Element = WD_EntityFactory.CreateEntity(el.Tag, el.ValueRepresentation);
                    if (wd_Element != null)
                    {
                        // Only the value at index 0 is read, so a multi-valued element keeps just
                        // its first value; elements the factory returns null for are skipped.
                        var elementValue = item.GetValueOrDefault(el.Tag, 0, string.Empty);
                        wd_Element.SetValue(elementValue);

                        wdItem.Entities.Add(wd_Element);
                    }
                }
            }

            // Empty items are dropped, so the model may hold fewer items than the source sequence.
            if (!wdItem.IsEmpty)
                sq.Items.Add(wdItem);
        }

        return sq;
    }

    public static void WriteSequence(this DicomDataset ds, DicomTag tag, WDT_SQ sq, bool removeWhenEmpty = true)
    {
        ArgumentNullException.ThrowIfNull(ds);

        if (sq == null || sq.IsEmpty)
        {
            // Removing the tag keeps an earlier sequence from surviving in the dataset after the
            // model was emptied; pass false to leave it in place.
            if (removeWhenEmpty && ds.Contains(tag))
            {
                ds.Remove(tag);
            }
            return;
        }

        var seq = BuildSequence(tag, sq);
        ds.AddOrUpdate(seq);
    }

    private static DicomSequence BuildSequence(DicomTag tag, WDT_SQ sq)
    {
        var seq = new DicomSequence(tag);
        foreach (var wdItem in sq.Items)
        {
            var ds = BuildSequenceDataset(wdItem);
            seq.Items.Add(ds);
        }
        return seq;
    }

    private static DicomDataset BuildSequenceDataset(WD_SQItem item)
    {
        var ds = new DicomDataset();
        foreach (var e in item.Entities)
        {
            // A nested sequence with no items falls through to the generic string path below.
            if (e is WD_Entity<WDT_SQ> nestedSq && !nestedSq.Value.IsEmpty)
            {
                var nestedSeq = BuildSequence(nestedSq.Tag, nestedSq.Value);
                ds.Add(nestedSeq);
                continue;
            }
            
            // generic mapping
            var dicomString = e.GetValue();
            if (!string.IsNullOrEmpty(dicomString))
            {
                ds.AddOrUpdate(e.Tag, new string[] { dicomString });
            }
        }
        return ds;
    }
}
