/*
 * Builds the input side of a gateway for a GE CAM14. The constructor declares serial, TCP server
 * and file polling as supported kinds. CreateGateway makes one receiver of the requested kind and
 * hands it a GE ECG parser that points at the CAM14 XSLT script. Every call creates a new parser
 * and receiver, and the class keeps neither.
 */
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.MIBEMEX.GE.Module;
using GARTEFEN.WildRose.Gateway.Modality;
using GARTEFEN.WildRose.Gateway.Receiver;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.Windows.Utility;
using Microsoft.Extensions.Logging;
using System.IO.Ports;
namespace GARTEFEN.WildRose.Gateway.MIBEMEX.GE;

public class GE_CAM14 : WGM_Modality<EW_Model_GE>
{
    /// <summary>
    /// The three kinds are OR-ed into one supported set, but CreateGateway below matches only one
    /// kind per call.
    /// </summary>
    public GE_CAM14() : base(EW_Vendor.GE, EW_Model_GE.CAM14, EW_ReceiverType.RS232 | EW_ReceiverType.TCPServer | EW_ReceiverType.Polling)
    {
    }

    public override WC_Result CreateGateway(EW_ReceiverType type, ILoggerFactory loggerFactory, out IWGR_Receiver receiver)
    {
        var logger = loggerFactory.CreateLogger($"{Vendor}.{Model}.{type}");

        // The parser is built before the switch, so it is created even when the kind is then
        // rejected. Its log category leaves out the model, so every GE model logs parsing under
        // "GE.ECG".
        var ecgParser = new GE_ECGParser(loggerFactory.CreateLogger($"{Vendor}.ECG"));
        var scriptConfig = ecgParser.ConfigContainer.Get<WGC_ScriptParser>();
        // If the parser's container has no script settings, the path stays unset and no CAM14
        // script is applied.
        if (scriptConfig != null)
        {
            scriptConfig.ScriptPath = WIN_Folder.MakeProductPath(@"Script\GE_CAM14.xslt");
            scriptConfig.ScriptFilter = "*.xslt";
        }
        switch (type)
        {
            case EW_ReceiverType.RS232:
                var serialReceiver = new WGR_SerialReceiver(logger);
                serialReceiver.BasicConfig.Vendor = Vendor;
                serialReceiver.BasicConfig.Model = Model.ToString();
                serialReceiver.BasicConfig.ReceiverType = type;
                // Defaults are COM1 at 19200 baud, 8 data bits, no parity and one stop bit (8N1).
                // They are skipped when the container has no RS232 settings.
                var rs232Config = serialReceiver.ConfigContainer.Get<WGC_RS232>();
                if (rs232Config != null)
                {
                    rs232Config.ComPort = 1;
                    rs232Config.BaudRate = 19200;
                    rs232Config.DataBits = 8;
                    rs232Config.StopBits = StopBits.One;
                    rs232Config.Parity = Parity.None;
                }
                serialReceiver.SetParser(ecgParser);
                receiver = serialReceiver;
                return WC_Result.Ok();
            case EW_ReceiverType.TCPServer:
                // No listen settings are set here, so this receiver keeps whatever values it
                // starts with.
                var tcpReceiver = new WGR_TcpServerReceiver(logger);
                tcpReceiver.BasicConfig.Vendor = Vendor;
                tcpReceiver.BasicConfig.Model = Model.ToString();
                tcpReceiver.BasicConfig.ReceiverType = type;
                tcpReceiver.SetParser(ecgParser);
                receiver = tcpReceiver;
                return WC_Result.Ok();
            case EW_ReceiverType.Polling:
                var fileReceiver = new WGR_FileReceiver(logger);
                fileReceiver.BasicConfig.Vendor = Vendor;
                fileReceiver.BasicConfig.Model = Model.ToString();
                fileReceiver.BasicConfig.ReceiverType = type;
                // "*.xml" is added to the existing filter list rather than replacing it.
                fileReceiver.FilePollingConfig.AvailableFilters.Add("*.xml");
                fileReceiver.SetParser(ecgParser);
                receiver = fileReceiver;
                return WC_Result.Ok();
            // A kind that matches no case ends here with receiver set to null and a failed result
            // reading "Unsupported type: " plus the value.
            default:
                receiver = null;
                return WC_Result.Fail($"Unsupported type: {type}");
        }
    }
}
