/*
 * Holds one ECG recording: its sampling rate, sample count, amplitude, optional filter settings
 * and a list of per-lead waveforms. It maps these to and from an XML element. The three scalars
 * are attributes, and the filter and each lead are child elements. ReadFromXml empties the lead
 * list before filling it from the Wave children, so reading into a reused instance does not add to
 * old leads. DeepCopy builds a new lead list and clones each sample array, so the copy and the
 * source never share waveform buffers.
 */
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace GARTEFEN.WildRose.Medical.Entity
{
    // 
    // <ECG samplingRate="500" sampleCount="5000" amplitude="0.0095">
    //  <Filter highPass="" lowPass="" ac="" muscle="" baseLine=""/>
    //   <Wave lead="..." .../>
    //   <Wave lead="..." .../>
    // </ECG>
    // 
    public class WME_ECGData : IW_XmlReadWrite, IW_ClearAndDeepCopy<WME_ECGData>
    {
        public int SamplingRate { get; set; }
        public int SampleCount { get; set; }
        public double Amplitude { get; set; } = 0;
        public WME_ECGFilter? Filter { get; set; }

        // 유도별 파형 목록 (리드 순서대로)
        public List<WME_ECGWave> Leads { get; set; } = new List<WME_ECGWave>();

        public double DurationSec
        {
            // Duration is sample count divided by rate; for example, 5000 samples at 500 gives
            // 10.0 seconds. A zero or negative rate returns 0 instead of dividing by zero.
            get { return (SamplingRate > 0) ? (double)SampleCount / SamplingRate : 0; }
        }

        public int LeadCount => Leads.Count;

        public void WriteToXml(XmlDocument doc, XmlNode node)
        {
            node.SetAttributeInt("samplingRate", SamplingRate);
            node.SetAttributeInt("sampleCount", SampleCount);
            node.SetAttributeDouble("amplitude", Amplitude);
            node.WriteObject("Filter", Filter);

            foreach (WME_ECGWave t in Leads)
            {
                // Null entries in Leads are skipped, so fewer Wave elements than LeadCount can be
                // written.
                if (t != null)
                    node.WriteObject("Wave", t);
            }
        }

        public void ReadFromXml(XmlNode node)
        {
            SamplingRate = node.GetAttributeInt("samplingRate");
            SampleCount = node.GetAttributeInt("sampleCount");
            Amplitude = node.GetAttributeDouble("amplitude");
            
            // Leads are cleared before any Wave is read, so a node with no Wave children leaves
            // the list empty.
            Leads.Clear();

            Filter = node.ReadObjectNullable<WME_ECGFilter>("Filter");

            XmlNodeList? tmpNode = node.GetChildElementList("Wave");

            if (tmpNode != null)
            {
                foreach (XmlNode t in tmpNode)
                {
                    WME_ECGWave wave = new WME_ECGWave();
                    wave.ReadFromXml(t);
                    Leads.Add(wave);
                }
            }
        }

        public void Clear()
        {
            SamplingRate = 0;
            SampleCount = 0;
            Amplitude = 0;

            // The existing filter object is kept with its values reset, where DeepCopy from a
            // source without a filter sets Filter to null.
            Filter?.Clear();
            Leads.Clear();
        }

        public void DeepCopy(WME_ECGData src)
        {
            SamplingRate = src.SamplingRate;
            SampleCount = src.SampleCount;
            Amplitude = src.Amplitude;

            if (src.Filter != null)
            {
                // An existing filter instance is reused and overwritten; a new one is created only
                // when none exists yet.
                Filter ??= new WME_ECGFilter();
                Filter.DeepCopy(src.Filter);
            }
            else
            {
                Filter = null;
            }

            // A new list replaces the old one rather than clearing it, so a list reference
            // obtained earlier from Leads is left unchanged.
            Leads = new List<WME_ECGWave>();

            foreach (WME_ECGWave t in src.Leads)
            {
                // Only Lead and WaveData are set on each copied wave. The short[] clone gives an
                // independent array because its elements are value types.
                WME_ECGWave ecgWave = new WME_ECGWave
                {
                    Lead = t.Lead,
                    WaveData = (t.WaveData != null) ? (short[])t.WaveData.Clone() : null
                };

                Leads.Add(ecgWave);
            }
        }

        public WME_ECGWave? GetWave(EW_ECGLead lead)
        {
            // Returns the first wave whose lead matches, or null; a later wave with the same lead
            // is never returned here.
            return Leads.FirstOrDefault(w => w.Lead == lead);
        }
    }
}
