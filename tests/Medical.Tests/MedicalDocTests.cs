/*
 * Round-trips ECG and measurement documents through the native XML file format, gateway-shaped XML
 * and CDA, and checks value lookup by id and how failures are reported. Each test gets its own
 * temporary folder: the constructor creates it, Dispose deletes it recursively, and PathOf places
 * every file inside it. FillHeader and AssertHeader are a pair: the first sets patient,
 * prescription and study fields on any document type, and the second checks the fields that must
 * survive a save and load. MakeEcgDoc and MakeMeasurementDoc build on FillHeader to give fixed
 * documents whose values the tests compare after reading them back.
 */
using System.Globalization;
using System.Text;
using GARTEFEN.WildRose.CDA.Class;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Infrastructure;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.Medical.Code;
using GARTEFEN.WildRose.Medical.Utility;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.WEnum;

namespace Medical.Tests;

/// <summary>
/// The medical-document jobs the gateways, DICOM and the worklist rely on: save and load
/// (WME_DocFactory), gateway XML through ReadFromStream, CDA output, report values.
/// </summary>
public class MedicalDocTests : IDisposable
{
    /// <summary>
    /// A fresh GUID in "N" form (32 hex digits, no dashes) gives each instance its own folder name,
    /// so tests running in parallel never share files.
    /// </summary>
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "medtest_" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts with an empty folder.
    /// </summary>
    public MedicalDocTests() => Directory.CreateDirectory(_dir);

    public void Dispose()
    {
        // Cleanup errors are swallowed, so a file that is still open cannot turn a passing test
        // into a failure.
        try { Directory.Delete(_dir, true); } catch { }
    }

    private string PathOf(string name) => Path.Combine(_dir, name);

    /// <summary>
    /// The twelve standard leads in the order MakeEcgDoc adds them; the round-trip tests compare
    /// the loaded lead order against this array.
    /// </summary>
    private static readonly EW_ECGLead[] Leads12 =
    [
        EW_ECGLead.I, EW_ECGLead.II, EW_ECGLead.III, EW_ECGLead.aVR, EW_ECGLead.aVL, EW_ECGLead.aVF,
        EW_ECGLead.V1, EW_ECGLead.V2, EW_ECGLead.V3, EW_ECGLead.V4, EW_ECGLead.V5, EW_ECGLead.V6
    ];

    /// <summary>
    /// Header values shared by both document builders; AssertHeader checks most of them, and the
    /// CDA test also checks TestEndDate, which AssertHeader does not.
    /// </summary>
    private static void FillHeader(WME_MedicalDoc doc)
    {
        doc.Patient.Id = "P001";
        doc.Patient.Name.FirstName = "Ann";
        doc.Patient.Name.LastName = "Lee";
        doc.Patient.BirthDay = new DateTime(1985, 3, 7);
        doc.Patient.Gender = EW_Gender.Female;
        doc.Patient.Age = new WME_Value { Value = "40", Unit = "Y" };
        doc.Prescription.AccessionNumber = "ACC-9";
        // The request time, test start and test end all differ (13:45:00, 14:00:05, 14:00:15), so
        // a field that is read into the wrong property shows up as a mismatch.
        doc.Prescription.RequestDate = new DateTime(2024, 5, 1, 13, 45, 0);
        doc.Prescription.RequestDoctor.Id = "D7";
        doc.Prescription.RequestDoctor.Name.LastName = "Kim";
        doc.Prescription.Prescription.Code = "E6541";
        doc.Prescription.Prescription.Name = "Resting ECG";
        doc.Study.TestStartDate = new DateTime(2024, 5, 1, 14, 0, 5);
        doc.Study.TestEndDate = new DateTime(2024, 5, 1, 14, 0, 15);
        doc.Study.Prescription.Code = "E6541";
        doc.Study.Prescription.Name = "Resting ECG";
        doc.Study.PerformedDepartment.Code = "CARD";
        doc.Study.PerformedDepartment.Name = "Cardiology";
        doc.Study.Performer.Id = "T3";
        doc.Study.TestDevice.Code.Code = "DEV1";
        doc.Study.TestDevice.Vendor = "GE";
        doc.Study.TestDevice.Model = "MAC5500";
        doc.Study.Comment = "Rest";
    }

