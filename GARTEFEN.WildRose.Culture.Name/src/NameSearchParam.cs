/*
 * One search criterion: which name part to compare, a value, and an IsLike flag set by each
 * translator.
 */
namespace GARTEFEN.WildRose.Culture.Name
{
    public enum EDWC_NamePart
    {
        Prefix,
        First,
        Middle,
        Last,
        Suffix,
        /// <summary>
        /// Used by the Korean translator for unsplit text.
        /// </summary>
        LastFirst,
    }
    public class DWC_NameSearchParam
    {
        public DWC_NameSearchParam(EDWC_NamePart part, bool isLike, string value)
        {
            Part = part;
            IsLike = isLike;
            Value = value;
        }

        public EDWC_NamePart Part { get; }
        public bool IsLike { get; }
        public string Value { get; }
    }
}
