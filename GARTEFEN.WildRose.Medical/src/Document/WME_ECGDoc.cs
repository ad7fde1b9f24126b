/*
 * An ECG document that extends the measurement document with waveform data, optional raw data and
 * ECG interval, axis and amplitude values. These values are not fields: each property reads and
 * writes a named child of the inherited Measurement tree, and a getter returns 0 when the stored
 * text is missing or not an int. ValueIDs lets GetValue and GetValueEx look the properties up by
 * number, deferring to the base document for other ids. The document round-trips through its own
 * XML form and through a CDA clinical document, where lead samples travel as raw bytes.
 */
using GARTEFEN.WildRose.CDA.Class;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Infrastructure;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using GARTEFEN.WildRose.Medical.Code;
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.Medical.Utility;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;
using System.Runtime.InteropServices;
using System.Xml;
using static GARTEFEN.WildRose.Medical.Document.WME_ECGDoc;

namespace GARTEFEN.WildRose.Medical.Document
{
    public class WME_ECGDoc : WME_MeasurementDoc
    {
        /// <summary>
        /// Numeric ids for values exposed through GetValue and GetValueEx. MinValueId and
        /// MaxValueId bound the block from 10001 to 10100, and the named values take consecutive
        /// ids from 10001 (HeartRate) to 10017 (ECGWave).
        /// </summary>
        public enum ValueIDs
        {
            MinValueId = 10001,
            MaxValueId = 10100,

            HeartRate = MinValueId + 0,
            RRInterval = MinValueId + 1,
            PRInterval = MinValueId + 2,
            QRSDuration = MinValueId + 3,
            QTInterval = MinValueId + 4,
            QTcB = MinValueId + 5,
            QTcF = MinValueId + 6,
            PAxis = MinValueId + 7,
            RAxis = MinValueId + 8,
            TAxis = MinValueId + 9,
            RV5 = MinValueId + 10,
            SV1 = MinValueId + 11,
            RS = MinValueId + 12,
            Diagnosis = MinValueId + 13,
            DiagnosisComment = MinValueId + 14,
            Severity = MinValueId + 15,            
            ECGWave = MinValueId +16
        }

        /// <summary>
        /// Initialized at construction, so Clear, DeepCopy and the XML and CDA code use it without
        /// null checks; RawData, by contrast, may be null.
        /// </summary>
        public WME_ECGData ECGData { get; set; } = new();

        public WME_RawData? RawData { get; set; }

        public WME_ECGDoc() : base()
        {

        }

        /// <summary>
        /// Prefers a stored HeartRate; otherwise it derives the rate from a stored RRInterval in
        /// milliseconds, e.g. an RR of 800 gives round(60000 / 800) = 75. A missing, unparsable or
        /// non-positive RR gives 0.
        /// </summary>
        public int HeartRate
        {
            get
            {
                var value = Measurement.FindChild(nameof(HeartRate), 0)?.Value;
                if (value != null && int.TryParse(value, out var hr))
                    return hr;

                var rrValue = Measurement.FindChild(nameof(RRInterval), 0)?.Value;
                if (rrValue != null && int.TryParse(rrValue, out var rr))
                {
                    // Guards the division so a zero or negative interval reads as 0 instead of
                    // producing a meaningless rate.
                    if (rr <= 0)
                        return 0;

                    return (int)Math.Round(60000.0 / rr);
                }

                return 0;
            }
            set
            {
                // Stores the value as text together with its unit; the other numeric properties
                // follow the same pattern with ms, angle or mV.
                Measurement.SetNumeric(nameof(HeartRate), value.ToString(), "bpm", null);
            }
        }

        /// <summary>
        /// Mirrors HeartRate: a stored RR wins, otherwise it is derived from the heart rate, e.g.
        /// 75 bpm gives round(60000 / 75) = 800 ms. Each getter derives only when its own value is
        /// absent, so setting both properties keeps two independent stored values.
        /// </summary>
        public int RRInterval
        {
            get
            {
                var value = Measurement.FindChild(nameof(RRInterval), 0)?.Value;
                if (value != null && int.TryParse(value, out var rr))
                    return rr;

                var hrValue = Measurement.FindChild(nameof(HeartRate), 0)?.Value;
                if (hrValue != null && int.TryParse(hrValue, out var hr))
                {
                    if (hr <= 0)
                        return 0;

                    return (int)Math.Round(60000.0 / hr);
                }
                return 0;
            }
            set
            {
                Measurement.SetNumeric(nameof(RRInterval), value.ToString(), "ms", null);
            }
        }

