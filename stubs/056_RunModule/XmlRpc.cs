// The XML-RPC values of the stand-in for the Orion polling core: a struct is a dictionary (member
// names match without regard to case), an array a list, and int, string, boolean, double,
// dateTime.iso8601 and base64 their .NET values. Messages travel in code page 1251.
using System.Globalization;
using System.Text;
using System.Xml.Linq;

public static class XmlRpc
{
    public static readonly Encoding Cp1251 = CodePagesEncodingProvider.Instance.GetEncoding(1251)!;

    public static Dictionary<string, object> Struct(params (string Name, object Value)[] members)
    {
        var s = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        foreach (var (name, value) in members) s[name] = value;
        return s;
    }

    /// <summary>The method name and the values of a methodCall.</summary>
    public static (string Method, List<object> Params) ParseCall(string text)
    {
        var call = XElement.Parse(text[text.IndexOf("<methodCall", StringComparison.Ordinal)..]);
        return ((string)call.Element("methodName")!,
            call.Element("params")?.Elements("param").Select(p => Parse(p.Element("value")!)).ToList() ?? []);
    }

    public static object Parse(XElement value)
    {
        var e = value.Elements().FirstOrDefault();
        return e?.Name.LocalName switch
        {
            null or "string" => e?.Value ?? value.Value,
            "int" or "i4" => int.Parse(e.Value, CultureInfo.InvariantCulture),
            "boolean" => e.Value == "1",
            "double" => double.Parse(e.Value, CultureInfo.InvariantCulture),
            "dateTime.iso8601" => DateTime.ParseExact(e.Value, "yyyyMMddTHH:mm:ss", CultureInfo.InvariantCulture),
            "base64" => Convert.FromBase64String(e.Value),
            "array" => e.Element("data")!.Elements("value").Select(Parse).ToList(),
            "struct" => e.Elements("member").ToDictionary(m => (string)m.Element("name")!, m => Parse(m.Element("value")!), StringComparer.OrdinalIgnoreCase),
            var other => throw new FormatException($"Unknown value type {other}")
        };
    }

    public static XElement Value(object v) => new("value", v switch
    {
        int i => new XElement("int", i),
        bool b => new XElement("boolean", b ? 1 : 0),
        double d => new XElement("double", d.ToString(CultureInfo.InvariantCulture)),
        DateTime t => new XElement("dateTime.iso8601", t.ToString("yyyyMMddTHH:mm:ss", CultureInfo.InvariantCulture)),
        byte[] bytes => new XElement("base64", Convert.ToBase64String(bytes)),
        IDictionary<string, object> s => new XElement("struct", s.Select(m => new XElement("member", new XElement("name", m.Key), Value(m.Value)))),
        System.Collections.IEnumerable list and not string => new XElement("array", new XElement("data", list.Cast<object>().Select(Value))),
        _ => new XElement("string", v.ToString())
    });

    public static byte[] Call(string method, object value) =>
        encode(new XElement("methodCall", new XElement("methodName", method), new XElement("params", new XElement("param", Value(value)))));

    public static byte[] Response(object value) =>
        encode(new XElement("methodResponse", new XElement("params", new XElement("param", Value(value)))));

    public static byte[] Fault(int code, string text) =>
        encode(new XElement("methodResponse", new XElement("fault", Value(Struct(("faultCode", code), ("faultString", text))))));

    static byte[] encode(XElement root) =>
        Cp1251.GetBytes("<?xml version=\"1.0\" encoding=\"windows-1251\"?>" + root.ToString(SaveOptions.DisableFormatting));
}
