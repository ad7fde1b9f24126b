/*
 * Contract for a culture-specific translator: a likelihood test, parsing into parts, display
 * rebuilding and search-criterion building.
 */
using System.Collections.Generic;

namespace GARTEFEN.WildRose.Culture.Name
{
    public interface IDWC_NameTranslator
    {
        string Culture { get; }

        bool IsLikely(string fullName);

        DWC_NameParts Translate(string fullName);

        string BuildDisplayName(in DWC_NameParts parts, bool includeHonorific = true);

        List<DWC_NameSearchParam> BuildSearchParam(string searchText);
    }
}
