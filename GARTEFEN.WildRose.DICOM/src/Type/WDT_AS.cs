using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;

namespace GARTEFEN.WildRose.DICOM.Type;

/// <summary>
/// Age String (nnnD, nnnW, nnnM or nnnY). Value holds the number, Unit the unit.
/// </summary>
public class WDT_AS : WD_Type<WDT_AS>
{
    int? _Number;

    public override string Value
    {
        get => _Number?.ToString() ?? string.Empty;
        set => _Number = int.TryParse(value, out var n) && n is >= 0 and <= 999 ? n : null;
    }

    public EW_AgeUnit Unit { get; set; }

    /// <summary>
    /// From a number and a DICOM unit code (Y, M, W, D); a number that is missing or out of 0-999 gives an empty value.
    /// </summary>
    public static WDT_AS FromString(string? value, string? unit) => new() { Value = value?.Trim() ?? string.Empty, Unit = default(EW_AgeUnit).FromDicom(unit) };

    public override void SetEmpty() => _Number = null;

    public override string ToDicomString() => _Number is int n ? $"{n:D3}{Unit.ToDicom()}" : string.Empty;

    protected override void FromDicomString(string dicomString)
    {
        var text = dicomString?.Trim();
        if (string.IsNullOrEmpty(text))
        {
            SetEmpty();
            return;
        }
        if (!System.Text.RegularExpressions.Regex.IsMatch(text, @"^\d{3}[DWMY]$"))
        {
            throw new FormatException($"Invalid DICOM age string: {dicomString}");
        }
        _Number = int.Parse(text!.Substring(0, 3));
        Unit = Unit.FromDicom(text.Substring(3));
    }
}
