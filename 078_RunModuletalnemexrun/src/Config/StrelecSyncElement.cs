/*
 * Wraps one configuration Element as a node of a sync tree that is matched against StrelecTreeBase
 * objects. The constructor builds the whole subtree at once from the shared flat element list,
 * which every node keeps so that links can be resolved later. Props, names and link entries come
 * from the element and its ConfigElementInfo.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using RunModule.talnemex_run.Devices;
using SharpUtils.Synchronization;

namespace RunModule.talnemex_run.Config
{
	internal class StrelecSyncElement : ISyncObject<StrelecTreeBase, Element>
	{
		private readonly Element _element;
		private readonly ConfigElementInfo _info;
		private readonly IReadOnlyList<Element> _allElements;
		private readonly IReadOnlyList<ISyncObject<StrelecTreeBase, Element>> _children;

		internal StrelecSyncElement(Element element, IReadOnlyList<Element> allElements)
		{
			_element = element;
			_allElements = allElements;
			_info = ConfigElementInfo.GetByNodeType(_element.NodeType);
			// Only traces the node type when it has no core type; construction still continues.
			if (_info.CoreType == string.Empty)
				Trace.WriteLine(_element.NodeType.ToString());
			// Children are the elements whose ParentId equals this Id, and each one builds its own
			// children recursively. A child whose info names a linked table is kept only if it has
			// at least one linked element.
			_children = allElements
				.Where(e => e.ParentId == _element.Id)
				.Select(e => new StrelecSyncElement(e, _allElements))
				.Where(e => string.IsNullOrEmpty(e._info.LinkedTable) || e._element.LinkedElements.Count > 0)
				.ToList();
		}

		public string CoreType => _info.CoreType;

		public override string ToString()
		{
			return string.Format("{0}/{1}. Children: {2}, Node: {3}", _info.CoreType, _info.Name, _children.Count,
				_element.NodeType);
		}

		public IReadOnlyDictionary<string, object> GetProps(PropModes propMode)
		{
			Dictionary<string, object> result = new Dictionary<string, object>();
			// For node types 107, 108 and 147 only _name and _id are returned. The name is the
			// first non-blank value of Login, Description and a fixed fallback text.
			if ((_element.NodeType == 107) || (_element.NodeType == 108) || (_element.NodeType == 147)) {
				string name = new List<string>() { _element.Login, _element.Description, "Имя не задано" }.First(n => !string.IsNullOrWhiteSpace(n));
				result.Add("_name", name);
				result.Add("_id", _element.Address);
				return result;
			} else if (_element.LAddress != 0) {
				result.Add("_address", _element.Address);
				result.Add("_laddress", _element.LAddress);
			} else {
				result.Add("_address", _element.Address);
			}

			return result;
		}

		public IEnumerable<ISyncObject<StrelecTreeBase, Element>> Children => _children;

		public Element SyncElement => _element;

		public bool LogicEquals(StrelecTreeBase obj)
		{
			// Checks go from the specific types to StrelecObject. A user matches its Id against
			// Address, and an object with a logical address must match both Address and LAddress.
			if (obj is StrelecUser) {
				return (obj as StrelecUser)!.Id == _element.Address;
			}

			if (obj is StrelecObjectWithLAddress) {
				StrelecObjectWithLAddress o = obj as StrelecObjectWithLAddress;
				return o!.Address == _element.Address && o.LAddress == _element.LAddress;
			}

			if (obj is not StrelecObject o2)
				return false;
			return o2.Address == _element.Address;
		}

		public string CreateName(string id)
		{
			// User core types get the same Login, Description or fallback name as GetProps,
			// followed by id.
			if (_info.CoreType is "TALNEMEX_USER" or "TALNEMEX_LOCAL_USER") {
				return
					$"{new List<string>() { _element.Login, _element.Description, "Имя не задано" }.First(n => !string.IsNullOrWhiteSpace(n))} {id}";
			} else {
				if (!string.IsNullOrEmpty(_element.Description))
					return $"{_element.Description} {id}";
				else
					return $"{_info.Name} {id}";
			}
		}

		public string GetMarker()
		{
			return _info.Marker;
		}

		public IReadOnlyDictionary<string, object> GetDeferredProps(PropModes propMode,
			Func<Element, Tuple<string, string>> objToTypeIdFunc)
		{
			Dictionary<string, object> result = new Dictionary<string, object>();
			if (string.IsNullOrWhiteSpace(_info.LinkedTable))
				return result;

			if (_element.LinkedElements == null || _element.LinkedElements.Count == 0) {
				result.Add("LINKS.type.count", 0);
				result.Add("LINKS.id.count", 0);
				return result;
			}

			// Unknown ids and elements the callback maps to null are dropped, so the indices and
			// counts cover only resolved links. For example, three ids with one unknown give
			// entries 0 and 1 and a count of 2.
			List<Tuple<string, string>> references = _element.LinkedElements
				.Select(g => _allElements.FirstOrDefault(e => e.Id == g)!)
				.Where(e => e is not null)
				.Select(e => objToTypeIdFunc(e))
				.Where(t => t is not null)
				.ToList();

			for (int i = 0; i < references.Count; i++) {
				result.Add($"LINKS.type.{i}", references[i].Item1);
				result.Add($"LINKS.id.{i}", references[i].Item2);
			}

			result.Add("LINKS.type.count", references.Count);
			result.Add("LINKS.id.count", references.Count);
			return result;
		}
	}
}
