/*
 * Tests drive FormMain's job methods and private click handlers, replacing its ShowModal and
 * ShowSetting hooks so the test itself answers each dialog and no real dialog waits for a user.
 * Each instance gets a fresh temp root that holds the polled "in" folder, the "out" folder and the
 * backup folder. The constructor snapshots the gateway config files and the app config JSON, then
 * forces AutoStart off. Dispose deletes the config files created since that snapshot and restores
 * the JSON. The app config and the gateway folder are shared on disk, so this snapshot-and-restore
 * pair is what keeps one test's gateways and settings from leaking into the next.
 */
using System.Reflection;
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.Windows.Control;
using Microsoft.Extensions.Logging;
using RENROTEC.App;
using RENROTEC.Forms;
using RENROTEC.Share;

namespace App.Tests;

/// <summary>
/// The gateway manager's jobs, driven through its methods with the dialogs' answers given by the
/// test. The product root is the test's output folder (Gateway, Config, Log under it).
/// </summary>
public sealed class AppTests : IDisposable
{
    /// <summary>
    /// A GUID in "N" format (32 hex digits, no dashes) gives every test instance its own in, out
    /// and backup folders.
    /// </summary>
    private readonly string _Root = Path.Combine(Path.GetTempPath(), "appt_" + Guid.NewGuid().ToString("N"));
    private string In => Path.Combine(_Root, "in");
    private string Out => Path.Combine(_Root, "out");
    /// <summary>
    /// Field initializers run before the constructor body, so this list holds only the gateway
    /// configs that existed before the test. Tests find their own gateways as
    /// Configs().Except(_Before).
    /// </summary>
    private readonly List<string> _Before = Configs();
    /// <summary>
    /// The app config JSON as it was found, or null if there was none; Dispose writes it back or
    /// deletes the file that SaveConfig created.
    /// </summary>
    private readonly string? _ConfigJson;

    public AppTests()
    {
        Directory.CreateDirectory(In);
        Directory.CreateDirectory(Out);
        string json = DM_Config.Load().DefaultConfigPath;
        // The snapshot must be read before SaveConfig below rewrites the file.
        _ConfigJson = File.Exists(json) ? File.ReadAllText(json) : null;
        SaveConfig(c => c.AutoStart = false);
    }

    public void Dispose()
    {
        // Only configs added during the test are deleted; gateways that existed before stay.
        foreach (string f in Configs().Except(_Before)) File.Delete(f);
        string json = DM_Config.Load().DefaultConfigPath;
        // The JSON path is read again here because the config may have been saved with other
        // values during the test.
        if (_ConfigJson != null) File.WriteAllText(json, _ConfigJson); else File.Delete(json);
        // A running gateway or an open handle under the root can make the recursive delete throw;
        // any such exception is ignored so cleanup never fails the test.
        try { Directory.Delete(_Root, true); } catch { }
    }

    /// <summary>
    /// The dropped source is named ecg.xml, so this pattern matches its backup under a name that
    /// ends in "^ecg.xml". A folder that does not exist yet gives an empty array, so the polling
    /// loops can call this before the first backup is made.
    /// </summary>
    private static string[] BackedUp(string dir) => Directory.Exists(dir) ? Directory.GetFiles(dir, "*^ecg.xml", SearchOption.AllDirectories) : [];

    /// <summary>
    /// The gateway config files now on disk, as paths that tests compare with _Before.
    /// </summary>
    private static List<string> Configs() => WC_Func.GetDirFiles(DM_Convension.GetGatewayFolder(), DM_Convension.GetConfigFilePattern(), false);

    private void SaveConfig(Action<DM_Config> change)
    {
        // The test's change is applied after the two fixed values below, so it can override them,
        // as the Trial test does with IsServiceMode.
        DM_Config conf = DM_Config.Load();
        // Console mode, so StartGateway runs gateways inside the test process.
        conf.IsServiceMode = false;
        conf.BackupFolder = Path.Combine(_Root, "backup");
        change(conf);
        Assert.True(conf.Save());
    }

