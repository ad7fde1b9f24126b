using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.ValueSet;
using GARTEFEN.WildRose.CDA.Utility;

namespace GARTEFEN.WildRose.CDA.Class;

/// <summary>
/// 患者（第三段階仕様）- RIM 7.4.2.12 Patient
/// </summary>
public class CDA_Patient : CDA_Base
{
    /// <summary>
    /// [必須] クラスコード - 00538: 実体クラス
    /// </summary>
    [XmlAttribute("classCode")]
    public string? ClassCode { get; set; }

    /// <summary>
    /// [必須] 決定子コード - 00537: 実体決定子
    /// DEFAULT = Instance（第三段階仕様 jahis_tr_004122付属文書5）
    /// </summary>
    [XmlAttribute("determinerCode")]
    public string? DeterminerCode { get; set; }

    /// <summary>
    /// 決定子コード（typed）
    /// </summary>
    [XmlIgnore]
    public CDA_EntityDeterminer DeterminerCodeEnum
    {
        // DeterminerCode has no initial value, so the attribute is omitted until set. Instance is
        // the fallback passed when reading.
        get => CDAUtil_Enum.TryParseXmlEnumEx(DeterminerCode, CDA_EntityDeterminer.Instance);
        // Writing here is the only way the Instance default actually reaches the XML.
        set => DeterminerCode = CDAUtil_Enum.ToXmlEnum(value);
    }

    /// <summary>
    /// テンプレートID - テンプレートとインプリメンテーションガイドを区別するために用いる
    /// </summary>
    [XmlElement("templateId")]
    public List<CDA_II>? TemplateId { get; set; }

    /// <summary>
    /// [必須] 識別子 - グランドモデル（ドメイン分析モデル）には存在しない識別子
    /// プロジェクト独自のローカル識別子として用いる
    /// USAGE: RECOMMENDED
    /// </summary>
    [XmlElement("id")]
    public CDA_II? Id { get; set; }

    /// <summary>
    /// [必須] 名前 - 1つ以上の名前
    /// </summary>
    [XmlElement("name")]
    public List<CDA_PN>? Name { get; set; }

    /// <summary>
    /// デスク（デスクリプション）
    /// </summary>
    [XmlElement("desc", Namespace = "urn:hl7-org:sdtc")]
    public CDA_ED? SdtcDesc { get; set; }

    /// <summary>
    /// [必須] 性別コード - 00001:Administrative Gender
    /// NullFlavor属性は除外
    /// </summary>
    [XmlElement("administrativeGenderCode")]
    public CDA_CE? AdministrativeGenderCode { get; set; }

    /// <summary>
    /// [必須] 誕生日 - 精度は分以下
    /// </summary>
    [XmlElement("birthTime")]
    public CDA_TS? BirthTime { get; set; }

    /// <summary>
    /// デシードインディケータ - 被験者の死亡に関する信頼できる情報がある場合
    /// NullFlavor属性は除外
    /// </summary>
    // Not "deceasedInd": XmlSerializer cannot map that sdtc name to this CDA_BL and to
    // CDA_SubjectPerson's text value at once.
    [XmlElement("sdtcDeceasedInd", Namespace = "urn:hl7-org:sdtc")]
    public CDA_BL? SdtcDeceasedInd { get; set; }

    /// <summary>
    /// デシードタイム - 死亡の時間／日付。精度が不確かの場合は、受信者は利用可能な最低限の許容範囲を仮定する
    /// </summary>
    [XmlElement("deceasedTime", Namespace = "urn:hl7-org:sdtc")]
    public CDA_TS? SdtcDeceasedTime { get; set; }

    /// <summary>
    /// マルチプルバースインディケータ - この数がMultipleBirthOrderNumber属性の増加と一致する場合、複数の期間が示される
    /// NullFlavor属性は除外
    /// </summary>
    [XmlElement("multipleBirthInd", Namespace = "urn:hl7-org:sdtc")]
    public CDA_BL? SdtcMultipleBirthInd { get; set; }

    /// <summary>
    /// マルチプルバースオーダーナンバー - 数が1以上の場合、子が複数期間の一部であることを示す
    /// 1は最初の期間を表す
    /// NullFlavor属性は除外
    /// </summary>
    [XmlElement("multipleBirthOrderNumber", Namespace = "urn:hl7-org:sdtc")]
    public CDA_INT_POS? SdtcMultipleBirthOrderNumber { get; set; }

