/*
 * Holds one raw signal recording (sampling rate, sample count, amplitude, an optional filter and a
 * list of named waves) and moves it to and from XML, or clears or copies it in place. Writing puts
 * the scalar values on attributes of the given node and hands the filter and each wave to
 * WriteObject under the names Filter and Wave. Reading takes them back in the same shape and
 * rebuilds the wave list from scratch.
 */
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;

namespace GARTEFEN.WildRose.Medical.Entity;

public class WME_RawData : IW_XmlReadWrite, IW_ClearAndDeepCopy<WME_RawData>
{
    public string                       Id            { get; set; } = string.Empty;
    public int                          SamplingRate  { get; set; }
    public int                          SampleCount   { get; set; }
    public double                       Amplitude     { get; set; }
    public WME_ECGFilter?               Filter        { get; set; }
    public List<WME_RawWave>            Waves         { get; set; } = new ();
    /// <summary>
    /// Derived from the list on every read, so it is never stored and is not written to XML.
    /// </summary>
    public int                          WaveCount     => this.Waves.Count;

    public void WriteToXml(System.Xml.XmlDocument doc, System.Xml.XmlNode node)
    {
        node.SetAttribute("id", this.Id);
        node.SetAttributeInt("samplingRate", this.SamplingRate);
        node.SetAttributeInt("sampleCount", this.SampleCount);
        node.SetAttributeDouble("amplitude", this.Amplitude);

        node.WriteObject("Filter", this.Filter);

        foreach(var wave in this.Waves)
        {
            // Null entries are skipped, so a list holding nulls reads back shorter than it was
            // written.
            if(wave == null) continue;
            node.WriteObject("Wave", wave);
        }
    }

    public void ReadFromXml(System.Xml.XmlNode node)
    {
        this.Id = node.GetAttribute("id");
        this.SamplingRate = node.GetAttributeInt("samplingRate");
        this.SampleCount = node.GetAttributeInt("sampleCount");
        this.Amplitude = node.GetAttributeDouble("amplitude");

        // Emptied before reading so that the waves found in the node replace any existing ones
        // instead of being appended to them.
        this.Waves.Clear();

        this.Filter = node.ReadObjectNullable<WME_ECGFilter>("Filter");

        var nodeList = node.GetChildElementList("Wave");
        if (nodeList != null)
        {
            foreach (System.Xml.XmlNode child in nodeList)
            {
                var wave = new WME_RawWave();
                wave.ReadFromXml(child);
                this.Waves.Add(wave);
            }
        }
    }

    public void Clear()
    {
        this.Id                 = string.Empty;
        this.SamplingRate       = 0;
        this.SampleCount        = 0;
        this.Amplitude          = 0;
        this.Filter             = null;

        this.Waves.Clear();
    }

    public void DeepCopy(WME_RawData src)
    {
        this.Id                 = src.Id;
        this.SamplingRate       = src.SamplingRate;
        this.SampleCount        = src.SampleCount;
        this.Amplitude          = src.Amplitude;
        // Unlike the waves, Filter is assigned as is, with no new object built for it.
        this.Filter             = src.Filter;
        
        // A fresh list is made so that adding or removing waves here leaves src.Waves untouched.
        // Each wave is rebuilt from its Name and WaveData.
        this.Waves              = new List<WME_RawWave>();
        foreach(var wave in src.Waves)
        {
            var newWave         = new WME_RawWave 
            { 
                Name            = wave.Name, 
                WaveData        = wave.WaveData 
            };
            this.Waves.Add(newWave);
        }
    }
}
