/*
 * Checks that each gateway setting panel shows its config and writes it back through UI2Config.
 * Xml serialises a config under a Root element so that two states can be compared as strings, and
 * Find looks a control up by name anywhere in a panel. The theory runs every config type in
 * Configs through the factory. The second fact changes controls and expects the new values in the
 * config. The last builds a full gateway and checks how its setting dialog's menu scrolls.
 */
using System.IO.Ports;
using System.Xml;
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.Modality;
using GARTEFEN.WildRose.Gateway.UI;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WInterface;
using GARTEFEN.WildRose.Windows.Control;

namespace UI.Tests;

public class GatewayUITests
{
    private static string Xml(IWG_ConfigBase config)
    {
        var doc = new XmlDocument();
        // WriteToXml needs a parent node, so an element is appended first; AppendChild returns
        // that element.
        config.WriteToXml(doc, doc.AppendChild(doc.CreateElement("Root"))!);
        return doc.OuterXml;
    }

    private static T Find<T>(System.Windows.Forms.Control ui, string name) where T : System.Windows.Forms.Control
    {
        // Single throws when the name is absent or used twice, so a renamed control fails the test
        // at once.
        return (T)ui.Controls.Find(name, true).Single();
    }

    /// <summary>
    /// Each config sets some values away from their defaults, so a panel that loses or resets a
    /// field on write-back changes the XML.
    /// </summary>
    public static IEnumerable<object[]> Configs()
    {
        yield return new object[] { new WGC_Basic { Name = "ECG1", OutboundType = EW_OutboundType.CustomFolder, OutboundFolder = "/tmp/out", BackupPeriod = 3 } };
        yield return new object[] { new WGC_DICOM { RemoteAE = "PACS", RemoteHost = "127.0.0.1", RemotePort = 11112, Quality = 60 } };
        yield return new object[] { new WGC_ECG { ECGDesign = EW_ECGDesign.GARTEFEN_6Ch, Speed = EW_ECGSpeed.Speed50, LimbGain = EW_ECGGain.Gain5, ChestGain = EW_ECGGain.Gain20, RhythmCh1 = EW_ECGLead.V5 } };
        yield return new object[] { new WGC_Image { Format = EW_ImageFormat.Bmp, Quality = 55, ResizeWidth = 800 } };
        yield return new object[] { new WGC_Meta { PrescriptionCode = "P1", KeepOriginal = false } };
        yield return new object[] { new WGC_MetaPolling { BundleType = EW_BundleType.Time, IntervalSeconds = 9, UNCPath = "/tmp/in" } };
        yield return new object[] { new WGC_NameParser { Delimiter = "-" } };
        yield return new object[] { new WGC_TextParser() };
        yield return new object[] { new WGC_ScriptParser { ScriptPath = "Script/x.xslt" } };
        yield return new object[] { new WGC_Output { OutputFolder = "/tmp/o", CreatePDF = true, CreateImage = false } };
        yield return new object[] { new WGC_RS232 { ComPort = 3, BaudRate = 9600, Parity = Parity.Even, StopBits = StopBits.Two } };
        yield return new object[] { new WGC_TcpClient { ServerIP = "127.0.0.1", ServerPort = 7000 } };
        yield return new object[] { new WGC_TcpServer { ListenPort = 7001, InactivitySeconds = 8 } };
    }

    [Theory]
    [MemberData(nameof(Configs))]
    public void Panel_ShowsItsConfigAndWritesItBackUnchanged(IWG_ConfigBase config)
    {
        // Writing the panel back with no control touched must leave the XML identical, which holds
        // only if Create copied every value into the controls and UI2Config copies them out
        // unchanged.
        string before = Xml(config);
        // The factory returns a disposable control and a title for the panel, and the test
        // requires both.
        using var ui = WGU_SettingUIFactory.Create(config, out string title);
        Assert.NotNull(ui);
        Assert.NotEmpty(title);
        ((IW_ConfigUI)ui!).UI2Config();
        Assert.Equal(before, Xml(config));
    }

    [Fact]
    public void Panels_WriteBackWhatTheUserChanged()
    {
        var image = new WGC_Image();
        using (var ui = WGU_SettingUIFactory.Create(image, out _)!)
        {
            // SelectData picks the item whose data equals the value; the decimal box's text is
            // what must reach Quality as 42.
            Find<WWC_ComboBox>(ui, "CboFormat").SelectData(EW_ImageFormat.Png);
            Find<WWC_DecimalBox>(ui, "DecQuality").Text = "42";
            ((IW_ConfigUI)ui).UI2Config();
        }
        Assert.Equal((EW_ImageFormat.Png, 42), (image.Format, image.Quality));

        var ecg = new WGC_ECG();
        using (var ui = WGU_SettingUIFactory.Create(ecg, out _)!)
        {
            // Rhythm boxes offer single leads only.
            Assert.Equal(-1, Find<WWC_ComboBox>(ui, "CboRh1").FindData(EW_ECGLead.Unknown));
            // The speed and the second rhythm lead replace their defaults, and the assertion after
            // disposal shows that the config keeps them once the panel is gone.
            Find<WWC_ComboBox>(ui, "CboSpeed").SelectData(EW_ECGSpeed.Speed12d5);
            Find<WWC_ComboBox>(ui, "CboRh2").SelectData(EW_ECGLead.aVF);
            ((IW_ConfigUI)ui).UI2Config();
        }
        Assert.Equal((EW_ECGSpeed.Speed12d5, EW_ECGLead.aVF), (ecg.Speed, ecg.RhythmCh2));

        var rs232 = new WGC_RS232();
        using (var ui = WGU_SettingUIFactory.Create(rs232, out _)!)
        {
            // The baud rate combo holds plain int data, so SelectData takes 115200 directly.
            Find<WWC_ComboBox>(ui, "CboBaudRate").SelectData(115200);
            ((IW_ConfigUI)ui).UI2Config();
        }
        Assert.Equal(115200, rs232.BaudRate);
    }

    [Fact]
    public void SettingDialog_MenuScrollsToTheLastOfEightSections()
    {
        // A Philips TCP gateway has eight sections.
        GARTEFEN.WildRose.Gateway.PT001.PT001.RegisterAll();
        // RegisterAll must run first so that the factory knows this vendor and receiver type.
        Assert.True(WGM_ModalityFactory.CreateGateway(EW_Vendor.Philips, "TC70", EW_ReceiverType.TCPServer, new Microsoft.Extensions.Logging.LoggerFactory(), out var receiver).IsSuccess);
        Assert.Equal(8, receiver!.ConfigContainer.Count);
        // Show creates the window, so the flow panel gets its real size and layout before
        // scrolling.
        using var dialog = new WGU_SettingDialog(receiver.ConfigContainer);
        dialog.Show();

        // Eight 65-px buttons overflow the 465-px menu; scrolled, the last one lies inside it.
        var menu = Find<FlowLayoutPanel>(dialog, "PnMenu");
        // Index 7 is the eighth and last menu button.
        var last = menu.Controls[7];
        menu.ScrollControlIntoView(last);
        // After scrolling, its bottom edge must lie between one button height (65) and the menu's
        // visible height.
        Assert.InRange(last.Bottom, 65, menu.Height);
    }
}
