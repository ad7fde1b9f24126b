/*
 * Keeps an ordered list of column names together with a case-insensitive map from name to
 * position, so a column can be found by index or by name. AddField and SetFieldNames fill both
 * structures. The indexers and GetFieldIndex read them and return an empty string or -1 instead of
 * throwing when the index or name is unknown.
 */
using System;
using System.Collections.Generic;

namespace GARTEFEN.WildRose.Database.Module
{
    public class WDB_DataField
    {
        private readonly List<string> FieldNames = [];
        /// <summary>
        /// Maps each distinct name, compared ignoring case, to its first position in FieldNames. It
        /// can therefore hold fewer entries than the list.
        /// </summary>
        private readonly Dictionary<string, int> NameMap = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        /**********************************************/

        /// <summary>
        /// インデクサ
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public int this[string fieldName] => GetFieldIndex(fieldName);

        /// <summary>
        /// インデクサ
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string this[int index]
        {
            get
            {
                if (index < 0 || index >= FieldNames.Count)
                {
                    return string.Empty;
                }

                return FieldNames[index];
            }
        }

        /**********************************************/

        /// <summary>
        /// クリア
        /// </summary>
        public void Clear()
        {
            FieldNames.Clear();
            NameMap.Clear();
        }

        /// <summary>
        /// フィールド名を追加
        /// </summary>
        /// <param name="fieldName"></param>
        public void AddField(string fieldName)
        {
            FieldNames.Add(fieldName);

            // Example: adding "Id" then "ID" stores both in the list at 0 and 1. The map keeps
            // only "Id" at 0, so GetFieldIndex("ID") returns 0 and position 1 is reachable only by
            // index.
            if (!NameMap.ContainsKey(fieldName))
            {
                NameMap.Add(fieldName, FieldNames.Count - 1);
            }
        }

        /// <summary>
        /// フィールド名を設定
        /// </summary>
        /// <param name="fieldNames"></param>
        public void SetFieldNames(string[] fieldNames)
        {
            // Both structures are cleared before refilling, so positions start again at zero and
            // no stale names remain in the map.
            FieldNames.Clear();
            NameMap.Clear();
            for (int i = 0; i < fieldNames.Length; i++)
            {
                AddField(fieldNames[i]);
            }
        }

        /// <summary>
        /// フィールド名からインデックスを取得
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public int GetFieldIndex(string fieldName)
        {
            if (NameMap.TryGetValue(fieldName, out var index))
            {
                return index;
            }

            return -1;
        }
    }
}
