/*
 * Converts protocol objects to and from XML strings. It keeps one XmlSerializer per type, writes
 * indented output with no XML declaration and no namespace attributes, and offers a parse that
 * logs and returns false instead of throwing.
 */
using System.Collections.Concurrent;
using System.Xml;
using System.Xml.Serialization;
using Logging = CSharpRunUtils.Logging;

namespace Dorreza.run.Protocol
{
    class Serializer
    {
        /// <summary>
        /// Building an XmlSerializer is costly, so one is made per type and reused. The concurrent
        /// dictionary lets calls on the receive and send paths share the cache.
        /// </summary>
        static readonly ConcurrentDictionary<Type, XmlSerializer> _serializers = new();
        static readonly XmlWriterSettings _writerSettings = new() { Indent = true, OmitXmlDeclaration = true };
        static readonly XmlSerializerNamespaces _xns = new XmlSerializerNamespaces();

        static Serializer()
        {
            // Mapping the empty prefix to the empty namespace keeps XmlSerializer from adding the
            // xsi and xsd namespace declarations to the root element.
            _xns.Add(string.Empty, string.Empty);
        }

        internal static T Deserialize<T>(string data)
        {
            using var reader = new StringReader(data);
            return (T)_serializers.GetOrAdd(typeof(T), t => new XmlSerializer(t)).Deserialize(reader);
        }

        internal static bool TryDeserialize<T>(string data, out T result)
        {
            try
            {
                result = Deserialize<T>(data);
                return true;
            }
            catch (Exception e)
            {
                Logging.Error(e, "Bad message parse for type {Type}", typeof(T).Name);
                // On any parse error the message is logged with the type name, result is default
                // (null for classes), and false is returned.
                result = default(T);
                return false;
            }
        }

        internal static string Serialize<T>(T data)
        {
            using var writer = new StringWriter();
            using var stream = XmlWriter.Create(writer, _writerSettings);
            _serializers.GetOrAdd(typeof(T), t => new XmlSerializer(t)).Serialize(stream, data, Serializer._xns);

            // With Indent on, the result spans several lines, one per element.
            return writer.ToString();
        }
    }
}
