/*
 * Lists the unmatched studies registered in a chosen date range and keeps the preview and order
 * panels in step with the selection. The range radio buttons and the Load handler call
 * LoadUnmatchStudy. It takes the local database lock, queries, releases the lock and refills the
 * list, retrying after 500 ms when no lock is returned. OnNewStudy adds single studies as they
 * arrive, moving to the UI thread first. The chosen range is written to the saved values, so the
 * next Load restores it.
 */
using GARTEFEN.WildRose.Database.Module;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.Windows.Control;
using GARTEFEN.WildRose.Windows.Utility;
using RENROTEC.Worklist.Config;
using RENROTEC.Worklist.Controls;
using RENROTEC.Worklist.Datum;
using RENROTEC.Worklist.Module;

namespace RENROTEC.Worklist.MainUC;

public class UCM_Incoming : UserControl
{
    private readonly UCM_Preview Preview;
    private readonly DMW_SavedValues SavedValues;

    public UCM_Incoming(DMW_SavedValues saved, UCM_Preview preview)
    {
        DMW_ShareUI.Incoming = this;

        SavedValues = saved;
        Preview = preview;

        InitializeComponent();
    }

    /// <summary>
    /// Pushes the selected item, which may be null when nothing is selected, into the preview. It
    /// then asks the order panel, if one is registered, to refresh its match state.
    /// </summary>
    private void LstTest_SelectedIndexChanged(object sender, EventArgs e)
    {
        DMW_ExamItem? item = LstExam.SelectedTestItem;

        Preview.SetPreview(item);

        DMW_ShareUI.Order?.RefreshMatchUI();
    }
    /// <summary>
    /// None of these handlers reads Checked, so each runs whenever its button is checked or
    /// unchecked, loading with its own range.
    /// </summary>
    private void RdoDay_CheckedChanged(object sender, EventArgs e)
    {
        LoadUnmatchStudy(EDM_IncomingRange.Today);
    }
    private void RdoThisWeek_CheckedChanged(object sender, EventArgs e)
    {
        LoadUnmatchStudy(EDM_IncomingRange.ThisWeek);
    }
    private void RdoWeek_CheckedChanged(object sender, EventArgs e)
    {
        LoadUnmatchStudy(EDM_IncomingRange.Weekly);
    }

    public void LoadUnmatchStudy(EDM_IncomingRange range)
    {
        // A null lock means none was obtained. The call queues itself again after 500 ms instead
        // of blocking, and repeats until a lock is returned.
        object? dbLock = DMW_LocalDB.Lock();
        if (dbLock is null)
        {
            WIN_Func.RunAfterDelay(500, () => LoadUnmatchStudy(range));
            return;
        }

        DMW_SearchParam param = new()
        {
            DateType = EDM_QueryDateType.Register,
        };

        switch (range)
        {
            case EDM_IncomingRange.Today:
                param.StartDate = DateTime.Today.Date;
                // The end is the last tick of today, so the range covers the whole day
                // inclusively.
                param.EndDate = DateTime.Today.AddDays(1).AddTicks(-1);
                break;
            case EDM_IncomingRange.ThisWeek:
                // The range spans seven days from the Monday that GetDayOfWeek returns and ends
                // one tick before the following Monday.
                param.StartDate = WC_Func.GetDayOfWeek(DayOfWeek.Monday);
                param.EndDate = param.StartDate.AddDays(7).AddTicks(-1);
                break;
            case EDM_IncomingRange.Weekly:
                // Seven days back plus today gives eight calendar days; on the 10th this covers
                // the 3rd at 00:00 through the end of the 10th.
                param.StartDate = DateTime.Today.AddDays(-7).Date;
                param.EndDate = DateTime.Today.AddDays(1).AddTicks(-1);
                break;
            default:
                // Unknown values fall back to Today, and range is rewritten so only a known value
                // is saved.
                range = EDM_IncomingRange.Today;
                param.StartDate = DateTime.Today.Date;
                param.EndDate = DateTime.Today.AddDays(1).AddTicks(-1);
                break;
        }

        // The range is stored before the query runs, so it is remembered even when the query
        // fails.
        SavedValues.IncomingRange = range;

        WC_Result result = DMW_LocalDB.GetUnmatchStudyList(dbLock, param, out WDB_DataTable? dt);
        DMW_LocalDB.Unlock(dbLock);
        // On failure the list keeps its previous contents.
        if (result.IsFailed)
        {
            WWC_MessageBox.ShowError(result.ErrorMessage);
            return;
        }

        LstExam.BeginUpdate();

        LstExam.Items.Clear();

        if (dt is { })
        {
            for (int i = 0; i < dt.RowCount; i++)
            {
                DMW_ExamItem item = DMW_ExamItem.FromUnmatchStudyRow(dt[i]);

                // Rows that yield a StudyKey of -1 are skipped.
                if (item.StudyKey != -1)
                {
                    LstExam.AddTest(item, false);
                }
            }
            LstExam.Sort();
        }

        LstExam.EndUpdate();
    }
    internal void OnNewStudy(object sender, int studyKey)
    {
        // Calls from other threads are reposted to the UI thread without waiting for them.
        if (InvokeRequired)
        {
            BeginInvoke(() =>
            {
                OnNewStudy(sender, studyKey);
            });
            return;
        }

        object? dbLock = DMW_LocalDB.Lock();
        if (dbLock is null)
        {
            WIN_Func.RunAfterDelay(500, () => OnNewStudy(sender, studyKey));
            return;
        }

        WC_Result result = DMW_LocalDB.GetUnmatchStudy(dbLock, studyKey, out WDB_DataRow? row);
        DMW_LocalDB.Unlock(dbLock);
        // A failed lookup or a missing row is ignored without a message.
        if (result.IsSuccess && row is not null)
        {
            DMW_ExamItem item = DMW_ExamItem.FromUnmatchStudyRow(row);

            if (item.StudyKey != -1)
            {
                LstExam.BeginUpdate();
                LstExam.AddTest(item, false);
                LstExam.Sort();
                LstExam.EndUpdate();
            }
        }
    }

