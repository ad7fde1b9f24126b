/*
 * Shows the exams matched within a date range, optionally narrowed by two field filters. The
 * constructor fills both combos with the same four choices and restores the saved ones. Each combo
 * change writes its choice back to the saved values and shows its text box only for a real filter.
 * A search locks the local database, queries it, and unlocks it before the result is checked. It
 * then converts the rows into match items that replace the list.
 */
using GARTEFEN.WildRose.Database.Module;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.Windows.Control;
using RENROTEC.Worklist.Config;
using RENROTEC.Worklist.Controls;
using RENROTEC.Worklist.Datum;
using RENROTEC.Worklist.Module;

namespace RENROTEC.Worklist.MainUC;

/// <summary>
/// Matched exams by match date and up to two filters (HistoryFilter1/2 of the saved values).
/// </summary>
public class UCM_ExamHistory : UserControl
{
    /// <summary>
    /// Shared with the rest of the worklist; the combo handlers write to it as soon as the
    /// selection changes.
    /// </summary>
    private readonly DMW_SavedValues SavedValues;

    public UCM_ExamHistory(DMW_SavedValues saved)
    {
        // Registered before the controls are built.
        DMW_ShareUI.ExamHistory = this;

        SavedValues = saved;

        InitializeComponent();

        // The matched list is searched by these only (DMW_LocalDB.GetMatchStudyList).
        foreach (var cbo in new[] { CboFilter1, CboFilter2 })
        {
            foreach (var filter in new[] { EDM_SearchFilter.None, EDM_SearchFilter.PatientID, EDM_SearchFilter.PatientName, EDM_SearchFilter.AccessionNumber })
            {
                cbo.AddData(filter.GetDescription(), filter);
            }
        }
        // Runs after InitializeComponent has wired the SelectedIndexChanged handlers, so a
        // restored choice also sets its text box's visibility whenever the selection raises that
        // event.
        CboFilter1.SelectData(SavedValues.HistoryFilter1, 0);
        CboFilter2.SelectData(SavedValues.HistoryFilter2, 0);

        // The default range is the last seven days. For example, opened on the 10th, it starts on
        // the 3rd.
        DtpStart.Value = DateTime.Now.AddDays(-7);
        DtpEnd.Value = DateTime.Now;
    }

