using FellowOakDicom;
using GARTEFEN.WildRose.DICOM.Entity;

namespace GARTEFEN.WildRose.DICOM.Type;

/// <summary>
/// One item of a sequence: an ordered list of entities, which may be sequences themselves.
/// </summary>
public class WD_SQItem
{
    public List<IWD_Entity> Entities { get; } = new();

    public bool IsEmpty => Entities.Count == 0;

    public void AddEntity(IWD_Entity entity) => Entities.Add(entity);

    /// <summary>
    /// Adds an empty nested sequence under the tag and returns it.
    /// </summary>
    public WD_Entity<WDT_SQ> AddSequenceEntity(DicomTag tag)
    {
        var entity = WD_EntityFactory.CreateSequence(tag);
        Entities.Add(entity);
        return entity;
    }

    /// <summary>
    /// Adds a nested sequence under the tag holding one code item (CodeValue, CodingSchemeDesignator,
    /// CodingSchemeVersion, CodeMeaning).
    /// </summary>
    public void AddCodeSequenceEntity(DicomTag tag, string code, string scheme, string schemeVer, string meaning)
        => AddSequenceEntity(tag).Value.AddNewItem(null).AddCodeSequence(code, scheme, schemeVer, meaning);

    public void AddCodeSequenceEntity(DicomTag tag, SWD_CodeSequence seq)
        => AddCodeSequenceEntity(tag, seq.Code, seq.Scheme, seq.SchemeVer, seq.Meaning);

    /// <summary>
    /// Adds the code attributes to this item; empty ones (e.g. no scheme version) are not written.
    /// </summary>
    public void AddCodeSequence(string? code, string? scheme, string? schemeVer, string? meaning)
    {
        Entities.Add(new WD_Entity<WDT_SH>(DicomTag.CodeValue, code));
        Entities.Add(new WD_Entity<WDT_SH>(DicomTag.CodingSchemeDesignator, scheme));
        Entities.Add(new WD_Entity<WDT_SH>(DicomTag.CodingSchemeVersion, schemeVer));
        Entities.Add(new WD_Entity<WDT_LO>(DicomTag.CodeMeaning, meaning));
    }
}