        public int PRInterval
        {
            get
            {
                // int.TryParse fails on null and on text such as "160.5", so a missing or
                // fractional stored value reads as 0.
                if (int.TryParse(Measurement.FindChild(nameof(PRInterval), 0)?.Value, out var value))
                {
                    return value;
                }
                return 0;
            }
            set
            {
                Measurement.SetNumeric(nameof(PRInterval), value.ToString(), "ms", null);
            }
        }

        public int QRSDuration
        {
            get
            {
                if (int.TryParse(Measurement.FindChild(nameof(QRSDuration), 0)?.Value, out var value))
                {
                    return value;
                }
                return 0;
            }
            set
            {
                Measurement.SetNumeric(nameof(QRSDuration), value.ToString(), "ms", null);
            }
        }

        public int QTInterval
        {
            get
            {
                if (int.TryParse(Measurement.FindChild(nameof(QTInterval), 0)?.Value, out var value))
                {
                    return value;
                }
                return 0;
            }
            set
            {
                Measurement.SetNumeric(nameof(QTInterval), value.ToString(), "ms", null);
            }
        }

        public int QTcB
        {
            get
            {
                if (int.TryParse(Measurement.FindChild(nameof(QTcB), 0)?.Value, out var value))
                {
                    return value;
                }
                return 0;
            }
            set
            {
                Measurement.SetNumeric(nameof(QTcB), value.ToString(), "ms", null);
            }
        }

        public int QTcF
        {
            get
            {
                if (int.TryParse(Measurement.FindChild(nameof(QTcF), 0)?.Value, out var value))
                {
                    return value;
                }
                return 0;
            }
            set
            {
                Measurement.SetNumeric(nameof(QTcF), value.ToString(), "ms", null);
            }
        }

        public int PAxis
        {
            get
            {
                if (int.TryParse(Measurement.FindChild(nameof(PAxis), 0)?.Value, out var value))
                {
                    return value;
                }
                return 0;
            }
            set
            {
                Measurement.SetNumeric(nameof(PAxis), value.ToString(), "angle", null);
            }
        }
        /// <summary>
        /// Stored under the name "QRSAxis"; the RAxis id and the RAxis annotation both read this
        /// property.
        /// </summary>
        public int QRSAxis
        {
            get
            {
                if (int.TryParse(Measurement.FindChild(nameof(QRSAxis), 0)?.Value, out var value))
                {
                    return value;
                }
                return 0;
            }
            set
            {
                Measurement.SetNumeric(nameof(QRSAxis), value.ToString(), "angle", null);
            }
        }
        public int TAxis
        {
            get
            {
                if (int.TryParse(Measurement.FindChild(nameof(TAxis), 0)?.Value, out var value))
                {
                    return value;
                }
                return 0;
            }
            set
            {
                Measurement.SetNumeric(nameof(TAxis), value.ToString(), "angle", null);
            }
        }
        public int RV5
        {
            get
            {
                if (int.TryParse(Measurement.FindChild(nameof(RV5), 0)?.Value, out var value))
                {
                    return value;
                }
                return 0;
            }
            set
            {
                Measurement.SetNumeric(nameof(RV5), value.ToString(), "mV", null);
            }
        }
        public int SV1
        {
            get
            {
                if (int.TryParse(Measurement.FindChild(nameof(SV1), 0)?.Value, out var value))
                {
                    return value;
                }
                return 0;
            }
            set
            {
                Measurement.SetNumeric(nameof(SV1), value.ToString(), "mV", null);
            }
        }
        public int RS
        {
            get
            {
                if (int.TryParse(Measurement.FindChild(nameof(RS), 0)?.Value, out var value))
                {
                    return value;
                }
                return 0;
            }
            set
            {
                Measurement.SetNumeric(nameof(RS), value.ToString(), "mV", null);
            }
        }

