/*
 * Represents an XML-RPC array as a list of RPCValue items. It reads from and writes to the
 * array/data element shape and supports navigation by integer index along a path.
 */
using System.Xml.Linq;

namespace RunModule;

internal class RPCArray : RPCValue
{
  internal List<RPCValue> Values { get; private set; }

  /// <summary>
  /// Each access builds a new empty array, so changes to one never show in another.
  /// </summary>
  internal static RPCArray Default => new([]);

  internal RPCArray() => this.Values = [];

  internal RPCArray(params RPCValue[] values) => this.Values = [.. values];

  internal RPCArray(IEnumerable<RPCValue> values) => this.Values = new List<RPCValue>(values);

  internal override T Navigate<T>(params object[] path)
  {
    // The first path step must be a boxed int. An empty path, a null path or a non-int step yields
    // default.
    if (path == null || path.Length < 1 || !(path.First() is int index))
      return default;
    return index >= 0 && index < this.Values.Count && this.Values[index] != null ? this.Values[index].Navigate<T>(path.Skip(1).ToArray()) : default;
  }

  internal static RPCArray Parse(XElement element)
  {
    RPCArray values = new();
    foreach (XElement valueElement in element.Element("data").Elements())
    {
      RPCValue source = null;
      PacketUtils.ParseValue(ref source, valueElement);
      values.Values.Add(source);
    }
    return values;
  }

  protected override void injectRawData(XElement element)
  {
    XElement array = new XElement("array");
    XElement data = new XElement("data");
    // Items are written in list order inside data, wrapped in array, which is the same layout
    // Parse reads back.
    this.Values.ForEach(x => data.Add(x.GetRawData()));
    array.Add(data);
    element.Add(array);
  }
}
