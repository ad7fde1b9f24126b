using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

namespace GARTEFEN.WildRose.CDA.Class;

/// <summary>
/// 企業の組織構成要素の部分 - RIM 7.4.2.17 OrganizationPartOf（CDA教科書7巻）
/// 組織（量的な／グループの）が全体または組織内のより大きな是受けの部分を構成することを示す。
/// </summary>
public class CDA_OrganizationPartOf : CDA_Base
{
    /// <summary>
    /// [必須] クラスコード - 00527: 役割パーティティブ
    /// </summary>
    [XmlAttribute("classCode")]
    public string? ClassCode { get; set; }

    /// <summary>
    /// クラスコード（typed）- Part: 全体に対する部分。
    /// </summary>
    [XmlIgnore]
    public CDA_RoleClassPartitive ClassCodeEnum
    {
        // The getter only reads ClassCode and never writes it. Part is the fallback passed in for
        // a null or unmatched string. Any assignment through this property replaces the raw
        // attribute text.
        get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_RoleClassPartitive>(ClassCode, CDA_RoleClassPartitive.Part);
        // Setting the typed value always produces a non-null classCode, so the attribute will
        // appear in the serialized XML.
        set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);
    }

    /// <summary>
    /// テンプレートID - テンプレートとインプリメンテーションガイドを区別するために用いる
    /// </summary>
    [XmlElement("templateId")]
    public List<CDA_II>? TemplateId { get; set; }

    /// <summary>
    /// 識別子
    /// </summary>
    [XmlElement("id")]
    public List<CDA_II>? Id { get; set; }

    /// <summary>
    /// 識別者
    /// </summary>
    [XmlElement("identifiedBy", Namespace = "urn:hl7-org:sdtc")]
    public List<CDA_IdentifiedBy>? SdtcIdentifiedBy { get; set; }

    /// <summary>
    /// コード
    /// </summary>
    [XmlElement("code")]
    public CDA_CE? Code { get; set; }

    /// <summary>
    /// ステータスコード
    /// </summary>
    [XmlElement("statusCode")]
    public CDA_CS? StatusCode { get; set; }

    /// <summary>
    /// 有効時間
    /// </summary>
    [XmlElement("effectiveTime")]
    public CDA_IVL_TS? EffectiveTime { get; set; }

    /// <summary>
    /// 全体の組織 - 組織の構成を示す
    /// </summary>
    [XmlElement("wholeOrganization")]
    public CDA_Organization? WholeOrganization { get; set; }
}
