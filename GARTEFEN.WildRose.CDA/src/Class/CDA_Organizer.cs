using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Infrastructure;
using GARTEFEN.WildRose.CDA.ValueSet;
using GARTEFEN.WildRose.CDA.Utility;

namespace GARTEFEN.WildRose.CDA.Class;

/// <summary>
/// オーガナイザクラス - RIM 7.4.2.1 Organizer (Figure 7.4-8) (CDA教科書7巻)
/// 構成エントリ（サブエントリ）のグループまたはクラスターを扱うオブジェクトのコレクションを表す行為
/// </summary>
public class CDA_Organizer : CDA_Base
{
    /// <summary>
    /// [必須] クラスコード - 00531: 行為クラス
    /// </summary>
    [XmlAttribute("classCode")]
    public string ClassCode { get; set; } = string.Empty;

    /// <summary>
    /// クラスコード（typed）
    /// </summary>
    [XmlIgnore]
    public CDA_ActClass ClassCodeEnum
    {
        // ClassCode starts out empty rather than null. DocumentClinical is the fallback handed to
        // the parser for that empty or unmatched text. Reading this property does not fill in
        // ClassCode.
        get => CDAUtil_Enum.TryParseXmlEnumEx(ClassCode, CDA_ActClass.DocumentClinical);
        // Writing here is the only way the typed accessor changes the XML. The string property
        // remains the single source that XmlSerializer emits.
        set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);
    }

    /// <summary>
    /// [必須] ムードコード - 00552: 行為ムード
    /// DEFAULT = EVN（第三段階仕様）
    /// </summary>
    [XmlAttribute("moodCode")]
    public string MoodCode { get; set; } = "EVN";

    /// <summary>
    /// ムードコード（typed）
    /// </summary>
    [XmlIgnore]
    public CDA_ActMood MoodCodeEnum
    {
        // MoodCode defaults to "EVN", so a freshly constructed organizer reads back as Event
        // through this property. Event is also the fallback passed for unmatched text.
        get => CDAUtil_Enum.TryParseXmlEnumEx(MoodCode, CDA_ActMood.Event);
        // Overwrites the "EVN" default. After deserialization, the value read from the document is
        // what gets replaced.
        set => MoodCode = CDAUtil_Enum.ToXmlEnum(value);
    }

    /// <summary>
    /// レルムコード - 00336: 教区 (Universal realm)
    /// 文書の教区に対する情報伝達の領域を示す
    /// </summary>
    [XmlElement("realmCode")]
    public List<CDA_CS>? RealmCode { get; set; }

    /// <summary>
    /// [必須] タイプID - CDAのリリースバージョンを表明するために用いる
    /// 常に root="2.16.840.1.113883.1.3", extension="POCD_HD000040"
    /// </summary>
    [XmlElement("typeId")]
    public CDA_II? TypeId { get; set; }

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
    /// [必須] ステータスコード - 行政文書状態を表明する
    /// </summary>
    [XmlElement("statusCode")]
    public CDA_CS StatusCode { get; set; } = new();

    /// <summary>
    /// オーガナイザーコード - クラスターのための識別子（CEデータ型）。
    /// 例) 50659　6: テスト結果のバッテリー
    /// NullFlavor属性は除外
    /// </summary>
    [XmlElement("code")]
    public CDA_CD? Code { get; set; }

    /// <summary>
    /// 有効時間 - クラスターを作る行為の有効時間を含む最も狭い集合間隔
    /// 集合の完全な時間間隔 包含
    /// </summary>
    [XmlElement("effectiveTime")]
    public CDA_IVL_TS? EffectiveTime { get; set; }

    /// <summary>
    /// 対象者 - 観察対象
    /// </summary>
    [XmlElement("subject")]
    public CDA_Subject? Subject { get; set; }

    /// <summary>
    /// 標本
    /// </summary>
    [XmlElement("specimen")]
    public List<CDA_Specimen>? Specimen { get; set; }

    /// <summary>
    /// 実施者（observation専用）
    /// </summary>
    [XmlElement("performer")]
    public List<CDA_Performer2>? Performer { get; set; }

    /// <summary>
    /// 処理担当者 - スキームまたはオーガナイザーの処理担当者を含む関連
    /// </summary>
    [XmlElement("author")]
    public List<CDA_Author>? Author { get; set; }

    /// <summary>
    /// 情報提供者
    /// </summary>
    [XmlElement("informant")]
    public List<CDA_Informant>? Informant { get; set; }

    /// <summary>
    /// 参加者 - 参加を提示する一般的な参加
    /// </summary>
    [XmlElement("participant")]
    public List<CDA_Participant2>? Participant { get; set; }

    /// <summary>
    /// 参照 - ここに定める行為の相前後した行為への参照
    /// </summary>
    [XmlElement("reference")]
    public List<CDA_Reference>? Reference { get; set; }

    /// <summary>
    /// 前提条件 - 行為が実施される前に満たされていなければならない条件
    /// </summary>
    [XmlElement("precondition")]
    public List<CDA_Precondition>? Precondition { get; set; }

    /// <summary>
    /// コンポーネント - オーガナイザーに含まれるサブ行為・オブザベーション
    /// </summary>
    [XmlElement("component")]
    public List<CDA_OrganizerComponent>? Component { get; set; }
}
