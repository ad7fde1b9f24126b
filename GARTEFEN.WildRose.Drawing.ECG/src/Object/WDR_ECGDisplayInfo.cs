/*
 * Holds the display settings for an ECG trace and saves them as XML attributes: paper speed,
 * separate gains for limb and chest leads, and the three leads picked as rhythm channels.
 * WDR_ObjECGPage reads these values to scale its traces and gain marks.
 */
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;
using System;
using System.Xml;

namespace GARTEFEN.WildRose.Drawing.ECG.Object
{
    public class WDR_ECGDisplayInfo : IW_XmlReadWrite
    {
        public EW_ECGSpeed Speed { get; set; } = EW_ECGSpeed.Speed25;       // 속도 [12.5/25/50 mm/s]
        public EW_ECGGain LimbGain { get; set; } = EW_ECGGain.Gain10;      // 낙차 [2.5/5/10/20 mm/mV] (L1-ALVF)
        public EW_ECGGain ChestGain { get; set; } = EW_ECGGain.Gain20;     // 흉부 [2.5/5/10/20 mm/mV] (V1-6)
        public EW_ECGLead RhythmCh1 { get; set; } = EW_ECGLead.II;      // 2번 리드용 심전도 채널
        public EW_ECGLead RhythmCh2 { get; set; } = EW_ECGLead.V1;      // 7번 리드용 심전도 채널
        public EW_ECGLead RhythmCh3 { get; set; } = EW_ECGLead.V5;      // 11번 리드용 심전도 채널

        #region ========== XML IO ========== 

        /// <summary>
        /// Writes each setting as an attribute of the given node itself rather than a child
        /// element, so a parent can store them beside its own attributes, as WDR_ObjECGPage does.
        /// </summary>
        public void WriteToXml(XmlDocument doc, XmlNode node)
        {
            node.SetAttributeEnum("speed", Speed);
            node.SetAttributeEnum("limbGain", LimbGain);
            node.SetAttributeEnum("chestGain", ChestGain);
            node.SetAttributeEnum("rhythmCh1", RhythmCh1);
            node.SetAttributeEnum("rhythmCh2", RhythmCh2);
            node.SetAttributeEnum("rhythmCh3", RhythmCh3);
        }

        /// <summary>
        /// Each absent attribute falls back to the same value as the property initializer, so
        /// reading an empty node restores the defaults.
        /// </summary>
        public void ReadFromXml(XmlNode node)
        {
            Speed = node.GetAttributeEnum("speed", EW_ECGSpeed.Speed25);
            LimbGain = node.GetAttributeEnum("limbGain", EW_ECGGain.Gain10);
            ChestGain = node.GetAttributeEnum("chestGain", EW_ECGGain.Gain20);
            RhythmCh1 = node.GetAttributeEnum("rhythmCh1", EW_ECGLead.II);
            RhythmCh2 = node.GetAttributeEnum("rhythmCh2", EW_ECGLead.V1);
            RhythmCh3 = node.GetAttributeEnum("rhythmCh3", EW_ECGLead.V5);
        }
        #endregion
    }
}
