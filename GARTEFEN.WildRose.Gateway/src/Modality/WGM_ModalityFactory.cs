/*
 * Keeps a static registry of device models per vendor and turns a vendor plus model name into a
 * modality, then into a receiver. Each vendor's typed list is stored as a plain object, and
 * lookups walk it as IEnumerable<object> and read ModelName, Description and CreateModality by
 * reflection, so one lookup path serves any model enum. CreateGateway builds a new receiver and
 * has it fill its config. LoadGateway reads vendor, model and type from a saved XML file, builds
 * the same receiver and opens that file into it. Every lookup calls the registered delegate again,
 * so each call gets a new modality.
 */
using GARTEFEN.WildRose.Gateway.Receiver;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using Microsoft.Extensions.Logging;
using System.Reflection;
using System.Xml;

namespace GARTEFEN.WildRose.Gateway.Modality
{
    public static class WGM_ModalityFactory
    {
        /// <summary>
        /// Runs once, before any member is used; the Models initializer runs before this body, so
        /// the dictionary exists when RegisterAll runs.
        /// </summary>
        static WGM_ModalityFactory()
        {
            GARTEFENSolution.GARTEFENSolution.RegisterAll();
        }

        // model registration
        public static readonly Dictionary<EW_Vendor, object> Models = [];

        /// <summary>
        /// A vendor's list is typed by TModel. If the vendor has no list yet, or its list holds
        /// another enum type, a new empty list takes its place. A model that is already present is
        /// ignored, so the first delegate registered for it is kept.
        /// </summary>
        public static void RegisterModel<TModel>(EW_Vendor vendor, TModel model, Func<IWGM_Modality> createFunc) where TModel : Enum
        {
            if (!Models.TryGetValue(vendor, out object? value) || value is not List<WGM_ModalityInfo<TModel>> list)
            {
                list = [];
                Models[vendor] = list;
            }

            if (!list.Any(x => EqualityComparer<TModel>.Default.Equals(x.Model, model)))
            {
                list.Add(new WGM_ModalityInfo<TModel>(model, createFunc));
            }
        }

        public static List<EW_Vendor> GetVendorList()
        {
            return [.. Models.Keys];
        }

        public static List<(string Name, string Desc)> GetModelList(EW_Vendor vendor)
        {
            List<(string, string)> result = [];

            if (!Models.TryGetValue(vendor, out object? enumerable))
                return result;

            // A List<WGM_ModalityInfo<T>> passes as IEnumerable<object> through covariance because
            // its element type is a class, so this check succeeds for any registered list.
            if (enumerable is IEnumerable<object> objects)
            {
                foreach (object obj in objects)
                {
                    Type modelType = obj.GetType();
                    PropertyInfo? nameProp = modelType.GetProperty("ModelName");
                    PropertyInfo? descProp = modelType.GetProperty("Description");

                    string? name = nameProp?.GetValue(obj) as string;
                    if (name != null)
                    {
                        // Entries without a string ModelName are skipped, and a missing or null
                        // Description falls back to the name.
                        string? desc = descProp?.GetValue(obj) as string ?? name;
                        result.Add((name, desc));
                    }
                }
            }

            return result;
        }

        public static EW_ReceiverType GetAvailableTypeFull(EW_Vendor vendor, string modelName)
        {
            IWGM_Modality? modality;
            // Builds a throwaway modality only to read its flags; any lookup failure gives None.
            var _ = CreateModality(vendor, modelName, out modality);

            if (modality == null)
            {
                return EW_ReceiverType.None;
            }

            return modality.AvailableTypes;
        }
        public static List<EW_ReceiverType> GetAvailableTypes(EW_Vendor vendor, string modelName)
        {
            WC_Result res = CreateModality(vendor, modelName, out IWGM_Modality? modality);

            if (res.IsFailed || modality == null)
            {
                return [];
            }

            // Splits the flag set into the enum members whose bits are all set. None is left out
            // because HasFlag(None) is true for every value. If AvailableTypes combines two
            // members, both come back in declaration order.
            return [.. Enum.GetValues(typeof(EW_ReceiverType)).Cast<EW_ReceiverType>()
                .Where(v => v != EW_ReceiverType.None && modality.AvailableTypes.HasFlag(v))];
        }

