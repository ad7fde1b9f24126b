/*
 * Builds the input side of a gateway for a GE MAC5. The constructor declares serial, TCP server
 * and file polling as supported kinds. CreateGateway sets up a GE ECG parser with the MAC5 XSLT
 * script, then returns one receiver of the requested kind with that parser attached. Neither
 * object is kept by the class.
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

public class GE_MAC5 : WGM_Modality<EW_Model_GE>
{
    /// <summary>
    /// These flags list what the model supports; CreateGateway still takes a single kind per call.
    /// </summary>
    public GE_MAC5() : base(EW_Vendor.GE, EW_Model_GE.MAC5, EW_ReceiverType.RS232 | EW_ReceiverType.TCPServer | EW_ReceiverType.Polling)
    {
    }

    public override WC_Result CreateGateway(EW_ReceiverType type, ILoggerFactory loggerFactory, out IWGR_Receiver receiver)
    {
        // Each receiver kind logs under its own category, for example "GE.MAC5.Polling".
        var logger = loggerFactory.CreateLogger($"{Vendor}.{Model}.{type}");

        // The parser is built for every call, including one that ends in failure. Its category
        // "GE.ECG" is not model specific.
        var ecgParser = new GE_ECGParser(loggerFactory.CreateLogger($"{Vendor}.ECG"));
        var scriptConfig = ecgParser.ConfigContainer.Get<WGC_ScriptParser>();
        if (scriptConfig != null)
        {
            // The script path and filter are set only if the parser's container has script
            // settings; otherwise the path is left unset.
            scriptConfig.ScriptPath = WIN_Folder.MakeProductPath(@"Script\GE_MAC5.xslt");
            scriptConfig.ScriptFilter = "*.xslt";
        }
        switch (type)
        {
            case EW_ReceiverType.RS232:
                var serialReceiver = new WGR_SerialReceiver(logger);
                serialReceiver.BasicConfig.Vendor = Vendor;
                serialReceiver.BasicConfig.Model = Model.ToString();
                serialReceiver.BasicConfig.ReceiverType = type;
                // The defaults are COM1 at 19200 baud with 8 data bits, no parity and one stop
                // bit. They are skipped if no RS232 settings exist.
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
                // Only the identifying tags and the parser are set on the TCP receiver, so its
                // network settings keep their starting values.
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
                // "*.xml" is added to the existing polling filter list.
                fileReceiver.FilePollingConfig.AvailableFilters.Add("*.xml");
                fileReceiver.SetParser(ecgParser);
                receiver = fileReceiver;
                return WC_Result.Ok();
            // An unmatched kind gives a null receiver and a failed result such as "Unsupported
            // type: " followed by the value.
            default:
                receiver = null;
                return WC_Result.Fail($"Unsupported type: {type}");
        }
    }
}
