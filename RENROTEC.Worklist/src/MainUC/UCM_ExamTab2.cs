using RENROTEC.Worklist.Config;
using RENROTEC.Worklist.Datum;
using RENROTEC.Worklist.Module;

namespace RENROTEC.Worklist.MainUC;

/// <summary>
/// The exam side of the main window: the Incoming, Today and History tabs, with the preview of
/// the selected incoming exam beside them.
/// </summary>
public class UCM_ExamTab2 : UserControl
{
    private readonly UCM_Preview Preview;
    private readonly UCM_Incoming Incoming;
    private readonly UCM_ExamToday Today;
    private readonly UCM_ExamHistory History;

    public UCM_ExamTab2(DMW_SavedValues saved)
    {
        DMW_ShareUI.ExamTab = this;

        // Made here, so DMW_ShareUI.Incoming exists before the main form subscribes the observer.
        Preview = new UCM_Preview();
        Incoming = new UCM_Incoming(saved, Preview);
        Today = new UCM_ExamToday();
        History = new UCM_ExamHistory(saved);

        InitializeComponent();
    }

    /// <summary>
    /// The exam selected in the Incoming list, the one a match takes; null when none is.
    /// </summary>
    public DMW_ExamItem? GetSeletedTest()
    {
        return Incoming.GetSelectedTest();
    }

    private void InitializeComponent()
    {
        TabExam = new TabControl();
        TabIncoming = new TabPage();
        TabToday = new TabPage();
        TabHistory = new TabPage();
        TabExam.SuspendLayout();
        SuspendLayout();
        // 
        // Preview
        // 
        Preview.Dock = DockStyle.Right;
        // 
        // Incoming, Today, History
        // 
        Incoming.Dock = DockStyle.Fill;
        Today.Dock = DockStyle.Fill;
        History.Dock = DockStyle.Fill;
        // 
        // TabIncoming
        // 
        TabIncoming.Controls.Add(Incoming);
        TabIncoming.Name = "TabIncoming";
        TabIncoming.Text = "Incoming";
        // 
        // TabToday
        // 
        TabToday.Controls.Add(Today);
        TabToday.Name = "TabToday";
        TabToday.Text = "Today";
        // 
        // TabHistory
        // 
        TabHistory.Controls.Add(History);
        TabHistory.Name = "TabHistory";
        TabHistory.Text = "History";
        // 
        // TabExam
        // 
        TabExam.Controls.Add(TabIncoming);
        TabExam.Controls.Add(TabToday);
        TabExam.Controls.Add(TabHistory);
        TabExam.Dock = DockStyle.Fill;
        TabExam.Name = "TabExam";
        TabExam.SelectedIndex = 0;
        // 
        // UCM_ExamTab2
        // 
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        BackColor = SystemColors.Control;
        Controls.Add(TabExam);
        Controls.Add(Preview);
        Font = new Font("맑은 고딕", 10F);
        Name = "UCM_ExamTab2";
        Size = new Size(900, 370);
        TabExam.ResumeLayout(false);
        ResumeLayout(false);
    }

    private TabControl TabExam;
    private TabPage TabIncoming;
    private TabPage TabToday;
    private TabPage TabHistory;
}
