using GARTEFEN.WildRose.Gateway.AE001.COSMED.Module;
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.Model;
using GARTEFEN.WildRose.Gateway.Modality;
using GARTEFEN.WildRose.Gateway.Receiver;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using Microsoft.Extensions.Logging;
using GARTEFEN.WildRose.Windows.Utility;

namespace GARTEFEN.WildRose.Gateway.AE001.COSMED
{
    /// <summary>
    /// Quark CPET modality that only supports the Meta receiver type; any other type yields a
    /// failed result.
    /// </summary>
    public class COSMED_QuarkCPET : WGM_Modality<WEnum.EW_Model_COSMED>
    {
        public COSMED_QuarkCPET() : base(WEnum.EW_Vendor.COSMED, WEnum.EW_Model_COSMED.QuarkCPET, WEnum.EW_ReceiverType.Polling)
        { }

        /// <summary>
        /// This abstract method must be implemented by derived modality classes.
        /// The implementation defines which type(s) of receiver to create based on the input flag.
        /// </summary>
        /// <param name="type">The type of receiver to create.</param>
        /// <param name="loggerFactory">Logger factory used to instantiate a logger for the receiver.</param>
        /// <param name="receiver">Output parameter that returns the created receiver instance.</param>
        /// <returns>
        /// Returns <see cref="WC_Result.Ok()"/> if the receiver was created successfully;
        /// otherwise returns <see cref="WC_Result.Fail(string)"/> with appropriate error message.
        /// </returns>
        public override WC_Result CreateGateway(WEnum.EW_ReceiverType type, ILoggerFactory loggerFactory, out IWGR_Receiver receiver)
        {
            if (type == WEnum.EW_ReceiverType.Polling)
            {
                // The logger category is "Vendor.Model.Type", so each receiver logs under its own
                // name.
                var targetReceiver = new WGR_MetaReceiver(loggerFactory.CreateLogger($"{this.Vendor}.{this.Model}.{type}"));
                targetReceiver.BasicConfig.Vendor = this.Vendor;
                targetReceiver.BasicConfig.Model = this.Model.ToString();
                targetReceiver.BasicConfig.ReceiverType = type;
                // Images are picked up by extension, and the XML beside them is matched as
                // metadata.
                targetReceiver.MetaPollingConfig.SetAvailableFilters("*.jpg|*.png|*.bmp");
                targetReceiver.MetaPollingConfig.SetAvailableMetaFilters("*.xml");
                var targetParser = new COSMED_QuarkCPETParser(loggerFactory.CreateLogger($"{this.Vendor}.{this.Model}.Parser"));
                // The script settings are set only if the parser's container holds a script parser
                // entry; otherwise the parser runs without them and later logs that the script is
                // missing.
                var container = targetParser.ConfigContainer.Get<WGC_ScriptParser>();
                if (container != null)
                {
                    // The script path is resolved under the product folder, so the XSLT must ship
                    // with the product.
                    container.ScriptPath = WIN_Folder.MakeProductPath(@"Script\COSMED_QuarkCPET.xslt");
                    container.ScriptFilter = "*.xslt";
                }
                targetReceiver.SetParser(targetParser);
                receiver = targetReceiver;
                return WC_Result.Ok();
            }
            else
            {
                // Receiver is null whenever the result is a failure, so callers must check the
                // result first.
                receiver = null;
                return WC_Result.Fail($"Unsupported type: {type}");
            }
        }
     }
}
