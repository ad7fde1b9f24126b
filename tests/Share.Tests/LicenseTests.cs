/*
 * Exercises the licence API: serial files that carry this machine's fingerprint, saving and
 * loading licence info, and the EW_LicenseValidationCode that Validate gives for missing,
 * unreadable, trial, expired and foreign-machine licences. Each test builds serials and licences
 * through WL_License and keeps its files in a fresh folder from TestEnv.NewTempDir. The last test
 * reads DM_Common with no licence file on disk and expects an expired trial.
 */
using GARTEFEN.WildRose.License;
using GARTEFEN.WildRose.License.Entity;
using RENROTEC.Share;

namespace Share.Tests;

public class LicenseTests
{
    [Fact]
    public void SerialFile_ExportsThisMachinesFingerprint()
    {
        var file = Path.Combine(TestEnv.NewTempDir(), "renrotec-serial.dat");

        // The serial goes through a file and back; the hash read back must match one computed
        // live, and must also equal the hash recomputed from the stored fingerprint, so the file
        // keeps the raw fingerprint and its hash in step.
        Assert.True(WL_License.CreateSerialFile(file, null).IsSuccess);
        Assert.True(WL_License.LoadSerialInfo(file, out var serial).IsSuccess);

        var live = WL_License.CreateSerial(null);
        Assert.False(string.IsNullOrEmpty(serial!.FingerprintHash));
        Assert.Equal(live.FingerprintHash, serial.FingerprintHash);
        Assert.Equal(serial.Fingerprint.ComputeHashBase64(), serial.FingerprintHash);
        // CollectedAtUtc must be the time of this call, with five minutes of slack either way for
        // slow runs.
        Assert.True(Math.Abs((DateTimeOffset.UtcNow - serial.CollectedAtUtc).TotalMinutes) < 5);
    }

    [Fact]
    public void LicenseInfo_SaveAndLoad_KeepsDates()
    {
        var dir = TestEnv.NewTempDir();
        var trial = WL_License.CreateTrialLicense(null);
        trial.TrialExpireUtc = new DateTimeOffset(2031, 5, 6, 7, 8, 9, TimeSpan.Zero);
        // The string given to CreateTrialLicense comes back as Notes after loading, and no trial
        // date is set here.
        var plain = WL_License.CreateTrialLicense("no trial date");

        Assert.True(WL_License.SaveLicenseInfo(Path.Combine(dir, "a.lic"), trial).IsSuccess);
        // The sub folder does not exist yet, so SaveLicenseInfo has to create missing folders.
        Assert.True(WL_License.SaveLicenseInfo(Path.Combine(dir, "sub", "b.lic"), plain).IsSuccess);
        Assert.True(WL_License.LoadLicenseInfo(Path.Combine(dir, "a.lic"), out var a).IsSuccess);
        Assert.True(WL_License.LoadLicenseInfo(Path.Combine(dir, "sub", "b.lic"), out var b).IsSuccess);

        Assert.Equal(trial.IssuedAtUtc, a!.IssuedAtUtc);
        Assert.Equal(trial.ExpireUtc, a.ExpireUtc);
        Assert.Equal(trial.TrialExpireUtc, a.TrialExpireUtc);
        Assert.Equal(trial.LicenseCode, a.LicenseCode);
        Assert.True(a.IsTrialLicense);
        // A trial created without a date keeps a null TrialExpireUtc through save and load.
        Assert.Null(b!.TrialExpireUtc);
        Assert.Equal("no trial date", b.Notes);
    }

    [Fact]
    public void Validate_MissingOrUnreadableFile_IsInvalid()
    {
        var dir = TestEnv.NewTempDir();
        var serial = WL_License.CreateSerial(null);
        var garbage = Path.Combine(dir, "garbage.lic");
        // Nine arbitrary bytes make a file that exists but cannot be read as a licence.
        File.WriteAllBytes(garbage, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });

