/*
 * Maps XML document-type names to document classes and back, and loads a saved document from disk.
 * LoadDocument reads the file and checks the root element. It takes the docType attribute, gets an
 * empty instance of the matching class from CreateDocument, and lets that instance read itself
 * from the root node. The other helpers classify an existing instance by its runtime type.
 */
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.WClass;
using System.Xml;

namespace GARTEFEN.WildRose.Medical.Document
{
    public static class WME_DocFactory
    {
        /// <summary>
        /// Keys are compared ignoring case, so "ECGDoc" and "ecgdoc" both select ECG.
        /// </summary>
        private static readonly Dictionary<string /* Root */, EWME_DocumentType> _docTypeMap
             = new Dictionary<string, EWME_DocumentType>(StringComparer.OrdinalIgnoreCase)
             {
                { "mediDoc", EWME_DocumentType.Medical },
                { "measDoc", EWME_DocumentType.Measurement },
                { "ecgDoc",  EWME_DocumentType.ECG }
             };

        /// <summary>
        /// Reverses the map; any type other than Measurement or ECG, including Medical, yields
        /// "mediDoc".
        /// </summary>
        public static string GetDocTypeString(EWME_DocumentType type)
        {
            return type switch
            {
                EWME_DocumentType.Measurement => "measDoc",
                EWME_DocumentType.ECG => "ecgDoc",
                 _ => "mediDoc"
            };
        }
        public static bool IsEmbededContents(WME_MedicalDoc doc)
        {
            // WME_ECGDoc derives from WME_MeasurementDoc, so the second test alone already matches
            // ECG documents.
            if (doc is WME_ECGDoc || doc is WME_MeasurementDoc)
                return true;

            return false;
        }
        public static EWME_DocumentType GetDocumentType(WME_MedicalDoc doc)
        {
            // ECG must be tested before Measurement because an ECG document is also a Measurement
            // document; with the arms swapped, ECG documents would be reported as Measurement.
            return doc switch
            {
                WME_ECGDoc => EWME_DocumentType.ECG,
                WME_MeasurementDoc => EWME_DocumentType.Measurement,
                _ => EWME_DocumentType.Medical
            };
        }

        public static WME_MedicalDoc CreateDocument(string docType)
        {
            // Unknown or empty names return null; a null name throws from the dictionary lookup.
            if (_docTypeMap.TryGetValue(docType, out var type))
            {
                return type switch
                {
                    EWME_DocumentType.Measurement => new WME_MeasurementDoc(),
                    EWME_DocumentType.ECG => new WME_ECGDoc(),
                    EWME_DocumentType.Medical => new WME_MedicalDoc(),
                    _ => null
                };
            }
            return null;
        }
        public static WC_Result LoadDocument(string xmlPath, out WME_MedicalDoc wmeDoc)
        {
            try
            {
                if (!File.Exists(xmlPath))
                {
                    throw new FileNotFoundException("File not found", xmlPath);
                }

                using (FileStream fs = new FileStream(xmlPath, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    var doc = new XmlDocument();
                    doc.Load(fs);

                    XmlElement root = doc.DocumentElement;
                    // Only LocalName is compared, so a namespace prefix on the root does not
                    // matter.
                    if (root == null || root.LocalName != "RenroTeccalDocument")
                    {
                        throw new XmlException("Expected <RenroTeccalDocument> element.");
                    }
                    // GetAttribute returns an empty string when the attribute is missing, which
                    // CreateDocument rejects, leading to the NotSupportedException below.
                    var docType = root.GetAttribute("docType");
                    wmeDoc = WME_DocFactory.CreateDocument(docType);
                    if (wmeDoc == null)
                    {
                        throw new NotSupportedException("Unsupported document type: " + docType);
                    }
                    wmeDoc.ReadFromXml(root);

                    return WC_Result.Ok();
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the exceptions thrown above, ends here: the out value
                // is null and the exception travels in the result.
                wmeDoc = null;
                return WC_Result.Fail(ex);
            }
        }
    }
}