    /// <summary>
    /// マリタルステータスコード - 00002: Marital Status
    /// NullFlavor属性は除外
    /// </summary>
    [XmlElement("maritalStatusCode")]
    public CDA_CE? MaritalStatusCode { get; set; }

    /// <summary>
    /// レジィアスアフィリエーションコード - 00771: Patient Religion
    /// </summary>
    [XmlElement("religiousAffiliationCode")]
    public CDA_CE? ReligiousAffiliationCode { get; set; }

    /// <summary>
    /// レースコード
    /// NullFlavor属性は除外
    /// </summary>
    [XmlElement("raceCode")]
    public CDA_CE? RaceCode { get; set; }

    /// <summary>
    /// レース（デ・ファクト標準）
    /// </summary>
    [XmlElement("raceCode", Namespace = "urn:hl7-org:sdtc")]
    public List<CDA_CE>? SdtcRaceCode { get; set; }

    /// <summary>
    /// エスニックグループコード
    /// NullFlavor属性は除外
    /// </summary>
    [XmlElement("ethnicGroupCode")]
    public CDA_CE? EthnicGroupCode { get; set; }

    /// <summary>
    /// エスニックグループ（デ・ファクト標準）
    /// </summary>
    [XmlElement("ethnicGroupCode", Namespace = "urn:hl7-org:sdtc")]
    public List<CDA_CE>? SdtcEthnicGroupCode { get; set; }

    /// <summary>
    /// 保護者 - 患者の誕生に関する情報などの提供者
    /// </summary>
    [XmlElement("guardian")]
    public List<CDA_Guardian>? Guardian { get; set; }

    /// <summary>
    /// 出生地 - 患者が生まれた場所
    /// </summary>
    [XmlElement("birthplace")]
    public CDA_Birthplace? Birthplace { get; set; }

    /// <summary>
    /// ランゲージコミュニケーション - 患者が使用する言語
    /// </summary>
    [XmlElement("languageCommunication")]
    public List<CDA_LanguageCommunication>? LanguageCommunication { get; set; }

    /// <summary>
    /// A null or empty id clears Id, so no id element is serialized.
    /// </summary>
    public void SetId(string id)
    {
        // The root is built from the patient OID part, and the id becomes the extension. Any
        // previous Id object is replaced, not modified.
        Id = string.IsNullOrEmpty(id) ? null : new CDA_II(CDAUtil_OID.GenerateRoot(CDA_OIDPart.OID_Patient), id);
    }

    /// <summary>
    /// Returns only the extension and drops the root. It yields null when no id has been set.
    /// </summary>
    public string? GetId() => Id?.Extension;

    /// <summary>
    /// Name ends up with at most one entry. Any earlier names in the list are discarded.
    /// </summary>
    public void SetName(string familyName, string givenName)
    {
        // The name is cleared only when both parts are empty. If just one part is present, a name
        // is still built from it.
        if (string.IsNullOrEmpty(familyName) && string.IsNullOrEmpty(givenName))
        {
            Name = null;
            return;
        }
        var pn = new CDA_PN();
        pn.SetName(familyName, givenName);
        // The list is replaced rather than appended to, so calling this method twice leaves only
        // the latest name.
        Name = [pn];
    }

    /// <summary>
    /// Passing null removes birthTime from the output.
    /// </summary>
    public void SetBirthDay(DateTime? birthday)
    {
        if (birthday is not null)
        {
            // An existing CDA_TS is reused, so any other values already set on it are kept and
            // only the value is changed.
            BirthTime ??= new CDA_TS();
            BirthTime.ValueDateTime = birthday;
        }
        else
        {
            BirthTime = null;
        }
    }

    /// <summary>
    /// This method never clears the gender element. An empty gender string still creates the
    /// element with only the code system set.
    /// </summary>
    public void SetGender(string gender, string? codeSystem = null)
    {
        AdministrativeGenderCode ??= new CDA_CE();
        // When codeSystem is null, the HL7 administrative gender OID is used. An explicit empty
        // string passed by the caller is kept as it is, because ?? only replaces null.
        AdministrativeGenderCode.CodeSystem = codeSystem ?? "2.16.840.1.113883.5.1";
        // An existing CDA_CE is reused, so any fields on it that are not set here remain
        // unchanged.
        AdministrativeGenderCode.Code = gender;
    }
}
