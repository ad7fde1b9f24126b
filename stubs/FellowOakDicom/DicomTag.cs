// Stand-in for fo-dicom's DicomTag, DicomDictionaryEntry and DicomVR (fo-dicom is not served here):
// only the tags GARTEFEN.WildRose.DICOM names, plus those a Part-10 file needs; numbers and VRs from the DICOM dictionary.
namespace FellowOakDicom;

public sealed class DicomVR
{
    static readonly Dictionary<string, DicomVR> _All = new();
    public string Code { get; }
    internal bool IsString { get; }
    /// <summary>Explicit VR headers with a 2-byte length (the others have 2 reserved bytes and a 4-byte length).</summary>
    internal bool HasShortLength { get; }
    /// <summary>Size of one binary value (0 for strings, OB and UN).</summary>
    internal int ValueSize { get; }
    DicomVR(string code, bool isString, bool shortLength, int size) { Code = code; IsString = isString; HasShortLength = shortLength; ValueSize = size; _All[code] = this; }

    /// <summary>
    /// fo-dicom also defines the VRs OV, SV and UV, which this stub lacks, so their codes parse to
    /// UN here.
    /// </summary>
    public static readonly DicomVR AE = new("AE", true, true, 0), AS = new("AS", true, true, 0), CS = new("CS", true, true, 0),
        DA = new("DA", true, true, 0), DS = new("DS", true, true, 0), DT = new("DT", true, true, 0), IS = new("IS", true, true, 0),
        LO = new("LO", true, true, 0), LT = new("LT", true, true, 0), PN = new("PN", true, true, 0), SH = new("SH", true, true, 0),
        ST = new("ST", true, true, 0), TM = new("TM", true, true, 0), UI = new("UI", true, true, 0), UC = new("UC", true, false, 0),
        UR = new("UR", true, false, 0), UT = new("UT", true, false, 0),
        US = new("US", false, true, 2), SS = new("SS", false, true, 2), UL = new("UL", false, true, 4), SL = new("SL", false, true, 4),
        FL = new("FL", false, true, 4), FD = new("FD", false, true, 8), AT = new("AT", false, true, 4),
        OB = new("OB", false, false, 0), OW = new("OW", false, false, 2), OF = new("OF", false, false, 4), OD = new("OD", false, false, 8),
        OL = new("OL", false, false, 4), UN = new("UN", false, false, 0), SQ = new("SQ", false, false, 0);

    /// <summary>
    /// An unknown code gives UN in this stub, unlike fo-dicom, whose DicomVR.Parse throws a
    /// DicomDataException.
    /// </summary>
    public static DicomVR Parse(string code) => _All.TryGetValue(code, out var vr) ? vr : UN;
    public override string ToString() => Code;
}

/// <summary>
/// Holds only the value representations here; fo-dicom's entry also carries the tag, name, keyword
/// and value multiplicity.
/// </summary>
public sealed class DicomDictionaryEntry
{
    internal DicomDictionaryEntry(DicomVR[] vrs) { ValueRepresentations = vrs; }
    public DicomVR[] ValueRepresentations { get; }
}

public sealed class DicomTag : IComparable<DicomTag>, IEquatable<DicomTag>
{
    static readonly Dictionary<uint, DicomDictionaryEntry> _Dictionary = new();

    public ushort Group { get; }
    public ushort Element { get; }
    public DicomTag(ushort group, ushort element) { Group = group; Element = element; }

    /// <summary>The dictionary entry; null for a tag this stand-in does not know.</summary>
    public DicomDictionaryEntry? DictionaryEntry => _Dictionary.TryGetValue(Key, out var e) ? e : null;

    internal uint Key => ((uint)Group << 16) | Element;
    public int CompareTo(DicomTag? other) => other is null ? 1 : Key.CompareTo(other.Key);
    public bool Equals(DicomTag? other) => other is not null && Key == other.Key;
    public override bool Equals(object? obj) => Equals(obj as DicomTag);
    public override int GetHashCode() => (int)Key;
    public static bool operator ==(DicomTag? a, DicomTag? b) => a is null ? b is null : a.Equals(b);
    public static bool operator !=(DicomTag? a, DicomTag? b) => !(a == b);
    public override string ToString() => $"({Group:X4},{Element:X4})";

    static DicomTag T(uint key, params string[] vrs)
    {
        _Dictionary[key] = new DicomDictionaryEntry(vrs.Select(DicomVR.Parse).ToArray());
        return new DicomTag((ushort)(key >> 16), (ushort)key);
    }

    /// <summary>
    /// These tags are public in fo-dicom but internal here, and they are not put into the
    /// dictionary, so their DictionaryEntry is null in this stub where fo-dicom gives an entry.
    /// </summary>
    internal static readonly DicomTag Item = new(0xFFFE, 0xE000), ItemDelimitationItem = new(0xFFFE, 0xE00D),
        SequenceDelimitationItem = new(0xFFFE, 0xE0DD);

