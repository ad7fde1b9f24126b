using System.Text;
using System.Xml;
using GARTEFEN.WildRose.CDA.Class;
using GARTEFEN.WildRose.CDA.ValueSet;
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WConst;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;

namespace GARTEFEN.WildRose.Medical.Document
{
    //
    // <RenroTeccalDocument docType="mediDoc">
    //   <Patient>...</Patient>
    //   <Prescription accessionNumber="...">...</Prescription>
    //   <Study>...</Study>
    // </RenroTeccalDocument>
    //
    /// <summary>
    /// Plain medical document: patient, prescription (order) and study. Measurement and ECG
    /// documents extend it.
    /// </summary>
    public class WME_MedicalDoc : IW_XmlReadWrite
    {
        /// <summary>
        /// Value id of the study note (the study comment), shown as a report title.
        /// </summary>
        public const int C_ValueId_StudyNote = (int)WME_Study.ValueIDs.Comment;

        public WME_Patient Patient { get; } = new WME_Patient();
        public WME_Prescription Prescription { get; } = new WME_Prescription();
        public WME_Study Study { get; } = new WME_Study();

        public EWME_DocumentType ClassDocType => WME_DocFactory.GetDocumentType(this);

        public WME_MedicalDoc()
        {
        }

        /// <summary>
        /// Writes the docType attribute on the given (root) node and the entities as its children.
        /// </summary>
        public virtual void WriteToXml(XmlDocument doc, XmlNode node)
        {
            node.SetAttribute("docType", WME_DocFactory.GetDocTypeString(ClassDocType));
            node.WriteObject("Patient", Patient);
            node.WriteObject("Prescription", Prescription);
            node.WriteObject("Study", Study);
        }

        /// <summary>
        /// Reads from the root node; the docType attribute is not checked here.
        /// </summary>
        public virtual void ReadFromXml(XmlNode node)
        {
            node.ReadObject("Patient", Patient);
            node.ReadObject("Prescription", Prescription);
            node.ReadObject("Study", Study);
        }

        /// <summary>
        /// Reads a whole document (root RenroTeccalDocument) from the stream's current position.
        /// Every failure comes back as a failed result.
        /// </summary>
        public WC_Result ReadFromStream(Stream stream)
        {
            try
            {
                var xmlDoc = new XmlDocument();
                xmlDoc.Load(stream);

                XmlElement root = xmlDoc.DocumentElement;
                if (root == null || root.LocalName != CW_XmlRoot.R_MedicalDocument)
                {
                    throw new XmlException($"Expected <{CW_XmlRoot.R_MedicalDocument}> element.");
                }
                ReadFromXml(root);
                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
        }

        /// <summary>
        /// Saves the document as UTF-8 XML; isIncludeSign writes the UTF-8 signature (byte order
        /// mark) at the start of the file.
        /// </summary>
        public WC_Result SaveAsFile(string path, bool isIncludeSign)
        {
            try
            {
                if (!WC_Func.EnsureFilePath(path))
                {
                    throw new ArgumentException("Invalid file path", nameof(path));
                }

                var xmlDoc = new XmlDocument();
                xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null));
                var root = xmlDoc.CreateElement(CW_XmlRoot.R_MedicalDocument);
                xmlDoc.AppendChild(root);
                WriteToXml(xmlDoc, root);

                var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(isIncludeSign) };
                using (var writer = XmlWriter.Create(path, settings))
                {
                    xmlDoc.Save(writer);
                }
                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
        }

        /// <summary>
        /// Saves the document as an HL7 CDA R2 clinical document.
        /// </summary>
        public WC_Result SaveAsCDA(string path)
        {
            try
            {
                if (!WC_Func.EnsureFilePath(path))
                {
                    throw new ArgumentException("Invalid file path", nameof(path));
                }
                var cda = new CDA_ClinicalDocument
                {
                    ClassCodeEnum = CDA_ActClass.DocumentClinical,
                    MoodCodeEnum = CDA_ActMood.Event,
                };
                WriteToCDA(cda);
                return CDA_ClinicalDocument.ToFile(cda, path);
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
        }

        public virtual void WriteToCDA(CDA_ClinicalDocument cda)
        {
            Patient.WriteToCDA(cda);
            Prescription.WriteToCDA(cda);
            Study.WriteToCDA(cda);
        }

        public virtual void ReadFromCDA(CDA_ClinicalDocument cda)
        {
            Patient.ReadFromCDA(cda);
            Prescription.ReadFromCDA(cda);
            Study.ReadFromCDA(cda);
        }

        public virtual void Clear()
        {
            Patient.Clear();
            Prescription.Clear();
            Study.Clear();
        }

        public virtual void DeepCopy(WME_MedicalDoc src)
        {
            Patient.DeepCopy(src.Patient);
            Prescription.DeepCopy(src.Prescription);
            Study.DeepCopy(src.Study);
        }

        /// <summary>
        /// Routes the id by its range to the patient (101-200), prescription (201-300) or study
        /// (301-400); other ids give null.
        /// </summary>
        public virtual string? GetValue(int valueId)
        {
            return GetEntity(valueId)?.GetValue(valueId);
        }

        public virtual string? GetValueEx(int valueId, int index)
        {
            return GetEntity(valueId)?.GetValueEx(valueId, index);
        }

        private WME_Entity? GetEntity(int valueId)
        {
            if (valueId >= (int)WME_Patient.ValueIDs.MinValueId && valueId <= (int)WME_Patient.ValueIDs.MaxValueId)
                return Patient;
            if (valueId >= (int)WME_Prescription.ValueIDs.MinValueId && valueId <= (int)WME_Prescription.ValueIDs.MaxValueId)
                return Prescription;
            if (valueId >= (int)WME_Study.ValueIDs.MinValueId && valueId <= (int)WME_Study.ValueIDs.MaxValueId)
                return Study;
            return null;
        }
    }
}
