using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.UI.Config;

namespace GARTEFEN.WildRose.Gateway.UI
{
    /// <summary>
    /// The settings panel and menu title for each config section that has one.
    /// </summary>
    public static class WGU_SettingUIFactory
    {
        /// <summary>
        /// The panel editing config, or null (and an empty title) for a section with no panel.
        /// </summary>
        public static UserControl? Create(IWG_ConfigBase config, out string menuTitle)
        {
            (UserControl? ui, menuTitle) = config switch
            {
                WGC_Basic c => ((UserControl)new CFG_Basic(c), "BASIC"),
                WGC_DICOM c => (new CFG_DICOM(c), "DICOM"),
                WGC_ECG c => (new CFG_ECG(c), "ECG"),
                WGC_Image c => (new CFG_Image(c), "IMAGE"),
                WGC_Meta c => (new CFG_Meta(c), "META"),
                WGC_MetaPolling c => (new CFG_MetaPolling(c), "POLLING"),
                WGC_NameParser c => (new CFG_NameParser(c), "NAME"),
                WGC_TextParser c => (new CFG_TextParser(c), "TEXT"),
                WGC_ScriptParser c => (new CFG_ScriptParser(c), "SCRIPT"),
                WGC_Output c => (new CFG_Output(c), "OUTPUT"),
                WGC_RS232 c => (new CFG_RS232(c), "RS232"),
                WGC_TcpClient c => (new CFG_TcpClient(c), "TCP"),
                WGC_TcpServer c => (new CFG_TcpServer(c), "TCP"),
                _ => ((UserControl?)null, string.Empty),
            };
            return ui;
        }
    }
}
