/*
 * Runs the worklist end to end on its shared folders and local database: importing gateway output,
 * listing and previewing exams, querying and sending to DICOM peers, matching exams to orders, and
 * saving settings. The constructor calls Env.Init before every test. Find and Call reach named
 * controls and private instance methods. Communicator points a PACS communicator at a local port,
 * and Order builds an order whose accession number comes from its patient id. The DICOM tests
 * start the DCMTK tools through the Dcmtk helper on a free port.
 */
using System.Reflection;
using GARTEFEN.WildRose.Database.Module;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.Windows.Control;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using RENROTEC.Share;
using RENROTEC.Worklist.Config;
using RENROTEC.Worklist.ConfigUC;
using RENROTEC.Worklist.Datum;
using RENROTEC.Worklist.Forms;
using RENROTEC.Worklist.MainUC;
using RENROTEC.Worklist.Module;
using RENROTEC.Worklist.Pacs;

namespace Worklist.Tests;

public class WorklistTests
{
    public WorklistTests() => Env.Init();

    private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

    /// <summary>
    /// Only non-public instance methods are searched, so a public or static method of that name is
    /// not found and the call throws.
    /// </summary>
    private static object Call(object target, string method, params object[] args)
        => target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(target, args)!;

    private static DMW_PacsCommunicator Communicator(int port, bool dicomECG = true)
    {
        // With dicomECG false, the backup test expects the ECG to be sent as a rendered page
        // image.
        var config = new DMW_PacsConfig { DicomECG = dicomECG };
        config.C_FIND.AETitle = "WLAE";
        config.C_FIND.HostName = "127.0.0.1";
        config.C_FIND.PortNo = port;
        return new DMW_PacsCommunicator(NullLogger.Instance) { Config = config };
    }

    private static DMW_OrderItem Order(string patId)
    {
        var order = new DMW_OrderItem();
        order.Patient.Id = patId;
        order.Patient.Name.LastName = "Doe";
        order.Patient.Name.FirstName = "Jane";
        // Deriving the accession from the unique patient id lets a lookup by external key find
        // exactly this order.
        order.Prescription.AccessionNumber = "ACC-" + patId;
        order.Prescription.RequestDate = DateTime.Now;
        return order;
    }

    [Fact]
    public void Incoming_GatewayXmlWithImage_IsImportedAndUnreadableXmlRenamedErr()
    {
        // The folder the observer watches; a good exam with its image and an unreadable XML go in
        // together.
        string outbound = DM_Convension.GetOutboundFolder(true);
        string patId = Env.NewId();
        string xml = Env.WriteEcgExam(outbound, patId);
        string bad = Path.Combine(outbound, Guid.NewGuid().ToString("N") + ".xml");
        File.WriteAllText(bad, "not a document");

        var inserted = new List<int>();
        using var done = new ManualResetEventSlim();
        var observerType = typeof(DMW_LocalDB).Assembly.GetType("RENROTEC.Worklist.Module.DMW_Observer")!;
        // The observer is created by reflection with its logger argument and driven through its
        // WC_Thread base.
        var observer = (WC_Thread)Activator.CreateInstance(observerType, (ILogger)NullLogger.Instance)!;
        // The handler records each inserted study key and releases the wait on the first.
        observerType.GetEvent("OnStudyInserted")!.AddEventHandler(observer, new EventHandler<int>((_, key) => { inserted.Add(key); done.Set(); }));
        observer.StartThread();
        try
        {
            // Up to 20 s for an import, then up to 100 polls of 100 ms (10 s) for the bad file's
            // .err rename, since the two may finish in either order.
            Assert.True(done.Wait(20000), "no study was imported");
            for (int i = 0; i < 100 && !File.Exists(bad + ".err"); i++) Thread.Sleep(100);
        }
        finally
        {
            // Stopped in finally so that a timed-out wait does not leave the thread running into
            // later tests.
            observer.StopThread();
        }

        Assert.True(File.Exists(bad + ".err"));
        // The good XML and its image are moved out and the bad one is renamed, so no .xml or .png
        // remains in Outbound.
        Assert.Empty(Directory.GetFiles(outbound, "*.xml"));
        Assert.Empty(Directory.GetFiles(outbound, "*.png"));

        var token = DMW_LocalDB.LockEx(5)!;
        try
        {
            Assert.True(DMW_LocalDB.GetPatientKey(token, patId) > 0);
            // Assert.Single also proves that exactly one study was imported.
            Assert.True(DMW_LocalDB.GetUnmatchStudy(token, Assert.Single(inserted), out var row).IsSuccess);
            var exam = DMW_ExamItem.FromUnmatchStudyRow(row!);
            // Age comes back as text, so 41 reads as "41".
            Assert.Equal((patId, "41"), (exam.Patient.Id, exam.Patient.Age?.Value));
            string dayFolder = DM_Convension.GetTodayLocalDataFolder(false);
            // The document and its image both land in today's year/month/day folder under LocalDB.
            Assert.Equal(dayFolder, Path.GetDirectoryName(exam.DocPath));
            Assert.EndsWith(DateTime.Today.ToString("yyyy/MM/dd"), dayFolder.Replace('\\', '/'));
            Assert.True(DMW_LocalDB.GetInstanceList(token, exam.StudyKey, out var instances).IsSuccess);
            Assert.True(File.Exists(Assert.Single(instances!).FilePath));
            Assert.Equal(dayFolder, Path.GetDirectoryName(instances![0].FilePath));
        }
        finally
        {
            DMW_LocalDB.Unlock(token);
        }
    }

