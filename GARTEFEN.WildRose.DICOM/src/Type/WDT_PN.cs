/*
 * Splits a person name into five optional components and rebuilds it with caret separators; only
 * the text before the first '=' is read.
 */
namespace GARTEFEN.WildRose.DICOM.Type;

/// <summary>
/// Person Name: Family^Given^Middle^Prefix^Suffix (the alphabetic group; ideographic and phonetic groups after '='
/// are dropped).
/// </summary>
public class WDT_PN : WD_Type<WDT_PN>
{
    public string? LastName { get; set; }
    public string? FirstName { get; set; }
    public string? MiddleName { get; set; }
    public string? Prefix { get; set; }
    public string? Suffix { get; set; }

    public override void SetEmpty() => LastName = FirstName = MiddleName = Prefix = Suffix = null;

    /// <summary>
    /// Only trailing empty components are trimmed, so components A, null, C give A^^C and keep the
    /// inner caret.
    /// </summary>
    public override string ToDicomString() => $"{LastName}^{FirstName}^{MiddleName}^{Prefix}^{Suffix}".TrimEnd('^');

    protected override void FromDicomString(string dicomString)
    {
        var text = dicomString?.Split('=')[0].Trim();
        if (string.IsNullOrEmpty(text))
        {
            SetEmpty();
            return;
        }
        if (text!.Length > 64)
        {
            throw new ArgumentException("DICOM PN component group must be 64 characters or less.");
        }
        var parts = text.Split('^');
        if (parts.Length > 5)
        {
            throw new ArgumentException($"DICOM PN has more than 5 components: {dicomString}");
        }
        // Missing or blank components become null, so A^^B sets LastName A, leaves FirstName null
        // and sets MiddleName B.
        string? Part(int i) => i < parts.Length && parts[i].Trim().Length > 0 ? parts[i].Trim() : null;
        LastName = Part(0);
        FirstName = Part(1);
        MiddleName = Part(2);
        Prefix = Part(3);
        Suffix = Part(4);
    }
}
