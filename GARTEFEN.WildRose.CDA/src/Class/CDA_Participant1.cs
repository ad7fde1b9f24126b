/*
 * Maps a CDA participant element that points to an associated entity for XML serialization. Each
 * coded attribute is stored as a raw string, which is what XmlSerializer reads and writes, and an
 * [XmlIgnore] enum property converts to and from that string through CDAUtil_Enum.
 * AssociatedEntity starts as a new instance, so a freshly constructed object already emits that
 * element.
 */
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.ValueSet;
using GARTEFEN.WildRose.CDA.Utility;

namespace GARTEFEN.WildRose.CDA.Class;

/// <summary>
/// 参加者1 - RIM 7.4.2.7 Participant1
/// （CDA教科書7巻参照）
/// 参加する実体を識別し、関連する任意の属性を含めることによって、行為の参加者を一意に特定する
/// 全体的な関係で作動するジェネライズド参加モデルの属性を準備するためのデータ型表明
/// </summary>
public class CDA_Participant1 : CDA_Base
{
    [XmlAttribute("nullFlavor")]
    public string? NullFlavor { get; set; }

    /// <summary>
    /// Setting null clears the string, and XmlSerializer leaves out an attribute whose string is
    /// null, so the nullFlavor attribute then disappears from the output.
    /// </summary>
    [XmlIgnore]
    public CDA_NullFlavor? NullFlavorEnum
    {
        get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_NullFlavor>(NullFlavor);
        set => NullFlavor = value is not null ? CDAUtil_Enum.ToXmlEnum(value.Value) : null;
    }

    [XmlAttribute("typeCode")]
    public string? TypeCode { get; set; }

    [XmlIgnore]
    public CDA_ParticipationType? TypeCodeEnum
    {
        get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_ParticipationType>(TypeCode);
        set => TypeCode = value is not null ? CDAUtil_Enum.ToXmlEnum(value.Value) : null;
    }

    [XmlAttribute("contextControlCode")]
    public string? ContextControlCode { get; set; }

    /// <summary>
    /// Not nullable: when the string is null or cannot be parsed, the getter reports Overridable
    /// without writing it back, so reading never adds the attribute, while assigning any value,
    /// including Overridable, always makes it appear.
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
    /// [必須] 被関連エンティティ - 参加に関与する実体
    /// </summary>
    [XmlElement("associatedEntity")]
    public CDA_AssociatedEntity AssociatedEntity { get; set; } = new();

    /// <summary>
    /// 機能コード - 指定アクト内で参加者が果たす特定または機能役割
    /// </summary>
    [XmlElement("functionCode")]
    public CDA_CE? FunctionCode { get; set; }

    /// <summary>
    /// 時間 - 参加が実施される間または後に続く時間
    /// 完全な時間間隔 包含
    /// </summary>
    [XmlElement("time")]
    public CDA_IVL_TS? Time { get; set; }
}
