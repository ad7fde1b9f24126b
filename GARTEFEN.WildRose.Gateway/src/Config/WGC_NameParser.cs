/*
 * Holds the rules for pulling metadata out of a file name. The name is split on Delimiter, and
 * each Token picks one piece by position, may narrow it with a regular expression, and assigns it
 * to one EW_MetaItem. The static ParseName does the splitting and extraction into a dictionary,
 * and the instance ParseName copies that result into a WME_MedicalDoc. Tokens is keyed by meta
 * item, so each item has at most one rule, and the parser counts as enabled only while it holds a
 * token.
 */
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using Microsoft.Extensions.Logging;
using System.Xml;

namespace GARTEFEN.WildRose.Gateway.Config
{
    public class WGC_NameParser : WGC_ConfigBase<WGC_NameParser>
    {
        //== Property
        public bool IsEnabled => Tokens.Count > 0;

        #region WGC_ConfigBase implementation
        public override string UID => "WGC_NameParser";
        public override string ElementName => "NameParser";

        public override string Summary
        {
            get
            {
                if (!IsEnabled) return "disabled";

                // For example, delimiter "_" with three tokens gives "'_',3".
                return $"'{Delimiter}',{Tokens.Count}";
            }
        }
        #endregion

        //== Definition
        public string Delimiter { get; set; } = C_DefaultDelimiter;
        /// <summary>
        /// Keyed by MetaItem, so a second rule for the same item replaces the first. The private
        /// setter still lets DeepCopy swap in a new dictionary.
        /// </summary>
        public Dictionary<EW_MetaItem, Token> Tokens { get; private set; } = new Dictionary<EW_MetaItem, Token>();


        private const string C_DefaultDelimiter = "_";



        public override void EnsureConfig(object? refVal = null)
        {
            Delimiter = Delimiter.EnsureString(C_DefaultDelimiter);
        }

        public override void DeepCopy(WGC_NameParser source)
        {
            Delimiter = source.Delimiter;
            // Token is a struct of an int, an enum and a string, so the new dictionary's tokens
            // are independent of the source's.
            Tokens = source.Tokens.ToDictionary(kv => kv.Key, kv => kv.Value);
        }


        public override void WriteToXml(XmlDocument doc, XmlNode node)
        {
            XmlNode pNode = node.AddChildElement(ElementName);
            pNode.SetAttribute("value", Delimiter, "Delimiter");

            // Tokens are written in dictionary order. The idx attribute, not element order,
            // carries each token's position.
            foreach (var item in Tokens)
            {
                XmlNode token = pNode.AddChildElement("Token");
                token.SetAttributeInt("idx", item.Value.Index);
                token.SetAttributeEnum("metaItem", item.Value.MetaItem);
                token.SetAttribute("regex", item.Value.Regex);
            }
        }

        public override void ReadFromXml(XmlNode node)
        {
            XmlNode? pNode = node.GetChildElement(ElementName);
            if (pNode != null)
            {
                Delimiter = pNode.GetAttribute("value", C_DefaultDelimiter, "Delimiter")!;
                // Tokens are cleared only when a NameParser element exists, so a missing element
                // keeps the current rules.
                Tokens.Clear();

                XmlNodeList? tokens = pNode.GetChildElementList("Token");
                if (tokens != null)
                {
                    for (int i = 0; i < tokens.Count; i++)
                    {
                        XmlNode? token = tokens[i];
                        if (token != null)
                        {
                            int idx = token.GetAttributeInt("idx", -1);
                            // -1 is the fallback for a missing idx, so a Token element without idx
                            // is skipped.
                            if (idx != -1)
                            {
                                var newToken = new Token()
                                {
                                    Index = idx,
                                    MetaItem = token.GetAttributeEnum("metaItem", EW_MetaItem.None),
                                    Regex = token.GetAttribute("regex")!
                                };

                                // Tokens whose metaItem is missing or None are dropped. Among
                                // valid ones, a later element with the same metaItem overwrites an
                                // earlier one.
                                if (newToken.IsValid)
                                {
                                    Tokens[newToken.MetaItem] = newToken;
                                }
                            }
                        }
                    }
                }
            }
        }




