/*
 * Pairs a DICOM tag with a typed value object and converts between that object and DICOM strings,
 * resetting the value to empty when parsing throws. The factory picks the value type from a tag's
 * value representation code, so callers can build an entity for a tag without naming its type.
 */
using GARTEFEN.WildRose.DICOM.Type;
using GARTEFEN.WildRose.WClass;
using FellowOakDicom;

namespace GARTEFEN.WildRose.DICOM.Entity
{
    public class WD_Entity<TValue> : IWD_Entity where TValue : class, IWD_Type, new()
    {
        public DicomTag Tag { get; }
        public TValue Value { get; set; }
        IWD_Type IWD_Entity.Value => Value;

        /// <summary>
        /// Sequences count as set when they hold at least one item; every other type counts as set
        /// when its Value string is non-empty, and a null Value object counts as unset.
        /// </summary>
        public bool HasValue => Value is WDT_SQ seq
            ? seq.Items.Count > 0
            : !string.IsNullOrEmpty(Value?.Value);

        #region Constructor

        public WD_Entity(DicomTag tag, TValue val) { Tag = tag; Value = val; }
        public WD_Entity(DicomTag tag, string? val = null)
        {
            Tag = tag;
            Value = new TValue();
            if (!string.IsNullOrEmpty(val))
            {
                try { if (!string.IsNullOrEmpty(val)) Value.ParseDicomString(val); }
                catch { Value.SetEmpty(); }
            }
        }

        #endregion

        #region Public Method

        public void SetValue(string dicomString)
        {
            // A string that fails to parse, here or in the string constructor, ends in SetEmpty on
            // the current Value instead of an exception reaching the caller.
            try { Value.ParseDicomString(dicomString); }
            catch { Value.SetEmpty(); }
        }

        public string GetValue() => Value.ToDicomString() ?? string.Empty;

        #endregion
    }

    public static class WD_EntityFactory
    {
        public static WD_Entity<WDT_SQ> CreateSequence(DicomTag tag) => new WD_Entity<WDT_SQ>(tag);

        public static IWD_Entity? CreateEntity(DicomTag tag)
        {
            // Only the first dictionary VR is used, so a tag listed with several VRs gets the type
            // of the first one; no VR gives null.
            var vr = tag.DictionaryEntry?.ValueRepresentations?.FirstOrDefault();
            if (vr is null) return null;

            return CreateEntity(tag, vr);
        }

        /// <summary>
        /// VR codes outside this list, such as OB or UN, give null, so callers must handle a null
        /// entity.
        /// </summary>
        public static IWD_Entity? CreateEntity(DicomTag tag, DicomVR vr) => vr.Code switch
        {
            "AE" => new WD_Entity<WDT_AE>(tag),
            "AS" => new WD_Entity<WDT_AS>(tag),
            "CS" => new WD_Entity<WDT_CS>(tag),
            "DA" => new WD_Entity<WDT_DA>(tag),
            "DT" => new WD_Entity<WDT_DT>(tag),
            "LO" => new WD_Entity<WDT_LO>(tag),
            "LT" => new WD_Entity<WDT_LT>(tag),
            "PN" => new WD_Entity<WDT_PN>(tag),
            "SH" => new WD_Entity<WDT_SH>(tag),
            "ST" => new WD_Entity<WDT_ST>(tag),
            "TM" => new WD_Entity<WDT_TM>(tag),
            "UI" => new WD_Entity<WDT_UI>(tag),
            "DS" => new WD_Entity<WDT_DS>(tag),
            "IS" => new WD_Entity<WDT_IS>(tag),
            "UL" => new WD_Entity<WDT_UL>(tag),
            "US" => new WD_Entity<WDT_US>(tag),
            "SQ" => new WD_Entity<WDT_SQ>(tag),
            _ => null,
        };
    }
}
