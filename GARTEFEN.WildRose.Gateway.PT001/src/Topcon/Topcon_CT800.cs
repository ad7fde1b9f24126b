/*
 * Describes the Topcon CT800 model, which accepts only a serial or TCP server connection.
 * CreateGateway builds a new Topcon_CT800Parser and creates the receiver for the requested type.
 * It stamps the vendor, model and type into the receiver's BasicConfig, sets serial defaults where
 * they apply, and attaches the parser. Any other type fails with a null receiver.
 */
using System.IO.Ports;
using Microsoft.Extensions.Logging;

using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.Modality;
using GARTEFEN.WildRose.Gateway.PT001.Topcon.Module;
using GARTEFEN.WildRose.Gateway.Receiver;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;

namespace GARTEFEN.WildRose.Gateway.PT001.Topcon
{
    public class Topcon_CT800 : WGM_Modality<EW_Model_Topcon>
    {
        /// <summary>
        /// Only RS232 and TCPServer are declared. The method below has a case for each of them, and
        /// only for them.
        /// </summary>
        public Topcon_CT800() : base(EW_Vendor.Topcon,
        EW_Model_Topcon.CT800,
        EW_ReceiverType.RS232 | EW_ReceiverType.TCPServer)
        {
        }

        public override WC_Result CreateGateway(EW_ReceiverType type, ILoggerFactory loggerFactory, out IWGR_Receiver? receiver)
        {
            var logger = loggerFactory.CreateLogger($"{Vendor}.{Model}.{type}");
            // The raw-line parser is used here instead of a script parser, so no XSLT path is set.
            // It is built anew on each call and logs under the vendor's RAW category.
            var parser = new Topcon_CT800Parser(loggerFactory.CreateLogger($"{Vendor}.RAW"));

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
                            // The serial defaults are COM port 1, 19200 baud, 8 data bits, one
                            // stop bit and no parity. They are applied only if the container
                            // provides an RS232 configuration.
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
                        // The TCP server receiver gets only its identity fields and the parser in
                        // this method.
                        var tcpReceiver = new WGR_TcpServerReceiver(logger);
                        tcpReceiver.BasicConfig.Vendor = Vendor;
                        tcpReceiver.BasicConfig.Model = Model.ToString();
                        tcpReceiver.BasicConfig.ReceiverType = type;
                        tcpReceiver.SetParser(parser);
                        receiver = tcpReceiver;
                        return WC_Result.Ok();
                    }
                // Polling, Http and any combined flag value all land here, with a null receiver
                // and a failure result.
                default:
                    receiver = null;
                    return WC_Result.Fail($"Unsupported type: {type}");
            }
        }
    }
}