    /// <summary>
    /// FullName is expected to be first name, a space, then last name: "Ann" and "Lee" give "Ann
    /// Lee".
    /// </summary>
    private static void AssertHeader(WME_MedicalDoc doc)
    {
        Assert.Equal("P001", doc.Patient.Id);
        Assert.Equal("Ann Lee", doc.Patient.Name.FullName);
        Assert.Equal(new DateTime(1985, 3, 7), doc.Patient.BirthDay);
        Assert.Equal(EW_Gender.Female, doc.Patient.Gender);
        // Age is read with ?. because a loaded document may lack it, and a null then fails the
        // comparison instead of throwing.
        Assert.Equal("40", doc.Patient.Age?.Value);
        Assert.Equal("ACC-9", doc.Prescription.AccessionNumber);
        Assert.Equal(new DateTime(2024, 5, 1, 13, 45, 0), doc.Prescription.RequestDate);
        Assert.Equal("D7", doc.Prescription.RequestDoctor.Id);
        Assert.Equal("E6541", doc.Prescription.Prescription.Code);
        Assert.Equal(new DateTime(2024, 5, 1, 14, 0, 5), doc.Study.TestStartDate);
        Assert.Equal("Cardiology", doc.Study.PerformedDepartment.Name);
        Assert.Equal("DEV1", doc.Study.TestDevice.Code.Code);
        Assert.Equal("MAC5500", doc.Study.TestDevice.Model);
        Assert.Equal("Rest", doc.Study.Comment);
    }

    /// <summary>
    /// An ECG document with header, filter settings, twelve 100-sample waves, interval and axis
    /// values and two diagnoses; the round-trip, CDA and GetValue tests all start from it.
    /// </summary>
    private static WME_ECGDoc MakeEcgDoc()
    {
        var doc = new WME_ECGDoc();
        FillHeader(doc);
        // 500 Hz with 100 samples per lead is 0.2 s of signal; Amplitude is a double and is
        // compared to six decimal places after reloading.
        doc.ECGData.SamplingRate = 500;
        doc.ECGData.SampleCount = 100;
        doc.ECGData.Amplitude = 0.005;
        doc.ECGData.Filter = new WME_ECGFilter { HighPass = "0.05", LowPass = "150", AC = "60" };
        for (int l = 0; l < Leads12.Length; l++)
        {
            var wave = new WME_ECGWave(Leads12[l], 100);
            for (int i = 0; i < 100; i++)
                wave.WaveData![i] = (short)((l + 1) * 100 - i * 37);
            doc.ECGData.Leads.Add(wave);
        }
        // HeartRate 75 is also what the GetValue test relies on for its expected RR interval of
        // 800 (60000 / 75).
        doc.HeartRate = 75;
        doc.PRInterval = 160;
        doc.QRSDuration = 92;
        doc.QTInterval = 380;
        doc.QTcB = 410;
        doc.PAxis = 45;
        doc.QRSAxis = 30;
        doc.TAxis = 40;
        // The first diagnosis carries a comment and the second has none; GetDiagnosis returns
        // (text, comment) pairs with null where the comment is missing.
        doc.AddDiagnosis("Sinus rhythm", "confirmed");
        doc.AddDiagnosis("Normal ECG");
        return doc;
    }

    private static WME_MeasurementDoc MakeMeasurementDoc()
    {
        var doc = new WME_MeasurementDoc();
        FillHeader(doc);
        // AddGroup returns the new group, so IOP's items are reachable by the path "IOP/L", while
        // "Remark" sits at the top level.
        var iop = doc.Measurement.AddGroup("IOP");
        iop.AddNumeric("R", "15", "mmHg");
        iop.AddNumeric("L", "17.5", "mmHg");
        doc.Measurement.AddText("Remark", "eyes closed");
        return doc;
    }

