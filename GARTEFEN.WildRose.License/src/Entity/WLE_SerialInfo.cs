/*
 * Wraps a fingerprint with the machine name, OS description and collection time into the record
 * saved as a serial. FingerprintHash stays empty until FinalizeHash computes it, so FinalizeHash
 * must run after Fingerprint is set.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace GARTEFEN.WildRose.License.Entity;

public sealed class WLE_SerialInfo
{
    public string MachineName { get; set; } = Environment.MachineName;
    public string OS { get; set; } = RuntimeInformation.OSDescription;
    [XmlIgnore] public DateTimeOffset CollectedAtUtc { get; set; } = DateTimeOffset.UtcNow;
    // XmlSerializer on .NET Framework writes DateTimeOffset as an empty element: the date travels as ISO 8601 text.
    [XmlElement(nameof(CollectedAtUtc))] public string CollectedAtUtcXml { get => CollectedAtUtc.ToString("o"); set => CollectedAtUtc = DateTimeOffset.Parse(value, CultureInfo.InvariantCulture); }
    public WLE_Fingerprint Fingerprint { get; set; } = new WLE_Fingerprint();
    public string FingerprintHash { get; set; } = string.Empty;
    /// <summary>
    /// Recompute after any change to Fingerprint, since validation compares this stored hash
    /// exactly.
    /// </summary>
    public void FinalizeHash()
    {
        FingerprintHash = Fingerprint.ComputeHashBase64();
    }
}
