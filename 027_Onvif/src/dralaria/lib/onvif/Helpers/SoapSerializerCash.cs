/*
 * Keeps one XmlSerializer per root element and type, shared by all callers behind a lock, so
 * repeated requests reuse a serializer instead of constructing a new one each time.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System;

namespace dralaria.lib.onvif.Helpers;

public static class SoapSerializerCash
{
    private static readonly Dictionary<string, XmlSerializer> SerializersMap = [];

    private static string GetKey(XmlRootAttribute attribute, Type argType)
    {
        // For namespace N, element Fault and type ResponseFault the key is
        // "N_Fault_dralaria.lib.onvif.Helpers.ResponseFault"; a null namespace concatenates as
        // empty.
        return attribute.Namespace + "_" + attribute.ElementName + "_" + argType.FullName;
    }

    public static XmlSerializer GetSerializer(XmlRootAttribute attribute, Type argType)
    {
        lock (SerializersMap)
        {
            var key = GetKey(attribute, argType);
            if (SerializersMap.TryGetValue(key, out var serializer))
                return serializer;

            // This XmlSerializer overload is not cached by .NET itself.
            serializer = new XmlSerializer(argType, attribute);
            SerializersMap[key] = serializer;

            return serializer;
        }
    }

    public static void Clear()
    {
        lock (SerializersMap)
        {
            SerializersMap.Clear();
        }
    }

}
