/*
 * Holds one patient's demographics and moves them between an XML node, a CDA clinical document and
 * lookups by numeric value ID. Both read paths overwrite every field they handle. The Name object
 * is filled in place rather than replaced. The birth day is a nullable DateTime that XML carries
 * as a yyyyMMdd string through BirthDayString.
 */
using System.Xml;
using GARTEFEN.WildRose.CDA;
using GARTEFEN.WildRose.CDA.Class;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;

namespace GARTEFEN.WildRose.Medical.Entity;

public class WME_Patient : WME_Entity, IW_XmlReadWrite, IW_ClearAndDeepCopy<WME_Patient>
{
    /// <summary>
    /// Keys for GetValue fall in the range 101 to 200, and MinValueId shares 101 with ID.
    /// </summary>
    public enum ValueIDs
    {
        MinValueId = 101,
        MaxValueId = 200,
        ID = 101,
        Name = 102,
        BirthDate = 103,
        Age = 104,
        Gender = 105,
        Race = 106,
        Height = 107,
        Weight = 108,
        GivenName = 109,
        FamilyName = 110
    }

    public string? Id { get; set; }

    public WME_PersonName Name { get; set; } = new WME_PersonName();

    public DateTime? BirthDay { get; set; }

    /// <summary>
    /// Null, empty or whitespace clears the date. Any other text must match yyyyMMdd exactly, or
    /// ParseExact throws a FormatException, so a dashed date fails.
    /// </summary>
    public string? BirthDayString
    {
        get => BirthDay?.ToString("yyyyMMdd");
        set => BirthDay = string.IsNullOrWhiteSpace(value)
            ? null
            : DateTime.ParseExact(value, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
    }

    public WME_Value? Age { get; set; }
    public EW_Gender Gender { get; set; } = EW_Gender.Unknown;
    public EW_HumanRace Race { get; set; } = EW_HumanRace.Unknown;
    public WME_Value? Height { get; set; }
    public WME_Value? Weight { get; set; }

    public void WriteToXml(XmlDocument doc, XmlNode node)
    {
        node.SetChildElement("ID", Id);
        node.SetChildElement("BirthDay", BirthDayString);
        node.SetChildElementEnum("Gender", Gender);
        node.SetChildElementEnum("Race", Race);
        node.WriteObject("Name", Name);
        node.WriteObject("Age", Age);
        node.WriteObject("Height", Height);
        node.WriteObject("Weight", Weight);
    }

    public void ReadFromXml(XmlNode node)
    {
        Id = node.GetChildElementTextNullable("ID");
        BirthDayString = node.GetChildElementTextNullable("BirthDay");
        Gender = node.GetChildElementEnum<EW_Gender>("Gender", EW_Gender.Unknown);
        // Gender and Race fall back to Unknown when the element is absent.
        Race = node.GetChildElementEnum<EW_HumanRace>("Race", EW_HumanRace.Unknown);
        node.ReadObject("Name", Name);
        Age = node.ReadObjectNullable<WME_Value>("Age");
        Height = node.ReadObjectNullable<WME_Value>("Height");
        Weight = node.ReadObjectNullable<WME_Value>("Weight");
    }

    public void Clear()
    {
        Id = null;
        Name.Clear();
        BirthDay = null;
        Age = null;
        Gender = EW_Gender.Unknown;
        Race = EW_HumanRace.Unknown;
        Height = null;
        Weight = null;
    }

    public void DeepCopy(WME_Patient src)
    {
        Id = src.Id;
        Name.DeepCopy(src.Name);
        BirthDay = src.BirthDay;
        // Each measurement gets a fresh WME_Value holding the source's Value and Unit, so later
        // edits to the source objects do not reach this copy.
        Age = src.Age != null ? new WME_Value { Value = src.Age.Value, Unit = src.Age.Unit } : null;
        Gender = src.Gender;
        Race = src.Race;
        Height = src.Height != null ? new WME_Value { Value = src.Height.Value, Unit = src.Height.Unit } : null;
        Weight = src.Weight != null ? new WME_Value { Value = src.Weight.Value, Unit = src.Weight.Unit } : null;
    }

    public void WriteToCDA(CDA_ClinicalDocument cda)
    {
        if (cda is null) return;

        // Only the ID, family and given name, birth day and gender are written, so Race, Age,
        // Height and Weight stay out of the CDA.
        var recordTarget = new CDA_RecordTarget();
        var patientRole = recordTarget.PatientRole;
        var patient = new CDA_Patient();
        patient.SetId(Id);
        patient.SetName(Name.FamilyName, Name.GivenName);
        patient.SetBirthDay(BirthDay);
        // Every gender other than Male and Female, including Unknown, is written as UNK, which
        // ReadFromCDA maps back to Unknown.
        patient.SetGender(Gender switch
        {
            EW_Gender.Male => "M",
            EW_Gender.Female => "F",
            _ => "UNK"
        });
        patientRole.SetId(Id);
        patientRole.Patient = patient;

        // Existing record targets are dropped first, so repeated writes leave exactly this one
        // patient.
        cda.RecordTarget.Clear();
        cda.RecordTarget.Add(recordTarget);
    }

    public void ReadFromCDA(CDA_ClinicalDocument cda)
    {
        // Clearing first leaves any field the document lacks at its Clear default. Race, Age,
        // Height and Weight are never read here, so they always end at those defaults.
        Clear();

        if (cda is null) return;
        if (cda.RecordTarget == null || cda.RecordTarget.Count == 0) return;
        var patientRole = cda.RecordTarget[0].PatientRole;
        var patient = patientRole.Patient;
        if (patient is null) return;

        // The role's identifier wins, and the patient element's own identifier is used only when
        // the role's is null.
        Id = patientRole.GetId() ?? patient.GetId();

        if (patient.Name != null && patient.Name.Count > 0)
        {
            // Only the first name entry and its first family and given parts are read, and missing
            // parts are stored as empty strings.
            var name = patient.Name[0];
            Name.LastName = name.Family?.FirstOrDefault()?.XmlText ?? string.Empty;
            Name.FirstName = name.Given?.FirstOrDefault()?.XmlText ?? string.Empty;
        }

        if (patient.BirthTime != null)
        {
            if (patient.BirthTime.ValueDateTime.HasValue)
                BirthDay = patient.BirthTime.ValueDateTime.Value;
        }

        if (patient.AdministrativeGenderCode != null &&
            !string.IsNullOrEmpty(patient.AdministrativeGenderCode.Code))
        {
            Gender = patient.AdministrativeGenderCode.Code switch
            {
                "M" => EW_Gender.Male,
                "F" => EW_Gender.Female,
                _ => EW_Gender.Unknown
            };
        }
    }

    public override string? GetValue(int valueId)
    {
        // Unknown IDs give null, while a missing birth date, age, height or weight gives an empty
        // string. Age with Value 35 and Unit yr gives "35 yr", and Age with an empty Value gives
        // an empty string. Height and Weight only test for null.
        return valueId switch
        {
            (int)ValueIDs.ID => Id,
            (int)ValueIDs.Name => Name.FullName,
            (int)ValueIDs.BirthDate => BirthDay?.ToString("yyyy-MM-dd") ?? "",
            (int)ValueIDs.Age => Age != null && !string.IsNullOrEmpty(Age.Value) ? $"{Age.Value} {Age.Unit}" : "",
            (int)ValueIDs.Gender => Gender.ToString(),
            (int)ValueIDs.Race => Race.ToString(),
            (int)ValueIDs.Height => Height != null ? $"{Height.Value} {Height.Unit}" : "",
            (int)ValueIDs.Weight => Weight != null ? $"{Weight.Value} {Weight.Unit}" : "",
            (int)ValueIDs.GivenName => Name.GivenName,
            (int)ValueIDs.FamilyName => Name.FamilyName,
            _ => null
        };
    }
}
