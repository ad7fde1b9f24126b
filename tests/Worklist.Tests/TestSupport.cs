/*
 * Gives the worklist tests their shared state and their test data. Env's static constructor resets
 * the program's folders and reopens the local database. Init has no body, so the constructor calls
 * it only to make that reset run first. The helpers build an ECG document, write it with an image
 * as a gateway would, and import it through the observer's private import method under the
 * database lock. Parallel runs are disabled because every test uses that one database and its
 * folders.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using RENROTEC.Share;
using RENROTEC.Worklist.Datum;
using RENROTEC.Worklist.Module;

// The worklist keeps one local database and one Outbound folder beside the program.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Worklist.Tests;

/// <summary>
/// The program's folders (beside the test assembly) start empty once per run; the local database
/// is then created from the shipped schema by the first Open.
/// </summary>
internal static class Env
{
    /// <summary>
    /// Temporary folders handed out by NewTempDir, added under a lock and deleted when the process
    /// exits or the domain unloads.
    /// </summary>
    private static readonly List<string> _TempDirs = new();

    static Env()
    {
        // Outbound, Backup and Config are removed whole, so no file or saved setting from an
        // earlier run leaks in.
        foreach (var folder in new[] { "Outbound", "Backup", "Config" })
        {
            var path = WC_Func.MakePath(null, folder);
            if (Directory.Exists(path)) Directory.Delete(path, true);
        }
        // LocalDB holds the shipped schema; the database and the exam folders go.
        var localDb = WC_Func.MakePath(null, "LocalDB");
        // GetDirectories throws if LocalDB is absent, so the shipped folder must be there.
        foreach (var dir in Directory.GetDirectories(localDb)) Directory.Delete(dir, true);
        File.Delete(Path.Combine(localDb, "dmw_local.db"));
        // Open must follow the delete so that it builds a fresh database; if it fails, every test
        // that uses Env fails here.
        Assert.True(DMW_LocalDB.Open(), "local database did not open");

        // Deletion errors are swallowed so that cleanup never throws during shutdown.
        EventHandler clean = (_, _) => _TempDirs.ForEach(d => { try { Directory.Delete(d, true); } catch { } });
        AppDomain.CurrentDomain.ProcessExit += clean;
        AppDomain.CurrentDomain.DomainUnload += clean;
    }

    /// <summary>
    /// Calling this forces the static constructor to run before a test touches the shared folders.
    /// </summary>
    public static void Init() { }

    public static string NewTempDir()
    {
        var dir = Path.Combine(Path.GetTempPath(), "worklist_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        lock (_TempDirs) _TempDirs.Add(dir);
        return dir;
    }

    /// <summary>
    /// Eight hex characters after P give each test its own patient id in the shared database.
    /// </summary>
    public static string NewId() => "P" + Guid.NewGuid().ToString("N").Substring(0, 8);

    public static WME_ECGDoc MakeEcgDoc(string patId)
    {
        var doc = new WME_ECGDoc();
        doc.Patient.Id = patId;
        doc.Patient.Name.LastName = "Lee";
        doc.Patient.Name.FirstName = "Ann";
        doc.Patient.Gender = EW_Gender.Female;
        doc.Patient.BirthDay = new DateTime(1985, 3, 7);
        doc.Patient.Age = 41;
        doc.Study.TestStartDate = DateTime.Now;
        doc.Study.TestDevice.Code.Code = "DEV1";
        doc.ECGData.SamplingRate = 500;
        doc.ECGData.SampleCount = 1000;
        doc.ECGData.Amplitude = 0.005;
        // All twelve standard leads, each 1000 samples of a sine with amplitude 200 and a period
        // of about 126 samples (2π·20), so renderers draw visible waves.
        foreach (var lead in new[] { EW_ECGLead.I, EW_ECGLead.II, EW_ECGLead.III, EW_ECGLead.aVR, EW_ECGLead.aVL, EW_ECGLead.aVF,
                                     EW_ECGLead.V1, EW_ECGLead.V2, EW_ECGLead.V3, EW_ECGLead.V4, EW_ECGLead.V5, EW_ECGLead.V6 })
        {
            var wave = new WME_ECGWave(lead, 1000);
            for (int i = 0; i < 1000; i++)
                wave.WaveData![i] = (short)(200 * Math.Sin(i / 20.0));
            doc.ECGData.Leads.Add(wave);
        }
        doc.HeartRate = 75;
        return doc;
    }

    public static string WriteImage(string folder)
    {
        var path = Path.Combine(folder, "img_" + Guid.NewGuid().ToString("N") + ".png");
        // A 64 by 48 teal image; the preview test recognises it by that size.
        using var bmp = new Bitmap(64, 48);
        using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Teal);
        bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
        return path;
    }

    /// <summary>An ECG document with one attached image, saved as a gateway leaves it.</summary>
    public static string WriteEcgExam(string folder, string patId)
    {
        var doc = MakeEcgDoc(patId);
        var inst = new WME_Instance();
        // The image is written first and attached as an instance, so the saved document refers to
        // a file in the same folder.
        inst.SetFile(WriteImage(folder));
        doc.Study.Instances.Add(inst);
        // A random name lets several exams share one folder.
        var path = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".xml");
        Assert.True(doc.SaveAsFile(path, true).IsSuccess);
        return path;
    }

    /// <summary>Stores an exam through the Incoming observer's import and returns it as the list shows it.</summary>
    public static DMW_ExamItem ImportExam(string patId)
    {
        Assert.True(WME_DocFactory.LoadDocument(WriteEcgExam(NewTempDir(), patId), out var doc).IsSuccess);
        // The observer type is not public, so it is found by name and its private static import is
        // called through reflection; renaming either breaks this helper at run time.
        var observer = typeof(DMW_LocalDB).Assembly.GetType("RENROTEC.Worklist.Module.DMW_Observer")!;
        var import = observer.GetMethod("ImportAsLocal", BindingFlags.NonPublic | BindingFlags.Static)!;
        // The import and the read-back run under one lock token, which finally always releases.
        var token = DMW_LocalDB.LockEx(5);
        try
        {
            // The third argument is an out parameter: Invoke writes the new study key back into
            // args[2], which the read below uses.
            var args = new object?[] { token, doc, null };
            var result = (WC_Result)import.Invoke(null, args)!;
            Assert.True(result.IsSuccess, result.ErrorMessage);
            Assert.True(DMW_LocalDB.GetUnmatchStudy(token!, (int)args[2]!, out var row).IsSuccess);
            // Converting the unmatched study row gives the item the Incoming list would show.
            return DMW_ExamItem.FromUnmatchStudyRow(row!);
        }
        finally
        {
            DMW_LocalDB.Unlock(token);
        }
    }
}