        public string Severity
        {
            get
            {
                // Reads the first Severity child and returns an empty string, never null, when it
                // is absent.
                return Measurement.FindChild(nameof(Severity), 0)?.Value ?? "";
            }
            set
            {
                // Stored through AddText rather than SetNumeric, so no unit is attached.
                Measurement.AddText(nameof(Severity), value);
            }
        }
        /// <summary>
        /// Status has no entry in ValueIDs, so it is reachable only through this property.
        /// </summary>
        public string Status
        {
            get
            {
                return Measurement.FindChild(nameof(Status), 0)?.Value ?? "";
            }
            set
            {
                Measurement.AddText(nameof(Status), value);
            }
        }

        public override void WriteToXml(XmlDocument doc, XmlNode node)
        {
            // Base content is written first, and ReadFromXml reads in the same order; a null
            // RawData is still handed to WriteObject.
            base.WriteToXml(doc, node);
            node.WriteObject(nameof(ECGData), ECGData);
            node.WriteObject(nameof(RawData), RawData);
        }

        public override void ReadFromXml(XmlNode node)
        {
            base.ReadFromXml(node);
            node.ReadObject(nameof(ECGData), ECGData);
            // ECGData is filled in place, while RawData is replaced with whatever the node holds,
            // possibly null.
            RawData = node.ReadObjectNullable<WME_RawData>(nameof(RawData));
        }
        /// <summary>
        /// Diagnoses are text children of a single Diagnosis group in Measurement. The group is
        /// created on first use, and each call adds another child with the optional comment passed
        /// alongside.
        /// </summary>
        public void AddDiagnosis(string diagnosis, string? comment = null)
        {
            var parent = Measurement.FindChild(nameof(ValueIDs.Diagnosis));
            if (parent == null)
            {
                parent = Measurement.AddGroup(nameof(ValueIDs.Diagnosis));
            }
            parent.AddText(nameof(ValueIDs.Diagnosis), diagnosis, comment);
        }

        /// <summary>
        /// Returns diagnoses in child order, pairing each value with the child's Description as its
        /// comment. Children with an empty value are skipped, so an index into this list can differ
        /// from the child's position.
        /// </summary>
        public List<(string Diagnosis, string Comment)> GetDiagnosis()
        {
            var result = new List<(string Diagnosis, string Comment)>();
            var parent = Measurement.FindChild(nameof(ValueIDs.Diagnosis));
            if (parent != null)
            {
                foreach (var child in parent.Children)
                {
                    if (!string.IsNullOrEmpty(child.Value))
                    {
                        result.Add((child.Value, child.Description));
                    }
                }
            }
            return result;
        }
        public override void Clear()
        {
            base.Clear();
            ECGData.Clear();
        }

