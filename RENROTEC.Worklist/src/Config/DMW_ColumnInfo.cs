using GARTEFEN.WildRose.WClass;
using RENROTEC.Worklist.Datum;
using System;
using System.Collections.Generic;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using System.Windows.Forms;

namespace RENROTEC.Worklist.Config
{
    /// <summary>
    /// Order 컬럼 Info
    /// </summary>
    public class DMW_OrderColumnInfo : WC_JsonConfig<DMW_OrderColumnInfo>
    {
        private const string C_CONFIG_FILE_NAME = "Config\\order_column.json";
        /// <summary>
        /// Number of EDM_OrderItem values. EnsureConfig caps both Widths and Columns at this count.
        /// </summary>
        public static readonly int C_MaxColumnCount = Enum.GetValues<EDM_OrderItem>().Length;
        private const int C_DefaultColumnWidth = 100;
        /// <summary>
        /// 컬럼 폭
        /// </summary>
        public List<int> Widths { get; set; } = new List<int>();
        /// <summary>
        /// 컬럼 목록
        /// </summary>
        public List<EDM_OrderItem> Columns { get; set; } = new List<EDM_OrderItem>();
        /// <summary>
        /// 정렬 컬럼
        /// </summary>
        public int SortColumn { get; set; } = 0;
        /// <summary>
        /// 정렬 오름차순 여부
        /// </summary>
        public bool SortAscending { get; set; } = true;

        /// <summary>
        /// <inheritdoc cref="DMW_OrderColumnInfo.DMW_OrderColumnInfo(string, bool)"/>
        /// <para/>기본 파일 경로는 <c>Config\\order_column.json</c>
        /// </summary>
        public DMW_OrderColumnInfo() : base(C_CONFIG_FILE_NAME, true)
        {
        }
        /// <summary>
        ///     생성자
        /// </summary>
        /// <param name="defaultPath">기본 파일 경로</param>
        /// <param name="relativePath">기본 파일이 상대 경로 여부</param>
        public DMW_OrderColumnInfo(string defaultPath, bool relativePath = true) : base(defaultPath, relativePath)
        {

        }

        /// <summary>
        /// 기본 값으로 초기화 한다.
        /// </summary>
        public override void Default()
        {
            // Lists every enum value in declaration order with width 100, so Columns and Widths
            // start with equal counts and SortColumn 0 points at the first value.
            SortColumn = 0;
            SortAscending = true;

            Widths.Clear();
            Columns.Clear();

            foreach (EDM_OrderItem col in Enum.GetValues<EDM_OrderItem>())
            {
                Columns.Add(col);
                Widths.Add(C_DefaultColumnWidth);
            }
        }
        /// <summary>
        /// 다른 <see cref="DMW_OrderColumnInfo"/> 인스턴스로 복사한다.
        /// </summary>
        /// <param name="source">원본 인스턴스</param>
        public override void DeepCopy(DMW_OrderColumnInfo source)
        {
            SortColumn = source.SortColumn;
            SortAscending = source.SortAscending;
            // Clearing and refilling keeps this instance's own lists rather than taking the
            // source's list references.
            Widths.Clear();
            Columns.Clear();

            Widths.AddRange(source.Widths);
            Columns.AddRange(source.Columns);
        }
        /// <summary>
        /// 잘못된 설정값을 유효한 값으로 보정한다.
        /// </summary>
        public override void EnsureConfig()
        {
            // Widths always ends with exactly C_MaxColumnCount entries, whatever Columns holds.
            // Extra entries are cut from the end and missing ones are padded with 100. With 5 enum
            // values, 7 stored widths become the first 5, and 3 become those 3 plus two 100s.
            if (Widths.Count > C_MaxColumnCount)
            {
                Widths.RemoveRange(C_MaxColumnCount, (Widths.Count - C_MaxColumnCount));
            }

            for(int i = Widths.Count; i < C_MaxColumnCount; i++)
            {
                Widths.Add(C_DefaultColumnWidth);
            }

            // Columns 컬럼 수가 너무 많으면 자른다
            if (Columns.Count > C_MaxColumnCount)
            {
                // The list is cut to the cap before undefined values are removed, so the kept list
                // can end up shorter than the cap.
                Columns.RemoveRange(C_MaxColumnCount, Columns.Count - C_MaxColumnCount);
            }

            // 이제부터는 Columns에서 잘못된 것을 제거한다.
            // 정의되지 않은 값은 제거한다.
            for (int i = Columns.Count - 1; i >= 0; i--)
            {
                EDM_OrderItem e = Columns[i];

                if (!Enum.IsDefined(typeof(EDM_OrderItem), e))
                {
                    // Walking backwards keeps RemoveAt from shifting entries that have not been
                    // checked yet.
                    Columns.RemoveAt(i);
                }
            }

            // 유일성 검사를 해서 중복을 제거한다.
            // 제거하는 방법은 HashSet으로 "유일성"을 검사하고, 중복되면 나중에 나온 것을 삭제한다.
            HashSet<EDM_OrderItem> uniqueColumns = new HashSet<EDM_OrderItem>();

            // The first occurrence wins. After RemoveAt the next entry slides into slot i, so i--
            // makes the loop recheck that slot. A, B, A, A, C becomes A, B, C.
            for (int i = 0; i < Columns.Count; i++)
            {
                EDM_OrderItem e = Columns[i];

                // 유일하지 않다면,
                if (!uniqueColumns.Add(e))
                {
                    // 나중에 나온 항목을 제거한다.
                    Columns.RemoveAt(i);
                    // reindex SEQ
                    i--;
                }
            }

            // 컬럼이 하나도 없으면 기본 컬럼으로 추가한다.
            if (Columns.Count == 0)
            {
                // This guarantees at least one column, so the upper bound Count-1 passed to the
                // SortColumn range check below is never negative.
                Columns.Add(EDM_OrderItem.OrderDate);
            }

            // 정렬 컬럼 범위 보정
            SortColumn = WC_Func.EnsureNumberDef(SortColumn, 0, (Columns.Count - 1), 0);
        }
    }

