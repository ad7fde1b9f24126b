/*
 * Main window of the worklist program. The constructor loads the JSON configs and builds a logger
 * factory whose console and file providers share one level filter. It then opens the local
 * database, creates the PACS communicator, and places the order and exam panels in the split
 * container. Last, it starts an observer thread that forwards inserted studies to the shared
 * incoming handler. The settings button saves both configs and updates the filter in place.
 * Closing the window stops the observer and saves the window rectangle.
 */
using GARTEFEN.WildRose.Windows.Control;
using System.Windows.Forms;
using RENROTEC.Share;
using RENROTEC.Worklist.Config;
using RENROTEC.Worklist.Interface;
using RENROTEC.Worklist.Module;
using RENROTEC.Worklist.MainUC;
using RENROTEC.Worklist.Pacs;
using Microsoft.Extensions.Logging;
using GARTEFEN.WildRose.WLogging;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.Windows.Forms;
using GARTEFEN.WildRose.Windows.Utility;
using RENROTEC.Worklist.Forms;


namespace RENROTEC.Worklist; 

/// <summary>
/// Worklist의 메인 Form
/// </summary>
public partial class FrmDMWorklist: WIN_BaseForm
{
	private DMW_Config _Config = null!;
	private DMW_SavedValues _SavedValues = null!;
	/// <summary>
	/// One filter instance is given to both providers, so later changes to MinLevel affect console
	/// and file output together.
	/// </summary>
	private WL_LoggerFilter _LogFilter = null!;

	private DMW_PacsConfig _PacsConfig = null!;
	private UCM_Order _Order = null!;
	private UCM_ExamTab2 _Exam = null!;

	private ILoggerFactory _LoggerFactory = null!;
	private ILogger _Logger = null!;

	private IDMW_Communicator? _Communicator;

	private readonly DMW_Observer _Observer;

	
	/// <summary>
	/// 생성자입니다.
	/// </summary>
	public FrmDMWorklist()
	{
		DMW_ShareUI.MainForm = this;

		// Config정보를 Load한다.
		_Config = WC_JsonConfig<DMW_Config>.Load();
		_SavedValues = WC_JsonConfig<DMW_SavedValues>.Load();

		// Logging 설정 확인
		_LogFilter = new WL_LoggerFilter()
		             {
			             MinLevel = _Config.LogLevel,
			             MaxLevel = LogLevel.Critical
		             };

		_LoggerFactory = LoggerFactory.Create(builder =>
		                                      {
			                                      builder.ClearProviders();
			                                      // The factory lets every level through; the real
			                                      // cutoff is _LogFilter, whose MinLevel comes from
			                                      // the config.
			                                      builder.SetMinimumLevel(LogLevel.Trace);
			                                      builder.AddProvider(new WL_ConsoleLoggerProvider(_LogFilter));
			                                      builder.AddProvider(new WL_FileLoggerProvider(DM_Convension.GetLogFolder(), "RENROTEC-WK", _LogFilter));
		                                      });

		_Logger = _LoggerFactory.CreateLogger("APP");

		// Local DB 열기
		DMW_LocalDB.Open();

		// Pacs Config Load
		_PacsConfig = WC_JsonConfig<DMW_PacsConfig>.Load();
		// The communicator holds the same PACS config object that is later passed to the settings
		// dialog and saved.
		_Communicator = new DMW_PacsCommunicator(_LoggerFactory.CreateLogger("PACS")) { Config = _PacsConfig };

		// Form
		InitializeComponent();

		// DPI 설정이 적용된 경우, Designer에서 설정한 크기로 재조정을 한다.
		NormalizeDesignerDpiAndRescale();

		EnableNCCaption(true, 30);
		EnableNCResize(true);

		// UC를 생성해서 SplitContainer에 추가한다.
		_Order = new UCM_Order(_SavedValues, _Communicator);
		_Exam = new UCM_ExamTab2(_SavedValues);

		_Order.Dock = DockStyle.Fill;
		_Exam.Dock = DockStyle.Fill;

		// The designer minimums are at 96 DPI; if GetDpiScale returns 1.5, 390 becomes 585 (the
		// cast truncates fractions).
		CntMain.Panel1MinSize = (int)(CntMain.Panel1MinSize * WIN_Func.GetDpiScale());
		CntMain.Panel2MinSize = (int)(CntMain.Panel2MinSize * WIN_Func.GetDpiScale());
		CntMain.Panel1.Controls.Add(_Order);
		CntMain.Panel2.Controls.Add(_Exam);

		// 이벤트 Observer 생성
		_Observer = new DMW_Observer(_LoggerFactory.CreateLogger("OBSERVER"));
		// The handler is attached before the thread starts, so early insert events are not lost.
		_Observer.OnStudyInserted += DMW_ShareUI.Incoming.OnNewStudy;

		// Observer Thread 시작
		_Observer.StartThread();


		// This runs after layout and DPI rescaling, so they do not override the restored position.
		RestoreWindowRect(_SavedValues.WindowRect);
	}


	private void BtnMin_Click(object sender, EventArgs e)
	{
		WindowState = FormWindowState.Minimized;
	}


	private void BtnMax_Click(object sender, EventArgs e)
	{
		WindowState = (WindowState == FormWindowState.Maximized) ? FormWindowState.Normal : FormWindowState.Maximized;
	}


	private void BtnExit_Click(object sender, EventArgs e)
	{
		if(WWC_MessageBox.ShowQuestion("Are you sure to exit?") == DialogResult.No) return;

		// Closing the main form ends the program and raises FormClosed (the observer stops, the
		// window position is saved); Mono's Application.Exit does not raise FormClosed.
		Close();
	}


	private void BtnSetting_Click(object sender, EventArgs e)
	{
		var frmSetting = new FrmSetting(_Config, _PacsConfig);

		if(frmSetting.ShowDialog() == DialogResult.OK)
		{
			_Config.Save();
			_PacsConfig.Save();

			// Existing loggers see the new level through the shared filter without being rebuilt.
			_LogFilter.MinLevel = _Config.LogLevel;
		}
	}


	private void FrmRENROTECWorklist_FormClosed(object sender, FormClosedEventArgs e)
	{
		// Observer를 종료시킨다.
		_Observer.StopThread();


		// The rectangle is saved on every close, including closes through BtnExit.
		_SavedValues.WindowRect = LastWindowRect;
		_SavedValues.Save();
	}
}
