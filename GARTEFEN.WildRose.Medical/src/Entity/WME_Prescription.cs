/*
 * Holds one prescription request: an accession number, the requesting doctor, a request timestamp,
 * department and prescription codes, and a comment. XML keeps the accession number as an
 * attribute, the timestamp and comment as child text, and the rest as child objects, all read back
 * under the same names. The CDA path writes a procedure inside a section coded 47519-4 and reads
 * back the first section with that code, so that code ties WriteToCDA to ReadFromCDA.
 */
using System.Xml;
using GARTEFEN.WildRose.CDA;
using GARTEFEN.WildRose.CDA.Class;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Infrastructure;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;

namespace GARTEFEN.WildRose.Medical.Entity;

/// <summary>
/// 처방 정보
/// </summary>
public class WME_Prescription : WME_Entity, IW_XmlReadWrite, IW_ClearAndDeepCopy<WME_Prescription>
{
    /// <summary>
    /// MinValueId and AccessionNumber share 201, so both names denote the same key.
    /// </summary>
    public enum ValueIDs
    {
        MinValueId = 201,
        MaxValueId = 300,
        AccessionNumber = 201,
        RequestDoctorID = 202,
        RequestDoctorName = 203,
        RequestDate = 204,
        RequestDepartmentCode = 205,
        RequestDepartmentName = 206,
        PrescriptionCode = 207,
        PrescriptionName = 208,
        Comment = 209
    }

    public string? AccessionNumber { get; set; }
    public WME_Person RequestDoctor { get; set; } = new WME_Person();
    public DateTime RequestDate { get; set; }