    /// <summary>
    /// Searches the whole control tree. Single throws unless exactly one control has that name, and
    /// the cast throws if that control is of another type.
    /// </summary>
    private static T Find<T>(Control ui, string name) where T : Control => (T)ui.Controls.Find(name, true).Single();

    /// <summary>
    /// Calls a private event handler with the form as sender and empty arguments, as a button click
    /// would. The window never has to be shown. A renamed handler makes GetMethod return null, and
    /// the call then throws.
    /// </summary>
    private static void Click(FormMain app, string handler) =>
        typeof(FormMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(app, [app, EventArgs.Empty]);

    /// <summary>
    /// Rows of the list: name → (service, state).
    /// </summary>
    private static Dictionary<string, (string Service, string State)> Rows(FormMain app) =>
        Find<ListView>(app, "LstGateway").Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => (i.SubItems[2].Text, i.SubItems[3].Text));

    /// <summary>
    /// The user picks GE → MAC5500 → polled folder.
    /// </summary>
    private static DialogResult PickGE(Form form)
    {
        // The cast throws if the dialog handed over is not the new-gateway picker.
        var pick = (FormNewGateway)form;
        (pick.Vendor, pick.Model, pick.Type) = (EW_Vendor.GE, "MAC5500", EW_ReceiverType.Polling);
        // OK accepts the choice; a Cancel answer makes NewGateway save nothing, as the New test
        // checks.
        return DialogResult.OK;
    }

    /// <summary>
    /// The user sets name, polled folder and outputs in the settings dialog and presses Ok.
    /// </summary>
    private bool Configure(WGC_ConfigContainer c, string name)
    {
        // The ! assumes that the container of a new polling gateway holds Basic, FilePolling and
        // Output sections.
        c.Get<WGC_Basic>()!.Name = name;
        WGC_FilePolling polling = c.Get<WGC_FilePolling>()!;
        (polling.UNCPath, polling.IntervalSeconds, polling.Filter) = (In, 1, "*.xml");
        WGC_Output output = c.Get<WGC_Output>()!;
        // Every gateway made by this helper writes into the same Out folder.
        output.OutputFolder = Out;
        // DICOM from the image loads Magick.NET in this process, beside WinForms.
        output.CreateGARTEFEN = output.CreateImage = output.CreateDICOM = true;
        // With CDA and PDF off, the StartStop test can expect exactly one .dcm file and one
        // *_GARTEFEN.xml file.
        output.CreateCDA = output.CreatePDF = false;
        // True answers the settings dialog as Ok; false answers it as Cancel.
        return true;
    }

    private FormMain NewGateway(string name)
    {
        // Both hooks are set before NewGateway runs. The returned form is not disposed here, so
        // the caller owns it.
        FormMain app = new() { ShowModal = PickGE, ShowSetting = c => Configure(c, name) };
        Assert.True(app.NewGateway().IsSuccess);
        return app;
    }

    [Fact]
    public void New_OkSavesTheGatewayAndListsIt_CancelSavesNothing()
    {
        using FormMain app = NewGateway("ECG room 1");

        // Exactly one new config file; its name without extension is the service name shown in the
        // service column.
        string file = Assert.Single(Configs().Except(_Before));
        // A new gateway is listed as Stopped; creating it does not start it.
        Assert.Equal((Path.GetFileNameWithoutExtension(file), "Stopped"), Rows(app)["ECG room 1"]);
        // The picker's vendor, model and type are stored as attributes in the saved config.
        Assert.Contains("vendor=\"GE\" model=\"MAC5500\" type=\"Polling\"", File.ReadAllText(file));

        // Cancel in the settings dialog after a vendor was picked.
        app.ShowSetting = _ => false;
        Assert.True(app.NewGateway().IsSuccess);
        // Cancel in the picker itself.
        app.ShowModal = _ => DialogResult.Cancel;
        Assert.True(app.NewGateway().IsSuccess);
        // Both cancelled attempts report success but leave only the first config on disk.
        Assert.Single(Configs().Except(_Before));
    }