    [Fact]
    public void EcgDocument_SaveAsFile_LoadDocument_KeepsEverything()
    {
        var src = MakeEcgDoc();
        var path = PathOf("ecg.xml");
        // Saved with the signature included; the measurement test saves without one, so both
        // branches are loaded back.
        Assert.True(src.SaveAsFile(path, isIncludeSign: true).IsSuccess);

        // LoadDocument chooses the concrete document class from the file, which is why the test
        // checks both ClassDocType and the runtime type.
        var result = WME_DocFactory.LoadDocument(path, out var loaded);

        Assert.True(result.IsSuccess, result.ErrorMessage);
        Assert.Equal(EWME_DocumentType.ECG, loaded.ClassDocType);
        AssertHeader(loaded);
        var ecg = Assert.IsType<WME_ECGDoc>(loaded);
        Assert.Equal(500, ecg.ECGData.SamplingRate);
        Assert.Equal(100, ecg.ECGData.SampleCount);
        Assert.Equal(0.005, ecg.ECGData.Amplitude, 6);
        Assert.Equal("150", ecg.ECGData.Filter?.LowPass);
        Assert.Equal(Leads12, ecg.ECGData.Leads.Select(w => w.Lead).ToArray());
        for (int l = 0; l < 12; l++)
            Assert.Equal(src.ECGData.Leads[l].WaveData, ecg.ECGData.Leads[l].WaveData);
        Assert.Equal(75, ecg.HeartRate);
        Assert.Equal(410, ecg.QTcB);
        Assert.Equal(30, ecg.QRSAxis);
        // The missing comment of the second diagnosis must come back as null, not as an empty
        // string.
        Assert.Equal([("Sinus rhythm", "confirmed"), ("Normal ECG", null)], ecg.GetDiagnosis());
    }

    [Fact]
    public void MeasurementDocument_SaveAsFile_LoadDocument_KeepsGroupsAndItems()
    {
        var path = PathOf("meas.xml");
        Assert.True(MakeMeasurementDoc().SaveAsFile(path, isIncludeSign: false).IsSuccess);

        Assert.True(WME_DocFactory.LoadDocument(path, out var loaded).IsSuccess);

        Assert.Equal(EWME_DocumentType.Measurement, loaded.ClassDocType);
        AssertHeader(loaded);
        var meas = ((WME_MeasurementDoc)loaded).Measurement;
        // FindChild looks up a direct child by name, while FindItem takes a slash path through
        // groups.
        Assert.Equal(EW_MeasurementType.Group, meas.FindChild("IOP")!.Type);
        var left = meas.FindItem("IOP/L")!;
        Assert.Equal(("17.5", "mmHg", EW_MeasurementType.Numeric), (left.Value, left.Unit, left.Type));
        var remark = meas.FindChild("Remark")!;
        Assert.Equal(("eyes closed", EW_MeasurementType.Text), (remark.Value, remark.Type));
    }

