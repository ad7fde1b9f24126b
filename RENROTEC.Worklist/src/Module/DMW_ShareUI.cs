/*
 * Static holders give any module access to the main worklist form and its user controls without
 * passing references around; each property is nullable and stays null until something assigns it.
 */
using GARTEFEN.WildRose.Medical;
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.WClass;
using RENROTEC.Share;
using RENROTEC.Worklist.MainUC;
using Microsoft.Extensions.Logging;

namespace RENROTEC.Worklist.Module
{
    public static class DMW_ShareUI
    {
        public static FrmDMWorklist?    MainForm { get; set; }
        public static UCM_Order?        Order { get; set; }
        public static UCM_ExamTab2?     ExamTab { get; set; }
        public static UCM_Incoming?     Incoming { get; set; }
        public static UCM_ExamToday?    ExamToday { get; set; }
        public static UCM_ExamHistory?  ExamHistory { get; set; }

    }
}
