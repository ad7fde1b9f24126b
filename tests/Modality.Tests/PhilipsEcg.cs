namespace Modality.Tests;

/// <summary>
/// A Philips resting ECG: 12 leads of ten seconds at 500 Hz, XLI-compressed by the encoder
/// below (delta coding, byte split, 10-bit LZW) the way Philips_XLI expands it.
/// </summary>
internal static class PhilipsEcg
{
    public const string PatientId = "PH4711";
    public const int Samples = 5000;
    public static readonly string[] Leads = ["I", "II", "III", "aVR", "aVL", "aVF", "V1", "V2", "V3", "V4", "V5", "V6"];

    /// <summary>
    /// Lead k; III, aVR, aVL and aVF derived from I and II as the expansion derives them.
    /// </summary>
    public static short[] Wave(int lead, int samples = Samples)
    {
        // Lead k is a sine of amplitude 300 with a period of 60 + 7k samples plus an offset of
        // 20k; for k = 2 that is a period of 74 samples around 40, well inside the short range.
        short[] Raw(int k) => [.. Enumerable.Range(0, samples).Select(i => (short)(300 * Math.Sin(2 * Math.PI * i / (60 + 7 * k)) + 20 * k))];
        short[] i1 = Raw(0), i2 = Raw(1);
        // III = II - I; the limb leads below use integer division, which truncates toward zero,
        // e.g. aVR for I = 3 and II = 4 is -(7)/2 = -3.
        short[] i3 = [.. i2.Select((v, n) => (short)(v - i1[n]))];
        return lead switch
        {
            0 => i1,
            1 => i2,
            2 => i3,
            3 => [.. i1.Select((v, n) => (short)(-(v + i2[n]) / 2))],
            4 => [.. i1.Select((v, n) => (short)((v - i3[n]) / 2))],
            5 => [.. i2.Select((v, n) => (short)((v + i3[n]) / 2))],
            _ => Raw(lead),
        };
    }

    public static byte[] Xli(params short[][] leads)
    {
        List<byte> xli = [];
        foreach (short[] s in leads)
        {
            // The encoder reads s[2], so each lead needs at least three samples.
            int n = s.Length;
            // Second differences with the first one kept apart (the chunk's key), offset by 64.
            short[] raw = new short[n];
            raw[0] = s[0];
            raw[1] = s[1];
            // The second difference at index 1 is kept without the +64 offset and goes into the
            // chunk header, e.g. s = 10, 20, 35 gives key 40 - 10 - 35 = -5.
            short key = (short)(2 * s[1] - s[0] - s[2]);
            // The loop stops at n-2, so raw[n-1] keeps its default of 0.
            for (int i = 2; i < n - 1; i++) raw[i] = (short)(2 * s[i] - s[i - 1] - s[i + 1] + 64);
            // High bytes first, then low bytes.
            byte[] bytes = new byte[2 * n];
            // The split puts all high bytes in the first n positions and all low bytes in the last
            // n.
            for (int i = 0; i < n; i++) (bytes[i], bytes[i + n]) = ((byte)(raw[i] >> 8), (byte)raw[i]);
            byte[] lzw = Lzw(bytes);
            // Chunk header: 4-byte compressed length, a 2-byte zero and the 2-byte key, in
            // BitConverter's machine byte order.
            xli.AddRange(BitConverter.GetBytes((uint)lzw.Length));
            xli.AddRange(BitConverter.GetBytes((short)0));
            xli.AddRange(BitConverter.GetBytes(key));
            xli.AddRange(lzw);
        }
        return [.. xli];
    }

    /// <summary>
    /// LZW with 10-bit codes written most significant bit first, codes up to 1022, 1023 ends.
    /// </summary>
    private static byte[] Lzw(byte[] data)
    {
        Dictionary<(int, byte), int> table = [];
        List<int> codes = [];
        // Codes 0 to 255 stand for single bytes, and new entries start at 256; data must not be
        // empty, since data[0] seeds w.
        int next = 256, w = data[0];
        for (int i = 1; i < data.Length; i++)
        {
            // While the current string plus the next byte is already known, the match is extended
            // and nothing is emitted.
            if (table.TryGetValue((w, data[i]), out int code)) { w = code; continue; }
            codes.Add(w);
            // The table stops growing at 1022, which keeps 1023 free as the end code.
            if (next <= 1022) table[(w, data[i])] = next++;
            w = data[i];
        }
        codes.Add(w);
        codes.Add(1023);

        List<byte> output = [];
        int acc = 0, bits = 0;
        foreach (int code in codes)
        {
            // Codes go in 10 bits at a time and leave in whole bytes from the top: code 321 gives
            // byte 321 >> 2 = 80 and keeps 2 bits (321 & 3 = 1) for the next byte.
            acc = (acc << 10) | code;
            bits += 10;
            while (bits >= 8)
            {
                output.Add((byte)(acc >> (bits - 8)));
                bits -= 8;
                acc &= (1 << bits) - 1;
            }
        }
        // A final partial byte is padded with zero bits on the right.
        if (bits > 0) output.Add((byte)(acc << (8 - bits)));
        return [.. output];
    }

    public static string Xml(string waveform = "")
    {
        // With no waveform given, all twelve leads from Wave are XLI-encoded and base64-encoded.
        if (waveform == "") waveform = Convert.ToBase64String(Xli([.. Enumerable.Range(0, 12).Select(k => Wave(k))]));
        // 10000 ms per channel at 500 samples per second matches Samples = 5000, and leadlabels
        // lists the leads in the same order as the encoded chunks.
        return $"""
            <?xml version="1.0" encoding="utf-8"?>
            <restingecgdata xmlns="http://www3.medical.philips.com">
              <dataacquisition date="2024-05-17" time="09:41:05">
                <signalcharacteristics>
                  <samplingrate>500</samplingrate>
                  <resolution>5</resolution>
                  <hipass>0.05</hipass>
                  <lowpass>150</lowpass>
                  <acsetting>60</acsetting>
                </signalcharacteristics>
                <acquirer><cartid>17</cartid><cartmodel>TC70</cartmodel></acquirer>
              </dataacquisition>
              <orderinfo><ordernumber>ACC-9</ordernumber></orderinfo>
              <patient>
                <generalpatientdata>
                  <patientid>{PatientId}</patientid>
                  <name><lastname>Muster</lastname><firstname>Erika</firstname></name>
                  <age><years>54</years><dateofbirth>1970-01-02</dateofbirth></age>
                  <sex>Female</sex>
                </generalpatientdata>
              </patient>
              <interpretations>
                <interpretation>
                  <globalmeasurements><heartrate>64</heartrate><pr>160</pr><qrsdur>92</qrsdur><qtint>400</qtint><qtc>410</qtc></globalmeasurements>
                  <statement><leftstatement>Sinus rhythm</leftstatement></statement>
                </interpretation>
              </interpretations>
              <waveforms>
                <parsedwaveforms durationperchannel="10000" samplespersecond="500" leadlabels="{string.Join(" ", Leads)}" dataencoding="Base64" compression="XLI">
            {waveform}
                </parsedwaveforms>
              </waveforms>
            </restingecgdata>
            """;
    }
}
