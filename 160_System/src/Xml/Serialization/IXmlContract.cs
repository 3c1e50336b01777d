/*
 * Per-type XML serialization contract. It carries attribute overrides, extra types, namespaces and
 * writer settings, along with BeforeSerialize and AfterDeserialize callbacks on the value.
 * Serialize and Deserialize each come in string, Stream and text reader or writer forms.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace System.Xml.Serialization
{
    public interface IXmlContract<T>
    {
        XmlAttributeOverrides Attributes { get; }
        Action<T> BeforeSerialize { get; }
        Action<T> AfterDeserialize { get; }
        List<Type> ExtraTypes { get; }
        XmlSerializerNamespaces Namespaces { get; }
        XmlWriterSettings WriterSettings { get; }

        string Serialize(T value);
        void Serialize(T value, Stream stream);
        void Serialize(T value, TextWriter writer);

        T Deserialize(string value);
        T Deserialize(Stream stream);
        T Deserialize(TextReader reader);
    }
}
