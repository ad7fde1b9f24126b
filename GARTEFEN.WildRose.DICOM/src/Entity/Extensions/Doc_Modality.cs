/*
 * Maps a medical document's test device to the modality, manufacturer and model attributes of a
 * DICOM modality entity set, and back. ReadDocument mirrors the document: it empties each
 * attribute whose source is blank or missing, and it accepts a null Study or device. WriteDocument
 * overwrites document fields only with non-blank attribute values, so a blank attribute never
 * erases what the document holds. WriteDocument needs doc.Study to be non-null.
 */
using GARTEFEN.WildRose.DICOM.Type;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.WExtension;
using System;

namespace GARTEFEN.WildRose.DICOM.Entity.Extensions
{
    /// <summary>
    /// 提供 WME_MedicalDoc 与 模态实体集（WDE_Modality）之间的转换扩展方法。
    /// </summary>
    public static class Doc_Modality
    {
        /// <summary>
        /// 将 WME_MedicalDoc.Study.TestDevice 信息映射到 WDE_Modality 实体集。
        /// </summary>
        public static void ReadDocument(this WDE_Modality m, WME_MedicalDoc doc)
        {
            ArgumentNullException.ThrowIfNull(m, nameof(m));
            ArgumentNullException.ThrowIfNull(doc, nameof(doc));

            var device = doc.Study?.TestDevice;

            // The device code's Code string becomes the modality. A null device or null code goes
            // to the empty branch.
            if (!string.IsNullOrWhiteSpace(device?.Code?.Code))
                m.Modality.SetValue(device.Code.Code);
            else
                m.Modality.Value.SetEmpty();

            if (!string.IsNullOrWhiteSpace(device?.Vendor))
                m.Manufacturer.SetValue(device.Vendor);
            else
                m.Manufacturer.Value.SetEmpty();

            if (!string.IsNullOrWhiteSpace(device?.Model))
                m.ManufacturerModelName.SetValue(device.Model);
            else
                m.ManufacturerModelName.Value.SetEmpty();
        }

        /// <summary>
        /// 将 WDE_Modality 实体集的值回写到 WME_MedicalDoc.Study.TestDevice。
        /// </summary>
        public static void WriteDocument(this WDE_Modality m, WME_MedicalDoc doc)
        {
            ArgumentNullException.ThrowIfNull(m, nameof(m));
            ArgumentNullException.ThrowIfNull(doc, nameof(doc));

            var study = doc.Study;
            // The device object is created even when all three attributes turn out blank, so
            // TestDevice is non-null after this call.
            study.TestDevice ??= new WME_Device();

            var modality = m.Modality.GetValue();
            if (!string.IsNullOrWhiteSpace(modality))
            {
                study.TestDevice.Code ??= new Medical.Entity.WME_Code();
                study.TestDevice.Code.Code = modality;
            }

            var manufacturer = m.Manufacturer.GetValue();
            if (!string.IsNullOrWhiteSpace(manufacturer))
                study.TestDevice.Vendor = manufacturer;

            var model = m.ManufacturerModelName.GetValue();
            if (!string.IsNullOrWhiteSpace(model))
                study.TestDevice.Model = model;
        }
    }
}
