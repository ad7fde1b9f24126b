/*
 * Registers the GARTEFENSolution image modality, which supports only the Polling receiver type.
 * For Polling, CreateGateway builds a bundle receiver and stamps its basic config with this
 * modality's vendor, model and receiver type. It then limits the file filters to JPG, PNG and BMP
 * and attaches an image parser. Any other type fails and leaves receiver null.
 */
using GARTEFEN.WildRose.Gateway.Receiver;
using GARTEFEN.WildRose.Gateway.Modality;
using GARTEFEN.WildRose.Gateway.Parser;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using Microsoft.Extensions.Logging;


namespace GARTEFEN.WildRose.Gateway.GARTEFENSolution
{
    public class GARTEFEN_Image : WGM_Modality<EW_Model_GARTEFEN>
    {
        public GARTEFEN_Image() : base(EW_Vendor.GARTEFENSolution, EW_Model_GARTEFEN.Image, EW_ReceiverType.Polling)
        {
        }

        public override WC_Result CreateGateway(EW_ReceiverType type, ILoggerFactory? loggerFactory, out IWGR_Receiver receiver)
        {
            // Directory Monitoring (Bundle Mode)
            if (type == EW_ReceiverType.Polling)
            {
                // The logger category combines vendor, model and type, for example
                // 'GARTEFENSolution.Image.Polling'.
                var model = (WGR_BundleReceiver)(receiver = new WGR_BundleReceiver(loggerFactory!.CreateLogger($"{Vendor}.{Model}.{type}")));

                model.BasicConfig.Vendor = Vendor;
                model.BasicConfig.Model = Model.ToString();
                model.BasicConfig.ReceiverType = type;
                model.BundlePollingConfig.SetAvailableFilters("*.jpg|*.png|*.bmp");

                var parser = new WGP_ImageParser(loggerFactory.CreateLogger($"{Vendor}.Image"));
                model.SetParser(parser);

                return WC_Result.Ok();
            }

            receiver = null!;
            return WC_Result.Fail($"Unsupported type: {type}");
        }
    }
}
