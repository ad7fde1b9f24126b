using GARTEFEN.WildRose.Gateway.Parser;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.WEnum;
using Microsoft.Extensions.Logging;
using System.Diagnostics.CodeAnalysis;

namespace GARTEFEN.WildRose.Gateway.MIBEMEX.GE.Module;

/// <summary>
/// Works through the base class by overriding OnParseECGRaw. Apart from the logger passed to the
/// base, it keeps no state, and every helper is called once per parse.
/// </summary>
public class GE_ECGParser : WGP_ECGParser {
   public GE_ECGParser(ILogger logger) : base(logger) {
   }

   /// <summary>
   /// Builds a new document and leaves rawDoc's fields as they were. A null result means validation
   /// or decoding failed. Exceptions from inside, such as short.Parse on bad text or GetLead's
   /// ArgumentException, are caught below, logged, and also give null.
   /// </summary>
   protected override WME_ECGDoc? OnParseECGRaw(WME_ECGDoc rawDoc) {
      /* RAW Document Analysis */
      try {
         /* Input Document Validation */
         if (rawDoc == null || rawDoc.RawData == null) {
            Logger?.LogError("Invalid Raw document: data is empty");
            return null;
         }

         WME_RawData srcRaw = rawDoc.RawData;
         WME_ECGDoc dstEcgDoc = new WME_ECGDoc();
         dstEcgDoc.DeepCopy(rawDoc);
         // The copy's ECGData is cleared so the leads added below start from empty rather than
         // from whatever rawDoc already held.
         dstEcgDoc.ECGData.Clear();

         /* Create ECG Data */
         dstEcgDoc.ECGData.SamplingRate = srcRaw.SamplingRate;
         // Every decoder cuts its waves to this count through NormalizeWave, and CalculateLeads
         // reads it as the length of the derived leads.
         dstEcgDoc.ECGData.SampleCount = srcRaw.SampleCount;
         dstEcgDoc.ECGData.Amplitude = srcRaw.Amplitude;

         /* Create Filter Data */
         if (srcRaw.Filter != null) {
            // A filter is only created when the source has one.
            dstEcgDoc.ECGData.Filter = new WME_ECGFilter();
            dstEcgDoc.ECGData.Filter.DeepCopy(srcRaw.Filter);
         }

         /* Process Wave By RawType */
         switch (srcRaw.Id) {
            case "GE_BASE64":
               if (ProcessRaw_Base64(srcRaw, dstEcgDoc.ECGData) == false) {
                  return null;
               }
               break;

            case "GE_CSV":
               if (ProcessRaw_CSV(srcRaw, dstEcgDoc.ECGData) == false) {
                  return null;
               }
               break;

            case "GE_SPACE":
               if (ProcessRaw_SPACE(srcRaw, dstEcgDoc.ECGData) == false) {
                  return null;
               }
               break;

            // An unrecognised or missing Id falls back to the Base64 decoder, so it must still
            // have exactly 8 waves.
            default:
               Logger?.LogWarning("Invalid RAW id: {id}", rawDoc.RawData.Id);
               Logger?.LogInformation("Try process [GE_BASE64]");
               if (ProcessRaw_Base64(srcRaw, dstEcgDoc.ECGData) == false) {
                  return null;
               }
               break;
         }

         /* Remove Raw Document */
         dstEcgDoc.RawData = null;

         // RawData was set to null just before this, so the result carries only decoded leads and
         // no source text.
         return dstEcgDoc;
      } catch (Exception ex) {
         Logger?.LogError(ex, "Unhandled exception occurred : {Error}", ex.Message);
         return null;
      }
   }

   /// <summary>
   /// Null or blank names also give Unknown, and every caller treats Unknown as a reason to reject
   /// the whole document.
   /// </summary>
   private static EW_ECGLead ConvertLeadName(string name) {
      if (string.IsNullOrWhiteSpace(name)) {
         return EW_ECGLead.Unknown;
      }

      // Matching ignores case, so "avr" and "aVR" map to the same lead. Leading or trailing
      // whitespace is not trimmed and gives Unknown.
      return name.ToUpper() switch {
         "I" => EW_ECGLead.I,
         "II" => EW_ECGLead.II,
         "III" => EW_ECGLead.III,
         "AVR" => EW_ECGLead.aVR,
         "AVL" => EW_ECGLead.aVL,
         "AVF" => EW_ECGLead.aVF,
         "V1" => EW_ECGLead.V1,
         "V2" => EW_ECGLead.V2,
         "V3" => EW_ECGLead.V3,
         "V4" => EW_ECGLead.V4,
         "V5" => EW_ECGLead.V5,
         "V6" => EW_ECGLead.V6,
         _ => EW_ECGLead.Unknown
      };
   }

