using GARTEFEN.WildRose.DICOM.Type;
using FellowOakDicom;
using System;

namespace GARTEFEN.WildRose.DICOM.Entity.Extensions
{
    /// <summary>
    /// FellowOak DicomDataset 的扩展方法集合。
    /// 用于简化常用结构的查询 / 写入操作。
    /// </summary>
    public static class FoDicom_DataSet
    {
        /// <summary>
        /// 获取标签对应的字符串值。
        /// </summary>
        /// <param name="ds">DicomDataset 数据集</param>
        /// <param name="tag">要获取的 DICOM 标签</param>
        /// <returns>字符串值（不存在时返回 string.Empty）</returns>
        public static string GetOrEmpty(this DicomDataset ds, DicomTag tag)
        {
            // A missing tag, a conversion failure or a null value all come back as an empty
            // string.
            return ds.TryGetSingleValue(tag, out string value) ? value ?? string.Empty : string.Empty;
        }


        /// <summary>
        /// 写入标签值（仅当不为空时才写入）。
        /// </summary>
        /// <param name="ds">DicomDataset 数据集</param>
        /// <param name="tag">DICOM 标签</param>
        /// <param name="value">字符串值</param>
        public static void AddIfNotEmpty(this DicomDataset ds, DicomTag tag, string value)
        {
            // Whitespace-only values are treated as empty and leave any existing tag unchanged.
            if (!string.IsNullOrWhiteSpace(value))
                ds.AddOrUpdate(tag, value);
        }

        /// <summary>
        /// 获取标签对应的值，如果不存在则添加一个默认值。
        /// </summary>
        /// <typeparam name="T">值的类型</typeparam>
        /// <param name="ds">DicomDataset 数据集</param>
        /// <param name="tag">DICOM 标签</param>
        /// <param name="defaultValue">不存在时要添加的默认值</param>
        /// <returns>标签的值（可能是原始值或添加的默认值）</returns>
        public static T GetOrAdd<T>(this DicomDataset ds, DicomTag tag, T defaultValue)
        {
            ArgumentNullException.ThrowIfNull(ds, nameof(ds));

            // 1. 尝试获取值
            if (ds.TryGetSingleValue(tag, out T value))
            {
                return value;
            }

            // 2. 值不存在，则添加默认值
            ds.AddOrUpdate(tag, defaultValue);

            // 3. 返回默认值
            return defaultValue;
        }

        /// <summary>
        /// 获取字符串类型的标签值，如果不存在或为空则使用工厂方法生成并自动写回。
        /// </summary>
        /// <param name="ds">DicomDataset 数据集</param>
        /// <param name="tag">DICOM 标签</param>
        /// <param name="factory">当值不存在时执行的工厂方法，用于生成新值。</param>
        /// <returns>最终的字符串值</returns>
        public static string GetOrAdd(this DicomDataset ds, DicomTag tag, Func<string> factory)
        {
            ArgumentNullException.ThrowIfNull(ds, nameof(ds));
            ArgumentNullException.ThrowIfNull(factory, nameof(factory));

            // 尝试获取值
            if (ds.TryGetSingleValue(tag, out string value) && !string.IsNullOrWhiteSpace(value))
            {
                return value;
            }

            // 如果不存在或为空，执行工厂方法生成新值
            string newValue = factory()?.Trim() ?? string.Empty;

            // 如果工厂方法生成了新值，将其自动回写到数据集中
            if (!string.IsNullOrWhiteSpace(newValue))
            {
                ds.AddOrUpdate(tag, newValue);
            }

            return newValue;
        }
    }

    /// <summary>
    /// GetOrEmpty and AddIfNotEmpty as plain static methods for the files that call them by simple name:
    /// `using static` brings extension methods in only as extension methods.
    /// </summary>
    public static class FoDicom_DataSetCalls
    {
        public static string GetOrEmpty(DicomDataset ds, DicomTag tag) => ds.GetOrEmpty(tag);
        public static void AddIfNotEmpty(DicomDataset ds, DicomTag tag, string value) => ds.AddIfNotEmpty(tag, value);
    }
}