        public static WC_Result CreateModality(EW_Vendor vendor, string modelName, out IWGM_Modality? modality)
        {
            modality = null;

            if (!Models.TryGetValue(vendor, out object? enumerable))
                return WC_Result.Fail($"Manufacturer not found: {vendor}");

            if (enumerable is not IEnumerable<object> objects)
                return WC_Result.Fail($"Model not found: {vendor}/{modelName}");

            foreach (object obj in objects)
            {
                Type modelType = obj.GetType();

                string? name = modelType.GetProperty("ModelName")?.GetValue(obj) as string;
                if (name == null || name != modelName)
                    continue;

                // An entry whose name matches but has no Func<IWGM_Modality> in CreateModality is
                // passed over and the search goes on. An unknown name and an unusable entry
                // therefore end with the same final failure message.
                Func<IWGM_Modality>? createFunc = modelType.GetProperty("CreateModality")?.GetValue(obj) as Func<IWGM_Modality>;

                if (createFunc == null)
                    continue;

                modality = createFunc();

                return modality == null ? WC_Result.Fail($"Failed to create modality: {vendor}/{modelName}") : WC_Result.Ok();
            }

            return WC_Result.Fail($"Could not find constructor for model: {vendor}/{modelName}");
        }

        public static WC_Result CreateGateway(EW_Vendor vendor, string modelName, EW_ReceiverType type, ILoggerFactory? loggerFactory, out IWGR_Receiver? receiver)
        {
            receiver = null;

            WC_Result res;

            res = CreateModality(vendor, modelName, out IWGM_Modality? modality);
            if (res.IsFailed)
            {
                return res;
            }

            // CreateModality returns Ok only when it has set modality, so the null-forgiving use
            // holds here. The receiver is assumed to be set whenever its CreateGateway succeeds.
            res = modality!.CreateGateway(type, loggerFactory, out receiver);
            if (res.IsFailed)
            {
                return res;
            }

            // Only new gateways do this; LoadGateway skips it and opens its config from the file
            // instead.
            receiver!.EnsureConfig();

            return res;
        }

        public static WC_Result LoadGateway(string configXmlPath, ILoggerFactory? loggerFactory, out IWGR_Receiver? receiver)
        {
            receiver = null;

            (bool loadResult, EW_Vendor vendor, string modelName, EW_ReceiverType type) = LoadModalityInfo(configXmlPath, out string error);

            if (!loadResult)
            {
                return WC_Result.Fail(error);
            }

            WC_Result res;

            res = CreateModality(vendor, modelName, out IWGM_Modality? modality);
            if (res.IsFailed)
            {
                return res;
            }

            res = modality!.CreateGateway(type, loggerFactory, out receiver);
            if (res.IsFailed)
            {
                return res;
            }

            // Opens the same file that supplied vendor, model and type. On failure the receiver is
            // dropped, so callers never get a half-loaded one.
            res = receiver!.OpenFromFile(configXmlPath);
            if (res.IsFailed)
            {
                receiver = null;
                return res;
            }

            return WC_Result.Ok();
        }

        /// <summary>
        /// Every failure, including a missing file or malformed XML, is caught and reported as
        /// false, with the exception's full text in error. On success, error stays empty.
        /// </summary>
        private static (bool, EW_Vendor, string, EW_ReceiverType) LoadModalityInfo(string loadXmlPath, out string error)
        {
            error = string.Empty;

            // Default
            EW_Vendor vendor = EW_Vendor.Unknown;
            string modelName = string.Empty;
            EW_ReceiverType type = EW_ReceiverType.None;

            try
            {
                if (!File.Exists(loadXmlPath))
                {
                    throw new FileNotFoundException("File not found", loadXmlPath);
                }

                XmlDocument doc = new();
                doc.Load(loadXmlPath);

                XmlElement? root = doc.DocumentElement;
                // LocalName ignores any namespace prefix on the root element.
                if (root == null || root.LocalName != "GARTEFENGatewayConfig")
                {
                    throw new XmlException("Expected <GARTEFENGatewayConfig> element.");
                }

                XmlNode? gatewayNode = root.SelectSingleNode("Gateway");
                if (gatewayNode == null)
                {
                    throw new XmlException("Expected <Gateway> element.");
                }

                // Missing attributes fall back to Unknown and None, which may then fail at model
                // lookup.
                vendor = gatewayNode.GetAttributeEnum("vendor", EW_Vendor.Unknown);
                modelName = gatewayNode.GetAttribute("model");
                type = gatewayNode.GetAttributeEnum("type", EW_ReceiverType.None);

                return (true, vendor, modelName, type);
            }
            catch (Exception loadEx)
            {
                error = loadEx.ToString();
                return (false, vendor, modelName, type);
            }

        }
    }
}
