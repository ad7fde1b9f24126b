/*
 * Base for a vendor's device model: it fixes the vendor, the model enum value and the supported
 * receiver types at construction, and subclasses build a receiver for one requested type.
 */
using GARTEFEN.WildRose.Gateway.Receiver;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using Microsoft.Extensions.Logging;

namespace GARTEFEN.WildRose.Gateway.Modality
{
    public abstract class WGM_Modality<TModel> : IWGM_Modality where TModel : Enum
    {
        protected WGM_Modality(EW_Vendor vendor, TModel model, EW_ReceiverType availableTypes)
        {
            Vendor = vendor;
            Model = model;
            AvailableTypes = availableTypes;
        }
        public EW_Vendor Vendor { get; }
        public TModel Model { get; }
        public EW_ReceiverType AvailableTypes { get; }

        public abstract WC_Result CreateGateway(EW_ReceiverType type, ILoggerFactory loggerFactory, out IWGR_Receiver receiver);
    }
}
