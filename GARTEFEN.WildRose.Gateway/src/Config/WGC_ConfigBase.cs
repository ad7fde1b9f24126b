/*
 * Common base for one configuration section: each subclass names itself by UID, is stored under
 * ElementName in XML, and copies itself field by field from another instance of its own type T.
 */
using GARTEFEN.WildRose.WInterface;
using System.Xml;


namespace GARTEFEN.WildRose.Gateway.Config
{
    public abstract class WGC_ConfigBase<T> : IWG_ConfigBase, IW_XmlReadWrite, IW_DeepCopy<T> where T : new()
    {
        public abstract string UID { get; }
        public abstract string ElementName { get; }

        public virtual string Summary => string.Empty;

        public abstract void DeepCopy(T source);
        public virtual void EnsureConfig(object? refVal= null)
        {
        }
        public abstract void WriteToXml(XmlDocument doc, XmlNode node);
        public abstract void ReadFromXml(XmlNode node);
    }
}
