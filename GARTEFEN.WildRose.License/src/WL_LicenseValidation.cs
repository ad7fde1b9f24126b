/*
 * Decides whether this machine may run under a license and reports a code, a score and a message.
 * Checks stop at the first failure, and a trial is judged only by its trial expiry. Otherwise the
 * general expiry comes first, then an exact ordinal match between the license's bound hash and the
 * serial's hash. Last comes a weighted score of the serial's fingerprint against a freshly
 * collected one, compared with MinScore.
 */
using GARTEFEN.WildRose.License.Entity;
using System;
using System.IO;

namespace GARTEFEN.WildRose.License;

public sealed class WL_LicenseValidationResult
{
    public WL_LicenseValidationResult(EW_LicenseValidationCode code, int score, string? message = null)
    {
        Code = code;
        Score = score;
        // A null message falls back to the code's name, so every result carries a message.
        Message = message ?? code.ToString();
    }
    public EW_LicenseValidationCode Code { get; }
    public int Score { get; }
    public string? Message { get; }

    public static WL_LicenseValidationResult Ok(int score) => new (EW_LicenseValidationCode.Ok, score, "License Verified");
    public static WL_LicenseValidationResult Trial() => new (EW_LicenseValidationCode.Trial, 0, "Trial License");
    public static WL_LicenseValidationResult Expired() => new (EW_LicenseValidationCode.Expired, 0, "License expired");
    public static WL_LicenseValidationResult FingerprintMismatch() => new (EW_LicenseValidationCode.FingerprintMismatch, 0, "Fingerprint has been altered");
    public static WL_LicenseValidationResult LowScore(int score) => new (EW_LicenseValidationCode.LowScore, score, "License score is low");
    public static WL_LicenseValidationResult Invalid() => new (EW_LicenseValidationCode.Invalid, 0, "License verification failed");

}

public enum EW_LicenseValidationCode
{
    Ok,
    Trial,
    Expired,
    FingerprintMismatch,
    LowScore,
    Invalid
}

public static partial class WL_License
{
    /// <summary>
    /// With no serial, the current machine is fingerprinted and hashed, then the default license
    /// path is read.
    /// </summary>
    public static WL_LicenseValidationResult Validate(WLE_SerialInfo? serial = null)
    {
        if (serial is null)
        {
            serial = CreateSerial();
        }
        return Validate(GetLicensePath(), serial);
    }
    /// <summary>
    /// A missing file, a failed load or any exception becomes Invalid, so loading never throws out
    /// of here.
    /// </summary>
    public static WL_LicenseValidationResult Validate(string licenseFile, WLE_SerialInfo serial)
    {
        WLE_LicenseInfo? l;
        try
        {
            if(!File.Exists(licenseFile))
            {
                return WL_LicenseValidationResult.Invalid();
            }
            if (LoadLicenseInfo(licenseFile, out l).IsFailed || l is null)
            {
                return WL_LicenseValidationResult.Invalid();
            }
        }
        catch
        {
            return WL_LicenseValidationResult.Invalid();
        }
        return Validate(l, serial);
    }
    public static WL_LicenseValidationResult Validate(WLE_LicenseInfo license, WLE_SerialInfo serial)
    {
        var now = DateTimeOffset.UtcNow;
        //Validate Trial License
        if (license.IsTrialLicense)
        {
            // Sets TrialExpireUtc only on the in-memory license, to IssuedAtUtc + 30 days when
            // absent; trials skip the fingerprint and ExpireUtc checks.
            license.TrialExpireUtc ??= license.IssuedAtUtc.AddDays(WL_License.C_TrailDays);
            if (now >= license.TrialExpireUtc.GetValueOrDefault())
                return WL_LicenseValidationResult.Expired();
            return WL_LicenseValidationResult.Trial();
        }
        //Basic validation
        if (now >= license.ExpireUtc)
        {
            return WL_LicenseValidationResult.Expired();
        }
        if (!string.Equals(license.SerialFingerprintHash, serial.FingerprintHash, StringComparison.Ordinal))
        {
            return WL_LicenseValidationResult.FingerprintMismatch();
        }
        // Fingerprint scoring
        var liveFp = WLE_Fingerprint.NewCollect();
        // Compares the serial's stored fingerprint with the hardware read now; e.g. a score of 75
        // passes the default MinScore of 70, while 65 returns LowScore carrying 65.
        int score = WLE_Fingerprint.Score(serial.Fingerprint, liveFp);
        if (score < license.MinScore)
        {
            return WL_LicenseValidationResult.LowScore(score);
        }
        return WL_LicenseValidationResult.Ok(score);
    }
}
