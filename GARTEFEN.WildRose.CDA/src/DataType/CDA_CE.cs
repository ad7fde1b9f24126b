/*
 * Defines a chain of coded types, CE to CV to CS, where each adds only constructors that forward
 * an optional code and code system to CDA_CD.
 */
namespace GARTEFEN.WildRose.CDA.DataType;

public class CDA_CE : CDA_CD
{
    public CDA_CE() { }

    /// <summary>
    /// With no arguments, C# picks the parameterless constructor over this one, because it needs no
    /// defaulted optional parameters.
    /// </summary>
    public CDA_CE(string? code = null, string? codeSystem = null) : base(code, codeSystem) { }
}

public class CDA_CV : CDA_CE
{
    public CDA_CV() { }

    public CDA_CV(string? code = null, string? codeSystem = null) : base(code, codeSystem) { }
}

public class CDA_CS : CDA_CV
{
    public CDA_CS() { }

    public CDA_CS(string? code = null, string? codeSystem = null) : base(code, codeSystem) { }
}
