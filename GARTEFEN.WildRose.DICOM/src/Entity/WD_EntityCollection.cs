/*
 * Holds the entities of a DICOM dataset in two tiers: standard entities that subclasses register
 * through InitEntities, and custom entities added at runtime. Each tier keeps a dictionary for
 * lookup by tag and a list for insertion order, and every add or remove updates both. Lookups
 * check the standard tier first, while enumeration and Count cover both tiers.
 */
using GARTEFEN.WildRose.DICOM.Type;
using FellowOakDicom;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace GARTEFEN.WildRose.DICOM.Entity
{
    /// <summary>
    /// 表示 DICOM 数据集中所有实体（Tag + DicomType）的集合。
    /// 同时管理默认的标准实体和用户自定义的实体。
    /// <para>
    /// 需求描述：有时我们需要对现有的实体集合进行输出新的DICOM字典文件，并自动转换为JSON
    /// 而现有的实体无法满足，此时需要AddCustomEntity方法给实体集添加自定义的实体。RemoveCustomEntity用来删除自定义实体
    /// </para>
    /// </summary>
    public class WD_EntityCollection : IEnumerable<IWD_Entity>
    {
        /// <summary>
        /// A tag present in both tiers is counted twice, because AddCustomEntity checks only the
        /// custom tier.
        /// </summary>
        public int Count => _EntityList.Count + _CustomEntityList.Count;

        /// <summary>
        /// 按 Tag 索引查找实体（优先查找标准实体，再查自定义实体）。
        /// </summary>
        public IWD_Entity this[DicomTag tag]
        {
            get
            {
                // A standard entity shadows a custom one with the same tag. Null is returned when
                // neither tier has the tag.
                if (_EntityMap.TryGetValue(tag, out var e))
                {
                    return e;
                }

                if (_CustomEntityMap.TryGetValue(tag, out var ce))
                {
                    return ce;
                }

                return null;
            }
        }

        protected void InitEntities(params IWD_Entity[] entities)
        {
            foreach (var m in entities)
            {
                // Entities without a tag are skipped, and the first entity for a tag wins; later
                // duplicates are dropped without notice.
                if (m.Tag == null || _EntityMap.ContainsKey(m.Tag))
                {
                    continue;
                }

                _EntityMap[m.Tag] = m;
                _EntityList.Add(m);
            }
        }



        /// <summary>
        /// 添加自定义实体到集合，重复的 Tag 将被忽略。
        /// </summary>
        public void AddCustomEntity(IWD_Entity entity)
        {
            // Duplicate detection covers only the custom tier, so a tag that is already a standard
            // entity can still be added here.
            if (entity.Tag == null || _CustomEntityMap.ContainsKey(entity.Tag))
            {
                return;
            }

            _CustomEntityMap[entity.Tag] = entity;
            _CustomEntityList.Add(entity);
        }

        /// <summary>
        /// 按 DicomTag 移除一个自定义实体。
        /// </summary>
        /// <returns>是否成功移除</returns>
        public bool RemoveCustomEntity(DicomTag tag)
        {
            if (_CustomEntityMap.TryGetValue(tag, out var e))
            {
                _CustomEntityMap.Remove(tag);
                // List.Remove drops the first element equal to the entity taken from the map,
                // which keeps the list and the map in step.
                _CustomEntityList.Remove(e);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 集合中是否包含指定的 DICOM 标签。
        /// </summary>
        public bool Contains(DicomTag tag) => _EntityMap.ContainsKey(tag) || _CustomEntityMap.ContainsKey(tag);

        /// <summary>
        /// 获取集合中所有实体的枚举，先标准实体，后自定义实体
        /// </summary>
        public IEnumerable<IWD_Entity> Entities => _EntityList.Concat(_CustomEntityList);

        // IEnumerable<DicomEntity> 实现
        public IEnumerator<IWD_Entity> GetEnumerator()
        {
            return Entities.GetEnumerator();
        }

        // IEnumerable (非泛型) 实现
        IEnumerator IEnumerable.GetEnumerator()
        {
            return Entities.GetEnumerator();
        }

        // --- 内部存储数据 ---

        // 标准实体的字典和列表
        private readonly Dictionary<DicomTag, IWD_Entity> _EntityMap = new();
        private readonly List<IWD_Entity> _EntityList = new();

        // 自定义实体的字典和列表 
        private readonly Dictionary<DicomTag, IWD_Entity> _CustomEntityMap = new();
        private readonly List<IWD_Entity> _CustomEntityList = new();
    }
}
