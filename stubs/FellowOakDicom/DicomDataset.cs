// Stand-in for fo-dicom's DicomDataset, DicomItem, DicomElement, DicomOtherWord and DicomSequence (fo-dicom is not
// served here): a tag-ordered set of elements whose values are kept in their little-endian encoded form.
using System.Collections;
using System.Globalization;
using System.Text;

namespace FellowOakDicom;

public abstract class DicomItem
{
    protected DicomItem(DicomTag tag, DicomVR vr) { Tag = tag; ValueRepresentation = vr; }
    public DicomTag Tag { get; }
    public DicomVR ValueRepresentation { get; }
}

public class DicomElement : DicomItem
{
    internal static readonly Encoding Text = Encoding.UTF8;

    /// <summary>The value bytes as stored in the file, padded to an even length.</summary>
    internal byte[] Buffer { get; }

    internal DicomElement(DicomTag tag, DicomVR vr, byte[] buffer) : base(tag, vr) { Buffer = buffer; }

    /// <summary>Number of values: the backslash-separated parts of a string, or the binary values.</summary>
    public int Count => ValueRepresentation.IsString ? Strings().Length
        : Buffer.Length / Math.Max(1, ValueRepresentation.ValueSize);

    string[] Strings()
    {
        string s = Text.GetString(Buffer).TrimEnd('\0', ' ');
        if (s.Length == 0) return [];
        // LT, ST and UT hold one free text value that may contain backslashes.
        return ValueRepresentation == DicomVR.LT || ValueRepresentation == DicomVR.ST || ValueRepresentation == DicomVR.UT
            ? [s] : s.Split('\\').Select(p => p.Trim(' ', '\0')).ToArray();
    }

    object[] Numbers()
    {
        var vr = ValueRepresentation;
        int size = vr.ValueSize, n = size == 0 ? 0 : Buffer.Length / size;
        var values = new object[n];
        for (int i = 0; i < n; i++)
        {
            int o = i * size;
            values[i] = vr.Code switch
            {
                "US" or "OW" => BitConverter.ToUInt16(Buffer, o),
                "SS" => BitConverter.ToInt16(Buffer, o),
                "UL" or "OL" => BitConverter.ToUInt32(Buffer, o),
                "SL" => BitConverter.ToInt32(Buffer, o),
                "FL" or "OF" => BitConverter.ToSingle(Buffer, o),
                "FD" or "OD" => BitConverter.ToDouble(Buffer, o),
                "AT" => (uint)(BitConverter.ToUInt16(Buffer, o) << 16 | BitConverter.ToUInt16(Buffer, o + 2)),
                _ => (object)Buffer[o],
            };
        }
        return vr.ValueSize == 0 ? Buffer.Cast<object>().ToArray() : values;
    }

    internal T[] Get<T>()
    {
        object[] raw = ValueRepresentation.IsString ? Strings() : Numbers();
        return raw.Select(v => (T)Convert(v, typeof(T))).ToArray();
    }

    static object Convert(object v, System.Type t)
    {
        if (t == typeof(string) || t == typeof(object)) return v is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : v.ToString()!;
        return System.Convert.ChangeType(v, Nullable.GetUnderlyingType(t) ?? t, CultureInfo.InvariantCulture);
    }

    /// <summary>Encodes values for the given VR; strings given for a binary VR are parsed, split at backslashes.</summary>
    internal static DicomElement Create<T>(DicomTag tag, DicomVR vr, T[] values)
    {
        if (vr.IsString)
        {
            string text = string.Join("\\", values.Select(v => (string)Convert(v!, typeof(string))));
            var bytes = Text.GetBytes(text);
            return new DicomElement(tag, vr, Pad(bytes, vr == DicomVR.UI ? (byte)0 : (byte)' '));
        }
        if (values is byte[] b) return new DicomElement(tag, vr, Pad(b, 0));
        var items = values.SelectMany(v => v is string s ? s.Split(['\\'], StringSplitOptions.RemoveEmptyEntries).Cast<object>() : [v!]);
        using var ms = new MemoryStream();
        using var w = new BinaryWriter(ms);
        foreach (var v in items)
        {
            switch (vr.Code)
            {
                case "US": case "OW": w.Write((ushort)Convert(v, typeof(ushort))); break;
                case "SS": w.Write((short)Convert(v, typeof(short))); break;
                case "UL": case "OL": w.Write((uint)Convert(v, typeof(uint))); break;
                case "SL": w.Write((int)Convert(v, typeof(int))); break;
                case "FL": case "OF": w.Write((float)Convert(v, typeof(float))); break;
                case "FD": case "OD": w.Write((double)Convert(v, typeof(double))); break;
                default: w.Write((byte)Convert(v, typeof(byte))); break;
            }
        }
        w.Flush();
        return new DicomElement(tag, vr, Pad(ms.ToArray(), 0));
    }

