/*
 * Describes one performed test (performer, start and end times, prescription, department, room,
 * device, comment and instances) and carries it between XML, a CDA clinical document and single
 * string values looked up by numeric id. XML reading and writing mirror each other by child
 * element name. CDA writing adds a section coded 30954-2 holding one procedure entry. CDA reading
 * finds the first such section and procedure and fills the fields back from them. It starts with
 * Clear, so anything missing from the document keeps its cleared value.
 */
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;
using GARTEFEN.WildRose.CDA.Class;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Infrastructure;
using GARTEFEN.WildRose.CDA.ValueSet;
using GARTEFEN.WildRose.CDA.Utility;

using System.Xml;
using System.Linq;

namespace GARTEFEN.WildRose.Medical.Entity;

public class WME_Study : WME_Entity, IW_XmlReadWrite, IW_ClearAndDeepCopy<WME_Study>
{
    public WME_Person                   Performer                   { get; set; } = new WME_Person();
    public DateTime                     TestStartDate               { get; set; }
    /// <summary>
    /// Dates travel as 14-digit text in yyyyMMddHHmmss with the invariant culture. Null, empty or
    /// whitespace text sets the default DateTime, and text in any other format makes ParseExact
    /// throw a FormatException.
    /// </summary>
    public string                       TestStartDateString         { get => this.TestStartDate.ToString("yyyyMMddHHmmss"); set => this.TestStartDate = string.IsNullOrWhiteSpace(value) ? default : DateTime.ParseExact(value, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture); }
    public DateTime                     TestEndDate                 { get; set; }
    public string                       TestEndDateString           { get => this.TestEndDate.ToString("yyyyMMddHHmmss"); set => this.TestEndDate = string.IsNullOrWhiteSpace(value) ? default : DateTime.ParseExact(value, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture); }
    public WME_Code                     Prescription                { get; set; } = new WME_Code();
    public WME_Code                     PerformedDepartment         { get; set; } = new WME_Code();
    public WME_Code                     PerformedRoom               { get; set; } = new WME_Code();
    public WME_Device                   TestDevice                  { get; set; } = new WME_Device();
    public List<WME_Instance>           Instances                   { get; set; } = new ();
    public string?                      Comment                     { get; set; }

    public void WriteToXml(XmlDocument doc, XmlNode node)
    {
        node.SetChildElement("TestStartDate", this.TestStartDateString);
        node.SetChildElement("TestEndDate", this.TestEndDateString);
        node.SetChildElement("Comment", this.Comment);

        node.WriteObject("Performer", this.Performer);
        node.WriteObject("Prescription", this.Prescription);
        node.WriteObject("PerformedDepartment", this.PerformedDepartment);
        node.WriteObject("PerformedRoom", this.PerformedRoom);
        node.WriteObject("TestDevice", this.TestDevice);

        foreach(var instance in this.Instances)
        {
            if(instance == null) continue;
            node.WriteObject("Instance", instance);
        }
    }

    public void ReadFromXml(XmlNode node)
    {
        // Reading goes through the string setters, so absent or blank date text leaves the date at
        // its default.
        this.TestStartDateString    = node.GetChildElementTextNullable("TestStartDate");
        this.TestEndDateString      = node.GetChildElementTextNullable("TestEndDate");
        this.Comment                = node.GetChildElementTextNullable("Comment");

        // The existing nested objects are passed in to be filled, not replaced.
        node.ReadObject("Performer", this.Performer);
        node.ReadObject("Prescription", this.Prescription);
        node.ReadObject("PerformedDepartment", this.PerformedDepartment);
        node.ReadObject("PerformedRoom", this.PerformedRoom);
        node.ReadObject("TestDevice", this.TestDevice);

        // Emptied first so that the instances read from the node replace the current ones.
        this.Instances.Clear();
        var instanceNodes = node.GetChildElementList("Instance");
        if (instanceNodes != null && instanceNodes.Count > 0)
        {
            foreach(XmlNode child in instanceNodes)
            {
                var instance = new WME_Instance();
                instance.ReadFromXml(child);
                this.Instances.Add(instance);
            }
        }
    }

    /// <summary>
    /// Comment becomes an empty string rather than null. Instances is not touched here.
    /// </summary>
    public void Clear()
    {
        this.Performer.Clear();
        this.TestStartDate          = default;
        this.TestEndDate            = default;
        this.Prescription.Clear();
        this.PerformedDepartment.Clear();
        this.PerformedRoom.Clear();
        this.TestDevice.Clear();
        this.Comment                = string.Empty;
    }