        /// <summary>
        /// Copies base content, then copies ECG-specific data only when the source is itself an ECG
        /// document. RawData is allocated on demand when the source has one; when the source has
        /// none, this document's RawData is left as it was.
        /// </summary>
        public override void DeepCopy(WME_MedicalDoc src)
        {
            base.DeepCopy(src);
            if (src is WME_ECGDoc ecgSrc)
            {
                ECGData.DeepCopy(ecgSrc.ECGData);
                if (ecgSrc.RawData != null)
                {
                    if (RawData == null)
                        RawData = new();
                    RawData.DeepCopy(ecgSrc.RawData);
                }
            }
        }
        public override void WriteToCDA(CDA_ClinicalDocument cda)
        {
            base.WriteToCDA(cda);

            // The ?? fallbacks supply a section code and name in case the LOINC_Section.ECG entry
            // has none.
            var section = cda.FindOrCreateSection(LOINC_Section.ECG.Code ?? "11524-6", LOINC_Section.ECG.Name ?? "ECG");

            (section.Entries ??= []).AddRange([
                new CDA_Entry
                {
                    // First of four header observations: sampling rate in Hz, then duration in s,
                    // amplitude in mV and a fixed 16 bits per sample, which matches the two bytes
                    // per short sample written for each lead below.
                    Observation = new()
                    {
                        MoodCode = "EVN",
                        Code = WME_CDAHelper.CreateCD(
                            LOINC_Feature.SamplingRate,
                            WMC_CodeSystem.LOINC),
                        Value = [ WME_CDAHelper.CreateObservationPQ(ECGData.SamplingRate, "Hz") ],
                        StatusCode = new("completed")
                    }
                },
                new CDA_Entry
                {
                    Observation = new()
                    {
                        MoodCode = "EVN",
                        Code = WME_CDAHelper.CreateCD( LOINC_Feature.WaveformDuration, WMC_CodeSystem.LOINC),
                        Value = [ WME_CDAHelper.CreateObservationPQ(ECGData.DurationSec, "s")],
                        StatusCode = new("completed")
                    }
                },
                new CDA_Entry
                {
                    Observation = new()
                    {
                        MoodCode = "EVN",
                        Code = WME_CDAHelper.CreateCD(WMC_GARTEFEN.Amplitude, WMC_CodeSystem.GARTEFEN),
                        Value = [WME_CDAHelper.CreateObservationPQ(ECGData.Amplitude, "mV")],
                        StatusCode = new("completed")
                    }
                },
                new CDA_Entry
                {
                    Observation = new()
                    {
                        MoodCode = "EVN",
                        Code = WME_CDAHelper.CreateCD(WMC_GARTEFEN.BitPerSample, WMC_CodeSystem.GARTEFEN),
                        Value = [WME_CDAHelper.CreateObservationINT(16)],
                        StatusCode = new("completed")
                    }
                },
            ]);

            // Adds one observation per lead, coded by that lead's LOINC entry; a lead with no
            // samples is still added, only without a value.
            foreach (var wave in ECGData.Leads)
            {
                var cdaEntry = new CDA_Entry
                {
                    Observation = new()
                    {
                        MoodCode = "EVN",
                        Code = WME_CDAHelper.CreateCD(LOINC_ECGLead.GetCodeEntity(wave.Lead), WMC_CodeSystem.LOINC),
                        StatusCode = new("completed"),
                    }
                };
                if (wave.WaveData != null && wave.WaveData.Length > 0)
                {
                    // Each short sample takes two bytes, so 2500 samples become 5000 bytes;
                    // BlockCopy counts in bytes and copies the samples in the machine's native
                    // byte order.
                    byte[] waveBytes = new byte[wave.WaveData.Length * 2];
                    Buffer.BlockCopy(wave.WaveData, 0, waveBytes, 0, waveBytes.Length);
                    cdaEntry.Observation.Value = [WME_CDAHelper.CreateObservationEDBytes(waveBytes)];
                }
                section.Entries.Add(cdaEntry);
            }
        }
        public override void ReadFromCDA(CDA_ClinicalDocument cda)
        {
            // Base content is read first; after that, only sections whose code matches the ECG
            // section are examined, and all others are skipped.
            base.ReadFromCDA(cda);
            var sb = cda?.Component?.StructuredBody;
            if (sb?.Components is null) return;

            foreach (var comp in sb.Components)
            {
                var sec = comp.Section;
                if (sec?.Entries is null) continue;

                if (!LOINC_Section.ECG.IsCodeEqual(sec.Code?.Code)) continue;

                foreach (var entry in sec.Entries)
                {
                    var obs = entry.Observation;
                    if (obs is null) continue;

                    // 각 Observation 마다 value 개수는 1개라고 가정합니다.
                    if (obs.Code?.Code is not null)
                    {
                        if (LOINC_Feature.SamplingRate.IsCodeEqual(obs.Code.Code))
                        {
                            ECGData.SamplingRate = WME_CDAHelper.ReadObservationINT(obs) ?? 0;
                        }
                        else if (LOINC_Feature.WaveformDuration.IsCodeEqual(obs.Code.Code))
                        {
                            // SampleCount depends on a sampling rate read earlier, so the
                            // sampling-rate entry must come before the duration entry, which is
                            // the order WriteToCDA uses. For example, 500 Hz and 10 s give
                            // SampleCount 5000; with no rate yet, SampleCount becomes 0.
                            var dur = WME_CDAHelper.ReadObservationREAL(obs) ?? 0;
                            ECGData.SampleCount = ECGData.SamplingRate > 0 ? (int)Math.Round(dur * ECGData.SamplingRate) : 0;
                        }
                        else if (WMC_GARTEFEN.Amplitude.IsCodeEqual(obs.Code.Code))
                        {
                            var amp = WME_CDAHelper.ReadObservationREAL(obs) ?? 0;
                            ECGData.Amplitude = amp;
                        }
                        else if (WMC_GARTEFEN.BitPerSample.IsCodeEqual(obs.Code.Code))
                        {
                            var bit = WME_CDAHelper.ReadObservationINT(obs);
                        }
                        else
                        {
                            // Any other code is tried as a lead name; codes that map to no lead
                            // are ignored.
                            var lead = LOINC_ECGLead.GetLeadByName(obs.Code.Code);
                            if (lead != EW_ECGLead.Unknown)
                            {
                                // lead waveform
                                CDA_ED? waveEd = obs.Value?.FirstOrDefault()?.Value as CDA_ED;
                                if (waveEd is not null && waveEd.DataBase64Binary != null)
                                {
                                    byte[] waveBytes = waveEd.DataBase64Binary!;
                                    // Reverses the write side: every two bytes become one short
                                    // sample, e.g. 5000 bytes give 2500 samples.
                                    var waveShorts = new short[waveBytes.Length / 2];
                                    Buffer.BlockCopy(waveBytes, 0, waveShorts, 0, waveBytes.Length);

                                    // Leads are appended, so reading into a document that already
                                    // holds leads adds to them.
                                    ECGData.Leads.Add(new WME_ECGWave
                                    {
                                        Lead = lead,
                                        WaveData = waveShorts
                                    });
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each listed id yields a non-null string, so the base document is consulted only for ids
        /// not listed here, such as Diagnosis. RAxis reads QRSAxis, and a missing numeric value
        /// shows as "0".
        /// </summary>
        public override string? GetValue(int valueId)
        {
            string? result = valueId switch
            {
                (int)ValueIDs.HeartRate     => this.HeartRate.ToString(),
                (int)ValueIDs.RRInterval    => this.RRInterval.ToString(),
                (int)ValueIDs.PRInterval    => this.PRInterval.ToString(),
                (int)ValueIDs.QRSDuration   => this.QRSDuration.ToString(),
                (int)ValueIDs.QTInterval    => this.QTInterval.ToString(),
                (int)ValueIDs.QTcB          => this.QTcB.ToString(),
                (int)ValueIDs.QTcF          => this.QTcF.ToString(),
                (int)ValueIDs.PAxis         => this.PAxis.ToString(),
                (int)ValueIDs.RAxis         => this.QRSAxis.ToString(),
                (int)ValueIDs.TAxis         => this.TAxis.ToString(),
                (int)ValueIDs.RV5           => this.RV5.ToString(),
                (int)ValueIDs.SV1           => this.SV1.ToString(),
                (int)ValueIDs.RS            => this.RS.ToString(),
                (int)ValueIDs.Severity      => this.Severity,
                _ => null
            };

            return result ?? base.GetValue(valueId);
        }
        /// <summary>
        /// For Diagnosis and DiagnosisComment, index selects an entry from GetDiagnosis; an
        /// out-of-range index or a null comment leaves the result null. Any null result falls
        /// through to the base GetValueEx and then to GetValue. For example, HeartRate with any
        /// index returns the heart-rate text unless the base handles it first.
        /// </summary>
        public override string? GetValueEx(int valueId, int index)
        {
            string? result = null;
            switch (valueId)
            {
                case (int)ValueIDs.Diagnosis:
                case (int)ValueIDs.DiagnosisComment:
                    {
                        var diagnosises = GetDiagnosis();
                        if (index >= 0 && index < diagnosises.Count)
                        {
                            result = valueId == (int)ValueIDs.Diagnosis
                                ? diagnosises[index].Diagnosis
                                : diagnosises[index].Comment;
                        }
                        break;
                    }
                default:
                    break;
            }
            return result ?? base.GetValueEx(valueId, index) ?? GetValue(valueId);
        }
        /// <summary>
        /// Maps annotation types to the same properties. QTc reports QTcB, and unmatched types
        /// yield an empty string, so this never returns null.
        /// </summary>
        public string? GetAnnotationValue(EW_ECGAnnType annType)
        {
            string? result = annType switch
            {
                EW_ECGAnnType.HR    => this.HeartRate.ToString(),
                EW_ECGAnnType.PR    => this.PRInterval.ToString(),
                EW_ECGAnnType.RR    => this.RRInterval.ToString(),
                EW_ECGAnnType.QRS   => this.QRSDuration.ToString(),
                EW_ECGAnnType.QT    => this.QTInterval.ToString(),
                EW_ECGAnnType.QTc   => this.QTcB.ToString(),
                EW_ECGAnnType.PAxis => this.PAxis.ToString(),
                EW_ECGAnnType.RAxis => this.QRSAxis.ToString(),
                EW_ECGAnnType.TAxis => this.TAxis.ToString(),
                _ => string.Empty
            };

            return result;
        }
    }
}
