/*
 * Lists every gateway config found in the gateway folder, and creates, edits, starts and stops
 * those gateways from that list. RefreshList rebuilds every row by loading each config through
 * WGM_ModalityFactory, which needs the modalities registered in the constructor first. Start and
 * stop take one of two paths. In console mode a ServiceGateway is created and kept in _Running,
 * keyed by service name. In service mode a per-service copy of RENROTEC.Service.exe is installed
 * and started through the service manager. Every action ends with RefreshList, so the state column
 * shows the outcome and the selected row is kept.
 */
using System.IO;
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.Modality;
using GARTEFEN.WildRose.Gateway.Receiver;
using GARTEFEN.WildRose.Gateway.UI;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WLogging;
using GARTEFEN.WildRose.Windows.Control;
using GARTEFEN.WildRose.Windows.Forms;
using GARTEFEN.WildRose.Windows.Utility;
using Microsoft.Extensions.Logging;
using RENROTEC.Forms;
using RENROTEC.Service;
using RENROTEC.Share;

namespace RENROTEC.App
{
    /// <summary>
    /// The gateway manager: lists the gateways (Gateway\RENROTEC.Service.*.xml), creates, edits,
    /// starts and stops them, and opens the settings and the license. In console mode the gateways
    /// run in this process; in service mode each runs as its own RENROTEC.Service copy.
    /// </summary>
    public partial class FormMain : WIN_BaseForm
    {
        /// <summary>
        /// How long WIN_Service.StartWait and StopWait wait for a service to reach its new state.
        /// </summary>
        private const int C_ServiceTimeoutSeconds = 30;

        /// <summary>
        /// Loaded once and passed to FormSetting, so a mode change saved there shows up here
        /// through IsServiceMode without reloading.
        /// </summary>
        private readonly DM_Config _Config = DM_Config.Load();
        /// <summary>
        /// Shared by the cleaner and by every receiver loaded for the list or the dialogs. It is
        /// disposed in FormClosed, after the in-process gateways have stopped.
        /// </summary>
        private readonly ILoggerFactory _LoggerFactory;
        private readonly DM_Cleaner _Cleaner;

        /// <summary>
        /// Gateways running in this process (console mode), by service name.
        /// </summary>
        private readonly Dictionary<string, ServiceGateway> _Running = new();

        /// <summary>
        /// The trial keeps service mode (and Auto Start) off, as FormSetting does.
        /// </summary>
        private bool IsServiceMode => _Config.IsServiceMode && !DM_Common.IsTrial;

        /// <summary>
        /// Shows a dialog; the tests give their own answer.
        /// </summary>
        public Func<Form, DialogResult> ShowModal;

        /// <summary>
        /// Shows a gateway's settings dialog; true for Ok.
        /// </summary>
        public Func<WGC_ConfigContainer, bool> ShowSetting;

        public FormMain()
        {
            InitializeComponent();
            NormalizeDesignerDpiAndRescale();

            // Defaults that a test can replace after construction, before any dialog is opened.
            ShowModal = form => form.ShowDialog(this);
            ShowSetting = container => WGU_SettingDialog.ShowSettingDialog(container, this);

            WL_LoggerFilter filter = new() { MinLevel = _Config.LogLevel };
            _LoggerFactory = new LoggerFactory(
            [
                new WL_ConsoleLoggerProvider(filter),
                new WL_FileLoggerProvider(DM_Convension.GetLogFolder(false), "RENROTEC.App", filter)
            ]);
            // The global cleaner: logs and backups of the whole installation.
            _Cleaner = new DM_Cleaner(_LoggerFactory.CreateLogger("RENROTEC.App"));

            // Must run before FormMain_Load calls RefreshList, because loading or creating a
            // gateway through WGM_ModalityFactory depends on the registered models.
            ServiceGateway.RegisterModalities();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // Started here and stopped in FormMain_FormClosed.
            _Cleaner.StartThread();
            RefreshList();

            // Auto start applies only to in-process gateways. In service mode, and in the trial,
            // nothing is started here.
            if (_Config.IsConsoleMode && _Config.AutoStart && !DM_Common.IsTrial)
            {
                foreach (ListViewItem item in LstGateway.Items)
                {
                    // Tag holds the service name. Text holds the gateway name from the config, or
                    // the service name when the config could not be read.
                    WC_Result res = StartGateway((string)item.Tag, item.Text);
                    if (res.IsFailed)
                    {
                        // A failure is logged rather than shown, and the loop goes on with the
                        // next row.
                        _LoggerFactory.CreateLogger("RENROTEC.App").LogError("Auto start: {Error}", res.ErrorMessage);
                    }
                }
            }
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only gateways running in this process are stopped. Installed services keep running
            // after the manager closes.
            foreach (ServiceGateway gateway in _Running.Values)
            {
                gateway.Stop();
            }
            _Running.Clear();
            _Cleaner.StopThread();
            _LoggerFactory.Dispose();
        }

