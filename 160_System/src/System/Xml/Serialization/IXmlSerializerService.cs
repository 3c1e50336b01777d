/*
 * XML serialization where the type T is chosen per call, to and from a string, a Stream, or a text
 * writer or reader.
 */
using System.IO;

namespace System.System.Xml.Serialization
{
    public interface IXmlSerializerService
    {
        string Serialize<T>(T value);
        void Serialize<T>(T value, Stream stream);
        void Serialize<T>(T value, TextWriter writer);

        T Deserialize<T>(string value);
        T Deserialize<T>(Stream stream);
        T Deserialize<T>(TextReader reader);
    }
}