    [Fact]
    public void IncomingList_WithoutSavedLayout_ShowsEveryColumnAndTodaysExam()
    {
        // Imported first so that the list has a row for today.
        var exam = Env.ImportExam(Env.NewId());
        var incoming = new UCM_Incoming(new DMW_SavedValues(), new UCM_Preview());
        var list = Find<RENROTEC.Worklist.Controls.DMW_ExamListView>(incoming, "LstExam");
        // Reading Handle forces the native control to be created before loading.
        Assert.NotEqual(IntPtr.Zero, list.Handle);

        incoming.LoadUnmatchStudy(EDM_IncomingRange.Today);

        // With no saved layout, every EDM_ExamItem value gets a column.
        Assert.Equal(Enum.GetValues(typeof(EDM_ExamItem)).Length, list.Columns.Count);
        Assert.Contains(list.Items.Cast<ListViewItem>(), i => ((DMW_ExamItem)i.Tag).StudyKey == exam.StudyKey);

        // An order list closed before it was ever shown (its tab never opened) leaves the saved layout as it was.
        new RENROTEC.Worklist.Controls.DMW_OrderListView().Dispose();
        // The second list must still show every EDM_OrderItem column after the first was disposed
        // unshown.
        var orders = new RENROTEC.Worklist.Controls.DMW_OrderListView { RelativeConfigPath = "Config\\order_column.json" };
        Assert.NotEqual(IntPtr.Zero, orders.Handle);
        Assert.Equal(Enum.GetValues(typeof(EDM_OrderItem)).Length, orders.Columns.Count);
    }

    [Fact]
    public void Preview_EcgExam_ShowsRenderedPageThenAttachedImage()
    {
        string folder = Env.NewTempDir();
        var preview = new UCM_Preview();
        // An ECG exam gives two pages: the rendered ECG, then the attached image.
        preview.SetPreview(new DMW_ExamItem { DocPath = Env.WriteEcgExam(folder, Env.NewId()) });

        var pic = Find<PictureBox>(preview, "PicImage");
        Assert.Equal("1 / 2", Find<Label>(preview, "LbPos").Text);
        // An A4 landscape page at 4 pixels per mm, with its rhythm strip (150-200 mm) drawn.
        Assert.InRange(pic.Image.Width, 297 * 4 - 4, 297 * 4 + 4);
        // More than 100 dark pixels in rows 600 to 800 show that the strip was drawn.
        Assert.True(Ink.In((Bitmap)pic.Image, 150 * 4, 200 * 4).Count() > 100);

        // The Next handler is private, so it is invoked by reflection with the preview as sender.
        Call(preview, "BtnNext_Click", preview, EventArgs.Empty);
        Assert.Equal("2 / 2", Find<Label>(preview, "LbPos").Text);
        // The second page is the 64 by 48 image from WriteImage, shown at its own size.
        Assert.Equal(new Size(64, 48), pic.Image.Size);

        // A measurement document shows its rendered page.
        var meas = new WME_MeasurementDoc();
        meas.Patient.Id = "M1";
        meas.Measurement.AddGroup("IOP").AddNumeric("R", "15", "mmHg");
        string measPath = Path.Combine(folder, "meas.xml");
        Assert.True(meas.SaveAsFile(measPath, true).IsSuccess);
        // A measurement document has no attached image, so it gives a single page.
        preview.SetPreview(new DMW_ExamItem { DocPath = measPath });
        Assert.Equal("1 / 1", Find<Label>(preview, "LbPos").Text);
        Assert.True(pic.Image.Width > 100);
    }

