/*
 * Covers the JSON settings base class through TestConfig, whose members have the same kinds as the
 * real settings classes, plus the AES helper, assorted WC_Func helpers and WC_Buffer. TestConfig
 * reads its path from a static field, so each test sets FileName before constructing or loading.
 * The results show that Load starts from Default, keeps those values for keys the file lacks, and
 * then applies EnsureConfig.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using Microsoft.Extensions.Logging;

namespace GARTEFEN.WildRose.Tests;

public class ConfigTests
{
    // Same shape as the worklist's and the share's settings classes.
    public sealed class TestConfig : WC_JsonConfig<TestConfig>
    {
        /// <summary>
        /// Read by the constructor, so it must be set before TestConfig is created.
        /// </summary>
        public static string FileName = "";
        public LogLevel LogLevel { get; set; }
        public int Days { get; set; }
        public EW_ImageFormat Format { get; set; }
        /// <summary>
        /// Initialised so the lists are never null, even before Default runs.
        /// </summary>
        public List<int> Widths { get; set; } = new();
        public List<EW_ECGLead> Leads { get; set; } = new();
        public Rectangle WindowRect { get; set; } = Rectangle.Empty;

        public TestConfig() : base(FileName, false) { }

        public override void Default()
        {
            LogLevel = LogLevel.Information;
            Days = 7;
            Format = EW_ImageFormat.Png;
            Widths = [100, 100];
            Leads = [EW_ECGLead.I];
        }

        /// <summary>
        /// The lists are copied into new lists so the two configs share none. Rectangle is a
        /// struct, so assigning it copies it.
        /// </summary>
        public override void DeepCopy(TestConfig s)
        {
            LogLevel = s.LogLevel; Days = s.Days; Format = s.Format; WindowRect = s.WindowRect;
            Widths = new(s.Widths); Leads = new(s.Leads);
        }

        /// <summary>
        /// Days outside 0-30 falls back to 7; for example 99 becomes 7.
        /// </summary>
        public override void EnsureConfig() => Days = WC_Func.EnsureNumberDef(Days, 0, 30, 7);
    }

    [Fact]
    public void JsonConfig_loads_defaults_without_a_file_and_round_trips_a_saved_one()
    {
        using var d = new TestDir();
        TestConfig.FileName = Path.Combine(d.Path, "Config", "test.json");

        // With no file, Load returns the defaults and does not create the file.
        var c = TestConfig.Load();
        Assert.False(File.Exists(TestConfig.FileName));
        Assert.Equal(LogLevel.Information, c.LogLevel);
        Assert.Equal([100, 100], c.Widths);

        c.LogLevel = LogLevel.Warning;
        c.Format = EW_ImageFormat.Bmp;
        c.Widths = [50, 60, 70];
        c.Leads = [EW_ECGLead.aVR, EW_ECGLead.V6];
        c.WindowRect = new Rectangle(10, 20, 300, 400);
        // Save succeeds even though the Config sub-folder did not exist beforehand.
        Assert.True(c.Save());

        var back = TestConfig.Load();
        Assert.Equal(LogLevel.Warning, back.LogLevel);
        Assert.Equal(EW_ImageFormat.Bmp, back.Format);
        Assert.Equal([50, 60, 70], back.Widths);
        Assert.Equal([EW_ECGLead.aVR, EW_ECGLead.V6], back.Leads);
        Assert.Equal(new Rectangle(10, 20, 300, 400), back.WindowRect);
    }

    [Fact]
    public void JsonConfig_keeps_defaults_for_missing_keys_and_applies_EnsureConfig()
    {
        using var d = new TestDir();
        // Only two keys are present, and the enum is written by its name.
        TestConfig.FileName = d.File("c.json", "{ \"Days\": 99, \"Format\": \"Jpg\" }");
        var c = TestConfig.Load();
        // The 99 read from the file is reset to 7 by EnsureConfig.
        Assert.Equal(7, c.Days);
        Assert.Equal(EW_ImageFormat.Jpg, c.Format);
        Assert.Equal(LogLevel.Information, c.LogLevel);

        File.WriteAllText(TestConfig.FileName, "not json");
        // Default is called by hand so the failed Open can be seen to leave the values unchanged.
        var broken = new TestConfig();
        broken.Default();
        Assert.False(broken.Open());
        Assert.Equal(EW_ImageFormat.Png, broken.Format);
    }

    [Fact]
    public void Aes_round_trips_and_rejects_another_key()
    {
        byte[] data = Encoding.UTF8.GetBytes("<License/>");
        // Two keys built from the same arguments decrypt each other's output, so the key comes
        // only from its arguments.
        var aes = new WC_AES(new WC_AESKey(27, 41));
        byte[] enc = aes.Encrypt(data);
        Assert.NotEqual(data, enc);
        Assert.Equal(data, new WC_AES(new WC_AESKey(27, 41)).Decrypt(enc));

        var key = new WC_AESKey();
        key.SetKeyAscII("k", "salt");
        using var d = new TestDir();
        string f = Path.Combine(d.Path, "s.xslt");
        File.WriteAllBytes(f, new WC_AES(key).Encrypt(data));
        Assert.True(new WC_AES(key).TryDecryptFile(f, out var ms));
        Assert.Equal(data, ms.ToArray());
        // A default key fails to decrypt the file, and TryDecryptFile reports this with false
        // rather than an exception.
        Assert.False(new WC_AES(new WC_AESKey()).TryDecryptFile(f, out _));
    }

    [Fact]
    public void Func_paths_and_names()
    {
        // Backslash-separated segments become a platform path.
        Assert.Equal(Path.Combine("a", "2024", "01", "02"), WC_Func.MakePath("a", @"2024\01\02"));
        // Given only a path, MakePath roots it at the executable's folder.
        Assert.Equal(Path.Combine(WC_Func.GetExecutePath(), "Config", "x.json"), WC_Func.MakePath(path: @"Config\x.json"));
        // false drops the extension, and true keeps it.
        Assert.Equal("x", WC_Func.ExtractFileName(@"C:\dir\x.tar", false));
        Assert.Equal("x.tar", "/dir/x.tar".ExtractFileName(true));
        Assert.Equal("tar", WC_Func.ExtractFileExtension("/dir/x.tar", false));
        // The same relative path is rejected when the second argument is true and accepted when it
        // is false.
        Assert.False(WC_Func.IsValidPath("rel/x", true));
        Assert.True(WC_Func.IsValidPath("rel/x", false));
        Assert.Equal(5, WC_Func.EnsureNumberDef(99, 1, 10, 5));
        // 3665 s is 3600 + 60 + 5.
        Assert.Equal("1h 1m 5s", 3665.ToIntervalString());
        // Equal ignoring case in the first 8 characters ("ECG_0001") counts as similar; a
        // difference at the 8th character does not.
        Assert.True(WC_Func.IsSimilar("ECG_0001_a", "ecg_0001_b", 8));
        Assert.False(WC_Func.IsSimilar("ECG_0001_a", "ECG_0002_b", 8));
        // Strings shorter than the count still compare as similar.
        Assert.True(WC_Func.IsSimilar("A1", "a1", 6));
        Assert.True(WC_Func.RegularExpress("ID:12345", @"ID:(\d+)", out var id).IsSuccess);
        Assert.Equal("12345", id);
        // An invalid pattern gives a failed result instead of throwing.
        Assert.True(WC_Func.RegularExpress("x", @"(", out _).IsFailed);
        var a = new DateTime(2024, 5, 1); var b = new DateTime(2024, 1, 1);
        WC_Func.SwapRange(ref a, ref b);
        Assert.True(a < b);
        // The result is the most recent Monday that is not after today.
        Assert.Equal(DayOfWeek.Monday, WC_Func.GetDayOfWeek(DayOfWeek.Monday).DayOfWeek);
        Assert.True(WC_Func.GetDayOfWeek(DayOfWeek.Monday) <= DateTime.Today);
        // Slash and colon are each replaced with an underscore.
        Assert.Equal("a_b_c", WC_Func.AdjustToFileName("a/b:c"));
    }

    [Fact]
    public void Buffer_takes_the_whole_array_for_length_zero()
    {
        var b = new WC_Buffer(0);
        // A length of 0 takes everything from the offset to the end, that is 3 of the 4 bytes.
        // Copy then takes only those 3.
        b.Set([1, 2, 3, 4], 1, 0);
        Assert.Equal(3, b.Length);
        var c = new WC_Buffer(0);
        c.Copy(b);
        Assert.Equal(new byte[] { 2, 3, 4 }, c.Buffer.Take(c.Length).ToArray());
    }
}
