using System;
using System.IO;
using System.Xml.Serialization;
using Prise_de_commande_PRIVIVAN.Model;

namespace Prise_de_commande_PRIVIVAN.ViewModel
{
    public static class ObjectCopier
    {
        /// <summary>
        /// Deep copy through XmlSerializer; extraTypes names the derived types that the object
        /// graph holds. A null source gives the default value.
        /// </summary>
        public static T Clone<T>(T source, params Type[] extraTypes)
        {
            if (source == null)
                return default(T);

            XmlAttributeOverrides overrides = new XmlAttributeOverrides();
            overrides.Add(typeof(ModelBase), "Caption", new XmlAttributes { XmlIgnore = true });
            XmlSerializer serializer = new XmlSerializer(typeof(T), overrides, extraTypes, null, null);
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.Serialize(stream, source);
                stream.Position = 0;
                return (T)serializer.Deserialize(stream);
            }
        }
    }
}
