/*
 * Holds fixed metadata codes for prescription, department, room, performer and device, plus a
 * KeepOriginal flag, all stored under one "Meta" element. ReadFromXml, WriteToXml and DeepCopy
 * each cover the same six settings. EnsureConfig does no checking, so any string, including an
 * empty one, is kept.
 */
using GARTEFEN.WildRose.WExtension;
using System.Xml;

namespace GARTEFEN.WildRose.Gateway.Config
{
    public class WGC_Meta : WGC_ConfigBase<WGC_Meta>
    {
        #region WGC_ConfigBase implementation
        public override string UID { get; } = nameof(WGC_Meta);
        public override string ElementName { get; } = "Meta";
        /// <summary>
        /// KeepOriginal is left out. The five codes appear in declared order separated by '|', so a
        /// setup with no codes shows "||||".
        /// </summary>
        public override string Summary => $"{PrescriptionCode}|{PerformedDepartmentCode}|{PerformedRoomCode}|{PerformerId}|{TestDeviceCode}";
        #endregion

        public string PrescriptionCode { get; set; } = "";
        public string PerformedDepartmentCode { get; set; } = "";
        public string PerformedRoomCode { get; set; } = "";
        public string PerformerId { get; set; } = "";
        public string TestDeviceCode { get; set; } = "";
        /// <summary>
        /// This is true both for a new instance and when the attribute is missing on read.
        /// </summary>
        public bool KeepOriginal { get; set; } = true;

        //----------------------------------------------------------
        //== Public Method
        //----------------------------------------------------------
        public override void EnsureConfig(object? refVal = null)
        {
        
        }


        /// <summary>
        /// Every member is a string or a bool, so plain assignment leaves the two instances
        /// independent.
        /// </summary>
        public override void DeepCopy(WGC_Meta source)
        {
            PrescriptionCode = source.PrescriptionCode;
            PerformedDepartmentCode = source.PerformedDepartmentCode;
            PerformedRoomCode = source.PerformedRoomCode;
            PerformerId = source.PerformerId;
            TestDeviceCode = source.TestDeviceCode;
            KeepOriginal = source.KeepOriginal;
        }


        public override void WriteToXml(XmlDocument doc, XmlNode node)
        {
            XmlNode pNode = node.AddChildElement(ElementName);
            // Each code is stored as a "value" attribute tagged by its property name as the third
            // argument, the same tag ReadFromXml looks up.
            pNode.SetAttribute("value", PrescriptionCode, "PrescriptionCode");
            pNode.SetAttribute("value", PerformedDepartmentCode, "PerformedDepartmentCode");
            pNode.SetAttribute("value", PerformedRoomCode, "PerformedRoomCode");
            pNode.SetAttribute("value", PerformerId, "PerformerId");
            pNode.SetAttribute("value", TestDeviceCode, "TestDeviceCode");
            pNode.SetAttributeBool("value", KeepOriginal, "KeepOriginal");
        }

        public override void ReadFromXml(XmlNode node)
        {
            XmlNode? pNode = node.GetChildElement(ElementName);
            // Without a Meta element nothing is overwritten.
            if (pNode != null)
            {
                PrescriptionCode = pNode.GetAttribute("value", "", "PrescriptionCode")!;
                PerformedDepartmentCode = pNode.GetAttribute("value", "", "PerformedDepartmentCode")!;
                PerformedRoomCode = pNode.GetAttribute("value", "", "PerformedRoomCode")!;
                PerformerId = pNode.GetAttribute("value", "", "PerformerId")!;
                TestDeviceCode = pNode.GetAttribute("value", "", "TestDeviceCode")!;
                KeepOriginal = pNode.GetAttributeBool("value", true, "KeepOriginal");
            }
        }
    }
}
