/*
 * Wraps an Element as a node of a synchronizable tree. Create walks the element's Children
 * recursively. It turns each subunit into a child node and records every element that has an
 * AddressChain in one dictionary shared by all nodes. CreateName later uses that dictionary.
 */
using Microsoft.Extensions.Logging;
using SharpUtils.Synchronization;

namespace RunModule;

internal class RubiconSyncElement : ISyncObject<RubiconTreeBase, Element>
{
	private readonly Element _element;
	private readonly IReadOnlyList<ISyncObject<RubiconTreeBase, Element>> _children;

	private Dictionary<Transport.UnitAddressChain, Element> _chainSync;

	internal RubiconSyncElement(Element element, Dictionary<Transport.UnitAddressChain, Element> chainSync, IReadOnlyList<ISyncObject<RubiconTreeBase, Element>> children)
	{
		_chainSync = chainSync; 
		_element = element;
		_children = children;
	}
	/// <summary>
	/// Builds depth-first. A subunit that Element.TryCreate rejects is logged and left out of the
	/// tree.
	/// </summary>
	internal static RubiconSyncElement Create(Element element, Dictionary<Transport.UnitAddressChain, Element> chainSync, ILogger log)
	{
		if (element.AddressChain != null)
			chainSync[element.AddressChain] = element;

		var children = new List<RubiconSyncElement>();

		foreach (var pair in element.Children)
		{
			foreach (var subunit in pair.Value)
			{
				if (Element.TryCreate(subunit, pair.Key, element, out var child, out var error))
				{
					children.Add(Create(child!, chainSync, log));
				}
				else
				{
					log.LogDebug(error);
				}
			}
		}

		return new RubiconSyncElement(element, chainSync, children);
	}

	public string CoreType => _element.CoreType;
	public IEnumerable<ISyncObject<RubiconTreeBase, Element>> Children => _children;
	public Element SyncElement => _element;

	public bool LogicEquals(RubiconTreeBase obj)
	{
		return _element.LogicEquals(obj);
	}
	public string CreateName(string id)
	{
		return _element.CreateName(_chainSync, id);
	}
	public string GetMarker()
	{
		return _element.GetMarker();
	}
	/// <summary>
	/// propMode is not used; the element's props are returned as they are.
	/// </summary>
	public IReadOnlyDictionary<string, object> GetProps(PropModes propMode)
	{
		return _element.CreateProps();
	}
	/// <summary>
	/// Always returns an empty set.
	/// </summary>
	public IReadOnlyDictionary<string, object> GetDeferredProps(PropModes propMode, Func<Element, Tuple<string, string>?> objToTypeIdFunc)
	{
		return new Dictionary<string, object>();
	}
	/// <summary>
	/// Returns the element's text, or "not assigned" when that text is null or empty.
	/// </summary>
	public override string ToString()
	{
		var s = _element.ToString();

		if (!String.IsNullOrEmpty(s))
			return s;

		return "not assigned";
	}
}
