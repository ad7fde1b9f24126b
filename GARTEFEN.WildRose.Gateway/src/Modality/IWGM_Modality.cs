/*
 * Contract for a vendor's modality: it states which receiver types it offers and creates a
 * receiver for a chosen type, reporting the outcome as WC_Result.
 */
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using Microsoft.Extensions.Logging;

namespace GARTEFEN.WildRose.Gateway.Modality;

public interface IWGM_Modality
{
    EW_Vendor Vendor { get; }
    EW_ReceiverType AvailableTypes { get; }

    WC_Result CreateGateway(EW_ReceiverType type, ILoggerFactory loggerFactory, out Receiver.IWGR_Receiver receiver);
}
