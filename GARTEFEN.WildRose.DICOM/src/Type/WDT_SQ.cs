using FellowOakDicom;
using GARTEFEN.WildRose.DICOM.Entity;

namespace GARTEFEN.WildRose.DICOM.Type;

/// <summary>
/// Sequence of items; it has no string form, so Value is always empty.
/// </summary>
public class WDT_SQ : WD_Type<WDT_SQ>
{
    public List<WD_SQItem> Items { get; } = new();

    public override bool IsEmpty => Items.Count == 0;

    /// <summary>
    /// Appends the given item, or a new empty one when null, and returns it.
    /// </summary>
    public WD_SQItem AddNewItem(WD_SQItem? item)
    {
        item ??= new WD_SQItem();
        Items.Add(item);
        return item;
    }

    /// <summary>
    /// The first entity with the tag among the items' own entities (nested sequences are not searched), or null.
    /// </summary>
    public IWD_Entity? GetEntity(DicomTag tag) => Items.SelectMany(i => i.Entities).FirstOrDefault(e => e.Tag == tag);

    public override void SetEmpty() => Items.Clear();

    public override string ToDicomString() => string.Empty;

    protected override void FromDicomString(string dicomString)
    {
        if (!string.IsNullOrEmpty(dicomString))
        {
            throw new NotSupportedException("A DICOM sequence has no string form.");
        }
        SetEmpty();
    }
}
