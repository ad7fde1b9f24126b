/*
 * Fills a DICOM series entity set from a medical document's study and prescription, and writes the
 * series values back. ReadDocument sets the series date and time from the start time, or the end
 * time when the start time is unset. It also fills the physician, description, requested procedure
 * and modality data, and keeps an existing series number. WriteDocument fills the start time and
 * comment only when they are still empty or default. It replaces the performer, prescription name
 * and code, and device code whenever the series holds a value for them. doc.Study and
 * doc.Prescription are expected to be non-null.
 */
using GARTEFEN.WildRose.DICOM.Type;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.WExtension;
using FellowOakDicom;
using System;

namespace GARTEFEN.WildRose.DICOM.Entity.Extensions
{
    /// <summary>
    /// 提供 Doc 与 序列实体集 之间的转换扩展方法。
    /// </summary>
    public static class Doc_Series
    {
        /// <summary>
        /// 将 WME_MedicalDoc 数据（主要来自 Study）映射到 WDE_Series。
        /// </summary>
        public static void ReadDocument(this WDE_Series s, WME_MedicalDoc doc)
        {
            ArgumentNullException.ThrowIfNull(s, nameof(s));
            ArgumentNullException.ThrowIfNull(doc, nameof(doc));

            var study = doc.Study;
            var prescription = doc.Prescription;

            // A default start time counts as unset, and the end time stands in for it. Date and
            // time are emptied only when both are default.
            var dt = study.TestStartDate != default ? study.TestStartDate : study.TestEndDate;
            if (dt != default)
            {
                s.SeriesDate.Value = WDT_DA.FromDate(dt);
                s.SeriesTime.Value = WDT_TM.FromDate(dt);
            }
            else // 没有提供日期，则清空
            {
                s.SeriesDate.Value.SetEmpty();
                s.SeriesTime.Value.SetEmpty();
            }

            if (string.IsNullOrWhiteSpace(s.SeriesNumber.GetValue()))
            {
                s.SeriesNumber.SetValue("1");
            }

            if (study?.Performer != null)
            {
                s.PerformingPhysicianName.SetValue(study.Performer.Name.ToDicomName());
            }
            else
            {
                s.PerformingPhysicianName.Value.SetEmpty();
            }

            // The study's own prescription name wins over the comment. This reads
            // study.Prescription, not the document-level prescription used for the requested
            // procedure below.
            s.SeriesDescription.SetValue(study?.Prescription?.Name ?? study?.Comment);

            // The description and the code sequence are only added when present. A blank
            // prescription leaves whatever these attributes already held.
            if (!string.IsNullOrWhiteSpace(prescription?.Prescription?.Name))
            {
                s.RequestedProcedureDescription.SetValue(prescription.Prescription.Name);
            }

            if(!string.IsNullOrWhiteSpace(prescription?.Prescription?.Code))
            {
                s.RequestedProcedureCodeSequence.Value.AddNewItem(null).AddCodeSequence(prescription.Prescription.Code, "DEXTWD", "1.0", prescription.Prescription.Name);
            }

            // Modality is only ever set here, never cleared; a blank device code leaves the
            // attribute as it was.
            var val = study?.TestDevice?.Code?.Code;
            if (!string.IsNullOrWhiteSpace(val))
            {
                s.Modality.SetValue(val);
            }
        }

        /// <summary>
        /// 将 WE_Series（序列实体集）的值回写到 WME_MedicalDoc.Study。
        /// </summary>
        public static void WriteDocument(this WDE_Series s, WME_MedicalDoc doc)
        {
            ArgumentNullException.ThrowIfNull(s, nameof(s));
            ArgumentNullException.ThrowIfNull(doc, nameof(doc));

            var study = doc.Study;
            var prescription = doc.Prescription;

            var seriesDate = s.SeriesDate.Value?.DateValue;
            var seriesTime = s.SeriesTime.Value?.TimeValue;

            // 只有当 Study 中的时间为空时，才尝试从图像属性中回填
            if (seriesDate.HasValue)
            {
                // Uses seconds precision, or midnight when there is no time. The result is used
                // only when the start time is still default.
                DateTime dt = seriesTime.HasValue
                    ? new DateTime(seriesDate.Value.Year, seriesDate.Value.Month, seriesDate.Value.Day,
                                   seriesTime.Value.Hours, seriesTime.Value.Minutes, seriesTime.Value.Seconds)
                    : new DateTime(seriesDate.Value.Year, seriesDate.Value.Month, seriesDate.Value.Day);
                if (study.TestStartDate == default)
                    study.TestStartDate = dt;
            }

            // 执行医生
            var perform = s.PerformingPhysicianName.GetValue();
            if (!string.IsNullOrWhiteSpace(perform))
            {
                study.Performer ??= new WME_Person();
                study.Performer.Name = perform.FromDicomName();
            }

            // 诊断
            var seriesDesc = s.SeriesDescription.GetValue();
            // The series description fills only an empty comment; an existing comment is kept.
            if (!string.IsNullOrWhiteSpace(seriesDesc) && string.IsNullOrWhiteSpace(study.Comment))
            {
                study.Comment = seriesDesc;
            }

            // 处方名
            var proc = s.RequestedProcedureDescription.GetValue();
            if (!string.IsNullOrWhiteSpace(proc))
            {
                prescription.Prescription ??= new WME_Code();
                prescription.Prescription.Name = proc;
            }

            // 处方代码
            if (s.RequestedProcedureCodeSequence.HasValue)
            {
                // The code is read from the CodeValue entity found in the sequence. When none is
                // found, the prescription code stays as it was.
                var codeVal = s.RequestedProcedureCodeSequence.Value.GetEntity(DicomTag.CodeValue);
                if (codeVal != null)
                {
                    prescription.Prescription ??= new WME_Code();
                    prescription.Prescription.Code = codeVal.GetValue();
                }
            }

            var val = s.Modality.GetValue();
            if (!string.IsNullOrWhiteSpace(val))
            {
                study.TestDevice ??= new Medical.Entity.WME_Device();
                study.TestDevice.Code ??= new Medical.Entity.WME_Code();
                study.TestDevice.Code.Code = val;
            }
        }
    }
}
