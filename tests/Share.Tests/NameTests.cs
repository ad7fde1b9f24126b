/*
 * Tests DWC_NameTranslator: splitting a full name into prefix, first, middle, last and suffix,
 * building a display name back, and turning search text into field conditions. English names split
 * on whitespace with dots dropped; Korean names split the surname from the given name, including
 * two-syllable surnames.
 */
using GARTEFEN.WildRose.Culture.Name;

namespace Share.Tests;

public class NameTests
{
    [Fact]
    public void English_SplitAndBuild()
    {
        // Leading, trailing and doubled spaces are dropped, dots are trimmed, and every word
        // between first and last goes into Middle.
        var p = DWC_NameTranslator.Translate("  Dr. John  Michael Lee Smith Jr. ");

        Assert.Equal(("Dr", "John", "Michael Lee", "Smith", "Jr"), (p.Prefix, p.First, p.Middle, p.Last, p.Suffix));
        Assert.Equal("Dr John Michael Lee Smith Jr", DWC_NameTranslator.BuildDisplayName(p));
        // With false the prefix and suffix are left out.
        Assert.Equal("John Michael Lee Smith", DWC_NameTranslator.BuildDisplayName(p, false));
        // First, Middle and Last are joined upper-cased without separators, while the space inside
        // Middle stays: JOHN + MICHAEL LEE + SMITH.
        Assert.Equal("JOHNMICHAEL LEESMITH", p.FirstLastUpper);

        var one = DWC_NameTranslator.Translate("Mr. Prince");
        // A single word after the prefix becomes First and leaves Last empty.
        Assert.Equal(("Mr", "Prince", ""), (one.Prefix, one.First, one.Last));
    }

    [Fact]
    public void Korean_SplitAndBuild()
    {
        var plain = DWC_NameTranslator.Translate("김민수");
        var compound = DWC_NameTranslator.Translate("남궁민수");
        var spaced = DWC_NameTranslator.Translate("남궁 민");

        Assert.Equal(("김", "민수"), (plain.Last, plain.First));
        Assert.Equal(("남궁", "민수"), (compound.Last, compound.First));
        Assert.Equal(("남궁", "민"), (spaced.Last, spaced.First));
        Assert.Equal("김 민수", DWC_NameTranslator.BuildDisplayName(plain));
        Assert.Equal("김민수", plain.LastFirstUpper);
    }

    [Fact]
    public void BuildSearchParam_LastWordIsPartial()
    {
        // Renders each parameter as Part, then "~" for a partial (IsLike) match or "=" for an
        // exact one, then Value, joined by ";".
        string Show(string text) => string.Join(";", DWC_NameTranslator.BuildSearchParam(text).Select(p => $"{p.Part}{(p.IsLike ? "~" : "=")}{p.Value}"));

        // The last word is always partial; a lone Latin word is tried as either a first or a last
        // name.
        Assert.Equal("First~Kim;Last~Kim", Show("Kim"));
        Assert.Equal("First=John;Last~Sm", Show("John Sm"));
        Assert.Equal("Prefix=Dr;First=John;Middle=Q;Last~Smith", Show("Dr. John Q Smith"));
        Assert.Equal("Last=남궁;First~민", Show("남궁민"));
        // Two syllables without a known compound surname are searched as a surname and as a
        // surname-plus-given-name.
        Assert.Equal("Last~김민;LastFirst~김민", Show("김민"));
        Assert.Equal("LastFirst~김", Show("김"));
        Assert.Equal("Last=김;First~민수", Show("김 민수"));
    }
}
