/*
 * Uses the same string-plus-enum attribute pattern as CDA_Participant1, but for participant
 * elements that carry a ParticipantRole instead of an associated entity. That role is created as a
 * new instance, so a fresh object already emits participantRole. Its function code is written in
 * the sdtc namespace, and it adds an awarenessCode element.
 */
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.ValueSet;
using GARTEFEN.WildRose.CDA.Utility;

namespace GARTEFEN.WildRose.CDA.Class;

/// <summary>
/// 参加者2 - RIM 7.4.2.8 Participant2
/// （CDA教科書7巻参照）
/// 参加する役割を識別し、第1段階仕様では任意の属性を含めることで、行為の参加者を一意に特定する
/// 全体的な関係で作動するジェネライズド参加モデルの属性を準備するためのデータ型表明
/// </summary>
public class CDA_Participant2 : CDA_Base
{
    [XmlAttribute("nullFlavor")]
    public string? NullFlavor { get; set; }

    /// <summary>
    /// Null clears NullFlavor, so the attribute is omitted. A non-null value is stored as the XML
    /// name returned by ToXmlEnum.
    /// </summary>
    [XmlIgnore]
    public CDA_NullFlavor? NullFlavorEnum
    {
        get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_NullFlavor>(NullFlavor);
        set => NullFlavor = value is not null ? CDAUtil_Enum.ToXmlEnum(value.Value) : null;
    }

    [XmlAttribute("typeCode")]
    public string? TypeCode { get; set; }

    /// <summary>
    /// Same round trip for typeCode. Unlike ContextControlCodeEnum, no fallback value is passed to
    /// the parser.
    /// </summary>
    [XmlIgnore]
    public CDA_ParticipationType? TypeCodeEnum
    {
        get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_ParticipationType>(TypeCode);
        set => TypeCode = value is not null ? CDAUtil_Enum.ToXmlEnum(value.Value) : null;
    }

    [XmlAttribute("contextControlCode")]
    public string? ContextControlCode { get; set; }

    /// <summary>
    /// The getter supplies Overridable when the string is missing or unparsed, without storing it.
    /// The setter always writes a string, so any assignment makes contextControlCode appear in the
    /// XML.
    /// </summary>
    [XmlIgnore]
    public CDA_ContextControl ContextControlCodeEnum
    {
        get => CDAUtil_Enum.TryParseXmlEnumEx(ContextControlCode, CDA_ContextControl.Overridable);
        set => ContextControlCode = CDAUtil_Enum.ToXmlEnum(value);
    }

    /// <summary>
    /// レルムコード - 00336: 教区 (Universal realm)
    /// 文書の教区に対する情報伝達の領域を示す
    /// </summary>
    [XmlElement("realmCode")]
    public List<CDA_CS>? RealmCode { get; set; }

    /// <summary>
    /// [NotUsed] タイプID
    /// </summary>
    [XmlElement("typeId")]
    public CDA_II? TypeId { get; set; }

    /// <summary>
    /// テンプレートID - テンプレートとインプリメンテーションガイドを区別するために用いる
    /// </summary>
    [XmlElement("templateId")]
    public List<CDA_II>? TemplateId { get; set; }

    /// <summary>
    /// [必須] 役割 - この参加が適用される間に実体が行う役割
    /// </summary>
    [XmlElement("participantRole")]
    public CDA_ParticipantRole ParticipantRole { get; set; } = new();

    /// <summary>
    /// 機能コード（第三段階仕様）- 観察とは関係のない参加者を分類する
    /// </summary>
    [XmlElement("functionCode", Namespace = "urn:hl7-org:sdtc")]
    public CDA_CE? SdtcFunctionCode { get; set; }
    
    /// <summary>
    /// 時間 - 参加者でなければならない時間間隔
    /// 開始時間の包含
    /// 例)
    /// <effectiveTime>
    ///     <low value="20080401"/>
    ///     <high value="20080402"/>
    /// </effectiveTime>
    /// </summary>
    [XmlElement("time")]
    public CDA_IVL_TS? Time { get; set; }

    /// <summary>
    /// 認識コード
    /// NullFlavor属性は除外
    /// </summary>
    [XmlElement("awarenessCode")]
    public CDA_CE? AwarenessCode { get; set; }
}
