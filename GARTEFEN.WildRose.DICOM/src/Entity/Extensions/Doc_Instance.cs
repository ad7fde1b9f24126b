/*
 * Copies a medical document's test time into the content and acquisition date and time attributes
 * of a DICOM instance entity set, and back again. ReadDocument takes the start time, or the end
 * time when the start time is unset, and writes it to both pairs; when neither time is set, it
 * empties all four attributes. WriteDocument fills Study.TestStartDate only while it is still
 * default: it tries the content pair first and then the acquisition pair, so a start time that is
 * already set is kept. Both methods expect doc.Study to be non-null.
 */
using GARTEFEN.WildRose.DICOM.Type;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.WExtension;
using System;

namespace GARTEFEN.WildRose.DICOM.Entity.Extensions
{
    /// <summary>
    /// 提供 Doc 与 实例实体 间的转换扩展方法。
    /// </summary>
    public static class Doc_Instance
    {
        /// <summary>
        /// 将 WME_MedicalDoc.Study 数据映射到 WDE_Instance（实例实体集）。
        /// </summary>
        public static void ReadDocument(this WDE_Instance i, WME_MedicalDoc doc)
        {
            ArgumentNullException.ThrowIfNull(i, nameof(i));
            ArgumentNullException.ThrowIfNull(doc, nameof(doc));
            var study = doc.Study;

            // A default start time counts as unset, and the end time stands in for it. The
            // attributes are cleared only when both times are default.
            var dt = study.TestStartDate != default ? study.TestStartDate : study.TestEndDate;
            if (dt != default)
            {
                i.ContentDate.Value = WDT_DA.FromDate(dt);
                i.ContentTime.Value = WDT_TM.FromDate(dt);

                i.AcquisitionDate.Value = WDT_DA.FromDate(dt);
                i.AcquisitionTime.Value = WDT_TM.FromDate(dt);
            }
            else // 没有提供日期，则清空
            {
                i.ContentDate.Value.SetEmpty();
                i.ContentTime.Value.SetEmpty();

                i.AcquisitionDate.Value.SetEmpty();
                i.AcquisitionTime.Value.SetEmpty();
            }

            // An existing instance number is kept; only a blank one is replaced with "1".
            if (string.IsNullOrWhiteSpace(i.InstanceNumber.GetValue()))
            {
                i.InstanceNumber.SetValue("1");
            }
        }


        /// <summary>
        /// 将 WE_Instance（实例实体集）的值回写到 WME_MedicalDoc.Study。
        /// </summary>
        public static void WriteDocument(this WDE_Instance i, WME_MedicalDoc doc)
        {
            ArgumentNullException.ThrowIfNull(i, nameof(i));
            ArgumentNullException.ThrowIfNull(doc, nameof(doc));

            var study = doc.Study;

            var contentDate = i.ContentDate.Value?.DateValue;
            var contentTime = i.ContentTime.Value?.TimeValue;

            // 只有当 Study 中的时间为空时，才尝试从图像属性中回填
            if (contentDate.HasValue)
            {
                // Only hours, minutes and whole seconds are copied, so any fraction of a second is
                // dropped. A missing time gives midnight of the content date.
                DateTime dt = contentTime.HasValue
                    ? new DateTime(contentDate.Value.Year, contentDate.Value.Month, contentDate.Value.Day,
                                   contentTime.Value.Hours, contentTime.Value.Minutes, contentTime.Value.Seconds)
                    : new DateTime(contentDate.Value.Year, contentDate.Value.Month, contentDate.Value.Day);
                if (study.TestStartDate == default)
                    study.TestStartDate = dt;
            }

            // 如果 Study 仍然没有时间，用 AcquisitionTime
            if (study.TestStartDate == default)
            {
                // This runs only when the content date was absent, because a content date always
                // fills a default start time above. The acquisition pair then gets the same
                // treatment: seconds precision, or midnight when there is no time.
                var acqDate = i.AcquisitionDate.Value?.DateValue;
                var acqTime = i.AcquisitionTime.Value?.TimeValue;
                if (acqDate.HasValue)
                {
                    DateTime dt = acqTime.HasValue
                        ? new DateTime(acqDate.Value.Year, acqDate.Value.Month, acqDate.Value.Day,
                                       acqTime.Value.Hours, acqTime.Value.Minutes, acqTime.Value.Seconds)
                        : new DateTime(acqDate.Value.Year, acqDate.Value.Month, acqDate.Value.Day);
                    study.TestStartDate = dt;
                }
            }

        }
    }
}
