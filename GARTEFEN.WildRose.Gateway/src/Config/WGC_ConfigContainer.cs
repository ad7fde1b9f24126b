/*
 * Keeps at most one configuration section per UID and lets callers look sections up by type or
 * UID, validate them all, and enumerate them. Clone builds a new container whose sections are
 * fresh deep copies, found by reflection through each section's IW_DeepCopy<T> interface.
 */
using GARTEFEN.WildRose.WInterface;
using Microsoft.Extensions.Logging;

namespace GARTEFEN.WildRose.Gateway.Config
{
    public class WGC_ConfigContainer : IW_ThreadParam, IEnumerable<IWG_ConfigBase>
    {
        private readonly List<IWG_ConfigBase> _Configs = [];

        public int Count => _Configs.Count;

        internal void Add(IWG_ConfigBase config)
        {
            // A section whose UID is already present replaces the old one in the same slot, which
            // keeps the list order.
            int index = _Configs.FindIndex(c => c.UID == config.UID);
            if (index >= 0) { _Configs[index] = config; }
            else { _Configs.Add(config); }
        }

        public T? Get<T>(ILogger? logger = null) where T : class, IWG_ConfigBase
        {
            // Returns the first section assignable to T. A missing section gives null, and an
            // error is logged only when a logger is passed.
            var config = _Configs.OfType<T>().FirstOrDefault();
            if (config == null && logger != null)
            {
                logger.LogError("Configuration is missing: {Type}", typeof(T).ToString());
            }

            return config;
        }

        public IWG_ConfigBase? Get(string configUID)
        {
            return _Configs.FirstOrDefault(c => (c.UID == configUID));
        }

        public IEnumerable<IWG_ConfigBase> GetAll()
        {
            // This is the live list, not a snapshot.
            return _Configs;
        }

        public void EnsureAll(object? refVal= null)
        {
            foreach (var c in _Configs) { c.EnsureConfig(refVal); }
        }

        public void Copy(WGC_ConfigContainer source)
        {
            _Configs.Clear();
            foreach (var c in source._Configs)
            {
                // Only sections that implement IW_DeepCopy<T> are copied; the rest are left out of
                // the new list without notice. For a WGC_DICOM, T is WGC_DICOM, so a new WGC_DICOM
                // is created and filled from the original.
                var deepCopyInterface = c.GetType().GetInterfaces()
                    .FirstOrDefault(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IW_DeepCopy<>));
                if (deepCopyInterface == null) continue;

                // Create a new instance.
                var genericArg = deepCopyInterface.GetGenericArguments()[0];
                var newInstance = Activator.CreateInstance(genericArg);
                if (newInstance == null) continue;

                // Call DeepCopy
                var method = deepCopyInterface.GetMethod("DeepCopy");
                method?.Invoke(newInstance, new[] { c });

                // `_Configs`에 추가 (IWG_ConfigBase 타입만 추가)
                if (newInstance is IWG_ConfigBase config) Add(config);
            }
        }


        public IEnumerator<IWG_ConfigBase> GetEnumerator() => _Configs.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();


        public IW_ThreadParam Clone()
        {
            WGC_ConfigContainer cloneContainer = new();
            cloneContainer.Copy(this);
            return cloneContainer;
        }

        public IWG_ConfigBase this[int index] => _Configs[index];

    }
}
