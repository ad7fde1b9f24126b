using System.Xml.Serialization;

#pragma warning disable CS1591

namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// Defines the set of codes useful in the context of names of entity objects (typically person names, but not limited to person names).
/// This includes the use context (anonymous, legal, religious, etc.) as well as the specific type of name used (official, nickname, etc.).
/// </summary>
public enum CDA_EntityNameUse
{
    /// <summary>
    /// Alphabetic - 50.20 Indicates the name as commonly represented using the Latin (Roman) alphabet; Used for passports, etc.
    /// </summary>
    [XmlEnum("ABC")] Alphabetic,
    /// <summary>
    /// Ideographic - 50.21 Indicates the name as commonly represented using Chinese ideograms, Japanese kanji; also known as the 'legacy' character set.
    /// </summary>
    [XmlEnum("IDE")] Ideographic,
    /// <summary>
    /// Syllabic - 50.22 Indicates the name as commonly represented using Japanese kana script or Korean hangul script.
    /// </summary>
    [XmlEnum("SYL")] Syllabic,
    /// <summary>
    /// Assigned - 50.23 Indicates a name assigned by an opaque identifier assigning authority (rather than by a human creativity).
    /// </summary>
    [XmlEnum("ASGN")] Assigned,
    /// <summary>
    /// License - 50.11.1 Indicates the name used on the subject's licence (primarily drivers licences).
    /// </summary>
    [XmlEnum("C")] License,
    /// <summary>
    /// Indigenous - 50.11.2 Indicates the name used as the indigenous people name (typically including Native American, Australian aboriginal, New Zealand maori peoples, etc).
    /// </summary>
    [XmlEnum("I")] Indigenous,
    /// <summary>
    /// Legal - 50.11.3 Indicates the name used as that corresponding with the nameRepresentedUsualLegalName (e.g., possibly who the drivers licence is in the name of, or what name the birth certificate is in).  The legal name of a person is recorded using the same mechanism as an alias, previous, pseudonym, or any other kind of name.  A legal name for a person is indicated by using this code.
    /// </summary>
    [XmlEnum("L")] Legal,
    /// <summary>
    /// OfficialRegistry - 50.11.4 Indicates an official name of an organization known by a government registry office (e.g.. a business registry).
    /// </summary>
    [XmlEnum("OR")] OfficialRegistry,
    /// <summary>
    /// Pseudonym - 50.11.5 Indicates any name the subject wishes to be called by, where there is no requirement to indicate the particular way the subject wants to be called (c.f. artist stage name, religious name, etc.).
    /// </summary>
    [XmlEnum("P")] Pseudonym,
    /// <summary>
    /// 50.11.5.1 ArtistStageName - Indicates the name used as an artist stage name.
    /// </summary>
    [XmlEnum("A")] ArtistStage,
    /// <summary>
    /// 50.11.5.2 Religious - Indicates the name used as a religious name.
    /// </summary>
    [XmlEnum("R")] Religious,
    /// <summary>
    /// Search - 50.11.6Indicates a name to be used for search.  This name is not returned on demographic queries, but any identifiers on this name will be considered.
    /// </summary>
    [XmlEnum("SRCH")] Search,
    /// <summary>
    /// Phonetic - 50.11.7 A phonetic representation of the name.  It will not be included in demographic query responses, but will be considered if using phonetically matching.
    /// </summary>
    [XmlEnum("PHON")] Phonetic,
    /// <summary>
    /// Soundex - 50.11.8 A Soundex representation of the name.
    /// </summary>
    [XmlEnum("SNDX")] Soundex,
}
