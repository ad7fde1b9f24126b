/*
 * Describes a machine by CPU id, BIOS and board serials, a drive serial and the MACs of active
 * network interfaces, gathered by NewCollect through WMI and the network API. ToCanonicalString
 * feeds ComputeHash to give an exact identity, while Score gives a weighted 0..100 similarity so a
 * license can tolerate partial hardware change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace GARTEFEN.WildRose.License.Entity;

public sealed class WLE_Fingerprint
{

    /// <summary>
    /// The five weights sum to 100, so matching every field and having identical MAC sets scores
    /// exactly 100.
    /// </summary>
    private const int W_CPU = 30;
    private const int W_BIOS = 20;
    private const int W_BOARD = 15;
    private const int W_DRIVE = 20;
    private const int W_MAC = 15;

    public string? CpuId { get; set; }              // Win32_Processor ProcessorId
    public string? BiosSerial { get; set; }         // Win32_BIOS SerialNumber
    public string? BaseBoardSerial { get; set; }    // Win32_BaseBoard SerialNumber
    public string? SystemDriveId { get; set; }      // Win32_DiskDrive SerialNumber (boot disk) หรือ VolumeSerialNumber
    public List<string> Macs { get; set; } = new();          // เก็บ MAC ยูนิคัสทั้งหมด (ของ NIC ที่ Up)

    public string ToCanonicalString()
    {
        // Trimming, upper-casing and sorting the MACs makes the hash independent of the order in
        // which interfaces were enumerated; a null list becomes empty.
        var macsSorted = Macs?
            .Where(m => !string.IsNullOrWhiteSpace(m))
            .Select(m => m.Trim().ToUpperInvariant())
            .OrderBy(m => m)
            .ToArray()
            ?? Array.Empty<string>();

        // A null field still emits its label, e.g. "CPU=ABC|BIOS=|BOARD=X|DRV=Y|MACS=M1,M2", and
        // upper-casing means case differences never change the hash.
        return string.Join("|", new[]
        {
        "CPU="   + CpuId?.Trim()?.ToUpperInvariant(),
        "BIOS="  + BiosSerial?.Trim()?.ToUpperInvariant(),
        "BOARD=" + BaseBoardSerial?.Trim()?.ToUpperInvariant(),
        "DRV="   + SystemDriveId?.Trim()?.ToUpperInvariant(),
        "MACS="  + string.Join(",", macsSorted)
    });
    }

    public byte[] ComputeHash()
    {
        // SHA-256 over the UTF-8 text yields 32 bytes, which ComputeHashBase64 renders as 44
        // characters.
        return SHA256.HashData(Encoding.UTF8.GetBytes(ToCanonicalString()));
    }

    public string ComputeHashBase64() => Convert.ToBase64String(ComputeHash());

    /// <summary>
    /// A field scores only when a's value is non-empty and equals b's ignoring case, and MACs add a
    /// Jaccard share only if both sides have some. Example: CPU, BIOS and drive match, the board
    /// differs, and MACs {A,B} vs {B,C} give 1/3*15=5, for a total of 30+20+20+5=75.
    /// </summary>
    public static int Score(WLE_Fingerprint a, WLE_Fingerprint b)
    {
        int score = 0;
        if (!string.IsNullOrEmpty(a.CpuId) && a.CpuId.Equals(b.CpuId, StringComparison.OrdinalIgnoreCase))
        {
            score += W_CPU;
        }
        if (!string.IsNullOrEmpty(a.BiosSerial) && a.BiosSerial.Equals(b.BiosSerial, StringComparison.OrdinalIgnoreCase))
        {
            score += W_BIOS;
        }
        if (!string.IsNullOrEmpty(a.BaseBoardSerial) && a.BaseBoardSerial.Equals(b.BaseBoardSerial, StringComparison.OrdinalIgnoreCase))
        {
            score += W_BOARD;
        }
        if (!string.IsNullOrEmpty(a.SystemDriveId) && a.SystemDriveId.Equals(b.SystemDriveId, StringComparison.OrdinalIgnoreCase))
        {
            score += W_DRIVE;
        }
        var ma = a.Macs.Select(m => m.ToUpperInvariant()).ToHashSet();
        var mb = b.Macs.Select(m => m.ToUpperInvariant()).ToHashSet();
        if (ma.Count > 0 && mb.Count > 0)
        {
            var common = ma.Intersect(mb).Count();
            var union = ma.Union(mb).Count();
            // Jaccard 0..1
            var jacc = union == 0 ? 0 : (double)common / union;
            score += (int)Math.Round(jacc * W_MAC);
        }
        return Math.Clamp(score, 0, 100);
    }

    /// <summary>
    /// Each component may come back null independently, and the drive id falls back to a logical
    /// disk's volume serial only when no disk drive reports a serial. MACs come from interfaces
    /// that are Up, with blank addresses and case-insensitive duplicates dropped.
    /// </summary>
    public static WLE_Fingerprint NewCollect()
    {
        var fp = new WLE_Fingerprint();
        // CPU
        fp.CpuId = TryWmiScalar("Win32_Processor", "ProcessorId");
        fp.BiosSerial = TryWmiScalar("Win32_BIOS", "SerialNumber");
        fp.BaseBoardSerial = TryWmiScalar("Win32_BaseBoard", "SerialNumber");
        // System drive id
        fp.SystemDriveId = TryWmiScalar("Win32_DiskDrive", "SerialNumber")
           ?? TryWmiScalar("Win32_LogicalDisk", "VolumeSerialNumber");
        // All MAC addresses for UP interfaces
        foreach (var nic in NetworkInterface.GetAllNetworkInterfaces()
            .Where(nic => nic.OperationalStatus == OperationalStatus.Up)
            .Select(nic => nic.GetPhysicalAddress()?.ToString())
            .Where(s => !string.IsNullOrWhiteSpace(s))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToList())
        {
            if (string.IsNullOrEmpty(nic)) continue;
            fp.Macs.Add(nic);
        }
        return fp;
    }

    /// <summary>
    /// Returns the trimmed value from the first instance whose property is non-blank; if there is
    /// no such instance, or any exception occurs, it returns null.
    /// </summary>
    private static string? TryWmiScalar(string wmiClass, string prop)
    {
        try
        {
            using var searcher = new ManagementObjectSearcher($"SELECT {prop} FROM {wmiClass}");
            foreach (ManagementObject mo in searcher.Get())
            {
                var value = mo[prop]?.ToString();
                if (!string.IsNullOrWhiteSpace(value))
                    return value!.Trim();
            }
        }
        catch
        {
            // ignore
        }
        return null;
    }
}
