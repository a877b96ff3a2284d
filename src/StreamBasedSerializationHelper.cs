/*
 * Adds XML deserialization from an arbitrary stream to SerializationHelper, used here to parse
 * update info that was downloaded into memory.
 */
using System;
using AlbeLix.Serialization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace VelroRix
{
    public class StreamBasedSerializationHelper : SerializationHelper
    {
        public StreamBasedSerializationHelper()
        {
        }

        /// <summary>
        /// DTDs are ignored and no resolver is set, so the reader fetches no external entities. On
        /// success the given stream is closed, so callers must not reuse it; if Deserialize throws,
        /// that Close is skipped and the stream stays open.
        /// </summary>
        public static object Deserialize(Type type, Stream stream)
        {
            object result;

            XmlSerializer deserializer = new XmlSerializer(type);
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                result = deserializer.Deserialize(reader);
            }
            stream.Close();
            return result;
        }
    }
}