    private void CboFilter1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Falls back to None when nothing is selected.
        SavedValues.HistoryFilter1 = CboFilter1.GetSelectedData(EDM_SearchFilter.None);
        TxtFilter1.Visible = SavedValues.HistoryFilter1 != EDM_SearchFilter.None;
    }

    private void CboFilter2_SelectedIndexChanged(object sender, EventArgs e)
    {
        SavedValues.HistoryFilter2 = CboFilter2.GetSelectedData(EDM_SearchFilter.None);
        TxtFilter2.Visible = SavedValues.HistoryFilter2 != EDM_SearchFilter.None;
    }

    private void BtnSearch_Click(object sender, EventArgs e)
    {
        // With an end date of the 10th, EndDate becomes the 10th at 23:59:59.9999999.
        var param = new DMW_SearchParam
        {
            DateType = EDM_QueryDateType.Match,
            StartDate = DtpStart.Value.Date,
            // The whole end day is included.
            EndDate = DtpEnd.Value.Date.AddDays(1).AddTicks(-1),
        };
        param.SetParam(CboFilter1.GetSelectedData(EDM_SearchFilter.None), TxtFilter1.Text.Trim());
        param.SetParam(CboFilter2.GetSelectedData(EDM_SearchFilter.None), TxtFilter2.Text.Trim());

        // A null token means the lock was not obtained. The search then stops with an error and
        // the list stays as it was.
        var token = DMW_LocalDB.LockEx(5);
        if (token == null)
        {
            WWC_MessageBox.ShowError("Failed to lock local DB.");
            return;
        }

        WC_Result result = DMW_LocalDB.GetMatchStudyList(token, param, out WDB_DataTable? dt);
        // Unlocked before the result is checked, so a failed query does not leave the database
        // locked.
        DMW_LocalDB.Unlock(token);
        if (result.IsFailed)
        {
            WWC_MessageBox.ShowError(result.ErrorMessage);
            return;
        }

        List<DMW_MatchItem> items = new();
        for (int i = 0; i < dt!.RowCount; i++)
        {
            // Rows are converted the same way as on the Today tab.
            items.Add(DMW_MatchItem.FromUnmatchStudyRow(dt[i]));
        }

        LstMatch.SetMatchList(items, true);
    }

    private void InitializeComponent()
    {
        DtpStart = new DateTimePicker();
        DtpEnd = new DateTimePicker();
        CboFilter1 = new WWC_ComboBox();
        CboFilter2 = new WWC_ComboBox();
        TxtFilter1 = new WWC_TextBox();
        TxtFilter2 = new WWC_TextBox();
        BtnSearch = new Button();
        LstMatch = new DMW_MatchListView();
        SuspendLayout();
        // 
        // DtpStart
        // 
        DtpStart.Format = DateTimePickerFormat.Short;
        DtpStart.Location = new Point(10, 38);
        DtpStart.Name = "DtpStart";
        DtpStart.Size = new Size(110, 25);
        DtpStart.TabIndex = 4;
        // 
        // DtpEnd
        // 
        DtpEnd.Format = DateTimePickerFormat.Short;
        DtpEnd.Location = new Point(124, 38);
        DtpEnd.Name = "DtpEnd";
        DtpEnd.Size = new Size(110, 25);
        DtpEnd.TabIndex = 5;
        // 
        // CboFilter1
        // 
        CboFilter1.DropDownStyle = ComboBoxStyle.DropDownList;
        CboFilter1.Location = new Point(243, 7);
        CboFilter1.Name = "CboFilter1";
        CboFilter1.Size = new Size(121, 25);
        CboFilter1.TabIndex = 0;
        CboFilter1.SelectedIndexChanged += CboFilter1_SelectedIndexChanged;
        // 
        // CboFilter2
        // 
        CboFilter2.DropDownStyle = ComboBoxStyle.DropDownList;
        CboFilter2.Location = new Point(370, 7);
        CboFilter2.Name = "CboFilter2";
        CboFilter2.Size = new Size(121, 25);
        CboFilter2.TabIndex = 2;
        CboFilter2.SelectedIndexChanged += CboFilter2_SelectedIndexChanged;
        // 
        // TxtFilter1
        // 
        TxtFilter1.Location = new Point(243, 38);
        TxtFilter1.Name = "TxtFilter1";
        TxtFilter1.Size = new Size(121, 25);
        TxtFilter1.TabIndex = 1;
        // 
        // TxtFilter2
        // 
        TxtFilter2.Location = new Point(370, 38);
        TxtFilter2.Name = "TxtFilter2";
        TxtFilter2.Size = new Size(121, 25);
        TxtFilter2.TabIndex = 3;
        // 
        // BtnSearch
        // 
        BtnSearch.Location = new Point(500, 7);
        BtnSearch.Name = "BtnSearch";
        BtnSearch.Size = new Size(75, 56);
        BtnSearch.TabIndex = 6;
        BtnSearch.Text = "Search";
        BtnSearch.UseVisualStyleBackColor = true;
        BtnSearch.Click += BtnSearch_Click;
        // 
        // LstMatch
        // 
        LstMatch.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        LstMatch.FullRowSelect = true;
        LstMatch.GridLines = true;
        LstMatch.Location = new Point(10, 69);
        LstMatch.Name = "LstMatch";
        LstMatch.RelativeConfigPath = "Config\\history_column.json";
        LstMatch.Size = new Size(610, 265);
        LstMatch.TabIndex = 7;
        LstMatch.UseCompatibleStateImageBehavior = false;
        LstMatch.View = View.Details;
        // 
        // UCM_ExamHistory
        // 
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        BackColor = SystemColors.Control;
        Controls.Add(DtpStart);
        Controls.Add(DtpEnd);
        Controls.Add(CboFilter1);
        Controls.Add(TxtFilter1);
        Controls.Add(CboFilter2);
        Controls.Add(TxtFilter2);
        Controls.Add(BtnSearch);
        Controls.Add(LstMatch);
        Name = "UCM_ExamHistory";
        Size = new Size(630, 340);
        ResumeLayout(false);
        PerformLayout();
    }

    private DateTimePicker DtpStart;
    private DateTimePicker DtpEnd;
    private WWC_ComboBox CboFilter1;
    private WWC_ComboBox CboFilter2;
    private WWC_TextBox TxtFilter1;
    private WWC_TextBox TxtFilter2;
    private Button BtnSearch;
    private DMW_MatchListView LstMatch;
}
