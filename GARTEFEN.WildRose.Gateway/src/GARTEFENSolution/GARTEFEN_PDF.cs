/*
 * Registers the GARTEFENSolution PDF modality, which supports only the Polling receiver type. For
 * Polling, CreateGateway builds a bundle receiver and sets its basic config to this modality's
 * vendor, model and receiver type. It then offers '*.pdf' as the only file filter and attaches a
 * PDF parser. Any other type returns a failed result with receiver set to null.
 */
using GARTEFEN.WildRose.Gateway.Receiver;
using GARTEFEN.WildRose.Gateway.Modality;
using GARTEFEN.WildRose.Gateway.Parser;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using Microsoft.Extensions.Logging;


namespace GARTEFEN.WildRose.Gateway.GARTEFENSolution
{
    public class GARTEFEN_PDF : WGM_Modality<EW_Model_GARTEFEN>
    {
        public GARTEFEN_PDF() : base(EW_Vendor.GARTEFENSolution, EW_Model_GARTEFEN.PDF, EW_ReceiverType.Polling)
        {
        }

        public override WC_Result CreateGateway(EW_ReceiverType type, ILoggerFactory? loggerFactory, out IWGR_Receiver receiver)
        {
            // Directory Monitoring (Bundle Mode)
            if (type == EW_ReceiverType.Polling)
            {
                var model = (WGR_BundleReceiver)(receiver = new WGR_BundleReceiver(loggerFactory!.CreateLogger($"{Vendor}.{Model}.{type}")));

                model.BasicConfig.Vendor = Vendor;
                model.BasicConfig.Model = Model.ToString();
                model.BasicConfig.ReceiverType = type;
                model.BundlePollingConfig.SetAvailableFilters("*.pdf");

                // The parser logger uses the vendor and 'PDF', for example 'GARTEFENSolution.PDF',
                // without the receiver type.
                var parser = new WGP_PDFParser(loggerFactory.CreateLogger($"{Vendor}.PDF"));
                model.SetParser(parser);

                return WC_Result.Ok();
            }

            receiver = null!;
            return WC_Result.Fail($"Unsupported type: {type}");
        }
    }
}
