/*
 * Builds the input side of a gateway for a GE MAC3500. The constructor declares serial, TCP server
 * and file polling as supported kinds. CreateGateway creates a GE ECG parser that uses the MAC3500
 * XSLT script, then a receiver of the requested kind that feeds that parser. Each call returns a
 * new, independent pair.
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

public class GE_MAC3500 : WGM_Modality<EW_Model_GE>
{
    /// <summary>
    /// The supported kinds are OR-ed together; the switch in CreateGateway handles them one value
    /// at a time.
    /// </summary>
    public GE_MAC3500() : base(EW_Vendor.GE, EW_Model_GE.MAC3500, EW_ReceiverType.RS232 | EW_ReceiverType.TCPServer | EW_ReceiverType.Polling)
    {
    }

    public override WC_Result CreateGateway(EW_ReceiverType type, ILoggerFactory loggerFactory, out IWGR_Receiver receiver)
    {
        // The log category becomes, for example, "GE.MAC3500.RS232", with one category for each
        // receiver kind.
        var logger = loggerFactory.CreateLogger($"{Vendor}.{Model}.{type}");

        // The parser is created before the kind is checked, so it is created even for a kind that
        // then fails. It logs under "GE.ECG" like every GE model.
        var ecgParser = new GE_ECGParser(loggerFactory.CreateLogger($"{Vendor}.ECG"));
        var scriptConfig = ecgParser.ConfigContainer.Get<WGC_ScriptParser>();
        if (scriptConfig != null)
        {
            // The script path is resolved under the product folder. It is set only when the
            // parser's container has script settings.
            scriptConfig.ScriptPath = WIN_Folder.MakeProductPath(@"Script\GE_MAC3500.xslt");
            scriptConfig.ScriptFilter = "*.xslt";
        }
        switch (type)
        {
            case EW_ReceiverType.RS232:
                var serialReceiver = new WGR_SerialReceiver(logger);
                serialReceiver.BasicConfig.Vendor = Vendor;
                serialReceiver.BasicConfig.Model = Model.ToString();
                serialReceiver.BasicConfig.ReceiverType = type;
                // The serial defaults are COM1 and 19200 baud 8N1. They are applied only when an
                // RS232 settings object is found.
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
                // "*.xml" is appended to the polling filters already present.
                fileReceiver.FilePollingConfig.AvailableFilters.Add("*.xml");
                fileReceiver.SetParser(ecgParser);
                receiver = fileReceiver;
                return WC_Result.Ok();
            // A kind that matches none of the cases leaves receiver null and returns a failed
            // result naming the value.
            default:
                receiver = null;
                return WC_Result.Fail($"Unsupported type: {type}");
        }
    }
}
