/*
 * Describes the Philips TC30 model, declares which receiver types it accepts and builds a receiver
 * for one of them. CreateGateway first builds a new Philips_ECGParser and points its script
 * settings at the TC30 XSLT file. It then creates the receiver for the requested type, records the
 * vendor, model and type in the receiver's BasicConfig, adds any transport defaults and attaches
 * the parser. A type with no matching case fails and leaves the receiver null.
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
    public class Philips_TC30 : WGM_Modality<EW_Model_Philips>
    {
        /// <summary>
        /// The four flags are combined with bitwise OR. CreateGateway has one case for each of
        /// them, so a flag added here with no matching case ends in the failure branch.
        /// </summary>
        public Philips_TC30() : base(EW_Vendor.Philips,
            EW_Model_Philips.TC30,
            EW_ReceiverType.RS232 | EW_ReceiverType.Polling | EW_ReceiverType.TCPServer | EW_ReceiverType.Http)
        {
        }

        public override WC_Result CreateGateway(EW_ReceiverType type, ILoggerFactory loggerFactory, out IWGR_Receiver? receiver)
        {
            // The logger category joins the vendor, the model and the receiver type with dots, so
            // each receiver type logs under its own name.
            var logger = loggerFactory.CreateLogger($"{Vendor}.{Model}.{type}");
            // A new parser is built on every call, so no two receivers share one. The parser's log
            // category is the same for every Philips model.
            var parser = new Philips_ECGParser(loggerFactory.CreateLogger($"{Vendor}.ECG"));
            var scriptConfig = parser.ConfigContainer.Get<WGC_ScriptParser>();
            // Get can return null. In that case the parser keeps whatever script path it had, and
            // no path is set here.
            if (scriptConfig != null)
            {
                // This is the only model-specific setting in the method; the TC35 class differs
                // from this one only in the model value and this file name.
                scriptConfig.ScriptPath = WIN_Folder.MakeProductPath("Script\\Philips_TC30.xslt");
                scriptConfig.ScriptFilter = "*.xslt";
            }

            // The switch compares exact values. A combined flag value such as RS232 | Http matches
            // no case and goes to the default branch.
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
                            // The serial defaults are COM port 1 at 19200 baud with 8 data bits,
                            // no parity and one stop bit. If the container has no WGC_RS232 entry,
                            // these defaults are skipped.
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
                // The TCP server receiver gets only its identity and the parser here; no port or
                // address is set in this method.
                case EW_ReceiverType.TCPServer:
                    {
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
                        // The polling receiver gets "*.xml" added to its filter list, so the
                        // receiver is offered XML files for this parser.
                        fileReceiver.FilePollingConfig.AvailableFilters.Add("*.xml");
                        fileReceiver.SetParser(parser);
                        receiver = fileReceiver;
                        return WC_Result.Ok();
                    }
                case EW_ReceiverType.Http:
                    {
                        // The Module prefix names the Philips HTTP receiver class explicitly
                        // instead of relying on the using directives.
                        var httpReceiver = new Module.Philips_HttpReceiver(logger);
                        httpReceiver.BasicConfig.Vendor = Vendor;
                        httpReceiver.BasicConfig.Model = Model.ToString();
                        httpReceiver.BasicConfig.ReceiverType = type;
                        httpReceiver.SetParser(parser);
                        receiver = httpReceiver;
                        return WC_Result.Ok();
                    }
                // The out parameter must be assigned on every path, so it is set to null before
                // the failure result is returned.
                default:
                    receiver = null;
                    return WC_Result.Fail($"Unsupported type: {type}");
            }
        }
    }
}
