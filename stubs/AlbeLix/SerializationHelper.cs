// Stand-in for the maker's library AlbeLix (AlbeLix.Serialization), which can't be had.
using System;
using System.IO;
using System.Xml.Serialization;

namespace AlbeLix.Serialization
{
    /// <summary>
    /// Saves objects to XML files and loads them back through XmlSerializer.
    /// </summary>
    public class SerializationHelper
    {
        public SerializationHelper()
        {
        }

        /// <summary>
        /// Throws when the file cannot be read or parsed.
        /// </summary>
        public static object Deserialize(Type type, String filename)
        {
            using (FileStream fs = File.OpenRead(filename))
            {
                return new XmlSerializer(type).Deserialize(fs);
            }
        }

        /// <summary>
        /// Returns false when the file cannot be written.
        /// </summary>
        public static bool Serialize(object obj, String filename)
        {
            try
            {
                using (FileStream fs = File.Create(filename))
                {
                    new XmlSerializer(obj.GetType()).Serialize(fs, obj);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