    public void RemoveSelectedTest()
    {
        // Only the first selected item is removed.
        if (LstExam.SelectedItems.Count > 0)
            LstExam.SelectedItems[0].Remove();
    }

    public DMW_ExamItem? GetSelectedTest()
    {
        return LstExam.SelectedTestItem;
    }
    private void UCM_Incoming_Load(object sender, EventArgs e)
    {
        // Checking a button here fires its CheckedChanged handler, which loads the list;
        // afterwards another load with the saved range is queued for 100 ms later.
        switch (SavedValues.IncomingRange)
        {
            case EDM_IncomingRange.Today:
                RdoToday.Checked = true;
                break;
            case EDM_IncomingRange.ThisWeek:
                RdoThisWeek.Checked = true;
                break;
            case EDM_IncomingRange.Weekly:
                RdoWeekly.Checked = true;
                break;
            default:
                RdoToday.Checked = true;
                break;
        }

        WIN_Func.RunAfterDelay(100, () => LoadUnmatchStudy(SavedValues.IncomingRange));
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            LstExam = new DMW_ExamListView();
            RdoToday = new RadioButton();
            RdoWeekly = new RadioButton();
            RdoThisWeek = new RadioButton();
            SuspendLayout();
            // 
            // LstExam
            // 
            LstExam.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            LstExam.FullRowSelect = true;
            LstExam.GridLines = true;
            LstExam.Location = new Point(10, 37);
            LstExam.Name = "LstExam";
            LstExam.RelativeConfigPath = "Config\\incoming_column.json";
            LstExam.Size = new Size(610, 297);
            LstExam.TabIndex = 3;
            LstExam.UseCompatibleStateImageBehavior = false;
            LstExam.View = View.Details;
            LstExam.SelectedIndexChanged += LstTest_SelectedIndexChanged;
            // 
            // RdoToday
            // 
            RdoToday.AutoSize = true;
            RdoToday.Location = new Point(10, 10);
            RdoToday.Name = "RdoToday";
            RdoToday.Size = new Size(57, 19);
            RdoToday.TabIndex = 0;
            RdoToday.TabStop = true;
            RdoToday.Text = "Today";
            RdoToday.UseVisualStyleBackColor = true;
            RdoToday.CheckedChanged += RdoDay_CheckedChanged;
            // 
            // RdoWeekly
            // 
            RdoWeekly.AutoSize = true;
            RdoWeekly.Location = new Point(188, 10);
            RdoWeekly.Name = "RdoWeekly";
            RdoWeekly.Size = new Size(63, 19);
            RdoWeekly.TabIndex = 2;
            RdoWeekly.TabStop = true;
            RdoWeekly.Text = "Weekly";
            RdoWeekly.UseVisualStyleBackColor = true;
            RdoWeekly.CheckedChanged += RdoWeek_CheckedChanged;
            // 
            // RdoThisWeek
            // 
            RdoThisWeek.AutoSize = true;
            RdoThisWeek.Location = new Point(87, 10);
            RdoThisWeek.Name = "RdoThisWeek";
            RdoThisWeek.Size = new Size(79, 19);
            RdoThisWeek.TabIndex = 1;
            RdoThisWeek.TabStop = true;
            RdoThisWeek.Text = "This Week";
            RdoThisWeek.UseVisualStyleBackColor = true;
            RdoThisWeek.CheckedChanged += RdoThisWeek_CheckedChanged;
            // 
            // UCM_Incoming
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = SystemColors.Control;
            Controls.Add(RdoThisWeek);
            Controls.Add(RdoWeekly);
            Controls.Add(RdoToday);
            Controls.Add(LstExam);
            Name = "UCM_Incoming";
            Size = new Size(630, 340);
            Load += UCM_Incoming_Load;
            ResumeLayout(false);
            PerformLayout();
    }

    #endregion
    /// <summary>
    /// These controls are created in InitializeComponent, where the list's SelectedIndexChanged and
    /// each button's CheckedChanged are wired to the handlers above.
    /// </summary>
    private DMW_ExamListView LstExam;
    private RadioButton RdoToday;
    private RadioButton RdoWeekly;
    private RadioButton RdoThisWeek;
}
