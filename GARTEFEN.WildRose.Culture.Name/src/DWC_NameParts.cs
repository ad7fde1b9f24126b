using System;
using System.Collections.Generic;
using System.Linq;

namespace GARTEFEN.WildRose.Culture.Name
{
    /// <summary>
    /// Each property defaults to an empty string, never null, so the display and upper-case members
    /// can call string methods without null checks.
    /// </summary>
    public class DWC_NameParts
    {
        /// <summary>
        /// Prefix
        /// </summary>
        public string Prefix { get; set; } = string.Empty;

        /// <summary>
        /// First Name(Given Name)
        /// </summary>
        public string Given { get { return First; } set { First = value; } }

        /// <summary>
        /// First Name(Given Name)
        /// </summary>
        public string First { get; set; } = string.Empty;

        /// <summary>
        /// Middle Name in English
        /// </summary>
        public string Middle { get; set; } = string.Empty;

        /// <summary>
        /// Last Name(Family Name)
        /// </summary>
        public string Family { get { return Last; } set { Last = value; } }

        /// <summary>
        /// Last Name(Family Name)
        /// </summary>
        public string Last { get; set; } = string.Empty;

        /// <summary>
        /// Last Name(Family Name) (Upper Case)
        /// </summary>
        public string LastUpper => Last.ToUpper();

        /// <summary>
        /// Suffix
        /// </summary>
        public string Suffix { get; set; } = string.Empty;

        /// <summary>
        /// First Name + Middle + Last Name (Upper Case)
        /// </summary>
        public string FirstLastUpper
        {
            // Parts are joined with no separator and empty parts are skipped, so "Kim" + "" +
            // "Minsu" gives "KIMMINSU"; ToUpper uses the current culture.
            get
            {
                var name_parts = new List<string> { First.ToUpper(), Middle.ToUpper(), Last.ToUpper() };
                var fullname = string.Join("", name_parts.Where(p => !string.IsNullOrEmpty(p)));
                return fullname;
            }
        }

        /// <summary>
        /// Last Name + Middle + First Name (Upper Case)
        /// </summary>
        public string LastFirstUpper
        {
            // Same as FirstLastUpper but family name first, again with no separator, so a Korean
            // name reads as written, e.g. "KIMMINSU".
            get
            {
                var name_parts = new List<string> { Last.ToUpper(), Middle.ToUpper(), First.ToUpper() };
                var fullname = string.Join("", name_parts.Where(p => !string.IsNullOrEmpty(p)));
                return fullname;
            }
        }
    }
}
