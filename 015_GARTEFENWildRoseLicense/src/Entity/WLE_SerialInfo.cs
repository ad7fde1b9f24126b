using System;
using System.Runtime.InteropServices;

namespace GARTEFEN.WildRose.License.Entity;

public sealed class WLE_SerialInfo
{
    public string MachineName { get; set; } = Environment.MachineName;
    public string OS { get; set; } = RuntimeInformation.OSDescription;
    public DateTimeOffset CollectedAtUtc { get; set; } = DateTimeOffset.UtcNow;
    public WLE_Fingerprint Fingerprint { get; set; } = new WLE_Fingerprint();
    public string FingerprintHash { get; set; } = string.Empty;
    public void FinalizeHash()
    {
        FingerprintHash = Fingerprint.ComputeHashBase64();
    }
}
