using GARTEFEN.WildRose.Database.Module;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.Windows.Control;
using GARTEFEN.WildRose.Windows.Utility;
using RENROTEC.Worklist.Controls;
using RENROTEC.Worklist.Datum;
using RENROTEC.Worklist.Module;

namespace RENROTEC.Worklist.MainUC;

/// <summary>
/// The exams matched today. A new match is added as soon as it is stored.
/// </summary>
public class UCM_ExamToday : UserControl
{
    public UCM_ExamToday()
    {
        DMW_ShareUI.ExamToday = this;

        InitializeComponent();
    }

    /// <summary>
    /// Reloads the list with the matches made from today 00:00 to the last tick of today.
    /// </summary>
    public void LoadTodayMatch()
    {
        // Retries every 500 ms while the local database is busy, as the Incoming list does.
        object? dbLock = DMW_LocalDB.Lock();
        if (dbLock is null)
        {
            WIN_Func.RunAfterDelay(500, LoadTodayMatch);
            return;
        }

        DMW_SearchParam param = new()
        {
            DateType = EDM_QueryDateType.Match,
            StartDate = DateTime.Today,
            EndDate = DateTime.Today.AddDays(1).AddTicks(-1),
        };

        WC_Result result = DMW_LocalDB.GetMatchStudyList(dbLock, param, out WDB_DataTable? dt);
        DMW_LocalDB.Unlock(dbLock);
        if (result.IsFailed)
        {
            WWC_MessageBox.ShowError(result.ErrorMessage);
            return;
        }

        List<DMW_MatchItem> items = new();
        for (int i = 0; i < dt!.RowCount; i++)
        {
            items.Add(DMW_MatchItem.FromUnmatchStudyRow(dt[i]));
        }

        LstMatch.SetMatchList(items, true);
    }

    /// <summary>
    /// Adds the match stored under matchKey. The match worker calls this while it holds the
    /// database lock, so the work is posted to the UI thread and reads the row once the lock is
    /// free.
    /// </summary>
    public void OnNewMatchOrder(int matchKey)
    {
        if (InvokeRequired)
        {
            BeginInvoke(() =>
            {
                OnNewMatchOrder(matchKey);
            });
            return;
        }

        object? dbLock = DMW_LocalDB.Lock();
        if (dbLock is null)
        {
            WIN_Func.RunAfterDelay(500, () => OnNewMatchOrder(matchKey));
            return;
        }

        WC_Result result = DMW_LocalDB.GetMatchStudy(dbLock, matchKey, out WDB_DataRow? row);
        DMW_LocalDB.Unlock(dbLock);
        if (result.IsSuccess && row is not null)
        {
            LstMatch.AddMatch(DMW_MatchItem.FromUnmatchStudyRow(row), true);
        }
    }

    private void UCM_ExamToday_Load(object sender, EventArgs e)
    {
        // Loaded once the list has its columns, which it makes when its window is created.
        WIN_Func.RunAfterDelay(100, LoadTodayMatch);
    }

    private void InitializeComponent()
    {
        LstMatch = new DMW_MatchListView();
        SuspendLayout();
        // 
        // LstMatch
        // 
        LstMatch.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        LstMatch.FullRowSelect = true;
        LstMatch.GridLines = true;
        LstMatch.Location = new Point(10, 10);
        LstMatch.Name = "LstMatch";
        LstMatch.RelativeConfigPath = "Config\\today_column.json";
        LstMatch.Size = new Size(610, 324);
        LstMatch.TabIndex = 0;
        LstMatch.UseCompatibleStateImageBehavior = false;
        LstMatch.View = View.Details;
        // 
        // UCM_ExamToday
        // 
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        BackColor = SystemColors.Control;
        Controls.Add(LstMatch);
        Name = "UCM_ExamToday";
        Size = new Size(630, 340);
        Load += UCM_ExamToday_Load;
        ResumeLayout(false);
    }

    private DMW_MatchListView LstMatch;
}
