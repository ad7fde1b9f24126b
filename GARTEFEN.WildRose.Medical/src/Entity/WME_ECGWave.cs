using System.Xml;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;

namespace GARTEFEN.WildRose.Medical.Entity;

//
// <Wave lead="I">
//   <WaveData>...base64 of 16-bit little-endian samples...</WaveData>
// </Wave>
//
/// <summary>
/// One lead of an ECG: the samples as 16-bit values, stored in XML as Base64 of their bytes.
/// </summary>
public class WME_ECGWave : IW_XmlReadWrite, IW_ClearAndDeepCopy<WME_ECGWave>
{
    public EW_ECGLead Lead { get; set; } = EW_ECGLead.Unknown;
    public short[]? WaveData { get; set; }

    public WME_ECGWave()
    {
    }

    /// <summary>
    /// Allocates sampleCount zero samples for the lead.
    /// </summary>
    public WME_ECGWave(EW_ECGLead lead, int sampleCount)
    {
        Lead = lead;
        WaveData = new short[sampleCount];
    }

    /// <summary>
    /// Base64 of the samples, 2 bytes each in the machine's byte order (little-endian here). Setting
    /// it decodes into WaveData; null or empty text clears WaveData, and an odd trailing byte is
    /// dropped.
    /// </summary>
    public string? WaveDataBase64
    {
        get
        {
            if (WaveData == null)
                return null;
            byte[] bytes = new byte[WaveData.Length * sizeof(short)];
            Buffer.BlockCopy(WaveData, 0, bytes, 0, bytes.Length);
            return Convert.ToBase64String(bytes);
        }
        set
        {
            if (string.IsNullOrEmpty(value))
            {
                WaveData = null;
                return;
            }
            byte[] bytes = Convert.FromBase64String(value);
            var samples = new short[bytes.Length / sizeof(short)];
            Buffer.BlockCopy(bytes, 0, samples, 0, samples.Length * sizeof(short));
            WaveData = samples;
        }
    }

    public void WriteToXml(XmlDocument doc, XmlNode node)
    {
        node.SetAttributeEnum("lead", Lead);
        node.SetChildElement("WaveData", WaveDataBase64);
    }

    public void ReadFromXml(XmlNode node)
    {
        Lead = node.GetAttributeEnum("lead", EW_ECGLead.Unknown);
        WaveDataBase64 = node.GetChildElementTextNullable("WaveData");
    }

    public void Clear()
    {
        Lead = EW_ECGLead.Unknown;
        WaveData = null;
    }

    public void DeepCopy(WME_ECGWave src)
    {
        Lead = src.Lead;
        WaveData = (short[]?)src.WaveData?.Clone();
    }
}
