using GARTEFEN.WildRose.WClass;

namespace GARTEFEN.WildRose.DICOM.Type;

/// <summary>
/// Base of the DICOM value types: each type parses and renders its own DICOM string form.
/// </summary>
public abstract class WD_Type<T> : IWD_Type where T : WD_Type<T>, new()
{
    /// <summary>
    /// The value in its DICOM string form.
    /// </summary>
    public virtual string Value { get => ToDicomString(); set => ParseDicomString(value); }

    public virtual bool IsEmpty => string.IsNullOrEmpty(ToDicomString());

    public abstract void SetEmpty();

    public abstract string ToDicomString();

    public virtual object ToDicomObject() => ToDicomString();

    /// <summary>
    /// Invalid input throws; a null or blank string leaves the value empty.
    /// </summary>
    public void ParseDicomString(string dicomString) => FromDicomString(dicomString);

    protected abstract void FromDicomString(string dicomString);

    /// <summary>
    /// Parses a DICOM string into a new value; on failure the value is null and the result holds the error.
    /// </summary>
    public static WC_Result Create(string dicomString, out T? value)
    {
        value = new T();
        try
        {
            value.ParseDicomString(dicomString);
            return WC_Result.Ok();
        }
        catch (Exception ex)
        {
            value = null;
            return WC_Result.Fail(ex);
        }
    }

    public override string ToString() => ToDicomString();
}

/// <summary>
/// Text value types: the text is kept as given (trimmed), each backslash-separated value at most MaxLength
/// characters and accepted by Check. Single-valued text (ST, LT) keeps backslashes and leading spaces.
/// </summary>
public abstract class WD_TextType<T> : WD_Type<T> where T : WD_TextType<T>, new()
{
    protected abstract int MaxLength { get; }
    protected virtual bool MultiValue => true;
    protected virtual void Check(string value) { }

    public string? Text { get; private set; }

    public override void SetEmpty() => Text = null;

    public override string ToDicomString() => Text ?? string.Empty;

    protected override void FromDicomString(string dicomString)
    {
        var text = MultiValue ? dicomString?.Trim() : dicomString?.TrimEnd();
        if (string.IsNullOrEmpty(text))
        {
            SetEmpty();
            return;
        }

        foreach (var part in MultiValue ? text!.Split('\\') : [text!])
        {
            if (part.Length > MaxLength)
            {
                throw new ArgumentException($"DICOM {typeof(T).Name.Substring(4)} value must be {MaxLength} characters or less.");
            }
            Check(MultiValue ? part.Trim() : part);
        }
        Text = text;
    }
}
