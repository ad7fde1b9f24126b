/*
 * Describes the Philips TC35 model and builds a receiver for it over serial, TCP server, file
 * polling or HTTP. Each receiver gets a new Philips_ECGParser whose script path points at the TC35
 * XSLT file. Each receiver is also stamped with the vendor, model and receiver type before the
 * parser is attached. A requested type outside these four fails with a null receiver.
 */
using System.IO.Ports;
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.Modality;
using GARTEFEN.WildRose.Gateway.PT001.Philips.Module;
using GARTEFEN.WildRose.Gateway.Receiver;
using GARTEFEN.WildRose.Windows.Utility;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using Microsoft.Extensions.Logging;

namespace GARTEFEN.WildRose.Gateway.PT001.Philips
{
    public class Philips_TC35 : WGM_Modality<EW_Model_Philips>
    {
        /// <summary>
        /// The supported set is the four flags OR-ed together. Each flag needs its own case in
        /// CreateGateway; a flag without one falls into the default branch.
        /// </summary>
        public Philips_TC35() : base(EW_Vendor.Philips,
            EW_Model_Philips.TC35,
            EW_ReceiverType.RS232 | EW_ReceiverType.Polling | EW_ReceiverType.TCPServer | EW_ReceiverType.Http)
        {
        }

        public override WC_Result CreateGateway(EW_ReceiverType type, ILoggerFactory loggerFactory, out IWGR_Receiver? receiver)
        {
            // The log category is built from vendor, model and receiver type, so receivers for the
            // same model can still be told apart in the logs.
            var logger = loggerFactory.CreateLogger($"{Vendor}.{Model}.{type}");
            // The parser is created afresh for each call, and only the receiver created in this
            // call holds it.
            var parser = new Philips_ECGParser(loggerFactory.CreateLogger($"{Vendor}.ECG"));
            var scriptConfig = parser.ConfigContainer.Get<WGC_ScriptParser>();
            // A null result means the parser has no script configuration; in that case no XSLT
            // path is assigned.
            if (scriptConfig != null)
            {
                // This points at the TC35 script file. Apart from the model value, this file name
                // is the only setting in which this class differs from the TC30 class.
                scriptConfig.ScriptPath = WIN_Folder.MakeProductPath("Script\\Philips_TC35.xslt");
                scriptConfig.ScriptFilter = "*.xslt";
            }

            // The case labels match exact enum values, so a value with several flags set matches
            // none of them.
            switch (type)
            {
                case EW_ReceiverType.RS232:
                    {
                        var serialReceiver = new WGR_SerialReceiver(logger);
                        serialReceiver.BasicConfig.Vendor = Vendor;
                        serialReceiver.BasicConfig.Model = Model.ToString();
                        serialReceiver.BasicConfig.ReceiverType = type;
                        var serialConfig = serialReceiver.ConfigContainer.Get<WGC_RS232>();
                        if (serialConfig != null)
                        {
                            // The serial defaults are port 1, 19200 baud, 8 data bits, one stop
                            // bit and no parity. They are written only when the container holds an
                            // RS232 configuration.
                            serialConfig.ComPort = 1;
                            serialConfig.BaudRate = 19200;
                            serialConfig.DataBits = 8;
                            serialConfig.StopBits = StopBits.One;
                            serialConfig.Parity = Parity.None;
                        }

                        serialReceiver.SetParser(parser);
                        receiver = serialReceiver;
                        return WC_Result.Ok();
                    }
                case EW_ReceiverType.TCPServer:
                    {
                        // No network settings are given here; the TCP receiver gets only its
                        // identity fields and the parser.
                        var tcpReceiver = new WGR_TcpServerReceiver(logger);
                        tcpReceiver.BasicConfig.Vendor = Vendor;
                        tcpReceiver.BasicConfig.Model = Model.ToString();
                        tcpReceiver.BasicConfig.ReceiverType = type;
                        tcpReceiver.SetParser(parser);
                        receiver = tcpReceiver;
                        return WC_Result.Ok();
                    }
                case EW_ReceiverType.Polling:
                    {
                        var fileReceiver = new WGR_FileReceiver(logger);
                        fileReceiver.BasicConfig.Vendor = Vendor;
                        fileReceiver.BasicConfig.Model = Model.ToString();
                        fileReceiver.BasicConfig.ReceiverType = type;
                        // "*.xml" is added as an available file filter for the polling receiver.
                        fileReceiver.FilePollingConfig.AvailableFilters.Add("*.xml");
                        fileReceiver.SetParser(parser);
                        receiver = fileReceiver;
                        return WC_Result.Ok();
                    }
                case EW_ReceiverType.Http:
                    {
                        var httpReceiver = new Module.Philips_HttpReceiver(logger);
                        httpReceiver.BasicConfig.Vendor = Vendor;
                        httpReceiver.BasicConfig.Model = Model.ToString();
                        httpReceiver.BasicConfig.ReceiverType = type;
                        httpReceiver.SetParser(parser);
                        receiver = httpReceiver;
                        return WC_Result.Ok();
                    }
                // Any other value, including a combined flag value, assigns null to the out
                // parameter and returns a failure naming the type.
                default:
                    receiver = null;
                    return WC_Result.Fail($"Unsupported type: {type}");
            }
        }
    }
}
