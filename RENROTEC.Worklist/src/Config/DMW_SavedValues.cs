/*
 * Holds the worklist's remembered search filters, incoming date range and window rectangle, stored
 * through the WC_JsonConfig base under a relative config path. Default sets the starting
 * selections, DeepCopy takes over every property from another instance, and EnsureConfig repairs
 * loaded values so that the order and history searches each keep at least one filter.
 */
using GARTEFEN.WildRose.WClass;
using RENROTEC.Worklist.Datum;
using System.Drawing;

namespace RENROTEC.Worklist.Config
{
    /// <summary>
    /// Worklist의 각종 저장 환경 Infoo
    /// </summary>
    public class DMW_SavedValues : WC_JsonConfig<DMW_SavedValues>
    {
        private const string C_CONFIG_FILE_NAME = "Config\\dmw_savedvalus.json";

        /// <summary>
        /// Order 조회 필터 1
        /// </summary>
        public EDM_SearchFilter OrderFilter1 { get; set; } = EDM_SearchFilter.PatientID;
        public EDM_SearchFilter OrderFilter2 { get; set; } = EDM_SearchFilter.None;
        public EDM_SearchFilter OrderFilter3 { get; set; } = EDM_SearchFilter.None;
        /// <summary>
        /// Has no initializer, so until Default runs it holds the enum's zero value rather than
        /// Today.
        /// </summary>
        public EDM_IncomingRange IncomingRange { get; set; }
        /// <summary>
        /// 이력 조회 필터 1
        /// </summary>
        public EDM_SearchFilter HistoryFilter1 { get; set; } = EDM_SearchFilter.PatientID;
        public EDM_SearchFilter HistoryFilter2 { get; set; }
        public Rectangle WindowRect { get; set; } = Rectangle.Empty;

        /// <summary>
        /// 생성자
        /// <para/>기본 파일 경로는 <c>Config\\dmw_savedvalus.json</c>
        /// </summary>
        public DMW_SavedValues() : base(C_CONFIG_FILE_NAME, true)
        {
        }
        /// <summary>
        /// 기본 값으로 초기화 한다.
        /// </summary>
        public override void Default()
        {
            WindowRect = Rectangle.Empty;
            OrderFilter1 = EDM_SearchFilter.PatientID;
            OrderFilter2 = EDM_SearchFilter.None;
            OrderFilter3 = EDM_SearchFilter.None;
            IncomingRange = EDM_IncomingRange.Today;

            HistoryFilter1 = EDM_SearchFilter.PatientID;
            HistoryFilter2 = EDM_SearchFilter.None;
        }

        /// <summary>
        /// Copies all seven properties by assignment; Rectangle and the enums are value types, so
        /// no state is shared with source.
        /// </summary>
        public override void DeepCopy(DMW_SavedValues source)
        {
            WindowRect = source.WindowRect;
            OrderFilter1 = source.OrderFilter1;
            OrderFilter2 = source.OrderFilter2;
            OrderFilter3 = source.OrderFilter3;
            IncomingRange = source.IncomingRange;

            HistoryFilter1 = source.HistoryFilter1;
            HistoryFilter2 = source.HistoryFilter2;
        }

        public override void EnsureConfig()
        {
            // If every order filter is the zero value, only the first is reset to PatientID; the
            // other two stay as loaded.
            if(OrderFilter1 == 0 &&  OrderFilter2 == 0 && OrderFilter3 == 0)
            {
                OrderFilter1 = EDM_SearchFilter.PatientID;
            }

            // Same rule for the two history filters.
            if(HistoryFilter1 == 0 && HistoryFilter2 == 0)
            {
                HistoryFilter1 = EDM_SearchFilter.PatientID;
            }
        }
    }
}