    /// <summary>
    /// Uses a fourteen-digit yyyyMMddHHmmss string. Because RequestDate is not nullable, an unset
    /// date is still written. Null or whitespace resets the date to its default, and other text
    /// that does not match exactly makes ParseExact throw a FormatException.
    /// </summary>
    public string RequestDateString
    {
        get => RequestDate.ToString("yyyyMMddHHmmss");
        set => RequestDate = string.IsNullOrWhiteSpace(value)
            ? default
            : DateTime.ParseExact(value, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
    }

    public WME_Code RequestDepartment { get; set; } = new WME_Code();
    public WME_Code Prescription { get; set; } = new WME_Code();
    public string? Comment { get; set; }

    public void WriteToXml(XmlDocument doc, XmlNode node)
    {
        node.SetAttribute("accessionNumber", AccessionNumber);
        node.SetChildElement("RequestDate", RequestDateString);
        node.SetChildElement("Comment", Comment);
        node.WriteObject("RequestDoctor", RequestDoctor);
        node.WriteObject("RequestDepartment", RequestDepartment);
        node.WriteObject("Prescription", Prescription);
    }

    public void ReadFromXml(XmlNode node)
    {
        AccessionNumber = node.GetAttributeNullable("accessionNumber");
        RequestDateString = node.GetChildElementTextNullable("RequestDate");
        Comment = node.GetChildElementTextNullable("Comment");
        node.ReadObject("RequestDoctor", RequestDoctor);
        node.ReadObject("RequestDepartment", RequestDepartment);
        node.ReadObject("Prescription", Prescription);
    }

    /// <summary>
    /// AccessionNumber is not reset here, so it survives Clear and ReadFromCDA.
    /// </summary>
    public void Clear()
    {
        RequestDoctor.Clear();
        RequestDate = default;
        RequestDepartment.Clear();
        Prescription.Clear();
        Comment = null;
    }

    public void DeepCopy(WME_Prescription src)
    {
        AccessionNumber = src.AccessionNumber;
        RequestDoctor.DeepCopy(src.RequestDoctor);
        RequestDate = src.RequestDate;
        RequestDepartment.DeepCopy(src.RequestDepartment);
        Prescription.DeepCopy(src.Prescription);
        Comment = src.Comment;
    }

    public void WriteToCDA(CDA_ClinicalDocument cda)
    {
        if (cda is null) return;

        // Procedure 섹션 생성
        var section = new CDA_Section
        {
            Code = new CDA_CE
            {
                Code = "47519-4",
                CodeSystem = "2.16.840.1.113883.6.1",
                DisplayName = "Procedure Section"
            },
            Title = "Procedures"
        };

        // The procedure carries the prescription code and name, the request date as its effective
        // time, and the comment as text, with a null comment written as empty text.
        // RequestDepartment and AccessionNumber are not written.
        var procedure = new CDA_Procedure
        {
            MoodCode = "EVN",
            Code = new CDA_CD
            {
                Code = Prescription.Code,
                CodeSystem = CDAUtil_OID.GenerateRoot(CDA_OIDPart.OID_Procedure),
                DisplayName = Prescription.Name
            },
            EffectiveTime = new CDA_IVL_TS(RequestDate),
            Text = new CDA_ED(Comment ?? string.Empty)
        };

        // Author (요청 의사)
        if (!string.IsNullOrEmpty(RequestDoctor.Id))
        {
            // Reached only when the doctor has an ID, and the author's time is set to the request
            // date.
            var author = new CDA_Author();
            author.Time.ValueDateTime = RequestDate;
            author.AssignedAuthor.SetId(RequestDoctor.Id);
            // FullName also counts the prefix, middle name and suffix, yet only the family and
            // given names are passed to the CDA person.
            if (!string.IsNullOrEmpty(RequestDoctor.Name.FullName))
            {
                var person = new CDA_Person();
                person.SetName(RequestDoctor.Name.FamilyName, RequestDoctor.Name.GivenName);
                author.AssignedAuthor.AssignedPerson = person;
            }

            procedure.Author = [author];
        }

        // Entry 설정
        var entry = new CDA_Entry
        {
            Procedure = procedure
        };

        // Creates the section's entry list when none exists.
        section.Entries ??= new();
        section.Entries.Add(entry);

        // An existing structured body is reused and the new section is appended to it, so each
        // call adds another procedure section. ReadFromCDA reads only the first section coded
        // 47519-4.
        cda.Component.StructuredBody ??= new();
        cda.Component.StructuredBody.Components.Add(new CDA_StructuredBodyComponent { Section = section });
    }

    public void ReadFromCDA(CDA_ClinicalDocument cda)
    {
        // Clearing first means any part the document lacks leaves its field empty or at the
        // default date. RequestDepartment is never read from the CDA.
        Clear();

        if (cda?.Component?.StructuredBody?.Components == null)
            return;

        // Takes the first component whose section code is 47519-4, then the first entry in it that
        // holds a procedure; anything else in the document is ignored.
        var targetComponent = cda.Component.StructuredBody.Components
            .FirstOrDefault(c => c.Section != null && c.Section.Code?.Code == "47519-4");
        if (targetComponent?.Section?.Entries == null) return;

        var procedureEntry = targetComponent.Section.Entries.FirstOrDefault(e => e.Procedure != null);
        var procedure = procedureEntry?.Procedure;
        if (procedure == null) return;

        // 시간
        if (procedure.EffectiveTime?.Low != null)
        {
            // Only the low bound of the effective time is read, and a missing value keeps the
            // default date set by Clear.
            if (procedure.EffectiveTime.Low.ValueDateTime.HasValue)
                RequestDate = procedure.EffectiveTime.Low.ValueDateTime.Value;
        }

        // 코드
        if (procedure.Code != null)
        {
            // A missing code or display name becomes an empty string.
            Prescription.Code = procedure.Code.Code ?? string.Empty;
            Prescription.Name = procedure.Code.DisplayName ?? string.Empty;
        }

        // Comment
        Comment = procedure.Text?.DataString ?? string.Empty;

        // Author
        if (procedure.Author != null && procedure.Author.Count > 0)
        {
            // Only the first author is read, and its ID becomes an empty string when absent. The
            // doctor's name comes from the first name entry's first family and given parts.
            var author = procedure.Author[0];
            RequestDoctor.Id = author.AssignedAuthor.GetId() ?? string.Empty;
            var person = author.AssignedAuthor.AssignedPerson;
            if (person != null && person.Name != null && person.Name.Count > 0)
            {
                var name = person.Name[0];
                RequestDoctor.Name.LastName = name.Family?.FirstOrDefault()?.XmlText ?? string.Empty;
                RequestDoctor.Name.FirstName = name.Given?.FirstOrDefault()?.XmlText ?? string.Empty;
            }
        }
    }

    /// <summary>
    /// RequestDate always formats as yyyy-MM-dd, even when unset, and unknown IDs return null.
    /// </summary>
    public override string? GetValue(int valueId)
    {
        return valueId switch
        {
            (int)ValueIDs.AccessionNumber => AccessionNumber,
            (int)ValueIDs.RequestDoctorID => RequestDoctor.Id,
            (int)ValueIDs.RequestDoctorName => RequestDoctor.Name.FullName,
            (int)ValueIDs.RequestDate => RequestDate.ToString("yyyy-MM-dd"),
            (int)ValueIDs.RequestDepartmentCode => RequestDepartment.Code,
            (int)ValueIDs.RequestDepartmentName => RequestDepartment.Name,
            (int)ValueIDs.PrescriptionCode => Prescription.Code,
            (int)ValueIDs.PrescriptionName => Prescription.Name,
            (int)ValueIDs.Comment => Comment,
            _ => null
        };
    }
}