        /// <summary>
        /// One row per gateway config: name, vendor.model.type, service name, state.
        /// </summary>
        public void RefreshList()
        {
            string? selected = SelectedItem?.Tag as string;
            LstGateway.Items.Clear();
            // Each file name without its extension is the service name. For example,
            // RENROTEC.Service.3.xml gives the service name RENROTEC.Service.3.
            foreach (string file in WC_Func.GetDirFiles(DM_Convension.GetGatewayFolder(false), DM_Convension.GetConfigFilePattern(), false))
            {
                string serviceName = Path.GetFileNameWithoutExtension(file);
                ListViewItem item = new(serviceName) { Tag = serviceName };
                // When the config fails to load or has no WGC_Basic, the row keeps the service
                // name as its text and shows "(invalid config)". The subitem order stays summary,
                // service name, state, because TmrState_Tick writes the state at index 3.
                if (WGM_ModalityFactory.LoadGateway(file, _LoggerFactory, out IWGR_Receiver? receiver).IsSuccess
                    && receiver!.ConfigContainer.Get<WGC_Basic>() is WGC_Basic basic)
                {
                    item.Text = basic.Name;
                    item.SubItems.Add(basic.Summary);
                }
                else
                {
                    item.SubItems.Add("(invalid config)");
                }
                item.SubItems.Add(serviceName);
                item.SubItems.Add(GetState(serviceName));
                LstGateway.Items.Add(item);
                item.Selected = serviceName == selected;
            }
        }

        /// <summary>
        /// An entry in _Running takes precedence. Otherwise, in service mode, the service manager
        /// is asked for the service's state. In console mode a gateway without an entry is
        /// "Stopped".
        /// </summary>
        private string GetState(string serviceName)
        {
            if (_Running.TryGetValue(serviceName, out ServiceGateway? gateway))
            {
                return gateway.IsRunning ? "Running" : "Stopped";
            }
            return IsServiceMode ? WIN_Service.GetState(serviceName).ToString() : "Stopped";
        }

        /// <summary>
        /// A receiver may stop by itself (polled folder missing, port in use) after the list was
        /// drawn: the rows of the gateways in this process follow their receivers.
        /// </summary>
        private void TmrState_Tick(object sender, EventArgs e)
        {
            foreach (ListViewItem item in LstGateway.Items)
            {
                // Rows for services, or for gateways not started here, keep the state from the
                // last RefreshList.
                if (_Running.ContainsKey((string)item.Tag))
                {
                    item.SubItems[3].Text = GetState((string)item.Tag);
                }
            }
        }

        /// <summary>
        /// Vendor, model and type → a new gateway with its defaults → its settings → saved under a
        /// new service name.
        /// </summary>
        public WC_Result NewGateway()
        {
            using FormNewGateway form = new();
            // Cancel returns success, so ShowResult shows nothing.
            if (ShowModal(form) != DialogResult.OK)
            {
                return WC_Result.Ok();
            }

            WC_Result res = WGM_ModalityFactory.CreateGateway(form.Vendor, form.Model, form.Type, _LoggerFactory, out IWGR_Receiver? receiver);
            // A failed creation returns its failure. Cancelling the settings dialog returns
            // success and writes no file.
            if (res.IsFailed || !ShowSetting(receiver!.ConfigContainer))
            {
                return res;
            }

            // The new service name is only allocated at save time, so a cancelled dialog uses
            // none.
            res = receiver.SaveAsFile(DM_Convension.GetServiceConfigFilePath(DM_Convension.GetNewServiceName()));
            RefreshList();
            return res;
        }

        public WC_Result EditGateway(string serviceName)
        {
            string path = DM_Convension.GetServiceConfigFilePath(serviceName);
            WC_Result res = WGM_ModalityFactory.LoadGateway(path, _LoggerFactory, out IWGR_Receiver? receiver);
            // As in NewGateway, cancelling the settings leaves the file untouched and returns
            // success.
            if (res.IsFailed || !ShowSetting(receiver!.ConfigContainer))
            {
                return res;
            }

            // A failed save keeps the old config.
            res = receiver.SaveAsFile(path, false);
            RefreshList();
            return res;
        }

