using System;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace GARTEFEN.WildRose.WClass
{
    /// <summary>
    /// A settings class kept as a JSON file. Values missing from the file keep their Default().
    /// </summary>
    public abstract class WC_JsonConfig<T> where T : WC_JsonConfig<T>, new()
    {
        private static readonly JsonSerializerOptions _Options = new()
        {
            WriteIndented = true,
            Converters = { new JsonStringEnumConverter() },
            TypeInfoResolver = new DefaultJsonTypeInfoResolver
            {
                Modifiers =
                {
                    ti =>
                    {
                        if (ti.Type == typeof(T))
                            ti.CreateObject = () => { var t = new T(); t.Default(); return t; };
                    }
                }
            },
        };

        /// <summary>
        /// Full path of the file; a relative path given to the constructor is under the executable
        /// folder.
        /// </summary>
        [JsonIgnore]
        public string DefaultConfigPath { get; set; }

        protected WC_JsonConfig(string path, bool relativePath = true)
        {
            DefaultConfigPath = relativePath ? WC_Func.MakePath(null, path) : WC_Func.MakePath(path);
        }

        /// <summary>
        /// Defaults, then the file when there is one, then EnsureConfig.
        /// </summary>
        public static T Load()
        {
            var config = new T();
            config.Default();
            config.Open();
            return config;
        }

        public abstract void Default();
        public abstract void DeepCopy(T source);
        public virtual void EnsureConfig() { }

        /// <summary>
        /// Reads the file into this object; false (and values unchanged) when it is missing or
        /// unreadable.
        /// </summary>
        public bool Open()
        {
            bool read = false;
            try
            {
                if (File.Exists(DefaultConfigPath))
                {
                    T? loaded = JsonSerializer.Deserialize<T>(File.ReadAllText(DefaultConfigPath, Encoding.UTF8), _Options);
                    if (loaded != null)
                    {
                        DeepCopy(loaded);
                        read = true;
                    }
                }
            }
            catch (Exception)
            {
                read = false;
            }
            EnsureConfig();
            return read;
        }

        public bool Save()
        {
            try
            {
                if (!WC_Func.EnsureFilePath(DefaultConfigPath)) return false;
                File.WriteAllText(DefaultConfigPath, JsonSerializer.Serialize((T)this, _Options), Encoding.UTF8);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
