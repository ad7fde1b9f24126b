// Stand-in for fo-dicom's DicomFile, DicomFileMetaInformation, DicomTransferSyntax and DicomUID (fo-dicom is not
// served here): reads and writes DICOM Part-10 files (preamble, "DICM", group 2 meta header in explicit VR little
// endian, then the dataset in explicit VR little endian; implicit VR little endian is read as well).
using System.Text;

namespace FellowOakDicom;

/// <summary>
/// Open checks for "DICM" at offset 128, reads the group 2 header, then reads the rest with the VR
/// rule of the transfer syntax that header names. Save writes the meta elements to a memory stream
/// first, so that their byte count can go in the group length element ahead of them. FileReadOption
/// has only Default here, whereas fo-dicom also offers options such as ReadAll and SkipLargeTags.
/// </summary>
public enum FileReadOption { Default }

public sealed class DicomUID
{
    public DicomUID(string uid, string name) { UID = uid; Name = name; }
    public string UID { get; }
    public string Name { get; }
    public override string ToString() => UID;

    public static readonly DicomUID SecondaryCaptureImageStorage = new("1.2.840.10008.5.1.4.1.1.7", "Secondary Capture Image Storage");
    public static readonly DicomUID TwelveLeadECGWaveformStorage = new("1.2.840.10008.5.1.4.1.1.9.1.1", "12-lead ECG Waveform Storage");
    public static readonly DicomUID ModalityWorklistInformationModelFind = new("1.2.840.10008.5.1.4.31", "Modality Worklist Information Model - FIND");
}

public sealed class DicomTransferSyntax
{
    static readonly List<DicomTransferSyntax> _Known = new();
    DicomTransferSyntax(string uid, string name, bool explicitVR, bool encapsulated)
    {
        UID = new DicomUID(uid, name); IsExplicitVR = explicitVR; IsEncapsulated = encapsulated; _Known.Add(this);
    }
    public DicomUID UID { get; }
    public bool IsExplicitVR { get; }
    public bool IsEncapsulated { get; }
    public override string ToString() => UID.Name;

    public static readonly DicomTransferSyntax ImplicitVRLittleEndian = new("1.2.840.10008.1.2", "Implicit VR Little Endian", false, false);
    public static readonly DicomTransferSyntax ExplicitVRLittleEndian = new("1.2.840.10008.1.2.1", "Explicit VR Little Endian", true, false);
    public static readonly DicomTransferSyntax JPEGProcess1 = new("1.2.840.10008.1.2.4.50", "JPEG Baseline (Process 1)", true, true);
    public static readonly DicomTransferSyntax JPEGProcess2_4 = new("1.2.840.10008.1.2.4.51", "JPEG Extended (Process 2 & 4)", true, true);
    public static readonly DicomTransferSyntax JPEGProcess14SV1 = new("1.2.840.10008.1.2.4.70", "JPEG Lossless, First-Order Prediction (Process 14 SV1)", true, true);

    /// <summary>Known syntaxes by UID; any other little endian syntax is taken as explicit VR and encapsulated.</summary>
    internal static DicomTransferSyntax Parse(string uid)
    {
        var ts = _Known.FirstOrDefault(t => t.UID.UID == uid);
        if (ts != null) return ts;
        if (uid == "1.2.840.10008.1.2.2" || uid == "1.2.840.10008.1.2.1.99")
            throw new NotSupportedException($"Transfer syntax {uid} is not supported.");
        return new DicomTransferSyntax(uid, uid, true, true);
    }
}

public class DicomFileMetaInformation : DicomDataset
{
    internal DicomFileMetaInformation() { }

    /// <summary>Header for a dataset: SOP class and instance from the dataset, its transfer syntax, this implementation.</summary>
    public DicomFileMetaInformation(DicomDataset dataset)
    {
        AddOrUpdate(DicomTag.FileMetaInformationVersion, new byte[] { 0, 1 });
        if (dataset.TryGetSingleValue(DicomTag.SOPClassUID, out string cls)) AddOrUpdate(DicomTag.MediaStorageSOPClassUID, cls);
        if (dataset.TryGetSingleValue(DicomTag.SOPInstanceUID, out string inst)) AddOrUpdate(DicomTag.MediaStorageSOPInstanceUID, inst);
        AddOrUpdate(DicomTag.TransferSyntaxUID, dataset.InternalTransferSyntax.UID.UID);
        AddOrUpdate(DicomTag.ImplementationClassUID, "2.25.2097622575997019725067825301886756445");
        AddOrUpdate(DicomTag.ImplementationVersionName, "WR-FODICOM-STUB");
    }