        public WC_Result StartGateway(string serviceName, string gatewayName)
        {
            WC_Result res = WC_Result.Ok();
            if (IsServiceMode)
            {
                res = StartService(serviceName, gatewayName);
            }
            else if (!_Running.TryGetValue(serviceName, out ServiceGateway? old) || !old.IsRunning)
            {
                // A gateway that stopped itself (e.g. its polled folder was missing) starts afresh.
                old?.Stop();
                // The old entry is removed first, so a start that fails leaves no stale entry in
                // _Running.
                _Running.Remove(serviceName);
                ServiceGateway gateway = new(serviceName);
                if (gateway.Start())
                {
                    // Only a gateway whose Start returned true is kept.
                    _Running[serviceName] = gateway;
                }
                else
                {
                    // Releases whatever Start set up before it returned false. Stop tolerates any
                    // of its parts being missing.
                    gateway.Stop();
                    res = WC_Result.Fail($"Gateway {gatewayName} did not start: see its log.");
                }
            }
            RefreshList();
            return res;
        }

        public WC_Result StopGateway(string serviceName)
        {
            WC_Result res = WC_Result.Ok();
            // The in-process entry is checked first, so a gateway started in console mode can
            // still be stopped after the mode changes to service. When neither branch applies, the
            // result is Ok.
            if (_Running.TryGetValue(serviceName, out ServiceGateway? gateway))
            {
                gateway.Stop();
                _Running.Remove(serviceName);
            }
            else if (IsServiceMode)
            {
                res = WIN_Service.StopWait(serviceName, C_ServiceTimeoutSeconds);
            }
            RefreshList();
            return res;
        }

        /// <summary>
        /// Each service runs its own copy of RENROTEC.Service.exe, named after the service.
        /// </summary>
        private static WC_Result StartService(string serviceName, string gatewayName)
        {
            // An existing copy is never overwritten, so an updated RENROTEC.Service.exe reaches
            // only services whose copy is missing.
            string exePath = DM_Convension.GetServiceFilePath(serviceName);
            string source = WC_Func.MakePath(null, "RENROTEC.Service.exe");
            try
            {
                if (!File.Exists(exePath))
                {
                    File.Copy(source, exePath);
                    // The .config file is copied only along with a newly copied exe, and it
                    // overwrites any older .config.
                    if (File.Exists(source + ".config"))
                    {
                        File.Copy(source + ".config", exePath + ".config", true);
                    }
                }
            }
            catch (Exception ex)
            {
                // A copy failure is returned before anything is installed.
                return WC_Result.Fail(ex);
            }

            // The display name and description are set only at install time. A service that
            // already exists keeps the ones it was given when it was installed.
            if (!WIN_Service.IsInstalled(serviceName))
            {
                WC_Result res = WIN_Service.Install(serviceName, exePath, DM_Convension.GetServiceDisplayName(gatewayName), DM_Convension.GetServiceDescription(gatewayName));
                if (res.IsFailed)
                {
                    return res;
                }
            }
            return WIN_Service.StartWait(serviceName, C_ServiceTimeoutSeconds);
        }

        private ListViewItem? SelectedItem => LstGateway.SelectedItems.Count > 0 ? LstGateway.SelectedItems[0] : null;

        /// <summary>
        /// A successful result shows nothing.
        /// </summary>
        private static void ShowResult(WC_Result res)
        {
            if (res.IsFailed)
            {
                WWC_MessageBox.ShowError(res.ErrorMessage);
            }
        }

        private void BtnNew_Click(object sender, EventArgs e)
        {
            ShowResult(NewGateway());
        }

        private void BtnEdit_Click(object sender, EventArgs e)
        {
            // With no row selected, the button does nothing.
            if (SelectedItem is ListViewItem item)
            {
                ShowResult(EditGateway((string)item.Tag));
            }
        }

        private void BtnStart_Click(object sender, EventArgs e)
        {
            if (SelectedItem is ListViewItem item)
            {
                ShowResult(StartGateway((string)item.Tag, item.Text));
            }
        }

        private void BtnStop_Click(object sender, EventArgs e)
        {
            if (SelectedItem is ListViewItem item)
            {
                ShowResult(StopGateway((string)item.Tag));
            }
        }

        private void BtnSetting_Click(object sender, EventArgs e)
        {
            // FormSetting checks and saves the config on Ok.
            using FormSetting form = new(_Config);
            // The list is refreshed because a mode change alters how the state column is read.
            if (ShowModal(form) == DialogResult.OK)
            {
                RefreshList();
            }
        }

        private void BtnLicense_Click(object sender, EventArgs e)
        {
            using FormLicense form = new();
            ShowModal(form);
        }
    }
}