    [Fact]
    public void ReadFromStream_ReadsGatewayXml()
    {
        // 30000 and -32768 push close to and onto the edges of the short range, so any sign or
        // width error in base64 decoding shows up.
        short[] samples = [10, -20, 30000, -32768];
        // Buffer.BlockCopy copies the shorts in the machine's byte order, two bytes each, so four
        // samples give eight bytes.
        byte[] bytes = new byte[samples.Length * 2];
        Buffer.BlockCopy(samples, 0, bytes, 0, bytes.Length);
        // The shape a gateway XSLT script produces from a device's export.
        string xml = $"""
            <?xml version="1.0" encoding="utf-8"?>
            <RenroTeccalDocument docType="ecgDoc">
              <Patient>
                <ID>12345</ID>
                <BirthDay>19700102</BirthDay>
                <Gender>male</Gender>
                <Name firstName="John" lastName="Doe"/>
                <Age value="54" unit="Y"/>
              </Patient>
              <Prescription accessionNumber="A-1">
                <RequestDate>20240501090000</RequestDate>
              </Prescription>
              <Study>
                <TestStartDate>20240501091500</TestStartDate>
                <TestDevice vendor="Philips" model="PageWriter TC50"><Code code="PW1"/></TestDevice>
              </Study>
              <Measurement type="Group" name="Measurement">
                <Item type="Numeric" name="HeartRate" value="68" unit="bpm"/>
                <Item type="Numeric" name="QTInterval" value="400" unit="ms"/>
              </Measurement>
              <ECGData samplingRate="500" sampleCount="4" amplitude="0.0025">
                <Wave lead="V1"><WaveData>{Convert.ToBase64String(bytes)}</WaveData></Wave>
              </ECGData>
            </RenroTeccalDocument>
            """;
        var doc = new WME_ECGDoc();
        using var stream = new MemoryStream(Encoding.UTF8.GetBytes(xml));

        // ReadFromStream fills this existing instance; HeartRate and QTInterval are expected to
        // come from the Measurement items named HeartRate and QTInterval, since the XML has no
        // other source for them.
        var result = doc.ReadFromStream(stream);

        Assert.True(result.IsSuccess, result.ErrorMessage);
        Assert.Equal("12345", doc.Patient.Id);
        Assert.Equal(EW_Gender.Male, doc.Patient.Gender);
        Assert.Equal("John Doe", doc.Patient.Name.FullName);
        Assert.Equal("A-1", doc.Prescription.AccessionNumber);
        // TestStartDate is given as compact yyyyMMddHHmmss text, so "20240501091500" must become
        // 09:15:00 on 1 May 2024.
        Assert.Equal(new DateTime(2024, 5, 1, 9, 15, 0), doc.Study.TestStartDate);
        Assert.Equal("PW1", doc.Study.TestDevice.Code.Code);
        Assert.Equal(68, doc.HeartRate);
        Assert.Equal(400, doc.QTInterval);
        Assert.Equal(500, doc.ECGData.SamplingRate);
        var wave = Assert.Single(doc.ECGData.Leads);
        Assert.Equal(EW_ECGLead.V1, wave.Lead);
        Assert.Equal(samples, wave.WaveData);
        // The test expects RawData to stay null for gateway XML that carries only parsed waves.
        Assert.Null(doc.RawData);
    }

    [Fact]
    public void SaveAsCDA_EcgDocument_IsReadBackByFromFile()
    {
        var src = MakeEcgDoc();
        var path = PathOf("ecg_cda.xml");

        // SaveAsCDA writes a CDA file, FromFile parses it into a CDA_ClinicalDocument, and
        // ReadFromCDA maps it back onto a fresh WME_ECGDoc.
        var saved = src.SaveAsCDA(path);
        Assert.True(saved.IsSuccess, saved.ErrorMessage);
        var read = CDA_ClinicalDocument.FromFile(path, out var cda);
        // FromFile reports its problem in Error rather than ErrorMessage, so that is what goes
        // into the failure message.
        Assert.True(read.IsSuccess, read.Error?.ToString());

        var back = new WME_ECGDoc();
        back.ReadFromCDA(cda);
        Assert.Equal("P001", back.Patient.Id);
        Assert.Equal("Ann Lee", back.Patient.Name.FullName);
        Assert.Equal(new DateTime(1985, 3, 7), back.Patient.BirthDay);
        Assert.Equal(EW_Gender.Female, back.Patient.Gender);
        Assert.Equal("E6541", back.Prescription.Prescription.Code);
        Assert.Equal(new DateTime(2024, 5, 1, 13, 45, 0), back.Prescription.RequestDate);
        Assert.Equal(new DateTime(2024, 5, 1, 14, 0, 15), back.Study.TestEndDate);
        Assert.Equal("MAC5500", back.Study.TestDevice.Model);
        Assert.Equal(500, back.ECGData.SamplingRate);
        Assert.Equal(100, back.ECGData.SampleCount);
        Assert.Equal(0.005, back.ECGData.Amplitude, 6);
        Assert.Equal(Leads12, back.ECGData.Leads.Select(w => w.Lead).ToArray());
        // Only lead index 5 (aVF) is compared sample by sample; the check above already covers the
        // order of all twelve leads.
        Assert.Equal(src.ECGData.Leads[5].WaveData, back.ECGData.Leads[5].WaveData);
        Assert.Equal(92, back.QRSDuration);
        // A comment that happens to be valid base64 stays text; name parts are element text.
        Assert.Equal("Rest", back.Study.Comment);
        Assert.Contains(">Lee</family>", File.ReadAllText(path));
    }

