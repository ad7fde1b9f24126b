/*
 * Describes one registered model for the factory. The factory reads ModelName, Description and
 * CreateModality by reflection, so renaming them breaks lookups. The vendor info class pairs a
 * vendor with such entries.
 */
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;

namespace GARTEFEN.WildRose.Gateway.Modality
{
    public class WGM_ModalityInfo<TModel> where TModel : Enum
    {
        public WGM_ModalityInfo(TModel model, Func<IWGM_Modality> createModality)
        {
            Model = model;
            // The name is the enum member's name, the same text the modalities stamp into
            // WGC_Basic.Model, so LoadGateway finds the model it created.
            ModelName = model.ToString();
            // When GetDescription gives null, the enum name doubles as the display text.
            Description = model.GetDescription() ?? ModelName;
            CreateModality = createModality;
        }

        public TModel Model { get; }
        public string ModelName { get; }
        public string Description { get; }
        public Func<IWGM_Modality> CreateModality { get; set; }
    }

    public class WGM_VendorInfo<TModel> where TModel : Enum
    {
        public EW_Vendor Vendor { get; }
        public List<WGM_ModalityInfo<TModel>> Models { get; }

        public WGM_VendorInfo(EW_Vendor vendor, List<WGM_ModalityInfo<TModel>> models)
        {
            Vendor = vendor;
            Models = models;
        }
        public List<TModel> GetModelList()
        {
            // Returns the model values as a new list, in list order.
            return [.. Models.Select(m => m.Model)];
        }
    }
}
