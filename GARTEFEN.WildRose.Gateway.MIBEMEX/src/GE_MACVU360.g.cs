using Microsoft.Extensions.Logging;
using System.IO.Ports;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.Model;
using GARTEFEN.WildRose.Gateway.Modality;
using GARTEFEN.WildRose.Gateway.Parser;
using GARTEFEN.WildRose.Gateway.Receiver;
using GARTEFEN.WildRose.Windows.Utility;
using GARTEFEN.WildRose.Gateway.MIBEMEX.GE.Module;

namespace GARTEFEN.WildRose.Gateway.MIBEMEX.GE
{
    public class GE_MACVU360 : WGM_Modality<EW_Model_GE>
    {
        public GE_MACVU360() : base(EW_Vendor.GE, EW_Model_GE.MACVU360, EW_ReceiverType.RS232 | EW_ReceiverType.TCPServer | EW_ReceiverType.Polling)
        {
        }

        public override WC_Result CreateGateway(EW_ReceiverType type, ILoggerFactory loggerFactory, out IWGR_Receiver receiver)
        {
            var logger = loggerFactory.CreateLogger($"{Vendor}.{Model}.{type}");
            var parser = new GE_ECGParser(loggerFactory.CreateLogger($"{Vendor}.ECG"));
            var scriptConfig = parser.ConfigContainer.Get<WGC_ScriptParser>();
            if (scriptConfig != null)
            {
                scriptConfig.ScriptPath = WIN_Folder.MakeProductPath("GE_MAC5500\\GE_MACVU360.xslt");
                scriptConfig.ScriptFilter = "*.xslt";
            }

            switch (type)
            {
                case EW_ReceiverType.RS232:
                    {
                        var r = new WGR_SerialReceiver(logger);
                        r.BasicConfig.Vendor = Vendor;
                        r.BasicConfig.Model = Model.ToString();
                        r.BasicConfig.ReceiverType = type;

                        var rs = r.ConfigContainer.Get<WGC_RS232>();
                        if (rs != null)
                        {
                            rs.ComPort = 1;
                            rs.BaudRate = 19200;
                            rs.DataBits = 8;
                            rs.StopBits = StopBits.One;
                            rs.Parity = Parity.None;
                        }
                        r.SetParser(parser);
                        receiver = r;
                        return WC_Result.Ok();
                    }
                case EW_ReceiverType.TCPServer:
                    {
                        var r = new WGR_TcpServerReceiver(logger);
                        r.BasicConfig.Vendor = Vendor;
                        r.BasicConfig.Model = Model.ToString();
                        r.BasicConfig.ReceiverType = type;
                        r.SetParser(parser);
                        receiver = r;
                        return WC_Result.Ok();
                    }
                case EW_ReceiverType.Polling:
                    {
                        var r = new WGR_FileReceiver(logger);
                        r.BasicConfig.Vendor = Vendor;
                        r.BasicConfig.Model = Model.ToString();
                        r.BasicConfig.ReceiverType = type;

                        r.FilePollingConfig.AvailableFilters.Add("*.xml");
                        r.SetParser(parser);
                        receiver = r;
                        return WC_Result.Ok();
                    }
            }
            receiver = null;
            return WC_Result.Fail($"Unsupported type: {type}");
        }
    }
}