   /// <summary>
   /// A wave longer than expected is accepted, and only a missing or shorter one throws. The
   /// exception is not caught here; it reaches the catch in OnParseECGRaw, which returns null.
   /// </summary>
   private static GARTEFEN.WildRose.Medical.Entity.WME_ECGWave GetLead(WME_ECGData ecgData, GARTEFEN.WildRose.WEnum.EW_ECGLead lead, int expectedSampleCount) {
      var leadData = ecgData.GetWave(lead);
      if (leadData == null || leadData.WaveData == null || leadData.WaveData.Length < expectedSampleCount) {
         throw new ArgumentException(string.Format("Invalid lead data for {0}: expected {1} samples.", lead, expectedSampleCount));
      }

      return leadData;
   }

   /// <summary>
   /// Checks that the WME_ECGWave constructor produced an array of exactly the requested length,
   /// because the loops in CalculateLeads index up to that count.
   /// </summary>
   private static GARTEFEN.WildRose.Medical.Entity.WME_ECGWave AllocLead(GARTEFEN.WildRose.WEnum.EW_ECGLead lead, int expectedSampleCount) {
      var wave = new WME_ECGWave(lead, expectedSampleCount);
      if (wave == null || wave.WaveData == null || wave.WaveData.Length != expectedSampleCount) {
         throw new ArgumentException(string.Format("Invalid lead data for {0}: expected {1} samples.", lead, expectedSampleCount));
      }
      return wave;
   }

   private static void CalculateLeads(WME_ECGData ecgData) {
      int sampleCount = ecgData.SampleCount;

      // 필수 유도 리드 가져오기
      var leadI = GetLead(ecgData, EW_ECGLead.I, sampleCount);
      var leadII = GetLead(ecgData, EW_ECGLead.II, sampleCount);

      // 계산된 리드 생성
      var leadIII = AllocLead(EW_ECGLead.III, sampleCount);
      var leadAVR = AllocLead(EW_ECGLead.aVR, sampleCount);
      var leadAVL = AllocLead(EW_ECGLead.aVL, sampleCount);
      var leadAVF = AllocLead(EW_ECGLead.aVF, sampleCount);

      for (int i = 0; i < sampleCount; i++) {
         // Lead III = Lead II - Lead I
         leadIII.WaveData[i] = (short)(leadII.WaveData[i] - leadI.WaveData[i]);
      }
      // This loop must run after the first one, because aVL and aVF read the finished Lead III
      // values. Truncation example: with I=1 and II=2, aVR is -(3)/2, which is -1.
      for (int i = 0; i < sampleCount; i++) {
         // aVR = -(Lead I + Lead II) / 2
         leadAVR.WaveData[i] = (short)(-(leadI.WaveData[i] + leadII.WaveData[i]) / 2);

         // aVL = (Lead I - Lead III) / 2
         leadAVL.WaveData[i] = (short)((leadI.WaveData[i] - leadIII.WaveData[i]) / 2);

         // aVF = (Lead II + Lead III) / 2
         leadAVF.WaveData[i] = (short)((leadII.WaveData[i] + leadIII.WaveData[i]) / 2);
      }

      // 계산된 리드를 ECGData에 추가
      ecgData.Leads.Add(leadIII);
      ecgData.Leads.Add(leadAVR);
      ecgData.Leads.Add(leadAVL);
      ecgData.Leads.Add(leadAVF);
   }

   /// <summary>
   /// A wave shorter than sampleCount fails. A longer one is replaced by a copy of its first
   /// sampleCount values, so 5000 samples with a SampleCount of 2500 keep samples 0 to 2499. A wave
   /// of exactly that length is left untouched.
   /// </summary>
   private static bool NormalizeWave(WME_ECGWave wave, int sampleCount) {
      if (wave == null || wave.WaveData == null || wave.WaveData.Length < sampleCount) {
         return false;
      }

      if (wave.WaveData.Length > sampleCount) {
         short[] normalized = new short[sampleCount];
         Array.Copy(wave.WaveData, normalized, sampleCount);
         wave.WaveData = normalized;
      }

      return true;
   }

