/*
 * Builds the input side of a gateway for a GE MAC5000. The constructor declares serial, TCP server
 * and file polling as supported kinds. CreateGateway creates a GE ECG parser bound to the MAC5000
 * XSLT script, builds one receiver of the requested kind, attaches the parser and hands the
 * receiver back through the out parameter. A new parser and receiver are made on each call.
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

public class GE_MAC5000 : WGM_Modality<EW_Model_GE>
{
    /// <summary>
    /// The kinds are OR-ed into a set of supported inputs, but CreateGateway resolves just one kind
    /// per call.
    /// </summary>
    public GE_MAC5000() : base(EW_Vendor.GE, EW_Model_GE.MAC5000, EW_ReceiverType.RS232 | EW_ReceiverType.TCPServer | EW_ReceiverType.Polling)
    {
    }

    public override WC_Result CreateGateway(EW_ReceiverType type, ILoggerFactory loggerFactory, out IWGR_Receiver receiver)
    {
        // The category ends in model and input kind, e.g. ".MAC5000.TCPServer", so each kind logs
        // separately.
        var logger = loggerFactory.CreateLogger($"{Vendor}.{Model}.{type}");

        // The parser is created before the switch, so even a rejected kind builds one. All GE
        // models log parsing under the shared "GE.ECG" category.
        var ecgParser = new GE_ECGParser(loggerFactory.CreateLogger($"{Vendor}.ECG"));
        var scriptConfig = ecgParser.ConfigContainer.Get<WGC_ScriptParser>();
        // If the container lacks script settings, the MAC5000 script path and the "*.xslt" filter
        // are never applied.
        if (scriptConfig != null)
        {
            scriptConfig.ScriptPath = WIN_Folder.MakeProductPath(@"Script\GE_MAC5000.xslt");
            scriptConfig.ScriptFilter = "*.xslt";
        }
        switch (type)
        {
            case EW_ReceiverType.RS232:
                var serialReceiver = new WGR_SerialReceiver(logger);
                serialReceiver.BasicConfig.Vendor = Vendor;
                serialReceiver.BasicConfig.Model = Model.ToString();
                serialReceiver.BasicConfig.ReceiverType = type;
                // The settings are COM1 at 19200 baud with 8N1 framing. They are written only when
                // the receiver's container has RS232 settings.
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
                // The TCP receiver is tagged and given the parser; its listen settings are left as
                // the receiver starts them.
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
                // "*.xml" is added on top of whatever polling filters are already listed.
                fileReceiver.FilePollingConfig.AvailableFilters.Add("*.xml");
                fileReceiver.SetParser(ecgParser);
                receiver = fileReceiver;
                return WC_Result.Ok();
            // Every kind outside the three cases sets receiver to null and returns a failed result
            // that names the value, so callers must check the result first.
            default:
                receiver = null;
                return WC_Result.Fail($"Unsupported type: {type}");
        }
    }
}