    [Fact]
    public void Edit_ShowsTheSavedValues_OkSavesTheChange_CancelKeepsTheFile()
    {
        using FormMain app = NewGateway("ECG room 2");
        string file = Assert.Single(Configs().Except(_Before));
        // The service name (the config file's name) is the key that EditGateway, StartGateway and
        // StopGateway take.
        string service = Path.GetFileNameWithoutExtension(file);

        app.ShowSetting = c =>
        {
            // The settings dialog gets a container loaded from the saved file, so it sees the
            // polled folder that Configure stored.
            Assert.Equal(In, c.Get<WGC_FilePolling>()!.UNCPath);
            c.Get<WGC_Basic>()!.Name = "ECG room 3";
            return true;
        };
        Assert.True(app.EditGateway(service).IsSuccess);
        // Renaming keeps the same service and changes only the name shown in the row.
        Assert.Equal(service, Rows(app)["ECG room 3"].Service);

        string saved = File.ReadAllText(file);
        // The section is changed in memory, but Cancel must leave the file unchanged byte for
        // byte.
        app.ShowSetting = c => { c.Get<WGC_Basic>()!.Name = "dropped"; return false; };
        Assert.True(app.EditGateway(service).IsSuccess);
        Assert.Equal(saved, File.ReadAllText(file));
    }

    [Fact]
    public void StartStop_ConsoleMode_GatewayRunsInThisProcess_ParsesADroppedFile()
    {
        using FormMain app = NewGateway("ECG room 4");
        string service = Path.GetFileNameWithoutExtension(Assert.Single(Configs().Except(_Before)));
        // A second gateway, started after it, polling another folder.
        app.ShowSetting = c => { Configure(c, "ECG room 6"); c.Get<WGC_FilePolling>()!.UNCPath = Directory.CreateDirectory(Path.Combine(_Root, "in6")).FullName; return true; };
        Assert.True(app.NewGateway().IsSuccess);
        // The second config is the new file whose path does not contain the first service's name.
        string service6 = Path.GetFileNameWithoutExtension(Configs().Except(_Before).Single(f => !f.Contains(service)));

        // Console mode (set by SaveConfig) runs both gateways in this process.
        Assert.True(app.StartGateway(service, "ECG room 4").IsSuccess);
        Assert.True(app.StartGateway(service6, "ECG room 6").IsSuccess);
        Assert.Equal("Running", Rows(app)["ECG room 4"].State);

        // The second gateway polls "in6", so only the first one sees this file, although both
        // write to Out.
        File.WriteAllText(Path.Combine(In, "ecg.xml"), GeXml);
        // Waits up to 150 × 200 ms = 30 s for a .dcm file anywhere under Out.
        for (int i = 0; i < 150 && Directory.GetFiles(Out, "*.dcm", SearchOption.AllDirectories).Length == 0; i++) Thread.Sleep(200);
        // The patient ID from the sample XML must reach the GARTEFEN output.
        Assert.Contains("P1234", File.ReadAllText(Assert.Single(Directory.GetFiles(Out, "*_GARTEFEN.xml", SearchOption.AllDirectories))));
        // Exactly one DICOM file, so the running second gateway added no output of its own.
        Assert.Single(Directory.GetFiles(Out, "*.dcm", SearchOption.AllDirectories));
        // The source is backed up in its own gateway's folder, the one that gateway's cleaner cleans.
        string backup = DM_Convension.GetServiceBackupFolder(DM_Config.Load().BackupFolder, service, "ECG room 4");
        // Waits up to 50 × 200 ms = 10 s more, since the backup can appear after the outputs.
        for (int i = 0; i < 50 && BackedUp(backup).Length == 0; i++) Thread.Sleep(200);
        Assert.Single(BackedUp(backup));
        // The second gateway is stopped first, and the first one's row must still end as Stopped.
        Assert.True(app.StopGateway(service6).IsSuccess);

        Assert.True(app.StopGateway(service).IsSuccess);
        Assert.Equal("Stopped", Rows(app)["ECG room 4"].State);
    }

