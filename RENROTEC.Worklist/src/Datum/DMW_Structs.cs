/*
 * Plain data holders for the worklist: an order item bundling a patient, a prescription and an
 * optional reception date, and the search conditions for a query. DMW_SearchParam.Clear resets
 * every condition, and SetParam lets a caller fill one text filter chosen by an EDM_SearchFilter
 * value.
 */
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;

namespace RENROTEC.Worklist.Datum
{
    /// <summary>
    /// 오더 정보
    /// </summary>
    public class DMW_OrderItem
    {
        public WME_Patient Patient { get; set; } = new();
        public WME_Prescription Prescription { get; set; } = new();
        /// <summary>
        /// Null when no reception date is known; the order list view then shows an empty cell.
        /// </summary>
        public DateTime? ReceptionDate { get; set; } = null;
    }

    /// <summary>
    /// 조회조건
    /// </summary>
    public class DMW_SearchParam
    {
        /// <summary>
        /// Starts at the enum's default value, whereas Clear sets it to Request.
        /// </summary>
        public EDM_QueryDateType
            DateType { get; set; }

        /// <summary>
        /// Both dates start at the moment the object is created, and Clear resets them to the
        /// current time again.
        /// </summary>
        public DateTime
            StartDate { get; set; } = DateTime.Now;

        public DateTime
            EndDate { get; set; } = DateTime.Now;

        /// <summary>
        /// Null text filters mean the condition was not set; SetParam assigns these from a typed
        /// filter value.
        /// </summary>
        public string?
            PatientID { get; set; } = null;

        public string?
            PatientName { get; set; } = null;

        public EW_Gender
            PatientGender { get; set; }

        public string?
            AccessionNumber { get; set; } = null;

        public string?
            Prescription { get; set; } = null;

        public string?
            RequestDepartment { get; set; } = null;

        public string?
            TestDevice { get; set; } = null;

        public void
        Clear()
        {
            DateType                = EDM_QueryDateType.Request;
            StartDate               = DateTime.Now;
            EndDate                 = DateTime.Now;
            PatientID               = null;
            PatientName             = null;
            PatientGender           = default;
            AccessionNumber         = null;
            Prescription            = null;
            RequestDepartment       = null;
            TestDevice              = null;
        }

        public void
        SetParam(EDM_SearchFilter filter, string value)
        {
            // Filter values not listed leave every property unchanged; gender, date type and dates
            // are never set here.
            switch( filter )
            {
                case EDM_SearchFilter.PatientID:
                    PatientID = value;
                    break;

                case EDM_SearchFilter.PatientName:
                    PatientName = value;
                    break;

                case EDM_SearchFilter.AccessionNumber:
                    AccessionNumber = value;
                    break;

                case EDM_SearchFilter.Prescription:
                    Prescription = value;
                    break;

                case EDM_SearchFilter.RequestDepartment:
                    RequestDepartment = value;
                    break;

                case EDM_SearchFilter.TestDevice:
                    TestDevice = value;
                    break;
            }
        }
    }
}