    /// <summary>
    /// Nested objects are filled through their own DeepCopy, so this study keeps its own objects.
    /// Instances is not copied.
    /// </summary>
    public void DeepCopy(WME_Study src)
    {
        this.Performer.DeepCopy(src.Performer);
        this.TestStartDate          = src.TestStartDate;
        this.TestEndDate            = src.TestEndDate;
        this.Prescription.DeepCopy(src.Prescription);
        this.PerformedDepartment.DeepCopy(src.PerformedDepartment);
        this.PerformedRoom.DeepCopy(src.PerformedRoom);
        this.TestDevice.DeepCopy(src.TestDevice);
        this.Comment                = src.Comment;
    }

    /// <summary>
    /// Returns silently on a null document. The section code 30954-2 in the LOINC code system
    /// (2.16.840.1.113883.6.1) is also what ReadFromCDA searches for, so the two must change
    /// together.
    /// </summary>
    public void WriteToCDA(CDA_ClinicalDocument cda)
    {
        if (cda == null) return;

        var section = new CDA_Section
        {
            Code = new CDA_CE { Code = "30954-2", CodeSystem = "2.16.840.1.113883.6.1", DisplayName = "History of laboratory testing" },
            Title = "Study"
        };

        // MoodCode EVN marks the procedure in HL7 terms as an event that has taken place. Its
        // effective time spans the test start to the test end.
        var procedure = new CDA_Procedure
        {
            MoodCode = "EVN",
            Code = new CDA_CD
            {
                Code = this.Prescription.Code,
                CodeSystem = CDAUtil_OID.GenerateRoot(CDA_OIDPart.OID_Procedure),
                DisplayName = this.Prescription.Name
            },
            EffectiveTime = new CDA_IVL_TS(this.TestStartDate, this.TestEndDate)
        };
        // A null comment is written as empty text.
        procedure.Text = new CDA_ED(this.Comment ?? string.Empty);

        var performer = new CDA_Performer2
        {
            Time = new CDA_IVL_TS(this.TestStartDate, this.TestEndDate),
            AssignedEntity = new CDA_AssignedEntity()
        };
        // The name is passed family first, then given. ReadFromCDA reads it back from
        // AssignedPerson in the same order.
        performer.AssignedEntity.SetId(this.Performer.Id);
        performer.AssignedEntity.SetName(this.Performer.Name.FamilyName, this.Performer.Name.GivenName);
        // An organization is added only when the department has a code, so a study without one
        // reads back with an empty department.
        if (!string.IsNullOrEmpty(this.PerformedDepartment.Code))
        {
            var org = new CDA_Organization();
            org.SetId(this.PerformedDepartment.Code);
            org.SetName(this.PerformedDepartment.Name);
            performer.AssignedEntity.RepresentedOrganization = org;
        }
        procedure.Performer = new List<CDA_Performer2> { performer };

        // Creates the list only if it is not already there, then adds a device participant. Its id
        // has the device OID root with the device code as extension, and its model name is the
        // device's model.
        procedure.Participant ??= new List<CDA_Participant2>();
        procedure.Participant.Add(new CDA_Participant2
        {
            TypeCodeEnum = CDA_ParticipationType.Device,
            ParticipantRole = new CDA_ParticipantRole
            {
                ClassCodeEnum = CDA_RoleClassRoot.Manufacturer,
                Id = new List<CDA_II> { new CDA_II { Root = CDAUtil_OID.GenerateRoot(CDA_OIDPart.OID_Device), Extension = this.TestDevice.Code.Code } },
                PlayingDevice = new CDA_Device
                {
                    ManufacturerModelName = this.TestDevice.Model
                }
            }
        });

        var entry = new CDA_Entry { Procedure = procedure };
        section.Entries ??= new List<CDA_Entry>();
        section.Entries.Add(entry);

        // The section is appended, so writing twice to the same document adds two sections, and
        // ReadFromCDA takes only the first.
        cda.Component.StructuredBody ??= new();
        cda.Component.StructuredBody.Components.Add(new CDA_StructuredBodyComponent { Section = section });
    }

