using System;
using System.Globalization;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.License.Entity;

public sealed class WLE_LicenseInfo
{
    public bool IsTrialLicense { get; set; } = false;
    [XmlIgnore] public DateTimeOffset IssuedAtUtc { get; set; }
    [XmlIgnore] public DateTimeOffset ExpireUtc { get; set; }
    [XmlIgnore] public DateTimeOffset? TrialExpireUtc { get; set; } // For trial licenses, optional separate expiration
    // XmlSerializer on .NET Framework writes DateTimeOffset as an empty element: the dates travel as ISO 8601 text.
    [XmlElement(nameof(IssuedAtUtc))] public string IssuedAtUtcXml { get => IssuedAtUtc.ToString("o"); set => IssuedAtUtc = DateTimeOffset.Parse(value, CultureInfo.InvariantCulture); }
    [XmlElement(nameof(ExpireUtc))] public string ExpireUtcXml { get => ExpireUtc.ToString("o"); set => ExpireUtc = DateTimeOffset.Parse(value, CultureInfo.InvariantCulture); }
    [XmlElement(nameof(TrialExpireUtc))] public string? TrialExpireUtcXml { get => TrialExpireUtc?.ToString("o"); set => TrialExpireUtc = value == null ? null : DateTimeOffset.Parse(value, CultureInfo.InvariantCulture); }
    public int MinScore { get; set; } = 70; // คะแนนต่ำสุดที่ยอมรับ
    public string SerialFingerprintHash { get; set; } = string.Empty; // "Serial" fingerpint hash this license is valid for
    public string LicenseCode { get; set; } = string.Empty; // e.g. DX-XXXXX-XXXXX-XXXXX-XXXXX-XX
    public string? Notes { get; set; } // Optional notes about the license
}
