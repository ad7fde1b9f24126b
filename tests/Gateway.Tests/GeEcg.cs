/*
 * Generates a resting-ECG export in XML with fixed demographics and measurements and synthetic
 * waves, for the gateway and parser tests. Every lead's samples come from Sample, so a test can
 * rebuild the expected wave with Wave and compare it. Xml chooses the wave encoding and can be
 * given other leads or fewer samples, which produces files the parser must reject.
 */
using System.Text;

namespace Gateway.Tests;

/// <summary>
/// A short GE resting-ECG XML (RestingECG) for the tests: 500 Hz, 1000 samples per lead.
/// </summary>
internal static class GeEcg
{
    public const string PatientId = "P1234";
    public const int SampleCount = 1000;
    public static readonly string[] Leads8 = ["I", "II", "V1", "V2", "V3", "V4", "V5", "V6"];
    public static readonly string[] Leads12 = ["I", "II", "III", "aVR", "aVL", "aVF", "V1", "V2", "V3", "V4", "V5", "V6"];

    /// <summary>
    /// Sample i of a lead: a saw tooth whose height and period depend on the lead.
    /// </summary>
    public static short Sample(string lead, int i)
    {
        int k = Array.IndexOf(Leads12, lead) + 1;
        return (short)(((i % (50 + k)) - 25) * k * 4);
    }

    public static short[] Wave(string lead) => [.. Enumerable.Range(0, SampleCount).Select(i => Sample(lead, i))];

    /// <summary>
    /// encoding: "BASE64" (8 leads), "CSV" or "SPACE" (12 leads).
    /// </summary>
    public static string Xml(string encoding, string[]? leads = null, int sampleCount = SampleCount)
    {
        // Without explicit leads, base64 gets the eight leads and CSV or SPACE all twelve.
        leads ??= encoding == "BASE64" ? Leads8 : Leads12;
        StringBuilder sb = new();
        sb.Append($"""
            <?xml version="1.0" encoding="utf-8"?>
            <RestingECG>
              <PatientDemographics>
                <PatientID>{PatientId}</PatientID><PatientAge>54</PatientAge><AgeUnits>YEARS</AgeUnits>
                <DateofBirth>03-21-1972</DateofBirth><Gender>MALE</Gender>
                <PatientLastName>DOE</PatientLastName><PatientFirstName>JOHN</PatientFirstName>
              </PatientDemographics>
              <TestDemographics>
                <DataType>RESTING</DataType><AcquisitionDevice>MAC5500</AcquisitionDevice>
                <AcquisitionTime>09:41:07</AcquisitionTime><AcquisitionDate>12-13-2026</AcquisitionDate>
              </TestDemographics>
              <Order><OrderNumber>ACC77</OrderNumber></Order>
              <RestingECGMeasurements>
                <VentricularRate>72</VentricularRate><PRInterval>160</PRInterval><QRSDuration>92</QRSDuration>
                <QTInterval>380</QTInterval><QTCorrected>416</QTCorrected><PAxis>45</PAxis><RAxis>30</RAxis><TAxis>40</TAxis>
              </RestingECGMeasurements>
              <Diagnosis><DiagnosisStatement><StmtText>Normal sinus rhythm</StmtText></DiagnosisStatement></Diagnosis>
              <Waveform>
                <WaveformType>Rhythm</WaveformType><NumberofLeads>{leads.Length}</NumberofLeads><SampleBase>500</SampleBase>
                <HighPassFilter>16</HighPassFilter><LowPassFilter>150</LowPassFilter><ACFilter>60</ACFilter>

            """);
        foreach (string lead in leads)
        {
            // Take may cut the wave short while LeadSampleCountTotal below still states
            // SampleCount, which gives a file whose waves are shorter than they claim.
            short[] wave = [.. Wave(lead).Take(sampleCount)];
            // Any encoding other than CSV or SPACE falls through to base64.
            string data = encoding switch
            {
                "CSV" => string.Join(",", wave),
                "SPACE" => string.Join(" ", wave),
                _ => Base64(wave),
            };
            sb.Append($"""
                    <LeadData>
                      <LeadSampleCountTotal>{SampleCount}</LeadSampleCountTotal><LeadAmplitudeUnitsPerBit>4.88</LeadAmplitudeUnitsPerBit>
                      <LeadAmplitudeUnits>MICROVOLTS</LeadAmplitudeUnits><LeadID>{lead}</LeadID>
                      <WaveFormData>{data}</WaveFormData>
                    </LeadData>

                """);
        }
        // Closes the Waveform and root elements opened in the header.
        sb.Append("  </Waveform>\n</RestingECG>\n");
        return sb.ToString();
    }

    /// <summary>
    /// Base64 of 16-bit little-endian samples, wrapped at 76 characters as the devices write it.
    /// </summary>
    private static string Base64(short[] wave)
    {
        byte[] bytes = new byte[wave.Length * 2];
        // Two bytes per sample, so 1000 samples become 2000 bytes and 2668 base64 characters.
        Buffer.BlockCopy(wave, 0, bytes, 0, bytes.Length);
        // InsertLineBreaks breaks the text every 76 characters, so a full wave spans 36 lines.
        return Convert.ToBase64String(bytes, Base64FormattingOptions.InsertLineBreaks);
    }
}