    public void ReadFromCDA(CDA_ClinicalDocument cda)
    {
        this.Clear();
        // Clearing comes first, so on every early return below the study is left cleared rather
        // than holding stale values.
        if (cda?.Component?.StructuredBody?.Components == null) return;

        // The section is matched only by its code, with the first match taken.
        var section = cda.Component.StructuredBody.Components.FirstOrDefault(comp => comp.Section?.Code?.Code == "30954-2")?.Section;

        if (section?.Entries == null) return;

        // Only the first entry that carries a procedure is used. Any further procedures are
        // ignored.
        var procedure = section.Entries.FirstOrDefault(e => e.Procedure != null)?.Procedure;
        if (procedure == null) return;

        if (procedure.Code != null)
        {
            this.Prescription.Code = procedure.Code.Code ?? string.Empty;
            this.Prescription.Name = procedure.Code.DisplayName ?? string.Empty;
        }
        // A missing text element yields an empty comment rather than null.
        this.Comment = procedure.Text?.DataString ?? string.Empty;

        // Each bound is set only when it has a value. A missing low or high keeps the default date
        // from Clear.
        if (procedure.EffectiveTime != null)
        {
            if (procedure.EffectiveTime.Low?.ValueDateTime != null)
            {
                this.TestStartDate = procedure.EffectiveTime.Low.ValueDateTime.Value;
            }
            if (procedure.EffectiveTime.High?.ValueDateTime != null)
            {
                this.TestEndDate = procedure.EffectiveTime.High.ValueDateTime.Value;
            }
        }

        // Only the first performer is read. A performer without AssignedPerson still supplies its
        // id but no name.
        var performer = procedure.Performer?.FirstOrDefault();
        if (performer?.AssignedEntity != null)
        {
            this.Performer.Id = performer.AssignedEntity.GetId() ?? string.Empty;
            var pName = performer.AssignedEntity.AssignedPerson?.Name?.FirstOrDefault();
            if (pName != null)
            {
                this.Performer.Name.LastName = pName.Family?.FirstOrDefault()?.XmlText ?? string.Empty;
                this.Performer.Name.FirstName = pName.Given?.FirstOrDefault()?.XmlText ?? string.Empty;
            }

            // The department is filled only when an organization is present, mirroring the
            // condition in WriteToCDA.
            if (performer.AssignedEntity.RepresentedOrganization != null)
            {
                var perfOrg = performer.AssignedEntity.RepresentedOrganization;
                this.PerformedDepartment.Code = perfOrg.GetId();
                this.PerformedDepartment.Name = perfOrg.GetName();
            }
        }

        var participant = procedure.Participant?.FirstOrDefault(p => p.TypeCodeEnum == CDA_ParticipationType.Device && p.ParticipantRole?.PlayingDevice is not null);
        if (participant?.ParticipantRole != null)
        {
            var device = participant.ParticipantRole;
            // The device code becomes null when no id exists. Vendor is not carried in the CDA, so
            // it stays as Clear left it.
            this.TestDevice.Code.Code = device.Id?.FirstOrDefault()?.Extension;
            this.TestDevice.Model = device.PlayingDevice?.ManufacturerModelName;
        }
    }

    /// <summary>
    /// Maps an id from ValueIDs to display text. Any id without a case, including the range bounds
    /// beyond 315, returns null.
    /// </summary>
    public override string? GetValue(int valueId)
    {
        switch (valueId)
        {
        case (int)ValueIDs.PerformerID:
            return this.Performer.Id;
        case (int)ValueIDs.PerformerName:
            return this.Performer.Name.FullName;
        case (int)ValueIDs.TestStartDate:
            // Dates are shown with two spaces between the date and the time.
            return this.TestStartDate.ToString("yyyy-MM-dd  HH:mm:ss") ?? ""; 
        case (int)ValueIDs.TestEndDate:
            return this.TestEndDate.ToString("yyyy-MM-dd  HH:mm:ss") ?? ""; 
        case (int)ValueIDs.PrescriptionCode:
            return this.Prescription.Code;
        case (int)ValueIDs.PrescriptionName:
            return this.Prescription.Name;
        case (int)ValueIDs.PerformedDepartmentCode:
            return this.PerformedDepartment.Code;
        case (int)ValueIDs.PerformedDepartmentName:
            return this.PerformedDepartment.Name;
        case (int)ValueIDs.PerformedRoomCode:
            return this.PerformedRoom.Code;
        case (int)ValueIDs.PerformedRoomName:
            return this.PerformedRoom.Name;
        case (int)ValueIDs.TestDeviceCode:
            return this.TestDevice.Code.Code;
        case (int)ValueIDs.TestDeviceVendor:
            return this.TestDevice.Vendor;
        case (int)ValueIDs.TestDeviceModel:
            return this.TestDevice.Model;
        case (int)ValueIDs.TestDeviceInfo:
            // String concatenation turns a null part into empty text, so a missing vendor with
            // model X gives " X".
            return this.TestDevice.Vendor + " " + this.TestDevice.Model;
        case (int)ValueIDs.Comment:
            return this.Comment;
        default:
            return null;
        }
    }

    /// <summary>
    /// The ids run from 301 to 315 inside the 301–400 span marked by MinValueId and MaxValueId.
    /// MinValueId has the same number as PerformerID.
    /// </summary>
    public enum ValueIDs
    {
        MinValueId          = 301,
        MaxValueId          = 400,

        PerformerID         = 301,
        PerformerName       = 302,
        TestStartDate       = 303,
        TestEndDate         = 304,
        PrescriptionCode    = 305,
        PrescriptionName    = 306,
        PerformedDepartmentCode = 307,
        PerformedDepartmentName = 308,
        PerformedRoomCode       = 309,
        PerformedRoomName       = 310,
        TestDeviceCode          = 311,
        TestDeviceVendor        = 312,
        TestDeviceModel         = 313,
        TestDeviceInfo          = 314,
        Comment                 = 315
    }
}