    static byte[] Pad(byte[] data, byte pad)
    {
        if (data.Length % 2 == 0) return data;
        var padded = new byte[data.Length + 1];
        Array.Copy(data, padded, data.Length);
        padded[data.Length] = pad;
        return padded;
    }
}

public class DicomOtherWord : DicomElement
{
    public DicomOtherWord(DicomTag tag, params ushort[] values) : base(tag, DicomVR.OW, Create(tag, DicomVR.OW, values).Buffer) { }
}

public class DicomSequence : DicomItem
{
    public DicomSequence(DicomTag tag, params DicomDataset[] items) : base(tag, DicomVR.SQ) { Items = new List<DicomDataset>(items); }
    public List<DicomDataset> Items { get; }
}

/// <summary>Encapsulated (compressed) pixel data: one fragment per frame, written with an empty offset table.</summary>
public class DicomFragmentSequence : DicomItem
{
    internal DicomFragmentSequence(DicomTag tag, DicomVR vr) : base(tag, vr) { }
    internal List<byte[]> Fragments { get; } = new();
}

public class DicomDataset : IEnumerable<DicomItem>
{
    readonly SortedDictionary<DicomTag, DicomItem> _Items = new();

    public DicomDataset() { }
    public DicomDataset(DicomTransferSyntax syntax) { InternalTransferSyntax = syntax; }

    /// <summary>The transfer syntax the dataset is encoded in (explicit VR little endian unless given).</summary>
    public DicomTransferSyntax InternalTransferSyntax { get; internal set; } = DicomTransferSyntax.ExplicitVRLittleEndian;

    public bool Contains(DicomTag tag) => _Items.ContainsKey(tag);

    public DicomDataset Add(DicomItem item)
    {
        if (_Items.ContainsKey(item.Tag)) throw new InvalidOperationException($"Tag {item.Tag} already exists in the dataset.");
        _Items[item.Tag] = item;
        return this;
    }

    public DicomDataset AddOrUpdate(DicomItem item) { _Items[item.Tag] = item; return this; }

    /// <summary>Sets the values of a tag, encoded with the VR the dictionary gives the tag.</summary>
    public DicomDataset AddOrUpdate<T>(DicomTag tag, params T[] values)
    {
        var vrs = tag.DictionaryEntry?.ValueRepresentations
            ?? throw new InvalidOperationException($"Tag {tag} has no known VR.");
        var vr = vrs.Length > 1 && typeof(T) == typeof(byte) ? DicomVR.OB : vrs[0];
        _Items[tag] = DicomElement.Create(tag, vr, values ?? []);
        return this;
    }

    public void Remove(DicomTag tag) => _Items.Remove(tag);

    internal DicomItem? GetItem(DicomTag tag) => _Items.TryGetValue(tag, out var item) ? item : null;

    public DicomSequence GetSequence(DicomTag tag)
        => TryGetSequence(tag, out var seq) ? seq : throw new InvalidOperationException($"Tag {tag} is not a sequence in the dataset.");

    public bool TryGetSequence(DicomTag tag, out DicomSequence sequence)
    {
        sequence = (GetItem(tag) as DicomSequence)!;
        return sequence != null;
    }

    public bool TryGetValues<T>(DicomTag tag, out T[] values)
    {
        values = null!;
        if (GetItem(tag) is not DicomElement el) return false;
        try { values = el.Get<T>(); return true; }
        catch (Exception) { return false; }
    }

    /// <summary>The first value of the tag; fails when the tag is absent, empty or not convertible.</summary>
    public bool TryGetSingleValue<T>(DicomTag tag, out T value)
    {
        value = default!;
        if (!TryGetValues<T>(tag, out var values) || values.Length == 0) return false;
        value = values[0];
        return true;
    }

    public T GetSingleValue<T>(DicomTag tag)
        => TryGetSingleValue<T>(tag, out var value) ? value : throw new InvalidOperationException($"Tag {tag} has no value of type {typeof(T).Name}.");

    public T GetSingleValueOrDefault<T>(DicomTag tag, T defaultValue)
        => TryGetSingleValue<T>(tag, out var value) ? value : defaultValue;

    /// <summary>The value at index; defaultValue when the tag is absent, has fewer values or is not convertible.</summary>
    public T GetValueOrDefault<T>(DicomTag tag, int index, T defaultValue)
        => TryGetValues<T>(tag, out var values) && index < values.Length ? values[index] : defaultValue;

    public IEnumerator<DicomItem> GetEnumerator() => _Items.Values.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
