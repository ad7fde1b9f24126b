using System;

namespace GARTEFEN.WildRose.License.Entity;

public sealed class WLE_LicenseInfo
{
    public bool IsTrialLicense { get; set; } = false;
    public DateTimeOffset IssuedAtUtc { get; set; }
    public DateTimeOffset ExpireUtc { get; set; }
    public DateTimeOffset? TrialExpireUtc { get; set; } // For trial licenses, optional separate expiration
    public int MinScore { get; set; } = 70; // คะแนนต่ำสุดที่ยอมรับ
    public string SerialFingerprintHash { get; set; } = string.Empty; // "Serial" fingerpint hash this license is valid for
    public string LicenseCode { get; set; } = string.Empty; // e.g. DX-XXXXX-XXXXX-XXXXX-XXXXX-XX
    public string? Notes { get; set; } // Optional notes about the license
}