   /// <summary>
   /// WaveCount is checked, but the loop goes over the Waves collection itself, and duplicate lead
   /// names are not rejected. The Base64 text is given to the wave through WaveDataBase64, and
   /// NormalizeWave then checks the WaveData length against SampleCount. After all waves are added,
   /// CalculateLeads derives the four limb leads. If it throws, OnParseECGRaw returns null.
   /// </summary>
   private bool ProcessRaw_Base64(WME_RawData srcRaw, WME_ECGData dstEcg) {
      /* Default(Physio Base64) */
      if (srcRaw.WaveCount != 8) {
         Logger?.LogError("Invalid Raw data: must be 8 waves");
         return false;
      }

      /* Process Waves : Physio Base64 */
      foreach (WME_RawWave rawWave in srcRaw.Waves) {
         /* Convert Lead Name */
         EW_ECGLead lead = ConvertLeadName(rawWave.Name);
         if (lead == EW_ECGLead.Unknown) {
            Logger?.LogError("Invalid lead name: {LeadName}", rawWave.Name);
            return false;
         }

         /* Validate Wave Data */
         if (string.IsNullOrEmpty(rawWave.WaveData)) {
            Logger?.LogError("Wave data is empty for lead: {LeadName}", rawWave.Name);
            return false;
         }

         /* Create Wave Data */
         WME_ECGWave ecgWave = new WME_ECGWave() {
            Lead = lead,
            WaveDataBase64 = rawWave.WaveData
         };

         /* Normalize Wave Data */
         if (NormalizeWave(ecgWave, dstEcg.SampleCount) == false) {
            Logger?.LogError("Wave data length mismatch for lead: {LeadName}, expected: {Expected}", rawWave.Name, dstEcg.SampleCount);
            return false;
         }

         /* Add Wave Data */
         dstEcg.Leads.Add(ecgWave);
      }

      /* Calculate Leads */
      CalculateLeads(dstEcg);

      return true;
   }

   /// <summary>
   /// Each wave is a comma-separated list of 16-bit integers. An empty field, as in "1,,2" or a
   /// trailing comma, or a value outside the short range makes short.Parse throw, so OnParseECGRaw
   /// returns null. All 12 leads come from the input, and none are computed.
   /// </summary>
   private bool ProcessRaw_CSV(WME_RawData srcRaw, WME_ECGData dstEcg) {
      /* Physio CSV */
      if (srcRaw.WaveCount != 12) {
         Logger?.LogError("Invalid Raw data: must be 12 waves");
         return false;
      }

      /* Process Waves : Physio CSV */
      foreach (WME_RawWave rawWave in srcRaw.Waves) {
         /* Convert Lead Name */
         EW_ECGLead lead = ConvertLeadName(rawWave.Name);
         if (lead == EW_ECGLead.Unknown) {
            Logger?.LogError("Invalid lead name: {LeadName}", rawWave.Name);
            return false;
         }

         /* Validate Wave Data */
         if (string.IsNullOrEmpty(rawWave.WaveData)) {
            Logger?.LogError("Wave data is empty for lead: {LeadName}", rawWave.Name);
            return false;
         }

         /* Convert CSV to Bytes */
         short[] bytes = rawWave.WaveData.Split(',')
            .Select(x => short.Parse(x))
            .ToArray();

         /* Create Wave Data */
         WME_ECGWave ecgWave = new WME_ECGWave() {
            Lead = lead,
            WaveData = bytes
         };

         /* Normalize Wave Data */
         if (NormalizeWave(ecgWave, dstEcg.SampleCount) == false) {
            Logger?.LogError("Wave data length mismatch for lead: {LeadName}, expected: {Expected}", rawWave.Name, dstEcg.SampleCount);
            return false;
         }

         /* Add Wave Data */
         dstEcg.Leads.Add(ecgWave);
      }

      return true;
   }

   /// <summary>
   /// Only the space character separates values, and runs of spaces are collapsed by
   /// RemoveEmptyEntries, so "12  -5 7" gives 12, -5 and 7. A tab or newline between two numbers
   /// leaves them in one token, which short.Parse rejects.
   /// </summary>
   private bool ProcessRaw_SPACE(WME_RawData srcRaw, WME_ECGData dstEcg) {
      /* Physio SPACE */
      if (srcRaw.WaveCount != 12) {
         Logger?.LogError("Invalid Raw data: must be 12 waves");
         return false;
      }

      /* Process Waves : Physio SPACE */
      foreach (WME_RawWave rawWave in srcRaw.Waves) {
         /* Convert Lead Name */
         EW_ECGLead lead = ConvertLeadName(rawWave.Name);
         if (lead == EW_ECGLead.Unknown) {
            Logger?.LogError("Invalid lead name: {LeadName}", rawWave.Name);
            return false;
         }

         /* Validate Wave Data */
         if (string.IsNullOrEmpty(rawWave.WaveData)) {
            Logger?.LogError("Wave data is empty for lead: {LeadName}", rawWave.Name);
            return false;
         }

         /* Convert SPACE to Bytes */
         short[] bytes = rawWave.WaveData.Split(' ', StringSplitOptions.RemoveEmptyEntries)
            .Select(x => short.Parse(x))
            .ToArray();

         /* Create Wave Data */
         WME_ECGWave ecgWave = new WME_ECGWave() {
            Lead = lead,
            WaveData = bytes
         };

         /* Normalize Wave Data */
         if (NormalizeWave(ecgWave, dstEcg.SampleCount) == false) {
            Logger?.LogError("Wave data length mismatch for lead: {LeadName}, expected: {Expected}", rawWave.Name, dstEcg.SampleCount);
            return false;
         }

         /* Add Wave Data */
         dstEcg.Leads.Add(ecgWave);
      }

      return true;
   }
}
