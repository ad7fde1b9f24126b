/*
 * Finds a section in a clinical document by its code. It creates the component, structured body
 * and section list when they are missing, so the lookup also works on a new document.
 */
using GARTEFEN.WildRose.CDA.Class;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Infrastructure;
using System.Collections.Generic;
using System.Linq;

namespace GARTEFEN.WildRose.CDA.Utility
{
    public static class CDAUtil_Helper
    {
        //
        // 尋找 Section 或建立 Section
        //
        public static CDA_Section FindOrCreateSection(
            this CDA_ClinicalDocument cda,
            string sectionCode,
            string sectionName)
        {
            cda.Component ??= new CDA_Component();
            cda.Component.StructuredBody ??= new CDA_StructuredBody();
            cda.Component.StructuredBody.Components ??= [];

            List<CDA_StructuredBodyComponent> sectionList = cda.Component.StructuredBody.Components;
            // The first component whose section code equals sectionCode is the one returned, so
            // later duplicates are never reached.
            CDA_StructuredBodyComponent? sbc = sectionList.FirstOrDefault(x => x.Section?.Code?.Code == sectionCode);

            if (sbc?.Section != null)
                return sbc.Section;

            //--- 指標類別
            CDA_Section section = new () 
            {
                Code = new CDA_CE
                {
                    Code = sectionCode,
                    CodeSystem = "2.16.840.1.113883.6.1",
                    DisplayName = sectionName
                },
                Title = sectionName
            };

            // A new section is built only when no match exists; sectionName then sets both its
            // title and display name, while an existing section keeps its own values.
            CDA_StructuredBodyComponent structureBody = new ()
            {
                Section = section
            };
            sectionList.Add(structureBody);
            return section;
        }
    }
}
