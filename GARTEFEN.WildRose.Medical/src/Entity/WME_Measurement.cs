/*
 * Models a tree of named measurements. A node is a Group that has children, or a Numeric or Text
 * leaf that uses the Value and Unit from WME_Value. The tree is written to XML as nested Item
 * elements and read back recursively. It is also converted to and from a CDA section: each
 * top-level child becomes an observation entry, groups become nested COMP entry relationships, and
 * leaves carry a PQ or ST value. Lookups work by direct child name or by a slash-separated path,
 * and an order index picks among children with duplicate names. Description is not carried into
 * CDA, so it is lost in that round trip.
 */
using GARTEFEN.WildRose.CDA;
using GARTEFEN.WildRose.CDA.Class;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Infrastructure;
using GARTEFEN.WildRose.CDA.ValueSet;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace GARTEFEN.WildRose.Medical.Entity
{
    public class WME_Measurement : WME_Value, IW_ClearAndDeepCopy<WME_Measurement>
    {
        /// <summary>
        /// Child order is kept and is the order used for XML Items, CDA entries and order-based
        /// lookups.
        /// </summary>
        public List<WME_Measurement> Children = new List<WME_Measurement>();

        // =========================== Property ================================

        public EW_MeasurementType Type { get; set; }
        public string? Name { get; set; } = null;
        public string? Description { get; set; } = null;

        public bool HasChildren => Children.Count > 0;

        // =========================== Constructor =============================

        public WME_Measurement()
        {
        }
        /// <summary>
        /// A name alone makes a Group node with no value.
        /// </summary>
        public WME_Measurement(string? name)
        {
            this.Name = name;
            this.Type = EW_MeasurementType.Group;
        }
        /// <summary>
        /// Name plus value makes a Text leaf with an empty unit.
        /// </summary>
        public WME_Measurement(string? name, string? value)
        {
            this.Name = name;
            this.Value = value;
            this.Unit = string.Empty;
            this.Type = EW_MeasurementType.Text;
        }
        /// <summary>
        /// Name, value and unit make a Numeric leaf.
        /// </summary>
        public WME_Measurement(string? name, string? value, string? unit)
        {
            this.Name = name;
            this.Value = value;
            this.Unit = unit;
            this.Type = EW_MeasurementType.Numeric;
        }
        public WME_Measurement(string? name, string? value, string? unit, EW_MeasurementType type, string? desc = null)
        {
            this.Name = name;
            this.Value = value;
            this.Unit = unit;
            this.Type = type;
            this.Description = desc;
        }

        // =========================== Funciton ================================

        public override void WriteToXml(XmlDocument doc, XmlNode node)
        {
            // The base class writes its part first, and type, name and desc are added to the same
            // node.
            base.WriteToXml(doc, node);

            node.SetAttributeEnum<EW_MeasurementType>("type", this.Type);
            node.SetAttribute("name", this.Name);
            node.SetAttribute("desc", this.Description);

            // 그룹인 경우, 보유 계측 개수만큼 하위 Item 태그 생성
            foreach (WME_Measurement item in Children)
            {
                if (item != null)
                    node.WriteObject("Item", item);
            }
        }

        public override void ReadFromXml(XmlNode node)
        {
            base.ReadFromXml(node);

            // The type attribute is read with None as the fallback value.
            this.Type = node.GetAttributeEnum<EW_MeasurementType>("type", EW_MeasurementType.None);
            this.Name = node.GetAttributeNullable("name");
            this.Description = node.GetAttributeNullable("desc");

            // Children are emptied before the Items are read, so reading into a reused node
            // replaces its subtree instead of adding to it.
            Children.Clear();

            XmlNodeList? itemNodeList = node.GetChildElementList("Item");

            if (itemNodeList != null)
            {
                foreach (XmlNode n in itemNodeList)
                {
                    WME_Measurement item = new WME_Measurement();
                    // Each Item reads its own Item children, so the whole nested tree is rebuilt.
                    item.ReadFromXml(n);
                    Children.Add(item);
                }
            }            
        }

        public void Clear()
        {
            // Name, Value and Unit become empty strings, but Description becomes null.
            this.Name = string.Empty;
            this.Value = string.Empty;
            this.Unit = string.Empty;
            this.Type = EW_MeasurementType.None;
            this.Description = null;

            RemoveChildren();
        }

        public void DeepCopy(WME_Measurement src)
        {
            this.Name = src.Name;
            this.Value = src.Value;
            this.Unit = src.Unit;
            this.Type = src.Type;
            this.Description = src.Description;

            // Each child is copied recursively into a new node, so later edits to the copy's
            // subtree do not reach the source.
            Children.Clear();

            if (src.Children != null)
            {
                foreach (var child in src.Children)
                {
                    WME_Measurement copiedChild = new WME_Measurement();
                    copiedChild.DeepCopy(child);
                    Children.Add(copiedChild);
                }
            }
        }

        // 하위 개수
        public int GetChildCount(bool recursive = false)
        {
            if (!recursive)
            {
                return Children.Count;
            }
            else
            {
                // recursive == true면
                // 이 노드의 하위 자식들 + 그 자식들의 하위 자식들 ... 전체 개수 세기
                int count = Children.Count;
                foreach (var child in Children)
                {
                    // The count covers every descendant but not this node. For example, two
                    // children, one of which has three leaves, give 2 + 3 + 0 = 5.
                    count += child.GetChildCount(recursive: true);
                }
                return count;
            }
        }

        // 하위 깊이
        public int GetChildDepth()
        {
            if (!HasChildren)
            {
                // 자식이 없으면 깊이는 0
                return 0;
            }

            int maxDepth = 0;

            foreach (var child in Children)
            {
                int childDepth = child.GetChildDepth();
                if (childDepth > maxDepth)
                {
                    maxDepth = childDepth;
                }
            }

            // 이 노드는 +1 레벨
            return maxDepth + 1;
        }

        public void RemoveChildren()
        {
            Children.Clear();
        }

        public WME_Measurement AddGroup(string? label)
        {
            WME_Measurement group = new WME_Measurement(label);
            Children.Add(group);
            return group;
        }
        public void AddNumeric(string? name, string? value, string? unit, string? desc = null)
        {
            Children.Add(new WME_Measurement(
                name,
                value,
                unit,
                EW_MeasurementType.Numeric,
                desc
            ));
        }

        // 기존에 있으면 값 갱신, 없으면 AddNumeric
        // order => name이 중복된 경우, order 순서번째의 값 적용 (order == 0이면 항상 첫번째 항목)
        public void SetNumeric(string? name, string? value, string? unit, string? desc = null, int order = 0)
        {
            // The order index selects among children with the same name. If there are not order+1
            // matches, a new item is appended; for example, order 1 with a single "HR" child adds
            // a second "HR".
            WME_Measurement? item = FindChild(name, order);

            if (item == null)
            {
                AddNumeric(name, value, unit, desc);                
            }
            else
            {
                item.Name = name;
                item.Value = value;
                item.Unit = unit;

                item.Type = EW_MeasurementType.Numeric;
                item.Description = desc;
            }
        }

        public void AddText(string? name, string? text, string? desc = null)
        {
            Children.Add(new WME_Measurement(
                name,
                text,
                string.Empty,
                EW_MeasurementType.Text,
                desc
            ));
        }

        public WME_Measurement? FindChild(string? name, int order = 0)
        {
            // Names are compared with string equality, which is case-sensitive and lets a null
            // name match children whose name is null.
            var matches = Children.Where(c => c.Name == name).ToList();
            if (matches.Count <= order)
                return null;
            return matches[order];
        }

        // path => "그룹/하위그룹/항목" 형식
        public List<WME_Measurement> FindItemAll(string? path)
        {
            List<WME_Measurement> results = new List<WME_Measurement>();

            if (!string.IsNullOrEmpty(path))
            {
                // Empty segments are dropped, so "A//B/" searches like "A/B". A path of only "/"
                // yields no names and returns this node itself.
                string[] names = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
                FindItemAllRecursive(names, 0, results);
            }

            return results;
        }

        public WME_Measurement? FindItem(string? path, int order = 0)
        {
            var matches = FindItemAll(path);
            if (matches.Count <= order)
                return null;
            return matches[order];
        }

        private void FindItemAllRecursive(string[] names, int level, List<WME_Measurement> results)
        {
            // When every path segment has been matched, this node is a result. Every child whose
            // name matches the current segment is followed, so duplicate names give several
            // results in depth-first order.
            if (level >= names.Length)
            {
                results.Add(this);
                return;
            }

            if (Children == null)
                return;

            string name = names[level];

            foreach (var child in Children)
            {
                if (child.Name == name)
                {
                    child.FindItemAllRecursive(names, level + 1, results);
                }
            }
        }

        // ---------- round trip ----------

        public void WriteToCDA(CDA_Section section)
        {
            // Only the children become entries; this node's own name and value are not written.
            // Entries are appended to any existing list in the section.
            foreach (var measure in Children)
            {
                var observation = CreateCDA_Observation(measure);
                if (observation != null)
                {
                    var entry = new CDA_Entry { Observation = observation };
                    section.Entries ??= new List<CDA_Entry>();
                    section.Entries.Add(entry);
                }
            }
        }

        public void ReadFromCDA(CDA_Section section)
        {
            // Clear also empties this node's name and value, so only the children come from the
            // section.
            Clear();

            if (section.Entries == null || section.Entries.Count == 0)
                return;

            foreach (var entry in section.Entries)
            {
                var obs = entry.Observation;
                if (obs != null)
                {
                    var measure = CreateMeasurement(obs);
                    if (measure != null)
                    {
                        Children.Add(measure);
                    }
                }
            }
        }

        private static CDA_Observation? CreateCDA_Observation(WME_Measurement item)
        {
            // An item without a name is dropped together with its whole subtree.
            if (string.IsNullOrEmpty(item.Name))
                return null;

            var obs = new CDA_Observation
            {
                ClassCodeEnum = CDA_ActClassObservation.Observation,
                MoodCode = "EVN",
                Code = new CDA_CD()
                {
                    Code = item.Name,
                    DisplayName = item.Name
                },
                StatusCode = new CDA_CS("completed")
            };

            // Group => 하위 EntryRelationship
            if (item.Type == EW_MeasurementType.Group)
            {
                // For a group, only its children are written, as COMP relationships, and the
                // group's own Value is not emitted.
                foreach (var child in item.Children)
                {
                    var rel = CreateCDA_EntryRelationship(child);
                    if (rel != null)
                    {
                        obs.EntryRelationship ??= new List<CDA_EntryRelationship>();
                        obs.EntryRelationship.Add(rel);
                    }
                }
            }
            // 그 외 => value
            else
            {
                // If the value cannot be converted, the observation still carries its code but has
                // no value.
                var value = CreateCDA_Value(item);
                if (value != null)
                {
                    obs.Value = new()
                    {
                        new CDA_ObservationValueWrapper(value)
                    };
                }
            }

            return obs;
        }

        private static CDA_EntryRelationship? CreateCDA_EntryRelationship(WME_Measurement item)
        {
            if (string.IsNullOrEmpty(item.Name))
                return null;

            var rel = new CDA_EntryRelationship
            {
                TypeCode = "COMP",
                Observation = CreateCDA_Observation(item)
            };

            return rel;
        }

        private static object? CreateCDA_Value(WME_Measurement item)
        {
            // Empty or whitespace-only values produce no CDA value for any type.
            if (string.IsNullOrWhiteSpace(item.Value))
                return null;

            switch (item.Type)
            {
                case EW_MeasurementType.Group:
                    return null;

                case EW_MeasurementType.Numeric:
                    // PQ: Value + Unit
                    if (double.TryParse(item.Value, out _))
                    {
                        return new CDA_PQ
                        {
                            Value = item.Value,
                            Unit = item.Unit,
                        };
                    }
                    return null;

                case EW_MeasurementType.Text:
                    // STring: Text
                    if (!string.IsNullOrEmpty(item.Value))
                    {
                        return new CDA_ST
                        {
                            XmlText = item.Value,
                        };
                    }
                    return null;

                case EW_MeasurementType.None:
                // An untyped item is guessed from its text: for example, "72" becomes a PQ with
                // the unit, and "sinus" becomes an ST.
                default:
                    // 숫자면 PQ, 아니면 ST
                    if (double.TryParse(item.Value, out _))
                    {
                        return new CDA_PQ
                        {
                            Value = item.Value,
                            Unit = item.Unit,
                        };
                    }
                    else if (!string.IsNullOrEmpty(item.Value))
                    {
                        return new CDA_ST
                        {
                            XmlText = item.Value,
                        };
                    }
                    return null;
            }
        }


        private static WME_Measurement? CreateMeasurement(CDA_Observation obs)
        {
            // Observation.Code에서 표시용/코드 텍스트 구하기
            if (obs?.Code == null)
                return null;

            // DisplayName is preferred over Code. The writer sets both to the item name, so names
            // survive a round trip.
            string name = obs.Code.DisplayName ?? obs.Code.Code ?? string.Empty;

            string tmpValue = string.Empty;
            string tmpUnit = string.Empty;
            EW_MeasurementType tmpType = EW_MeasurementType.None;

            if (obs.Value != null && obs.Value.Count > 0)
            {
                // Only the first value of the observation is read.
                object? tmpObject = obs.Value[0]?.Value;

                switch (tmpObject)
                {
                    case CDA_PQ pq:
                        tmpValue = pq.Value?.Trim() ?? string.Empty;
                        tmpUnit = pq.Unit?.Trim() ?? string.Empty;

                        tmpType = EW_MeasurementType.Numeric;
                        break;

                    case CDA_INT iv:
                        tmpValue = iv.Value?.ToString() ?? string.Empty;
                        tmpUnit = string.Empty;

                        tmpType = EW_MeasurementType.Numeric;
                        break;

                    case CDA_REAL rv:
                        tmpValue = rv.Value?.ToString() ?? string.Empty;
                        tmpUnit = string.Empty;

                        tmpType = EW_MeasurementType.Numeric;
                        break;

                    case CDA_ST st:
                        tmpValue = st.XmlText?.Trim() ?? string.Empty;
                        tmpUnit = string.Empty;

                        tmpType = EW_MeasurementType.Text;
                        break;

                    case CDA_CD cd:
                        tmpValue = cd.DisplayName ?? cd.Code ?? string.Empty;
                        tmpUnit = string.Empty;

                        tmpType = EW_MeasurementType.Text;
                        break;

                    default:
                        tmpValue = tmpObject?.ToString() ?? string.Empty;
                        tmpUnit = string.Empty;

                        tmpType = EW_MeasurementType.Text;
                        break;
                }
            }
            else if (obs.EntryRelationship != null && obs.EntryRelationship.Count > 0)
            {
                // An observation is read as a group only when it has no value. If it has both a
                // value and relationships, it is read as a leaf and the relationships are ignored.
                var group = new WME_Measurement(name);

                foreach (var rel in obs.EntryRelationship)
                {
                    if (rel.Observation != null)
                    {
                        var child = CreateMeasurement(rel.Observation);
                        if (child != null)
                        {
                            group.Children ??= new List<WME_Measurement>();
                            group.Children.Add(child);
                        }
                    }
                }

                return group;
            }

            // Numeric results use the three-argument constructor so the unit is kept. Everything
            // else becomes a Text leaf, including an observation with neither a value nor
            // relationships, which gets an empty value.
            if (tmpType == EW_MeasurementType.Numeric)
            {
                return new WME_Measurement(name, tmpValue, tmpUnit);
            }
            else
            {
                return new WME_Measurement(name, tmpValue);
            }     
        }
    }
}
