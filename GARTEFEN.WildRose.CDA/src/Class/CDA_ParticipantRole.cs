using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

namespace GARTEFEN.WildRose.CDA.Class;
/// <summary>
/// 参加役割 - RIM 7.4.2.11 ParticipantRole
/// 行為に参加することから第三者を分類する
/// </summary>
public class CDA_ParticipantRole : CDA_Base
{
    /// <summary>
    /// [必須] クラスコード - 00528: 役割のクラス連鎖
    /// </summary>
    [XmlAttribute("classCode")]
    public string ClassCode { get; set; } = string.Empty;

    /// <summary>
    /// ClassCode is initialised to an empty string, not null.
    /// </summary>
    [XmlIgnore]
    public CDA_RoleClassRoot ClassCodeEnum
    {
        // Role is the fallback passed for the empty initial ClassCode or an unmatched code.
        // Reading this property leaves ClassCode empty.
        get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_RoleClassRoot>(ClassCode, CDA_RoleClassRoot.Role);
        // Replaces the raw classCode text. This is how the empty initial string gets a real value.
        set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);   
    }
    /// <summary>
    /// テンプレートID - テンプレートとインプリメンテーションガイドを区別するために用いる
    /// </summary>
    [XmlElement("templateId")]
    public List<CDA_II>? TemplateId { get; set; }

    /// <summary>
    /// 識別子 - グランドモデル（ドメイン分析モデル）には存在しない識別子
    /// プロジェクト独自のローカル識別子として用いる
    /// USAGE: RECOMMENDED
    /// </summary>
    [XmlElement("id")]
    public List<CDA_II>? Id { get; set; }

    /// <summary>
    /// 識別者（実体の源泉への識別的連鎖に関する情報を含む）
    /// </summary>
    [XmlElement("identifiedBy", Namespace = "urn:hl7-org:sdtc")]
    public List<CDA_IdentifiedBy>? SdtcIdentifiedBy { get; set; }

    /// <summary>
    /// 役割コード - 役割の特殊化を表明で制約される定義的な識別子
    /// NullFlavor属性は除外
    /// </summary>
    [XmlElement("code")]
    public CDA_CE? Code { get; set; }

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
    /// 再生装置 - 実体が再生装置であるとき，このプロパティを含む
    /// </summary>
    [XmlElement("playingDevice")]
    public CDA_Device? PlayingDevice { get; set; }

    /// <summary>
    /// 再生実体 - 役割の実体
    /// </summary>
    [XmlElement("playingEntity")]
    public CDA_PlayingEntity? PlayingEntity { get; set; }

    /// <summary>
    /// スコーピング実体 - 役割スコーピングの実体
    /// </summary>
    [XmlElement("scopingEntity")]
    public CDA_Entity? ScopingEntity { get; set; }
}