    [Fact]
    public void Start_OfABrokenConfig_FailsWithAMessage_OfAMissingFolder_IsNotRunning()
    {
        // The name comes from the app's own naming, so the list picks up a config written straight
        // to disk.
        string service = DM_Convension.GetNewServiceName();
        // A Gateway element whose model the app does not accept, so the config cannot be used.
        File.WriteAllText(DM_Convension.GetServiceConfigFilePath(service), "<GARTEFENGatewayConfig><Gateway vendor=\"GE\" model=\"MAC9999\" type=\"Polling\" name=\"bad\"/></GARTEFENGatewayConfig>");
        using FormMain app = new();
        // RefreshList reads the config files again; this is needed because the file was written
        // before the form loaded its list.
        app.RefreshList();

        // The row is found by its Tag, which holds the service name; column 1 shows "(invalid
        // config)" for this row.
        Assert.Equal("(invalid config)", Find<ListView>(app, "LstGateway").Items.Cast<ListViewItem>().Single(i => i.Tag as string == service).SubItems[1].Text);
        WC_Result res = app.StartGateway(service, "bad");
        Assert.True(res.IsFailed);
        // The failure comes back in the result instead of as an exception.
        Assert.Contains("did not start", res.ErrorMessage);

        // A polled folder that is missing: the gateway starts, its receiver stops itself at once
        // and the shown list follows it.
        app.Show();
        app.ShowModal = PickGE;
        app.ShowSetting = c => { Configure(c, "ECG room 7"); c.Get<WGC_FilePolling>()!.UNCPath = Path.Combine(_Root, "missing"); return true; };
        Assert.True(app.NewGateway().IsSuccess);
        // The new config is the one whose path does not contain the broken service's name.
        string missing = Path.GetFileNameWithoutExtension(Configs().Except(_Before).Single(f => !f.Contains(service)));
        Assert.True(app.StartGateway(missing, "ECG room 7").IsSuccess);
        // Up to 50 × 100 ms = 5 s, pumping messages on each turn, until the row stops showing
        // Running.
        for (int i = 0; i < 50 && Rows(app)["ECG room 7"].State == "Running"; i++) { Thread.Sleep(100); Application.DoEvents(); }
        Assert.Equal("Stopped", Rows(app)["ECG room 7"].State);
        // Once the folder is there, Start runs it afresh.
        Directory.CreateDirectory(Path.Combine(_Root, "missing"));
        Assert.True(app.StartGateway(missing, "ECG room 7").IsSuccess);
        // Once the folder exists, the restarted gateway shows Running straight after StartGateway.
        Assert.Equal("Running", Rows(app)["ECG room 7"].State);
        app.Close();
    }

    [Fact]
    public void Trial_HandSetAutoStartAndServiceMode_StartNothing_StartRunsInTheManager()
    {
        // Creates the gateway and disposes that form, so the next form reads everything from disk.
        NewGateway("ECG room 5").Dispose();
        // Both flags are set after SaveConfig's fixed values; the form shown next must still list
        // the gateway as Stopped.
        SaveConfig(c => (c.AutoStart, c.IsServiceMode) = (true, true));

        // No using here; Close on a shown modeless form also disposes it.
        FormMain app = new();
        app.Show();
        Assert.Equal("Stopped", Rows(app)["ECG room 5"].State);
        Assert.True(app.StartGateway(Rows(app)["ECG room 5"].Service, "ECG room 5").IsSuccess);
        Assert.Equal("Running", Rows(app)["ECG room 5"].State);
        app.Close();
    }