        // A missing file and an unreadable file both give Invalid instead of throwing, and loading
        // the unreadable one reports failure.
        Assert.Equal(EW_LicenseValidationCode.Invalid, WL_License.Validate(Path.Combine(dir, "none.lic"), serial).Code);
        Assert.Equal(EW_LicenseValidationCode.Invalid, WL_License.Validate(garbage, serial).Code);
        Assert.True(WL_License.LoadLicenseInfo(garbage, out _).IsFailed);
    }

    [Fact]
    public void Validate_TrialDates_GiveTrialOrExpired()
    {
        var serial = WL_License.CreateSerial(null);
        var running = WL_License.CreateTrialLicense(null);
        // Worked cases: a date three days ahead gives Trial, and a date one minute past gives
        // Expired.
        running.TrialExpireUtc = DateTimeOffset.UtcNow.AddDays(3);
        var passed = WL_License.CreateTrialLicense(null);
        passed.TrialExpireUtc = DateTimeOffset.UtcNow.AddMinutes(-1);
        // Without its own date a trial runs 30 days from issue.
        var old = WL_License.CreateTrialLicense(null);
        // Issued 31 days ago with no date of its own, so the 30-day default ended a day ago and
        // Validate gives Expired.
        old.IssuedAtUtc = DateTimeOffset.UtcNow.AddDays(-31);
        var fresh = WL_License.CreateTrialLicense(null);

        Assert.Equal(EW_LicenseValidationCode.Trial, WL_License.Validate(running, serial).Code);
        Assert.Equal(EW_LicenseValidationCode.Expired, WL_License.Validate(passed, serial).Code);
        Assert.Equal(EW_LicenseValidationCode.Expired, WL_License.Validate(old, serial).Code);
        Assert.Equal(EW_LicenseValidationCode.Trial, WL_License.Validate(fresh, serial).Code);
        // Validate writes the derived trial date into the licence it checks: issue time plus 30
        // days.
        Assert.Equal(fresh.IssuedAtUtc.AddDays(30), fresh.TrialExpireUtc);
    }

    [Fact]
    public void Validate_LicenseForAnotherMachine_IsFingerprintMismatch()
    {
        var dir = TestEnv.NewTempDir();
        var serial = WL_License.CreateSerial(null);
        // A fingerprint with an invented CPU id and MAC hashes differently from this machine's,
        // which the next line confirms.
        var other = new WLE_Fingerprint { CpuId = "OTHER-CPU", Macs = { "001122334455" } }.ComputeHashBase64();
        Assert.NotEqual(serial.FingerprintHash, other);
        var file = Path.Combine(dir, "other.lic");
        Assert.True(WL_License.CreateLicenseFile(file, other, 30).IsSuccess);

        // Validating from a file path reaches the fingerprint check and reports the mismatch.
        Assert.Equal(EW_LicenseValidationCode.FingerprintMismatch, WL_License.Validate(file, serial).Code);

        // An outdated licence is refused before its fingerprint is looked at.
        var outdated = WL_License.CreateLicense(other, 30);
        outdated.ExpireUtc = DateTimeOffset.UtcNow.AddDays(-1);
        Assert.Equal(EW_LicenseValidationCode.Expired, WL_License.Validate(outdated, serial).Code);
    }

    [Fact]
    public void DMCommon_WithoutLicenseFile_IsAnExpiredTrial()
    {
        // Precondition: no licence file exists at the default path, so DM_Common falls back to a
        // built-in trial.
        Assert.False(File.Exists(WL_License.GetLicensePath()));

        Assert.True(DM_Common.IsTrial);
        // DM_Common.License still reports Trial, although its trial date already lies in the past.
        Assert.Equal(EW_LicenseValidationCode.Trial, DM_Common.License.Code);
        Assert.True(DM_Common.LicenseInfo.IsTrialLicense);
        Assert.True(DM_Common.LicenseInfo.TrialExpireUtc < DateTimeOffset.UtcNow);
        // DM_Common's serial is this machine's, the same one CreateSerial builds live.
        Assert.Equal(WL_License.CreateSerial(null).FingerprintHash, DM_Common.SerialInfo.FingerprintHash);
        // Validating that same default licence again gives Expired, because its trial date is
        // past.
        Assert.Equal(EW_LicenseValidationCode.Expired, WL_License.Validate(DM_Common.LicenseInfo, DM_Common.SerialInfo).Code);
    }
}