        public struct Token
        {
            public int Index { readonly get; set; }
            public EW_MetaItem MetaItem { readonly get; set; }
            public string Regex { readonly get; set; }

            public Token()
            {
                Index = 0;
                MetaItem = EW_MetaItem.None;
                Regex = string.Empty;
            }

            public readonly bool IsValid => MetaItem != EW_MetaItem.None;
        }



        public static Dictionary<EW_MetaItem, string> ParseName(string fileName, string delimeter, Dictionary<EW_MetaItem, Token> token, ILogger? refLog)
        {
            Dictionary<EW_MetaItem, string> metaItem = new Dictionary<EW_MetaItem, string>();
            // A blank delimiter keeps the whole name as one untrimmed piece. Otherwise the name is
            // split on the full delimiter string and each piece is trimmed. For example, "P01
            // _Kim_X7" with "_" gives ["P01", "Kim", "X7"], so a PatientName token with Index 1
            // yields "Kim".
            string[] tokens = string.IsNullOrWhiteSpace(delimeter) ? [fileName] : fileName.Split(new[] { delimeter }, StringSplitOptions.None).Select(t => t.Trim()).ToArray();

            foreach (var item in token)
            {
                // A token whose Index is past the last piece, such as Index 3 with three pieces,
                // is skipped without a log entry.
                if (item.Value.Index < tokens.Length) //== index 이내의 항목 처리
                {
                    if (item.Value.IsValid) //== 유효한것만 처리
                    {
                        string src = tokens[item.Value.Index];
                        string val = src;

                        if (!string.IsNullOrEmpty(item.Value.Regex))
                        {
                            // On success the extracted text replaces the piece. On failure the
                            // error is logged and this item is left out of the result rather than
                            // set to the raw piece.
                            WC_Result result = WC_Func.RegularExpress(src, item.Value.Regex, out string extracted);
                            if (result.IsFailed)
                            {
                                refLog?.LogError("Failed to apply regex '{Regex}' on source '{Source}': {Error}", item.Value.Regex, src, result.ErrorMessage);
                                continue;
                            }
                            val = extracted;
                        }

                        metaItem[item.Value.MetaItem] = val;
                    }
                }
            }


            return metaItem;
        }


        /// <summary>
        /// Only the nine meta items in the switch are copied into doc, and any other key in the
        /// result is ignored.
        /// </summary>
        public void ParseName(string fileName, WME_MedicalDoc doc, ILogger? refLog)
        {
            var items = ParseName(fileName, Delimiter, Tokens, refLog);

            foreach (var item in items)
            {
                switch (item.Key)
                {
                    case EW_MetaItem.PatientID:
                        doc.Patient.Id = item.Value;
                        break;
                    case EW_MetaItem.PatientName:
                        // The whole piece goes into the given name; no other name part is set.
                        doc.Patient.Name.GivenName = item.Value;
                        break;
                    case EW_MetaItem.AccessionNumber:
                        doc.Prescription.AccessionNumber = item.Value;
                        break;
                    case EW_MetaItem.TestDateTime:
                        doc.Study.TestStartDate = item.Value.EnsureDateTime();
                        break;
                    case EW_MetaItem.PrescriptionCode:
                        // The prescription code is written to both the prescription and the study.
                        doc.Prescription.Prescription.Code = item.Value;
                        doc.Study.Prescription.Code = item.Value;
                        break;
                    case EW_MetaItem.PerformedDepartmentCode:
                        doc.Study.PerformedDepartment.Code = item.Value;
                        break;
                    case EW_MetaItem.PerformedRoomCode:
                        doc.Study.PerformedRoom.Code = item.Value;
                        break;
                    case EW_MetaItem.PerformerID:
                        doc.Study.Performer.Id = item.Value;
                        break;
                    case EW_MetaItem.TestDeviceCode:
                        doc.Study.TestDevice.Code.Code = item.Value;
                        break;
                }
            }
        }
    }
}
