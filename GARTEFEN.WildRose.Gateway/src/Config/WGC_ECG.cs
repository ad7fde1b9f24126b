/*
 * Holds the ECG print layout: a built-in design or a custom design file, paper speed, limb and
 * chest gain, and the three rhythm-strip leads. The custom design path takes precedence over the
 * built-in design only while its file exists. Summary shows that file's name, and EnsureConfig
 * clears the path once the file is gone. All settings are saved as 'value' attributes keyed by
 * name, with ECGDesign stored under 'Design'.
 */
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using System.Xml;

namespace GARTEFEN.WildRose.Gateway.Config
{
    public class WGC_ECG : WGC_ConfigBase<WGC_ECG>
    {
        public EW_ECGDesign ECGDesign { get; set; } = EW_ECGDesign.GARTEFEN_3Ch1Rh;
        public string CustomDesign { get; set; } = "";
        public EW_ECGSpeed Speed { get; set; } = EW_ECGSpeed.Speed25;
        public EW_ECGGain LimbGain { get; set; } = EW_ECGGain.Gain10;
        public EW_ECGGain ChestGain { get; set; } = EW_ECGGain.Gain10;

        public EW_ECGLead RhythmCh1 { get; set; } = EW_ECGLead.II;
        public EW_ECGLead RhythmCh2 { get; set; } = EW_ECGLead.aVR;
        public EW_ECGLead RhythmCh3 { get; set; } = EW_ECGLead.V3;

        public override string UID => "WGC_ECG";
        public override string ElementName => "ECG";

        public override string Summary => CustomDesign.FileExists() ? CustomDesign.ExtractFileName(true) : ECGDesign.GetDescription()!;
        public WGC_ECG()
        {
        }

        public override void EnsureConfig(object? refVal = null)
        {
            // After this step, CustomDesign is either empty or a path whose file existed when it
            // was checked.
            if(CustomDesign.FileExists() == false) CustomDesign = "";
        }

        public override void DeepCopy(WGC_ECG source)
        {
            ECGDesign = source.ECGDesign;
            CustomDesign = source.CustomDesign;
            Speed = source.Speed;
            LimbGain = source.LimbGain;
            ChestGain = source.ChestGain;
            RhythmCh1= source.RhythmCh1;
            RhythmCh2= source.RhythmCh2;
            RhythmCh3 = source.RhythmCh3;
        }

        public override void WriteToXml(XmlDocument doc, XmlNode node)
        {
            var root = node.AddChildElement(ElementName)!;
            // Written under 'Design' rather than the property name, and ReadFromXml reads the same
            // key.
            root.SetAttributeEnum("value", ECGDesign, "Design");
            root.SetAttribute("value", CustomDesign, nameof(CustomDesign));
            root.SetAttributeEnum("value", Speed, nameof(Speed));
            root.SetAttributeEnum("value", LimbGain, nameof(LimbGain));
            root.SetAttributeEnum("value", ChestGain, nameof(ChestGain));
            root.SetAttributeEnum("value", RhythmCh1, nameof(RhythmCh1));
            root.SetAttributeEnum("value", RhythmCh2, nameof(RhythmCh2));
            root.SetAttributeEnum("value", RhythmCh3, nameof(RhythmCh3));
        }

        public override void ReadFromXml(XmlNode node)
        {
            // The pattern match both tests for null and names the element. If the 'ECG' element is
            // absent, every property keeps its current value.
            if(node.GetChildElement(ElementName) is XmlNode root)
            {
                // Each read default equals the property initialiser, so a missing attribute gives
                // the same value as a new instance: GARTEFEN_3Ch1Rh, Speed25, Gain10 for both
                // gains, and leads II, aVR and V3.
                ECGDesign = root.GetAttributeEnum("value", EW_ECGDesign.GARTEFEN_3Ch1Rh, "Design");
                CustomDesign = root.GetAttribute("value", "", nameof(CustomDesign));
                Speed = root.GetAttributeEnum("value", EW_ECGSpeed.Speed25, nameof(Speed));
                LimbGain = root.GetAttributeEnum("value", EW_ECGGain.Gain10, nameof(LimbGain));
                ChestGain = root.GetAttributeEnum("value", EW_ECGGain.Gain10, nameof(ChestGain));
                RhythmCh1 = root.GetAttributeEnum("value", EW_ECGLead.II, nameof(RhythmCh1));
                RhythmCh2 = root.GetAttributeEnum("value", EW_ECGLead.aVR, nameof(RhythmCh2));
                RhythmCh3 = root.GetAttributeEnum("value", EW_ECGLead.V3, nameof(RhythmCh3));
            }
        }
    }
}