    [Fact]
    public void SaveAsCDA_MeasurementDocument_IsReadBackByFromFile()
    {
        var path = PathOf("meas_cda.xml");
        // A machine whose culture writes decimal commas still writes and reads "17.5".
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        // back is declared outside the try block, so the asserts run only after the culture has
        // been restored.
        var back = new WME_MeasurementDoc();
        try
        {
            Assert.True(MakeMeasurementDoc().SaveAsCDA(path).IsSuccess);
            Assert.True(CDA_ClinicalDocument.FromFile(path, out var cda).IsSuccess);
            back.ReadFromCDA(cda);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }

        Assert.Equal("P001", back.Patient.Id);
        Assert.Equal("Resting ECG", back.Study.Prescription.Name);
        var right = back.Measurement.FindItem("IOP/R")!;
        Assert.Equal(("15", "mmHg"), (right.Value, right.Unit));
        // With de-DE active, any culture-bound formatting would give "17,5"; the expected text is
        // "17.5".
        Assert.Equal("17.5", back.Measurement.FindItem("IOP/L")!.Value);
        Assert.Equal("eyes closed", back.Measurement.FindChild("Remark")?.Value);
    }

    [Fact]
    public void GetValue_RoutesIdsToPatientPrescriptionStudyAndEcg()
    {
        var doc = MakeEcgDoc();

        Assert.Equal("P001", doc.GetValue((int)WME_Patient.ValueIDs.ID));
        // BirthDate comes back as yyyy-MM-dd text rather than a DateTime.
        Assert.Equal("1985-03-07", doc.GetValue((int)WME_Patient.ValueIDs.BirthDate));
        Assert.Equal("ACC-9", doc.GetValue((int)WME_Prescription.ValueIDs.AccessionNumber));
        Assert.Equal("Resting ECG", doc.GetValue((int)WME_Prescription.ValueIDs.PrescriptionName));
        // TestDeviceInfo is expected to be vendor and model joined by a space: "GE" and "MAC5500"
        // give "GE MAC5500".
        Assert.Equal("GE MAC5500", doc.GetValue((int)WME_Study.ValueIDs.TestDeviceInfo));
        Assert.Equal("Rest", doc.GetValue(WME_MedicalDoc.C_ValueId_StudyNote));
        Assert.Equal("75", doc.GetValue((int)WME_ECGDoc.ValueIDs.HeartRate));
        // RRInterval is never set on this document; the expected "800" matches 60000 ms divided by
        // the heart rate of 75.
        Assert.Equal("800", doc.GetValue((int)WME_ECGDoc.ValueIDs.RRInterval));
        // GetValueEx indexes into a multi-valued item: index 1 selects the second diagnosis,
        // "Normal ECG".
        Assert.Equal("Normal ECG", doc.GetValueEx((int)WME_ECGDoc.ValueIDs.Diagnosis, 1));
        Assert.Equal("confirmed", doc.GetValueEx((int)WME_ECGDoc.ValueIDs.DiagnosisComment, 0));
        Assert.Equal(doc.RS.ToString(), doc.GetValueEx((int)WME_ECGDoc.ValueIDs.RS, 0));
        // For a single-valued id the index is ignored, so index 3 still gives "P001".
        Assert.Equal("P001", doc.GetValueEx((int)WME_Patient.ValueIDs.ID, 3));
        // Ids with no mapping, such as 50 and 9999, give null rather than an exception.
        Assert.Null(doc.GetValue(50));
        Assert.Null(doc.GetValue(9999));
    }

    [Fact]
    public void LoadDocument_WrongRootUnknownTypeOrMissingFile_FailsWithResult()
    {
        // Three bad inputs: a wrong root element, an unknown docType and truncated XML; together
        // with a file that does not exist, each must give a failed result and a null document
        // without throwing.
        File.WriteAllText(PathOf("root.xml"), "<OtherDocument docType=\"ecgDoc\"/>");
        File.WriteAllText(PathOf("type.xml"), "<RenroTeccalDocument docType=\"xrayDoc\"/>");
        File.WriteAllText(PathOf("broken.xml"), "<RenroTeccalDocument docType=");

        foreach (var name in new[] { "root.xml", "type.xml", "broken.xml", "missing.xml" })
        {
            var result = WME_DocFactory.LoadDocument(PathOf(name), out var doc);
            Assert.True(result.IsFailed, name);
            Assert.Null(doc);
        }

        using var stream = new MemoryStream(Encoding.UTF8.GetBytes("<OtherDocument/>"));
        // ReadFromStream on the base class also rejects a root other than RenroTeccalDocument.
        Assert.True(new WME_MedicalDoc().ReadFromStream(stream).IsFailed);
    }

