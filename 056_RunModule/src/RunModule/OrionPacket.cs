/*
 * Builds and parses XML-RPC messages, where a packet holds a method name and a list of RPCValue
 * parameters. GetRequest writes a methodCall element with one param per value, serialized through
 * a Windows-1251 string writer. TryParse works the other way: it finds the expected root tag in
 * raw text and wraps the single parsed value in a new packet. Navigate hands a path lookup to the
 * chosen parameter.
 */
using System.Xml.Linq;
using System.Xml.XPath;

namespace RunModule;

internal class OrionPacket(
  string methodName,
  bool hasServerAndSessionData,
  params RPCValue[] values)
{  
  internal readonly string MethodName = methodName;
  internal readonly bool HasServerAndSessionData = hasServerAndSessionData;
  
  internal List<RPCValue> Values { get; private set; } = values.ToList();

  internal OrionPacket(string methodName, params RPCValue[] values) 
    : this(methodName, false, values) { }

  /// <summary>
  /// Produces an empty methodResponse holding an empty params element, formatted by
  /// XElement.ToString.
  /// </summary>
  internal static string GetConfirmation() => new XElement("methodResponse", new XElement("params", "")).ToString();

  internal string GetRequest()
  {
    XElement methodCall = new XElement("methodCall");
    methodCall.Add(new XElement("methodName", this.MethodName));
    // With no values the params element is left out, giving only methodCall and methodName.
    if (this.Values.Count > 0)
    {
      XElement parameters = new XElement("params");
      foreach (RPCValue rpcValue in this.Values)
      {
        XElement parameter = new XElement("param");
        parameter.Add(rpcValue.GetRawData());
        parameters.Add(parameter);
      }
      methodCall.Add(parameters);
    }
    // Saving through this writer makes the XML declaration name windows-1251 instead of the UTF-16
    // that a plain StringWriter reports.
    using (Win1251Writer win1251Writer = new Win1251Writer())
    {
      methodCall.Save(win1251Writer, SaveOptions.DisableFormatting);
      return win1251Writer.ToString();
    }
  }

  /// <summary>
  /// Returns default when the index is out of range or the slot is null; otherwise the value
  /// resolves the rest of the path itself.
  /// </summary>
  internal T Navigate<T>(int paramIndex, params object[] logicPath) where T : RPCValue => this.Values == null || paramIndex < 0 || this.Values.Count <= paramIndex || this.Values[paramIndex] == null ? default (T) : this.Values[paramIndex].Navigate<T>(logicPath);

  internal static bool TryParse(string source, out OrionPacket packet, bool isEvent = false)
  {
    packet = null;
    // Text before the root tag is skipped. Events look for methodCall and replies look for
    // methodResponse, and the tag must appear with no attributes.
    int rootStart = source.IndexOf(isEvent ? "<methodCall>" : "<methodResponse>");
    if (rootStart == -1)
      return false;
    XElement element;
    try
    {
      element = XElement.Parse(source.Substring(rootStart, source.Count<char>() - rootStart));
    }
    catch (System.Xml.XmlException)
    {
      return false;
    }
    if (!element.HasElements)
      return false;
    string valuePath = string.Empty;
    // The first child decides the shape. For fault or params, that tag name becomes the method, so
    // a plain reply yields method "params". For methodName, its text is used.
    string method = element.Elements().First<XElement>().Name.LocalName;
    switch (element.Elements().First<XElement>().Name.LocalName)
    {
      case "fault":
        valuePath = "fault/value";
        break;
      case "methodName":
        method = element.Elements().First<XElement>().Value;
        valuePath = "params/param/value";
        break;
      case "params":
        valuePath = "params/param/value";
        break;
      default:
        return false;
    }
    RPCValue value = null;
    // XPathSelectElement returns only the first match, so a message with several params still
    // yields a packet with one value.
    PacketUtils.ParseValue(ref value, element.XPathSelectElement(valuePath));
    packet = new OrionPacket(method, value);
    return true;
  }
}
