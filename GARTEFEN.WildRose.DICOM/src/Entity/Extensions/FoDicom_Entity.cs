/*
 * Moves single attribute values between fo-dicom datasets and the project's typed entities.
 * Reading takes the attribute's first value as a string and lets the entity's type parse it.
 * Writing asks the type for its DICOM string and stores it under the entity's tag; on the write
 * path, sequence entities go through FoDicom_Sequence instead.
 */
using GARTEFEN.WildRose.DICOM.Type;
using FellowOakDicom;
using System;
using System.Linq;

namespace GARTEFEN.WildRose.DICOM.Entity.Extensions
{
    /// <summary>
    /// FellowOak / fo-dicom 的 DicomDataset 与本项目的 DicomEntity{TValue} 之间的双向转换扩展。
    /// </summary>
    public static class FoDicom_Entity
    {
        /// <summary>
        /// 从 DICOM 数据集读取本实体的值（除 SQ 类型）。
        /// </summary>
        public static void ReadFoDicom<T>(this WD_Entity<T> e, DicomDataset ds) where T : class, IWD_Type, new()
        {
            ArgumentNullException.ThrowIfNull(e, nameof(e));

            if (typeof(T) == typeof(WDT_SQ))
                throw new InvalidOperationException("Use Sequence-specific extension for WDT_SQ.");
            // A null dataset or an absent tag empties the existing value, so Value must already be
            // non-null on this path.
            if (ds == null || !ds.Contains(e.Tag))
            {
                e.Value.SetEmpty();
                return;
            }

            if (e is WD_Entity<WDT_SQ> sv)
            {
                sv.Value = FoDicom_Sequence.ReadSequence(ds, sv.Tag);
                return;
            }

            // Index 0 takes only the first value of a multi-valued attribute. When the attribute
            // has no value, the empty-string default is passed to ParseDicomString.
            var valueStr = ds.GetValueOrDefault<string>(e.Tag, 0, string.Empty);
            e.Value ??= new T();
            e.Value.ParseDicomString(valueStr);
        }

        /// <summary>
        /// 将本实体的值写入 DICOM 数据集（支持 SQ）。SQ需要清除了正确覆盖。
        /// </summary>
        public static void WriteFoDicom<T>(this WD_Entity<T> e, DicomDataset ds) where T : class, IWD_Type, new()
        {
            // 1. 检查是否是 SQ 实体 (WD_Entity<WD_Type_SQ>)
            if (e is WD_Entity<WDT_SQ> sq)
            {
                FoDicom_Sequence.WriteSequence(ds, sq.Tag, sq.Value, true);
                return;
            }

            // 2. 处理非序列值：调用 ToDicomString 得到标准的 DICOM 字符串
            string valueStr = e.Value.ToDicomString();

            // An empty string writes nothing, so a tag already in the dataset keeps its old value.
            if (string.IsNullOrEmpty(valueStr))
                return;
            ds.AddOrUpdate(e.Tag, valueStr);
        }
    }
}