    [Fact]
    public void CdaFile_WithEmptyOrUncommonValues_IsReadBack()
    {
        // An ED without data is written as an empty element; reading must not lose its place.
        var cda = new CDA_ClinicalDocument();
        // An empty record target makes ToFile write the empty "<patientRole />" element that the
        // text replacement below swaps for an sdtc identifier.
        cda.RecordTarget.Add(new CDA_RecordTarget());
        var section = cda.FindOrCreateSection(LOINC_Section.ECG.Code, LOINC_Section.ECG.Name);
        // Local helper that wraps a single value in an observation entry.
        CDA_Entry Entry(object value) => new() { Observation = new() { Value = [new CDA_ObservationValueWrapper(value)] } };
        // Assertions address these entries by position: 0 empty ED, 1 INT 16, 2 ST emptied later,
        // 3 ED with a reference, 4 CD, 5 dose whose low bound is turned into a high bound.
        section.Entries = [
            Entry(new CDA_ED()),
            new CDA_Entry { Observation = new() { Value = [WME_CDAHelper.CreateObservationINT(16)] } },
            Entry(new CDA_ST("gone")),
            Entry(new CDA_ED("see note") { Reference = new CDA_TEL { Value = "#note1" } }),
            Entry(new CDA_CD { Code = "E6541", CodeSystem = "1.2.3", DisplayName = "Resting ECG" }),
            new CDA_Entry { SubstanceAdministration = new() { DoseQuantity = new() { Low = new CDA_IVXB_PQ { Value = "5", InclusiveBool = false } } } },
        ];
        var path = PathOf("empty_ed.xml");
        Assert.True(CDA_ClinicalDocument.ToFile(cda, path).IsSuccess);
        // An empty ST element, an exclusive high bound and an identifier from the sdtc extension.
        File.WriteAllText(path, File.ReadAllText(path).Replace(">gone</value>", " />").Replace("<low ", "<high ").Replace("<patientRole />",
            "<patientRole><sdtc:identifiedBy xmlns:sdtc=\"urn:hl7-org:sdtc\"><sdtc:alternateIdentification><id root=\"1.2.3\" extension=\"G1\" /></sdtc:alternateIdentification></sdtc:identifiedBy></patientRole>"));

        // The replacements depend on the exact serializer output, such as ">gone</value>", "<low "
        // and "<patientRole />"; if ToFile formats these differently, Replace silently changes
        // nothing and the later asserts fail.
        var read = CDA_ClinicalDocument.FromFile(path, out var back);

        Assert.True(read.IsSuccess, read.Error?.ToString());
        // The section made by FindOrCreateSection is expected to be the first component of the
        // structured body.
        var entries = back.Component.StructuredBody.Components[0].Section.Entries!;
        object ValueAt(int i) => entries[i].Observation!.Value![0].Value;
        Assert.IsType<CDA_ED>(ValueAt(0));
        Assert.Equal(16, WME_CDAHelper.ReadObservationINT(entries[1].Observation!));
        // An empty ST element must read as XmlText "" rather than null.
        Assert.Equal("", ((CDA_ST)ValueAt(2)).XmlText);
        Assert.Equal(("see note", "#note1"), (((CDA_ED)ValueAt(3)).Data, ((CDA_ED)ValueAt(3)).Reference?.Value));
        Assert.Equal("1.2.3", ((CDA_CD)ValueAt(4)).CodeSystem);
        // The bound was written as low and renamed to high in the text, so reading it as High with
        // InclusiveBool false shows the exclusive flag is parsed on both bound kinds.
        Assert.False(((CDA_IVXB_PQ)entries[5].SubstanceAdministration!.DoseQuantity!.High).InclusiveBool);
        Assert.Equal("G1", back.RecordTarget[0].PatientRole.SdtcIdentifiedBy[0].SdtcAlternateIdentification!.Id.Extension);
    }
}