    /// <summary>
    /// Match 컬럼 Info
    /// </summary>
    public class DMW_MatchColumnInfo : WC_JsonConfig<DMW_MatchColumnInfo>
    {
        private const string C_CONFIG_FILE_NAME = "Config\\match_column.json";
        /// <summary>
        /// The same rules as the order list, applied to EDM_MatchItem values.
        /// </summary>
        private static readonly int C_MaxColumnCount = Enum.GetValues<EDM_MatchItem>().Length;
        private const int C_DefaultColumnWidth = 100;
        /// <summary>
        /// 컬럼 폭
        /// </summary>
        public List<int> Widths { get; set; } = new List<int>();
        /// <summary>
        /// 컬럼 목록
        /// </summary>
        public List<EDM_MatchItem> Columns { get; set; } = new List<EDM_MatchItem>();
        /// <summary>
        /// 정렬 컬럼
        /// </summary>
        public int SortColumn { get; set; } = 0;
        /// <summary>
        /// 정렬 오름차순 여부
        /// </summary>
        public bool SortAscending { get; set; } = true;
        /// <summary>
        /// <inheritdoc cref="DMW_MatchColumnInfo.DMW_MatchColumnInfo(string, bool)"/>
        /// <para/>기본 파일 경로는 <c>Config\\match_column.json</c>
        /// </summary>
        public DMW_MatchColumnInfo() : base(C_CONFIG_FILE_NAME, true)
        {
        }
        /// <summary>
        ///     생성자
        /// </summary>
        /// <param name="defaultPath">기본 파일 경로</param>
        /// <param name="relativePath">기본 파일이 상대 경로 여부</param>
        public DMW_MatchColumnInfo(string defaultPath, bool relativePath = true) : base(defaultPath, relativePath)
        {

        }

        /// <summary>
        /// 기본 값으로 초기화 한다.
        /// </summary>
        public override void Default()
        {
            SortColumn = 0;
            SortAscending = true;
            Widths.Clear();
            Columns.Clear();

            foreach (EDM_MatchItem col in Enum.GetValues<EDM_MatchItem>())
            {
                Columns.Add(col);
                Widths.Add(C_DefaultColumnWidth);
            }
        }
        /// <summary>
        /// 다른 <see cref="DMW_MatchColumnInfo"/> 인스턴스로 복사한다.
        /// </summary>
        /// <param name="source">원본 인스턴스</param>
        public override void DeepCopy(DMW_MatchColumnInfo source)
        {
            SortColumn = source.SortColumn;
            SortAscending = source.SortAscending;
            // Copies the elements into this instance's lists instead of sharing the source's
            // lists.
            Widths.Clear();
            Columns.Clear();

            Widths.AddRange(source.Widths);
            Columns.AddRange(source.Columns);
        }
        /// <summary>
        /// 잘못된 설정값을 유효한 값으로 보정한다.
        /// </summary>
        public override void EnsureConfig()
        {
            // Widths always ends with exactly C_MaxColumnCount entries, independent of how many
            // columns remain.
            if (Widths.Count > C_MaxColumnCount)
                Widths.RemoveRange(C_MaxColumnCount, (Widths.Count - C_MaxColumnCount));


            for (int i = Widths.Count; i < C_MaxColumnCount; i++)
            {
                Widths.Add(C_DefaultColumnWidth);
            }

            // Columns 컬럼 수가 너무 많으면 자른다
            if (Columns.Count > C_MaxColumnCount)
            {
                // The list is cut to the cap before invalid values are dropped.
                Columns.RemoveRange(C_MaxColumnCount, Columns.Count - C_MaxColumnCount);
            }

            // 이제부터는 Columns에서 잘못된 것을 제거한다.
            // 정의되지 않은 값은 제거한다.
            for (int i = Columns.Count - 1; i >= 0; i--)
            {
                EDM_MatchItem e = Columns[i];

                if (!Enum.IsDefined(typeof(EDM_MatchItem), e))
                {
                    // Reverse order, so a removal does not skip unchecked entries.
                    Columns.RemoveAt(i);
                }
            }

            // 유일성 검사를 해서 중복을 제거한다.
            // 제거하는 방법은 HashSet으로 "유일성"을 검사하고, 중복되면 나중에 나온 것을 삭제한다.
            HashSet<EDM_MatchItem> uniqueColumns = new HashSet<EDM_MatchItem>();

            // Keeps the first occurrence. i-- rechecks the entry that moved into the removed slot.
            for (int i = 0; i < Columns.Count; i++)
            {
                EDM_MatchItem e = Columns[i];

                // 유일하지 않다면,
                if (!uniqueColumns.Add(e))
                {
                    // 나중에 나온 항목을 제거한다.
                    Columns.RemoveAt(i);
                    // reindex SEQ
                    i--;
                }
            }

            // 컬럼이 하나도 없으면 기본 컬럼으로 추가한다.
            if (Columns.Count == 0)
            {
                // The fallback is the match list's own OrderDate member. It keeps Count-1 at least
                // 0 for the SortColumn range check.
                Columns.Add(EDM_MatchItem.OrderDate);
            }

            // 정렬 컬럼 범위 보정
            SortColumn = WC_Func.EnsureNumberDef(SortColumn, 0, (Columns.Count - 1), 0);
        }
    }
}