    [Fact]
    public void Orders_CFindToWlmscpfs_ListsWorklistItemsByDateAndFilter()
    {
        string root = Env.NewTempDir();
        string wl = Directory.CreateDirectory(Path.Combine(root, "WLAE")).FullName;
        // wlmscpfs only serves an AE folder that holds a lockfile.
        File.WriteAllText(Path.Combine(wl, "lockfile"), string.Empty);
        Dcmtk.WriteWorklistItem(wl, "PID001", "Doe^Jane", "F", DateTime.Today);
        Dcmtk.WriteWorklistItem(wl, "PID002", "Roe^Rich", "M", DateTime.Today);
        // Two items dated today and one ten days back; the date range decides which are returned.
        Dcmtk.WriteWorklistItem(wl, "PID003", "Poe^Old", "M", DateTime.Today.AddDays(-10));
        int port = Dcmtk.FreePort();
        // -dfp points the server at root, whose WLAE folder matches the AE title set in
        // Communicator.
        using var peer = Dcmtk.Listen("wlmscpfs", $"-dfp \"{root}\"", port);
        var comm = Communicator(port);

        // EndDate is the last tick of today, so the range covers exactly today and leaves out the
        // older item.
        var today = new DMW_SearchParam { StartDate = DateTime.Today, EndDate = DateTime.Today.AddDays(1).AddTicks(-1) };
        Assert.Equal(new[] { "PID001", "PID002" }, comm.GetOrderList(today).Select(o => o.Patient.Id).OrderBy(i => i));

        var week = new DMW_SearchParam { StartDate = DateTime.Today.AddDays(-14), EndDate = DateTime.Today };
        // The accession filter narrows the two-week range to the one older item, whose RP- code
        // comes from the written worklist file.
        week.SetParam(EDM_SearchFilter.AccessionNumber, "ACC-PID003");
        var order = Assert.Single(comm.GetOrderList(week));
        Assert.Equal("PID003", order.Patient.Id);
        Assert.Equal(("Poe", "Old"), (order.Patient.Name.LastName, order.Patient.Name.FirstName));
        Assert.Equal("RP-PID003", order.Prescription.Prescription.Code);

        // Adding Male to today's search leaves only PID002.
        today.PatientGender = EW_Gender.Male;
        Assert.Equal("PID002", Assert.Single(comm.GetOrderList(today)).Patient.Id);
    }

    [Fact]
    public void Orders_UnreachablePacs_FailsInTheProgressDialogAndTheProgramGoesOn()
    {
        // Nothing listens on a free port, so the connection is refused.
        var comm = Communicator(Dcmtk.FreePort());
        var param = new DMW_SearchParam();

        // A refused connection fails at once, before the dialog's window is up.
        var rt = FrmProgress.TryShowProgress("Retrieving worklist ...", () => comm.GetOrderList(param), out List<DMW_OrderItem> orders);

        Assert.True(rt.IsFailed);
        // On failure the out value stays at its default, null for a list.
        Assert.Null(orders);
        // Work that ends at once, before the dialog's window exists.
        Assert.True(FrmProgress.TryShowProgress("again", () => 1, out int one).IsSuccess);
        Assert.Equal(1, one);
        // An exception thrown by the work becomes a failed result instead of escaping.
        Assert.True(FrmProgress.TryShowProgress("again", () => throw new IOException("refused")).IsFailed);
    }

