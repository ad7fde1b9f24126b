/*
 * Stores a list view's column order, per-column widths and sort state as JSON, with one column
 * kind per EDM_ExamItem value. Default shows every enum value at a width of 100. EnsureConfig
 * trims and pads the lists, drops unknown and duplicate columns, and keeps the sort column inside
 * the shown columns.
 */
using System.Collections.Generic;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WExtension;

using RENROTEC.Worklist.Datum;

namespace RENROTEC.Worklist.Config
{
    public class
    DMW_ExamColumnInfo : WC_JsonConfig<DMW_ExamColumnInfo>
    {
        private const string
        C_CONFIG_FILE_NAME = "Config\\exam_column.json";

        private const int
        C_DefaultColumnWidth = 100;

        /// <summary>
        /// Widths is indexed by enum value rather than by display position, so its length is held
        /// to this count of enum values.
        /// </summary>
        private static readonly int
        C_MaxColumnCount = Enum.GetValues<EDM_ExamItem>().Length;


        public  int SortColumn    { get; set; } = 0;
        public  bool SortAscending { get; set; } = true;

        public List<int>
                Widths            { get; set; } = new();

        public List<EDM_ExamItem>
                Columns           { get; set; } = new();

        public DMW_ExamColumnInfo() : base(C_CONFIG_FILE_NAME)
        {}

        public DMW_ExamColumnInfo(string defaultPath, bool relativePath=true) : base(defaultPath, relativePath)
        {}

        public override void
        Default()
        {
        	SortColumn = 0;
        	SortAscending = true;

        	Widths.Clear();
            Columns.Clear();
            foreach (EDM_ExamItem item in Enum.GetValues<EDM_ExamItem>())
            {
                Columns.Add(item);
                Widths.Add(C_DefaultColumnWidth);
            }
        }

        public override void
        DeepCopy(DMW_ExamColumnInfo source)
        {
            SortColumn   = source.SortColumn;
            SortAscending = source.SortAscending;

            Widths.Clear();
            Columns.Clear();
            // Copies the entries into this instance's own lists, so later edits to the source's
            // lists don't reach this one.
            Widths.AddRange(source.Widths);
            Columns.AddRange(source.Columns);
        }

        public override void
        EnsureConfig()
        {
            // 가능한 컬럼 수보다 많은것은 삭제
            if( Widths.Count > C_MaxColumnCount )
                Widths.RemoveRange(C_MaxColumnCount, Widths.Count-C_MaxColumnCount);

            // 부족한 컬럼의 너비는 100 으로 채움.
            for( int i=Widths.Count; i<C_MaxColumnCount; i++ )
                Widths.Add(C_DefaultColumnWidth);

            // 가능한 컬럼 수보다 많은것은 삭제
            if( Columns.Count > C_MaxColumnCount )
                Columns.RemoveRange(C_MaxColumnCount, Columns.Count-C_MaxColumnCount );

            // 컬럼 Enum에 없는 값은 삭제
            for( int i=Columns.Count-1; i>=0; i-- )
            {
                // Walks backwards so that removing an entry does not shift the ones still to be
                // checked.
                EDM_ExamItem column = Columns[i];
                if( !Enum.IsDefined(typeof(EDM_ExamItem), column ) )
                    Columns.RemoveAt(i);
            }

            // 컬럼에 중복 값을 모두 삭제
            var hValue = new HashSet<EDM_ExamItem>();
            for( int i=0; i<Columns.Count; i++ )
            {
                EDM_ExamItem value = Columns[i];
                if( !hValue.Add(value) )
                {
                    Columns.RemoveAt(i);
                    // Steps back after a removal so the entry that slid into this index is checked
                    // too; for [PatientID, TestDate, PatientID] the second PatientID goes and
                    // [PatientID, TestDate] remains.
                    i--;
                }
            }

            // 컬럼이 없으면 검사일시 추가
            if( Columns.Count == 0 )
                Columns.Add( EDM_ExamItem.TestDate );

            // 정렬 기준은 존재하지 않으면 우선 0으로.
            SortColumn = WC_Func.EnsureNumberDef(SortColumn, 0, Columns.Count-1, 0 );
        }
    }
}
