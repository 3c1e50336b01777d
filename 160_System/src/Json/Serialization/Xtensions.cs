/*
 * Extension methods that parse JSON from strings, readers, streams, byte arrays, JRaw and JToken
 * into tokens or typed values. They also write values back as tokens, raw JSON, strings or UTF-8
 * bytes. Both directions go through the shared serializers in Json, so the registered converters
 * and empty-value rules always apply. Typed reads end in the TextReader overloads, and the string,
 * stream and byte overloads only wrap their input in a reader. Try variants set the out value to
 * null or default and return false on failure. The class also converts between XML and JSON.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace System.Json.Serialization
{
  public static class Xtensions
  {
    public static bool IsJson(this string @this)
    {
      if (@this.IsNullOrEmpty()) return false;

      // Only spaces, CR and LF are trimmed, so a leading tab makes the bracket test fail. Example:
      // " [1,2] " passes the bracket test and parses, giving true. "42" is valid JSON but returns
      // false because no pair matches.
      @this = @this.Trim('\x20', '\r', '\n');
      if ((@this.StartsWith("{") && @this.EndsWith("}")) || //For object
          (@this.StartsWith("[") && @this.EndsWith("]")) ||
          (@this.StartsWith("\"") && @this.EndsWith("\"")) || //For string
          (@this.StartsWith("'") && @this.EndsWith("'")) || //For string
          false)
      {
        try
        {
          // Matching ends are not enough: "{a" never gets here, and "{a}" reaches the parse, fails
          // and returns false.
          var jsonToken = @this.FromJson();
          return true;
        }
        catch
        {
          return false;
        }
      }

      return false;
    }

    #region FromJson

    #region TextReader

    public static JToken FromJson(this TextReader @this)
    {
      // By default, disposing a JsonTextReader also closes the TextReader it wraps, so the
      // caller's reader cannot be read afterwards.
      using var reader = new JsonTextReader(@this.CheckIsNotNull());
      // Deserializing to JToken keeps primitive roots as JValue.
      return Json.SerializerDefault.Deserialize<JToken>(reader);
    }

    public static JToken FromJson(this string @this)
    {
      // Blank input yields null instead of a parse error.
      if (@this.IsNullOrWhitespace()) return null;

      using var reader = new StringReader(@this);
      return reader.FromJson();
    }

    public static bool TryFromJson(this string @this, out JToken value)
    {
      if (@this.IsNullOrWhitespace())
      {
        value = null;
        return false;
      }

      // Every exception becomes false here. The JRaw, JToken and path variants below catch only
      // JsonException and let other exceptions through.
      try
      {
        value = @this.FromJson();
        return true;
      }
      catch
      {
        value = null;
        return false;
      }
    }

    public static bool TryFromJson<T>(this string @this, out T value)
    {
      if (@this.IsNullOrWhitespace())
      {
        value = default(T);
        return false;
      }

      try
      {
        value = @this.FromJson<T>();
        return true;
      }
      catch
      {
        value = default(T);
        return false;
      }
    }

    public static JToken FromJson(this Stream @this)
    {
      // A byte order mark in the stream can override UTF-8. leaveOpen keeps the caller's stream
      // open after the reader is disposed.
      using var reader = new StreamReader(@this, Encoding.UTF8, true, 1024, true);
      return reader.FromJson();
    }

    public static JToken FromJson(this byte[] @this)
    {
      // Null or empty arrays give null, matching the handling of blank strings.
      if (@this.IsNullOrEmpty()) return null;

      using var reader = new MemoryStream(@this);
      return reader.FromJson();
    }

    #endregion

    #region JRaw

    /// <summary>
    /// Reparses the raw text with the default serializer; a null JRaw gives null.
    /// </summary>
    public static object FromJson(this JRaw @this, Type type) => @this.IsNotNull() ? @this.Value.As<string>().FromJson(type) : null;

    public static bool TryFromJson(this JRaw @this, Type type, out object value)
    {
      try
      {
        value = @this.FromJson(type);
        return true;
      }
      catch (JsonException)
      {
        value = null;
        return false;
      }
    }

    public static T FromJson<T>(this JRaw @this) => (T)@this.FromJson(typeof(T));

    public static bool TryFromJson<T>(this JRaw @this, out T value)
    {
      // value is assigned first so it is default(T) when the call fails.
      value = default(T);
      if (!@this.TryFromJson(typeof(T), out object obj)) return false;

      value = (T)obj;
      return true;
    }

    #endregion

    #region JToken

    /// <summary>
    /// ToObject with the shared serializer applies the same converters as string parsing.
    /// </summary>
    public static object FromJson(this JToken @this, Type type) => @this.IsNotNull() ? @this.ToObject(type, Json.SerializerDefault) : null;

    public static bool TryFromJson(this JToken @this, Type type, out object value)
    {
      try
      {
        value = @this.FromJson(type);
        return true;
      }
      catch (JsonException)
      {
        value = null;
        return false;
      }
    }

    public static T FromJson<T>(this JToken @this) => (T)@this.FromJson(typeof(T));

    public static bool TryFromJson<T>(this JToken @this, out T value)
    {
      value = default(T);
      if (!@this.TryFromJson(typeof(T), out object obj)) return false;

      value = (T)obj;
      return true;
    }

    #endregion

    #region String

    public static object FromJson(this TextReader @this, Type type)
    {
      // All typed reads from strings, streams and byte arrays end here.
      using var reader = new JsonTextReader(@this);
      return Json.SerializerDefault.Deserialize(reader, type);
    }

    public static T FromJson<T>(this TextReader @this) => (T)@this.FromJson(typeof(T));

    public static object FromJson(this string @this, Type type)
    {
      if (@this.IsNullOrWhitespace()) return null;

      using var reader = new StringReader(@this);
      return reader.FromJson(type);
    }

    public static T FromJson<T>(this string @this) => (T)@this.FromJson(typeof(T));

    public static object FromJson(this Stream @this, Type type)
    {
      using var reader = new StreamReader(@this, Encoding.UTF8, true, 1024, true);
      return reader.FromJson(type);
    }

    public static T FromJson<T>(this Stream @this) => (T)@this.FromJson(typeof(T));

    public static object FromJson(this byte[] @this, Type type)
    {
      if (@this.IsNullOrEmpty()) return null;

      using var reader = new MemoryStream(@this);
      return reader.FromJson(type);
    }

    public static T FromJson<T>(this byte[] @this) => (T)@this.FromJson(typeof(T));

    #region with path

    public static object FromJson(this TextReader @this, Type type, string path)
    {
      using var reader = new JsonTextReader(@this);
      // Tokens are read one at a time, so the document is scanned only up to the matching value.
      while (reader.Read())
      {
        // Stops at the first value token whose path equals path exactly, e.g. "a.b[0]"; an empty path
        // matches the root value.
        if (reader.Path == path && reader.TokenType != JsonToken.Comment && reader.TokenType != JsonToken.PropertyName)
        {
          // Deserialize starts at the current token, so only that value is read. Example: in
          // {"a":{"b":[1,2]}} the path a.b[1] matches the integer 2. The PropertyName token for b
          // already carries the path a.b, which is why property names are excluded.
          return Json.SerializerDefault.Deserialize(reader, type);
        }
      }

      // Reaching the end without a match throws. The Try variants return false for this because
      // JsonSerializationException is a JsonException.
      throw new JsonSerializationException($"path `{path}` not found");
    }

    public static T FromJson<T>(this TextReader @this, string path) => (T)@this.FromJson(typeof(T), path);

    public static bool TryFromJson(this TextReader @this, Type type, string path, out object value)
    {
      try
      {
        value = @this.FromJson(type, path);
        return true;
      }
      catch (JsonException)
      {
        value = null;
        return false;
      }
    }

    public static bool TryFromJson<T>(this TextReader @this, string path, out T value)
    {
      value = default(T);
      if (!@this.TryFromJson(typeof(T), path, out object obj)) return false;

      value = (T)obj;
      return true;
    }

    public static object FromJson(this string @this, Type type, string path)
    {
      // Blank input returns null here, but the Try variant below returns false for it.
      if (@this.IsNullOrWhitespace()) return null;

      using var reader = new StringReader(@this);
      return reader.FromJson(type, path);
    }

    public static T FromJson<T>(this string @this, string path) => (T)@this.FromJson(typeof(T), path);

    public static bool TryFromJson(this string @this, Type type, string path, out object value)
    {
      if (@this.IsNullOrWhitespace())
      {
        value = null;
        return false;
      }

      using var reader = new StringReader(@this);
      return reader.TryFromJson(type, path, out value);
    }

    public static bool TryFromJson<T>(this string @this, string path, out T value)
    {
      value = default(T);
      if (!@this.TryFromJson(typeof(T), path, out object obj)) return false;

      value = (T)obj;
      return true;
    }

    public static object FromJson(this byte[] @this, Type type, string path)
    {
      if (@this.IsNullOrEmpty()) return null;

      // Unlike the stream overloads, this reader owns the MemoryStream and disposes it.
      using var reader = new StreamReader(new MemoryStream(@this), Encoding.UTF8);
      return reader.FromJson(type, path);
    }

    public static T FromJson<T>(this byte[] @this, string path) => (T)@this.FromJson(typeof(T), path);

    public static bool TryFromJson(this byte[] @this, Type type, string path, out object value)
    {
      if (@this.IsNullOrEmpty())
      {
        value = null;
        return false;
      }

      using var reader = new StreamReader(new MemoryStream(@this), Encoding.UTF8);
      return reader.TryFromJson(type, path, out value);
    }

    public static bool TryFromJson<T>(this byte[] @this, string path, out T value)
    {
      value = default(T);
      if (!@this.TryFromJson(typeof(T), path, out object obj)) return false;

      value = (T)obj;
      return true;
    }

    #endregion

    #endregion

    #endregion

    #region ToJson

    #region JRaw

    /// <summary>
    /// Serializes with the default serializer, then wraps the text; blank text gives null through
    /// ToJsonRaw(string).
    /// </summary>
    public static JRaw ToJsonRaw<T>(this T @this) => @this.ToJsonString().ToJsonRaw();

    public static JRaw ToJsonRaw(this string @this) => @this.IsNotNullOrWhitespace() ? new JRaw(@this) : null;

    public static JRaw ToJsonRaw(this byte[] @this) => @this.IsNotNullOrEmpty() ? new JRaw(@this.ToUTF8String()) : null;

    public static JRaw ToJsonRaw(this JToken @this)
    {
      // An existing JRaw is returned as the same instance; any other token is serialized into a
      // new JRaw.
      return @this as JRaw ?? new JRaw(@this.ToJsonString());
    }

    #endregion

    #region JToken

    /// <summary>
    /// Uses FromObject with the shared serializer, so the converters and empty-value rules shape
    /// the token.
    /// </summary>
    public static JToken ToJson<T>(this T @this) => JToken.FromObject(@this, Json.SerializerDefault);

    /// <summary>
    /// Calls JToken.Parse directly, so blank input is not mapped to null as in FromJson(string),
    /// and the shared serializer's settings are not used.
    /// </summary>
    public static JToken ToJson(this string @this) => JToken.Parse(@this);

    public static JToken ToJson(this JRaw @this) => @this.Value.As<string>().ToJson();

    public static JToken ToJson(this JToken @this) => @this;

    #endregion

    #region String

    public static void ToJsonString<T>(this T @this, TextWriter writer, bool indented = false)
    {
      using var reader = new JsonTextWriter(writer) { CloseOutput = false };
      // Picks the indented or compact serializer. The caller's writer is left open, so the caller
      // must flush or read it.
      var settings = indented ? Json.SerializerIndented : Json.SerializerDefault;
      settings.Serialize(writer, @this);
    }

    /// <summary>
    /// A call with no arguments binds here rather than to the overload with an optional parameter,
    /// because C# prefers the candidate that needs no default values.
    /// </summary>
    public static string ToJsonString<T>(this T @this)
    {
      using var ms = new StringWriterWithEncoding(new UTF8Encoding(false));
      @this.ToJsonString(ms, false);
      return ms.ToString();
    }

    public static string ToJsonString<T>(this T @this, bool indented = false)
    {
      using var ms = new StringWriterWithEncoding(new UTF8Encoding(false));
      @this.ToJsonString(ms, indented);
      return ms.ToString();
    }

    /// <summary>
    /// The raw text is parsed and written again, so the output follows the serializer's formatting
    /// rather than the original spacing.
    /// </summary>
    public static void ToJsonString(this JRaw @this, TextWriter writer, bool indented = false) => @this.Value.As<string>().FromJson().ToJsonString(writer, indented);

    public static string ToJsonString(this JRaw @this, bool indented = false) => @this.Value.As<string>().FromJson().ToJsonString(indented);

    #endregion

    #region ByteArray

    public static byte[] ToJsonByteArray<T>(this T @this)
    {
      using var output = new MemoryStream();
      // UTF8Encoding(false) keeps a byte order mark out of the returned bytes.
      using var sw = new StreamWriter(output, new UTF8Encoding(false));
      @this.ToJsonString(sw, false);
      // ToJsonString leaves the writer open, so its buffered bytes are flushed before ToArray.
      sw.Flush();
      return output.ToArray();
    }

    #endregion

    public static string PrettifyJson(this string @this)
    {
      using var ms = new StringWriterUTF8(false);
      using (var reader = new JsonTextWriter(ms))
      {
        // Parses the input and rewrites it through the indented serializer; invalid input throws
        // during the parse.
        Json.SerializerIndented.Serialize(ms, @this.FromJson());
        return ms.ToString();
      }
    }

    #endregion

    public static JObject XmlToJson(this string @this)
    {
      // A null XmlResolver stops the document from loading external resources such as DTDs.
      var doc = new XmlDocument { XmlResolver = null };
      doc.LoadXml(@this);

      // Json.NET's XML conversion produces a JSON object, which is then parsed back through the
      // shared serializer.
      var json = JsonConvert.SerializeXmlNode(doc);
      return json.FromJson().As<JObject>();
    }

    public static string JsonToXml(this JToken @this)
    {
      // DeserializeXmlNode needs a JSON object with a single root property to name the root
      // element.
      var doc = JsonConvert.DeserializeXmlNode(@this.ToJsonString());
      using var writer = new StringWriterUTF8(false);
      doc.Save(writer);
      return writer.ToString();
    }

    /// <summary>
    /// Changes the given serializer's converter list in place; on Json.SerializerDefault this
    /// affects every caller that shares it.
    /// </summary>
    public static JsonSerializer ConverterSet<T>(this JsonSerializer @this, JsonConverter converter) => @this.Apply(x => Json.ConverterSet<T>(@this.Converters, converter));
  }
}