    public DicomTransferSyntax? TransferSyntax
        => TryGetSingleValue(DicomTag.TransferSyntaxUID, out string uid) ? DicomTransferSyntax.Parse(uid) : null;
}

public class DicomFile
{
    public DicomFile(DicomDataset dataset) { Dataset = dataset; FileMetaInfo = new DicomFileMetaInformation(dataset); }
    DicomFile(DicomFileMetaInformation meta, DicomDataset dataset) { FileMetaInfo = meta; Dataset = dataset; }

    public DicomDataset Dataset { get; }
    public DicomFileMetaInformation FileMetaInfo { get; }

    /// <summary>Writes the Part-10 file; the options argument is accepted for call compatibility and not used.</summary>
    public void Save(string fileName, object? options = null)
    {
        using var fs = File.Create(fileName);
        using var w = new BinaryWriter(fs);
        w.Write(new byte[128]);
        w.Write(Encoding.ASCII.GetBytes("DICM"));

        using var meta = new MemoryStream();
        using (var mw = new BinaryWriter(meta, Encoding.ASCII, true))
            foreach (var item in FileMetaInfo.Where(i => i.Tag.Group == 2 && i.Tag.Element != 0)) DicomCodec.WriteItem(mw, item);
        DicomCodec.WriteItem(w, DicomElement.Create(DicomTag.FileMetaInformationGroupLength, DicomVR.UL, new[] { (uint)meta.Length }));
        w.Write(meta.ToArray());

        var ts = FileMetaInfo.TransferSyntax ?? Dataset.InternalTransferSyntax;
        // Unlike fo-dicom, which also writes implicit VR little endian, this stub throws for it,
        // after the preamble and header are already in the file.
        if (!ts.IsExplicitVR) throw new NotSupportedException("Only explicit VR little endian files are written.");
        DicomCodec.WriteDataset(w, Dataset);
    }

    /// <summary>
    /// readOption and largeObjectSize are ignored and every value is read into memory at once,
    /// whereas fo-dicom uses them to defer or skip large values.
    /// </summary>
    public static DicomFile Open(string fileName, FileReadOption readOption = FileReadOption.Default, int largeObjectSize = 0)
    {
        using var fs = File.OpenRead(fileName);
        using var r = new BinaryReader(fs);
        fs.Position = 128;
        if (fs.Length < 132 || Encoding.ASCII.GetString(r.ReadBytes(4)) != "DICM")
            throw new InvalidDataException($"Not a DICOM Part-10 file: {fileName}");

        var meta = new DicomFileMetaInformation();
        DicomCodec.ReadDataset(r, meta, true, fs.Length, onlyGroup2: true);
        var ts = meta.TransferSyntax ?? DicomTransferSyntax.ExplicitVRLittleEndian;
        var dataset = new DicomDataset(ts);
        DicomCodec.ReadDataset(r, dataset, ts.IsExplicitVR, fs.Length);
        return new DicomFile(meta, dataset);
    }
}

/// <summary>Little endian element encoding: sequences and encapsulated pixel data use undefined lengths.</summary>
static class DicomCodec
{
    const uint Undefined = 0xFFFFFFFF;

    static void WriteHeader(BinaryWriter w, DicomTag tag, DicomVR vr, uint length)
    {
        w.Write(tag.Group); w.Write(tag.Element);
        w.Write(Encoding.ASCII.GetBytes(vr.Code));
        if (vr.HasShortLength) w.Write((ushort)length);
        else { w.Write((ushort)0); w.Write(length); }
    }

    static void WriteMarker(BinaryWriter w, DicomTag tag, uint length) { w.Write(tag.Group); w.Write(tag.Element); w.Write(length); }

    internal static void WriteDataset(BinaryWriter w, DicomDataset ds) { foreach (var item in ds) WriteItem(w, item); }

