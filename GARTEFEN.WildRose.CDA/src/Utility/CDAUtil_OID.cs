/*
 * Builds OID strings from three process-wide prefix parts that callers may reassign, which changes
 * every later result.
 */
using System.Text;

namespace GARTEFEN.WildRose.CDA.Utility
{
    public static class CDAUtil_OID
    {
        public static string OID_Nation { get; set; } = "1.2.410";
        public static string OID_Company { get; set; } = "4540";
        public static string OID_Module { get; set; } = "39248595";

        public static string GenerateRoot(CDA_OIDPart partOid)
        {
            string part = CDAUtil_Enum.ToXmlEnum(partOid);
            if(string.IsNullOrWhiteSpace(part))
                return $"{OID_Nation}.{OID_Company}.{OID_Module}.0";

            StringBuilder codeValue = new StringBuilder();
            foreach (char charCode in part) 
            {
                // Each character is appended as its decimal code with no separator; for example
                // "AB" becomes "6566".
                codeValue.Append((int)charCode);
            }

            return $"{OID_Nation}.{OID_Company}.{OID_Module}.{codeValue}";
        }

        public static string GenerateOID(int id, bool withCreateDate = true)
        {
            // The date segment comes from the local clock at call time, so the same id gives
            // different OIDs on different days.
            string date = withCreateDate ? $"{DateTime.Now.ToString("yyMMdd")}." : "";
            return $"{OID_Nation}.{OID_Company}.{OID_Module}.{date}{id}";
        }
    }
}