    [Fact]
    public void GlobalCleaner_StartsWithTheWindow_RemovesOldLogs()
    {
        string old = Path.Combine(DM_Convension.GetLogFolder(true), "old-app.log");
        File.WriteAllText(old, "old");
        // Creation and write times are both set LogPeriodDays + 3 days back (e.g. 33 days for a
        // 30-day period), so the file is past the retention period by either time.
        File.SetCreationTime(old, DateTime.Now.AddDays(-(DM_Config.Load().LogPeriodDays + 3)));
        File.SetLastWriteTime(old, DateTime.Now.AddDays(-(DM_Config.Load().LogPeriodDays + 3)));

        FormMain app = new();
        app.Show();
        // Waits up to 100 × 100 ms = 10 s for the cleaner started by Show to delete the file.
        for (int i = 0; i < 100 && File.Exists(old); i++) Thread.Sleep(100);
        app.Close();

        Assert.False(File.Exists(old));
    }

    [Fact]
    public void Settings_OpensOnTheAppConfig_OkSavesIt()
    {
        using FormMain app = new()
        {
            ShowModal = form =>
            {
                // SelectData chooses the combo item whose data is this LogLevel.
                Find<WWC_ComboBox>(form, "CboLogLevel").SelectData(LogLevel.Warning);
                Find<TextBox>(form, "TxtBkupFolder").Text = Out;
                // Calls the Ok handler directly; the form.DialogResult it leaves behind becomes
                // ShowModal's answer.
                typeof(FormSetting).GetMethod("BtnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(form, [form, EventArgs.Empty]);
                return form.DialogResult;
            }
        };
        // The handler builds the settings dialog and passes it to ShowModal.
        Click(app, "BtnSetting_Click");

        // Loaded again from disk, which shows both values were saved; Dispose restores the old
        // JSON afterwards.
        DM_Config saved = DM_Config.Load();
        Assert.Equal((LogLevel.Warning, Out), (saved.LogLevel, saved.BackupFolder));
    }

    [Fact]
    public void License_OpensTheLicenseForm_InTrial()
    {
        // Captured inside the hook, because the form can only be reached there.
        string? title = null;
        using FormMain app = new()
        {
            ShowModal = form =>
            {
                // IsType fails the test if the handler opened any other form.
                title = Find<Label>(Assert.IsType<FormLicense>(form), "LbTitle").Text;
                return DialogResult.Cancel;
            }
        };
        Click(app, "BtnLicense_Click");

        // Without a license, the form opens with this title.
        Assert.Equal("License required", title);
    }

    /// <summary>
    /// A GE resting ECG (RestingECG XML): 12 leads of a few samples.
    /// </summary>
    private static readonly string GeXml = $"""
        <?xml version="1.0" encoding="utf-8"?>
        <RestingECG>
          <PatientDemographics><PatientID>P1234</PatientID><PatientLastName>DOE</PatientLastName><PatientFirstName>JOHN</PatientFirstName><Gender>MALE</Gender></PatientDemographics>
          <TestDemographics><DataType>RESTING</DataType><AcquisitionDevice>MAC5500</AcquisitionDevice><AcquisitionTime>09:41:07</AcquisitionTime><AcquisitionDate>12-13-2026</AcquisitionDate></TestDemographics>
          <RestingECGMeasurements><VentricularRate>72</VentricularRate></RestingECGMeasurements>
          <Waveform><WaveformType>Rhythm</WaveformType><NumberofLeads>12</NumberofLeads><SampleBase>500</SampleBase>
          {string.Concat(new[] { "I", "II", "III", "aVR", "aVL", "aVF", "V1", "V2", "V3", "V4", "V5", "V6" }.Select(lead => $"""
            <LeadData><LeadSampleCountTotal>8</LeadSampleCountTotal><LeadAmplitudeUnitsPerBit>4.88</LeadAmplitudeUnitsPerBit><LeadAmplitudeUnits>MICROVOLTS</LeadAmplitudeUnits><LeadID>{lead}</LeadID><WaveFormData>0,10,20,30,20,10,0,-10</WaveFormData></LeadData>
            """))}
          </Waveform>
        </RestingECG>
        """;
}