    internal static void WriteItem(BinaryWriter w, DicomItem item)
    {
        switch (item)
        {
            case DicomElement el:
                if (el.ValueRepresentation.HasShortLength && el.Buffer.Length > ushort.MaxValue)
                    throw new InvalidOperationException($"Value of {el.Tag} is too long for VR {el.ValueRepresentation}.");
                WriteHeader(w, el.Tag, el.ValueRepresentation, (uint)el.Buffer.Length);
                w.Write(el.Buffer);
                break;
            case DicomSequence sq:
                WriteHeader(w, sq.Tag, DicomVR.SQ, Undefined);
                foreach (var ds in sq.Items)
                {
                    WriteMarker(w, DicomTag.Item, Undefined);
                    WriteDataset(w, ds);
                    WriteMarker(w, DicomTag.ItemDelimitationItem, 0);
                }
                WriteMarker(w, DicomTag.SequenceDelimitationItem, 0);
                break;
            case DicomFragmentSequence frags:
                WriteHeader(w, frags.Tag, frags.ValueRepresentation, Undefined);
                WriteMarker(w, DicomTag.Item, 0); // empty basic offset table
                foreach (var f in frags.Fragments)
                {
                    WriteMarker(w, DicomTag.Item, (uint)(f.Length + f.Length % 2));
                    w.Write(f);
                    if (f.Length % 2 != 0) w.Write((byte)0);
                }
                WriteMarker(w, DicomTag.SequenceDelimitationItem, 0);
                break;
        }
    }

    /// <summary>Reads elements until end, an item delimiter, or (onlyGroup2) the first element past group 2.</summary>
    internal static void ReadDataset(BinaryReader r, DicomDataset ds, bool explicitVR, long end, bool onlyGroup2 = false)
    {
        var s = r.BaseStream;
        while (s.Position + 8 <= end)
        {
            long start = s.Position;
            var tag = new DicomTag(r.ReadUInt16(), r.ReadUInt16());
            if (onlyGroup2 && tag.Group != 2) { s.Position = start; return; }
            if (tag == DicomTag.ItemDelimitationItem || tag == DicomTag.SequenceDelimitationItem) { r.ReadUInt32(); return; }

            DicomVR vr;
            uint length;
            if (explicitVR)
            {
                vr = DicomVR.Parse(Encoding.ASCII.GetString(r.ReadBytes(2)));
                if (vr.HasShortLength) length = r.ReadUInt16();
                else { r.ReadUInt16(); length = r.ReadUInt32(); }
            }
            else
            {
                length = r.ReadUInt32();
                vr = tag.DictionaryEntry?.ValueRepresentations[0] ?? (length == Undefined ? DicomVR.SQ : DicomVR.UN);
            }

            if (vr == DicomVR.SQ || (vr == DicomVR.UN && length == Undefined))
            {
                // An undefined-length UN is a sequence encoded in implicit VR.
                var seq = new DicomSequence(tag);
                bool itemsExplicit = explicitVR && vr == DicomVR.SQ;
                long seqEnd = length == Undefined ? end : s.Position + length;
                while (s.Position + 8 <= seqEnd)
                {
                    var itemTag = new DicomTag(r.ReadUInt16(), r.ReadUInt16());
                    uint itemLength = r.ReadUInt32();
                    if (itemTag == DicomTag.SequenceDelimitationItem) break;
                    var item = new DicomDataset();
                    ReadDataset(r, item, itemsExplicit, itemLength == Undefined ? seqEnd : s.Position + itemLength);
                    seq.Items.Add(item);
                }
                ds.AddOrUpdate(seq);
            }
            else if (length == Undefined)
            {
                var frags = new DicomFragmentSequence(tag, vr);
                bool offsetTable = true;
                while (s.Position + 8 <= end)
                {
                    var itemTag = new DicomTag(r.ReadUInt16(), r.ReadUInt16());
                    uint itemLength = r.ReadUInt32();
                    if (itemTag == DicomTag.SequenceDelimitationItem) break;
                    var data = r.ReadBytes((int)itemLength);
                    // The first item is the basic offset table and is dropped here; fo-dicom keeps
                    // it in the fragment sequence's OffsetTable.
                    if (!offsetTable) frags.Fragments.Add(data);
                    offsetTable = false;
                }
                ds.AddOrUpdate(frags);
            }
            else
            {
                ds.AddOrUpdate(new DicomElement(tag, vr, r.ReadBytes((int)length)));
            }
        }
    }
}
