/*
 * Holds a DICOM Application Entity title as a nullable string and converts it to and from DICOM
 * text. Writing never fails. Reading checks the text against the AE rules and throws
 * ArgumentException on the first rule it breaks.
 */
using FellowOakDicom;
using System;
using System.Diagnostics.CodeAnalysis;

namespace GARTEFEN.WildRose.DICOM.Type
{
    #pragma warning restore IDE0130 // Namespace does not match folder structure

    public class WDT_AE : WD_Type<WDT_AE>
    {
        #region // Override

        /// <summary>
        /// Application Entity Title.
        /// </summary>
        public string? AETitle { get; set; }
        /// <summary>
        /// Clears the title to null, and ToDicomString then writes it as an empty string.
        /// </summary>
        public override void SetEmpty()
        {
            AETitle = null;
        }

        public override string ToDicomString()
        {
            return AETitle ?? string.Empty;
        }

        protected override void FromDicomString(string dicomString)
        {
            // Null, empty and whitespace-only text all fail here, before the length and character
            // checks run.
            if (string.IsNullOrWhiteSpace(dicomString))
            {
                throw new ArgumentException("DICOM AE Title cannot be empty.");
            }

            // The length is counted on the untrimmed text, so padding spaces count toward the 16
            // limit and a 17-character title throws.
            if (dicomString.Length > 16)
            {
                throw new ArgumentException("DICOM AE Title must be 16 characters or less.");
            }

            // Check for backslash and control characters (ESC, LF, CR, FF)
            foreach (char c in dicomString)
            {
                if (c == '\\')
                {
                    throw new ArgumentException("DICOM AE Title cannot contain backslash (\\).");
                }

                // The fourth character tested is ESC (0x1B), matching the message's LF, FF, CR,
                // ESC.
                if (c == '\n' || c == '\r' || c == '\f' || c == '\x1B')
                {
                    throw new ArgumentException("DICOM AE Title cannot contain control characters (LF, FF, CR, ESC).");
                }
            }

            // The title is assigned only after every check passes, so a rejected string leaves the
            // previous title unchanged.
            AETitle = dicomString;
        }

        #endregion

        #region // Mehtod
        #endregion
    }
}
