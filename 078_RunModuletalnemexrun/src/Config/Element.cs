/*
 * Holds one configuration node read from XML attributes, with a parent id, linked element ids and
 * a nested Permissions block. Address and LAddress take their numbers from the address text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace RunModule.talnemex_run.Config
{
	[Serializable]
	public class Element
	{
		[XmlAttribute] public Guid Id;
		[XmlAttribute] public Guid ParentId;
		[XmlAttribute] public ushort NodeType;
		[XmlAttribute("Address")] public string AddressString;
		[XmlAttribute] public byte DevType;
		[XmlAttribute] public byte DevSubType;
		[XmlAttribute("LAddress")] public ushort LAddressBase;
		[XmlAttribute] public string Description;
		[XmlAttribute] public long CRC;
		[XmlAttribute] public string UID;
		[XmlAttribute] public string Login;
		[XmlAttribute] public string PIN;
		public Permissions Permissions;
		[XmlElement("LinkedElement")] public List<Guid> LinkedElements;

		/// <summary>
		/// Takes the part before the first dot, so "12.3" and "12" both give 12; short.Parse throws
		/// if that part is not a number.
		/// </summary>
		internal short Address => short.Parse(AddressString.Split('.').First());
		internal ushort LAddress
		{
			get {
				// A dotted address supplies the logical address from its second part, so "12.3"
				// gives 3; otherwise the separate LAddress attribute is used.
				if (AddressString.Contains('.'))
					return ushort.Parse(AddressString.Split('.')[1]);

				return LAddressBase;
			}
		}

		public override string ToString()
		{
			ConfigElementInfo element = ConfigElementInfo.GetByNodeType(NodeType);
			StringBuilder result = new StringBuilder($"Node: {NodeType}. {Address}. AD {element.Name}");
			if (LAddress != 0)
				result.Append($". LAD {LAddress}");
			if (ParentId != Guid.Empty)
				result.Append($", PA {ParentId}");
			return result.ToString();
		}
	}
}