    [Fact]
    public void Match_SendsExamToStorescpAndRecordsTheMatch()
    {
        var exam = Env.ImportExam(Env.NewId());
        var order = Order(Env.NewId());
        string inbox = Env.NewTempDir();
        int port = Dcmtk.FreePort();
        var saved = new DMW_SavedValues();
        _ = new UCM_ExamToday();

        WC_Result result;
        // storescp accepts associations as WLAE and writes what it receives into inbox; +xa
        // accepts all supported transfer syntaxes, and disposing the listener stops it.
        using (Dcmtk.Listen("storescp", $"+xa -aet WLAE -od \"{inbox}\"", port))
        {
            // DoProcessMatch is private, so it is invoked by reflection with the order and the
            // exam.
            result = (WC_Result)Call(new UCM_Order(saved, Communicator(port)), "DoProcessMatch", order, exam);
        }

        Assert.True(result.IsSuccess, result.ErrorMessage);
        // The ECG waveform and the attached image, under the order's patient and accession.
        Assert.Equal(2, Directory.GetFiles(inbox).Length);
        // dcmdump prints only patient ID (0010,0020) and study ID (0020,0010) of one received
        // file, and the study ID is expected to carry the accession number.
        string dump = Dcmtk.Run("dcmdump", $"+P 0010,0020 +P 0020,0010 \"{Directory.GetFiles(inbox)[0]}\"");
        Assert.Contains($"[{order.Patient.Id}]", dump);
        Assert.Contains($"[{order.Prescription.AccessionNumber}]", dump);

        var token = DMW_LocalDB.LockEx(5)!;
        try
        {
            // Matching stores the order, and the accession number serves as its external key; the
            // study's order_key must point to that order.
            int orderKey = DMW_LocalDB.GetOrderByExternalKey(token, order.Prescription.AccessionNumber);
            Assert.True(orderKey > 0);
            Assert.True(DMW_LocalDB.GetStudy(token, exam.StudyKey, out var study).IsSuccess);
            Assert.Equal(orderKey, study!.GetInt("order_key", -1));
            // The exam leaves Incoming ...
            Assert.True(DMW_LocalDB.GetUnmatchStudy(token, exam.StudyKey, out _).IsFailed);
            // ... and today's matches (Today, History) list it under the order's patient.
            var param = new DMW_SearchParam { StartDate = DateTime.Today, EndDate = DateTime.Today.AddDays(1).AddTicks(-1) };
            param.SetParam(EDM_SearchFilter.AccessionNumber, order.Prescription.AccessionNumber);
            Assert.True(DMW_LocalDB.GetMatchStudyList(token, param, out var list).IsSuccess);
            var match = DMW_MatchItem.FromUnmatchStudyRow(list![0]);
            Assert.Equal(1, list.RowCount);
            Assert.Equal((exam.StudyKey, order.Patient.Id), (match.StudyKey, match.Patient.Id));
        }
        finally
        {
            DMW_LocalDB.Unlock(token);
        }
    }

    [Fact]
    public void Match_PacsDownWithBackupOn_KeepsTheDicomInTheBackupFolder()
    {
        var exam = Env.ImportExam(Env.NewId());
        // Nothing listens on the port, so the upload fails, and the backup copy is what the test
        // inspects.
        var comm = Communicator(Dcmtk.FreePort(), dicomECG: false);
        var token = DMW_LocalDB.LockEx(5)!;
        // The lock is held only to read the instance list and is released before the upload.
        Assert.True(DMW_LocalDB.GetInstanceList(token, exam.StudyKey, out var instances).IsSuccess);
        DMW_LocalDB.Unlock(token);

        var result = comm.UploadTest(Order(Env.NewId()), exam, instances!);

        Assert.True(result.IsFailed);
        string backup = DM_Convension.GetDicomBackupFolder(GARTEFEN.WildRose.Windows.Utility.WIN_Folder.GetDefaultBackupFolder(false));
        // The rendered ECG page fails first and the upload stops there; its rhythm strip (150-200
        // mm at 6 pixels per mm) is drawn.
        string dcm = Directory.GetFiles(backup, "*.dcm").OrderBy(File.GetLastWriteTime).Last();
        string png = Path.Combine(Env.NewTempDir(), "page.png");
        // dcmj2pnm +on writes a PNG; rows 900 to 1200 cover the rhythm strip at 6 pixels per mm.
        Dcmtk.Run("dcmj2pnm", $"+on \"{dcm}\" \"{png}\"");
        using var page = new Bitmap(png);
        Assert.True(Ink.In(page, 150 * 6, 200 * 6).Count() > 100);
    }

    [Fact]
    public void Settings_BasicAndPacsPages_SaveTheirJsonFiles()
    {
        var config = new DMW_Config();
        // Default fills every setting before the page changes one.
        config.Default();
        var pacs = new DMW_PacsConfig();

        var basic = new UCC_Basic(config);
        Find<WWC_ComboBox>(basic, "CboLogLevel").SelectData(LogLevel.Warning);
        basic.UI2Config();
        var page = new UCC_PACS(pacs);
        Find<TextBox>(page, "TxtCFindHost").Text = "127.0.0.1";
        // Integer sets the decimal box to a whole number.
        Find<WWC_DecimalBox>(page, "DecCFindPort").Integer = 11112;
        page.UI2Config();
        // Both saves must return true; each writes its own json under Config.
        Assert.True(config.Save() && pacs.Save());

        Assert.True(File.Exists(WC_Func.MakePath(null, "Config\\dmw_config.json")));
        Assert.True(File.Exists(WC_Func.MakePath(null, "Config\\dmw_pacsconfig.json")));
        // Loading again from disk shows that the values were written to the file, not only held in
        // memory.
        Assert.Equal(LogLevel.Warning, WC_JsonConfig<DMW_Config>.Load().LogLevel);
        var loaded = WC_JsonConfig<DMW_PacsConfig>.Load();
        Assert.Equal(("127.0.0.1", 11112), (loaded.C_FIND.HostName, loaded.C_FIND.PortNo));
    }
}
