using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

namespace GARTEFEN.WildRose.CDA.Class;
/// <summary>
/// 患者役割（第三段階仕様）- RIM 7.4.2.13 PatientRole
/// </summary>
public class CDA_PatientRole : CDA_Base
{
    /// <summary>
    /// [必須] クラスコード - 00530: 関係正式クラス
    /// </summary>
    [XmlAttribute("classCode")]
    public string? ClassCode { get; set; }

    /// <summary>
    /// ClassCode starts out null, so classCode is omitted from the XML unless it is assigned.
    /// </summary>
    [XmlIgnore]
    public CDA_RoleClassRelationshipFormal ClassCodeEnum
    {
        // Patient is the fallback passed for a missing or unmatched classCode. Reading it does not
        // write the attribute.
        get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_RoleClassRelationshipFormal>(ClassCode, CDA_RoleClassRelationshipFormal.Patient);
        // Assigning the typed value is what places classCode in the serialized output.
        set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);
    }

    /// <summary>
    /// テンプレートID - テンプレートとインプリメンテーションガイドを区別するために用いる
    /// </summary>
    [XmlElement("templateId")]
    public List<CDA_II>? TemplateId { get; set; }

    /// <summary>
    /// 識別子 - 受理したシステムで採番される被保険者資格一意識別子
    /// </summary>
    [XmlElement("id")]
    public List<CDA_II> Id { get; set; } = [];

    /// <summary>
    /// 識別者（実体の源泉への識別的連鎖に関する情報を含む）
    /// </summary>
    [XmlElement("identifiedBy", Namespace = "urn:hl7-org:sdtc")]
    public List<CDA_IdentifiedBy> SdtcIdentifiedBy { get; set; } = [];

    /// <summary>
    /// アドレス - この役割に代わる実体がアクセス可能であるすべてのアドレス
    /// </summary>
    [XmlElement("addr")]
    public List<CDA_AD>? Addr { get; set; }

    /// <summary>
    /// テレコム - この役割に代わる実体がアクセス可能であるすべての電気通信アドレス
    /// </summary>
    [XmlElement("telecom")]
    public List<CDA_TEL>? Telecom { get; set; }

    /// <summary>
    /// 患者 - 役割の特化した実体が人である場合，このプロパティを含む
    /// </summary>
    [XmlElement("patient")]
    public CDA_Patient? Patient { get; set; }

    /// <summary>
    /// プロバイダ組織 - 提供者役割の特化した実体が組織である場合，このプロパティを含む
    /// </summary>
    [XmlElement("providerOrganization")]
    public CDA_Organization? ProviderOrganization { get; set; }

    /// <summary>
    /// Id is never null here, since it is initialised to an empty list. Clearing it first means
    /// this call leaves at most one id.
    /// </summary>
    public void SetId(string? id, string? root = null)
    {
        Id.Clear();
        // A null or empty id leaves the list empty, so no id element is written.
        if (!string.IsNullOrEmpty(id))
        {
            // When no root is given, it comes from the patient OID part, the same as CDA_Patient.SetId.
            var cdaId = new CDA_II(string.IsNullOrEmpty(root) ? CDAUtil_OID.GenerateRoot(CDA_OIDPart.OID_Patient) : root, id);
            Id.Add(cdaId);
        }
    }

    /// <summary>
    /// Reads only the first id's extension. The result is null when the list is empty.
    /// </summary>
    public string? GetId() => Id.FirstOrDefault()?.Extension;
}
