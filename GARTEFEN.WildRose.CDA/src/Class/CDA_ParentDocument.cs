using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

namespace GARTEFEN.WildRose.CDA.Class;

/// <summary>
/// 親ドキュメント - RIM 7.4.2.3 ParentDocument
/// </summary>
public class CDA_ParentDocument : CDA_Base
{
    /// <summary>
    /// [必須] クラスコード（静的モデルでも使用するのでここでは生成しない）- 00485: 文書行為クラス
    /// </summary>
    [XmlAttribute("classCode")]
    public string? ClassCode { get; set; }

    /// <summary>
    /// クラスコード（typed）
    /// </summary>
    [XmlIgnore]
    public CDA_ActClassClinicalDocument ClassCodeEnum
    {
        // ClassCode has no initial value, so the classCode attribute is omitted until something
        // sets it. ClinicalDocument is the fallback passed to the parser when the attribute is
        // missing.
        get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_ActClassClinicalDocument>(ClassCode, CDA_ActClassClinicalDocument.ClinicalDocument);
        // Assigning the typed value makes the attribute non-null, so classCode is written on the
        // next serialization.
        set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);
    }

    /// <summary>
    /// moodCode is left null by default, and a null attribute is not written by XmlSerializer.
    /// </summary>
    [XmlAttribute("moodCode")]
    public string? MoodCode { get; set; }   // 静的モデルに依存、INTは挿入しない、基本的に何も制約をかけない

    [XmlIgnore]
    public CDA_ActMood MoodCodeEnum
    {
        // Reading MoodCodeEnum passes Event as the fallback for a missing attribute but does not
        // store it. The XML stays without moodCode until the setter runs.
        get => CDAUtil_Enum.TryParseXmlEnumEx(MoodCode, CDA_ActMood.Event);
        set => MoodCode = CDAUtil_Enum.ToXmlEnum(value);
    }

    /// <summary>
    /// テンプレートID - テンプレートとインプリメンテーションガイドを区別するために用いる
    /// </summary>
    [XmlElement("templateId")]
    public List<CDA_II>? TemplateId { get; set; }

    /// <summary>
    /// [必須] コード
    /// </summary>
    [XmlElement("code")]
    public CDA_CD? Code { get; set; }

    /// <summary>
    /// [必須] テキスト
    /// </summary>
    [XmlElement("text")]
    public CDA_ED? Text { get; set; }

    /// <summary>
    /// セットID - 入力する初診システムの文書に付与される一意の識別子
    /// </summary>
    [XmlElement("setId")]
    public CDA_II? SetId { get; set; }

    /// <summary>
    /// バージョン番号
    /// </summary>
    [XmlElement("versionNumber")]
    public CDA_INT? VersionNumber { get; set; }

    /// <summary>
    /// [必須] 識別子 - 文書識別子
    /// </summary>
    [XmlElement("id")]
    public List<CDA_II> Id { get; set; } = new();
}