    public static readonly DicomTag FileMetaInformationGroupLength = T(0x00020000, "UL");
    public static readonly DicomTag FileMetaInformationVersion = T(0x00020001, "OB");
    public static readonly DicomTag MediaStorageSOPClassUID = T(0x00020002, "UI");
    public static readonly DicomTag MediaStorageSOPInstanceUID = T(0x00020003, "UI");
    public static readonly DicomTag TransferSyntaxUID = T(0x00020010, "UI");
    public static readonly DicomTag ImplementationClassUID = T(0x00020012, "UI");
    public static readonly DicomTag ImplementationVersionName = T(0x00020013, "SH");
    public static readonly DicomTag SourceApplicationEntityTitle = T(0x00020016, "AE");
    public static readonly DicomTag ImageType = T(0x00080008, "CS");
    public static readonly DicomTag InstanceCreationDate = T(0x00080012, "DA");
    public static readonly DicomTag InstanceCreationTime = T(0x00080013, "TM");
    public static readonly DicomTag SOPClassUID = T(0x00080016, "UI");
    public static readonly DicomTag SOPInstanceUID = T(0x00080018, "UI");
    public static readonly DicomTag StudyDate = T(0x00080020, "DA");
    public static readonly DicomTag SeriesDate = T(0x00080021, "DA");
    public static readonly DicomTag AcquisitionDate = T(0x00080022, "DA");
    public static readonly DicomTag ContentDate = T(0x00080023, "DA");
    public static readonly DicomTag StudyTime = T(0x00080030, "TM");
    public static readonly DicomTag SeriesTime = T(0x00080031, "TM");
    public static readonly DicomTag AcquisitionTime = T(0x00080032, "TM");
    public static readonly DicomTag ContentTime = T(0x00080033, "TM");
    public static readonly DicomTag AccessionNumber = T(0x00080050, "SH");
    public static readonly DicomTag Modality = T(0x00080060, "CS");
    public static readonly DicomTag Manufacturer = T(0x00080070, "LO");
    public static readonly DicomTag ReferringPhysicianName = T(0x00080090, "PN");
    public static readonly DicomTag CodeValue = T(0x00080100, "SH");
    public static readonly DicomTag CodingSchemeDesignator = T(0x00080102, "SH");
    public static readonly DicomTag CodingSchemeVersion = T(0x00080103, "SH");
    public static readonly DicomTag CodeMeaning = T(0x00080104, "LO");
    public static readonly DicomTag StationName = T(0x00081010, "SH");
    public static readonly DicomTag StudyDescription = T(0x00081030, "LO");
    public static readonly DicomTag ProcedureCodeSequence = T(0x00081032, "SQ");
    public static readonly DicomTag SeriesDescription = T(0x0008103E, "LO");
    public static readonly DicomTag PerformingPhysicianName = T(0x00081050, "PN");
    public static readonly DicomTag AdmittingDiagnosesDescription = T(0x00081080, "LO");
    public static readonly DicomTag ManufacturerModelName = T(0x00081090, "LO");
    public static readonly DicomTag ReferencedSeriesSequence = T(0x00081115, "SQ");
    public static readonly DicomTag PatientName = T(0x00100010, "PN");
    public static readonly DicomTag PatientID = T(0x00100020, "LO");
    public static readonly DicomTag IssuerOfPatientID = T(0x00100021, "LO");
    public static readonly DicomTag PatientBirthDate = T(0x00100030, "DA");
    public static readonly DicomTag PatientBirthTime = T(0x00100032, "TM");
    public static readonly DicomTag PatientSex = T(0x00100040, "CS");
    public static readonly DicomTag OtherPatientNames = T(0x00101001, "PN");
    public static readonly DicomTag PatientAge = T(0x00101010, "AS");
    public static readonly DicomTag PatientWeight = T(0x00101030, "DS");
    public static readonly DicomTag PatientAddress = T(0x00101040, "LO");
    public static readonly DicomTag PatientMotherBirthName = T(0x00101060, "PN");
    public static readonly DicomTag PatientSpeciesDescription = T(0x00102201, "LO");
    public static readonly DicomTag ResponsiblePerson = T(0x00102297, "PN");
    public static readonly DicomTag ResponsiblePersonRole = T(0x00102298, "CS");
    public static readonly DicomTag PatientComments = T(0x00104000, "LT");
    public static readonly DicomTag BodyPartExamined = T(0x00180015, "CS");
    public static readonly DicomTag DeviceSerialNumber = T(0x00181000, "LO");
    public static readonly DicomTag SoftwareVersions = T(0x00181020, "LO");
    public static readonly DicomTag ProtocolName = T(0x00181030, "LO");
    public static readonly DicomTag MultiplexGroupTimeOffset = T(0x00181068, "DS");
    public static readonly DicomTag TriggerTimeOffset = T(0x00181069, "DS");
    public static readonly DicomTag StudyInstanceUID = T(0x0020000D, "UI");
    public static readonly DicomTag SeriesInstanceUID = T(0x0020000E, "UI");
    public static readonly DicomTag StudyID = T(0x00200010, "SH");
    public static readonly DicomTag SeriesNumber = T(0x00200011, "IS");
    public static readonly DicomTag InstanceNumber = T(0x00200013, "IS");
    public static readonly DicomTag FrameOfReferenceUID = T(0x00200052, "UI");
    public static readonly DicomTag SamplesPerPixel = T(0x00280002, "US");
    public static readonly DicomTag PhotometricInterpretation = T(0x00280004, "CS");
    public static readonly DicomTag PlanarConfiguration = T(0x00280006, "US");
    public static readonly DicomTag NumberOfFrames = T(0x00280008, "IS");
    public static readonly DicomTag Rows = T(0x00280010, "US");
    public static readonly DicomTag Columns = T(0x00280011, "US");
    public static readonly DicomTag BitsAllocated = T(0x00280100, "US");
    public static readonly DicomTag BitsStored = T(0x00280101, "US");
    public static readonly DicomTag HighBit = T(0x00280102, "US");
    public static readonly DicomTag PixelRepresentation = T(0x00280103, "US");
    public static readonly DicomTag LossyImageCompression = T(0x00282110, "CS");
    public static readonly DicomTag LossyImageCompressionMethod = T(0x00282114, "CS");
    public static readonly DicomTag RequestingPhysician = T(0x00321032, "PN");
    public static readonly DicomTag RequestingService = T(0x00321033, "LO");
    public static readonly DicomTag RequestedProcedureDescription = T(0x00321060, "LO");
    public static readonly DicomTag RequestedProcedureCodeSequence = T(0x00321064, "SQ");
    public static readonly DicomTag WaveformOriginality = T(0x003A0004, "CS");
    public static readonly DicomTag NumberOfWaveformChannels = T(0x003A0005, "US");
    public static readonly DicomTag NumberOfWaveformSamples = T(0x003A0010, "UL");
    public static readonly DicomTag SamplingFrequency = T(0x003A001A, "DS");
    public static readonly DicomTag MultiplexGroupLabel = T(0x003A0020, "SH");
    public static readonly DicomTag ChannelDefinitionSequence = T(0x003A0200, "SQ");
    public static readonly DicomTag ChannelSourceSequence = T(0x003A0208, "SQ");
    public static readonly DicomTag ChannelSensitivity = T(0x003A0210, "DS");
    public static readonly DicomTag ChannelSensitivityUnitsSequence = T(0x003A0211, "SQ");
    public static readonly DicomTag ChannelSensitivityCorrectionFactor = T(0x003A0212, "DS");
    public static readonly DicomTag ChannelBaseline = T(0x003A0213, "DS");
    public static readonly DicomTag ChannelSampleSkew = T(0x003A0215, "DS");
    public static readonly DicomTag WaveformBitsStored = T(0x003A021A, "US");
    public static readonly DicomTag ScheduledProcedureStepStartDate = T(0x00400002, "DA");
    public static readonly DicomTag ScheduledProcedureStepStartTime = T(0x00400003, "TM");
    public static readonly DicomTag ScheduledProcedureStepSequence = T(0x00400100, "SQ");
    public static readonly DicomTag AcquisitionContextSequence = T(0x00400555, "SQ");
    public static readonly DicomTag MeasurementUnitsCodeSequence = T(0x004008EA, "SQ");
    public static readonly DicomTag RequestedProcedureID = T(0x00401001, "SH");
    public static readonly DicomTag ValueType = T(0x0040A040, "CS");
    public static readonly DicomTag ConceptNameCodeSequence = T(0x0040A043, "SQ");
    public static readonly DicomTag ReferencedWaveformChannels = T(0x0040A0B0, "US");
    public static readonly DicomTag ConceptCodeSequence = T(0x0040A168, "SQ");
    public static readonly DicomTag AnnotationGroupNumber = T(0x0040A180, "US");
    public static readonly DicomTag NumericValue = T(0x0040A30A, "DS");
    public static readonly DicomTag WaveformAnnotationSequence = T(0x0040B020, "SQ");
    public static readonly DicomTag UnformattedTextValue = T(0x00700006, "ST");
    public static readonly DicomTag WaveformSequence = T(0x54000100, "SQ");
    public static readonly DicomTag WaveformBitsAllocated = T(0x54001004, "US");
    public static readonly DicomTag WaveformSampleInterpretation = T(0x54001006, "CS");
    public static readonly DicomTag WaveformPaddingValue = T(0x5400100A, "OW", "OB");
    public static readonly DicomTag WaveformData = T(0x54001010, "OW", "OB");
    public static readonly DicomTag PixelData = T(0x7FE00010, "OB", "OW");
}
