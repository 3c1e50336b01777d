/*
 * Turns configuration XML into a forest of ElementNode trees. Deserialize builds one node per
 * direct Element child of the root through CreateElementNodeFromXElement, which reads attributes
 * with the XElementExtensions helpers. It then attaches each node to its parent by ParentId and
 * returns the nodes whose parent is absent. Missing or malformed required attributes throw
 * FormatException, while optional ones fall back to null or a default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Xml.Linq;

namespace dralaria.driver.streletz.configuration
{
	public static class XElementExtensions
	{
		/// <summary>
		/// Guid.TryParse returns false for a null string, so a missing attribute and a malformed
		/// one both end in the same exception.
		/// </summary>
		public static Guid GetRequiredGuidAttribute(this XElement element, string attributeName)
		{
			if (!Guid.TryParse(element.Attribute(attributeName)?.Value, out Guid result))
			{
				throw new FormatException($"Attribute '{attributeName}' is missing or is not a valid GUID for element '{element.Name}'.");
			}
			return result;
		}

		/// <summary>
		/// A missing attribute and an unparsable one both yield null, and callers cannot tell them
		/// apart.
		/// </summary>
		public static Guid? GetOptionalGuidAttribute(this XElement element, string attributeName)
		{
			var attr = element.Attribute(attributeName)?.Value;

			if (attr == null || !Guid.TryParse(attr, out Guid result))
			{
				return null;
			}
			return result;
		}

		public static int GetRequiredIntAttribute(this XElement element, string attributeName)
		{
			if (!int.TryParse(element.Attribute(attributeName)?.Value, out int result))
			{
				throw new FormatException($"Attribute '{attributeName}' is missing or is not a valid integer for element '{element.Name}'.");
			}
			return result;
		}

		/// <summary>
		/// The default applies only when the attribute is absent; an attribute present with an
		/// empty value returns "".
		/// </summary>
		public static string GetStringAttribute(this XElement element, string attributeName, string defaultValue = "")
		{
			return element.Attribute(attributeName)?.Value ?? defaultValue;
		}

		/// <summary>
		/// bool.TryParse accepts only "true" or "false", in any letter case. A value such as "1", a
		/// missing attribute or a null element all return defaultValue.
		/// </summary>
		public static bool GetBoolAttribute(this XElement element, string attributeName, bool defaultValue = false)
		{
			if (element?.Attribute(attributeName)?.Value is string boolStr && bool.TryParse(boolStr, out bool result))
			{
				return result;
			}
			return defaultValue;
		}
	}

	public static class ConfigurationSerializer
	{
		public static List<ElementNode> Deserialize(string xml)
		{
			if (string.IsNullOrWhiteSpace(xml))
				throw new ArgumentException("XML string is empty", nameof(xml));

			// XDocument.Parse throws on malformed XML before any node is built.
			XDocument xmlDoc = XDocument.Parse(xml);
			XElement root = xmlDoc.Root ?? throw new Exception("Can't parse XML");

			// ToDictionary throws ArgumentException when two elements share an Id.
			Dictionary<Guid, ElementNode> elementsMap = root.Elements("Element")
												 .Select(x => CreateElementNodeFromXElement(x)).ToDictionary(node => node.Id);

			// Build the tree by assigning nodes to parents
			foreach (ElementNode node in elementsMap.Values)
			{
				// A ParentId that names no parsed element leaves the node unattached, and the root
				// filter below picks it up.
				if (node.ParentId.HasValue && elementsMap.TryGetValue(node.ParentId.Value, out ElementNode parent))
				{
					parent.Children.Add(node);
				}
			}

			// Roots are nodes with no ParentId or with a ParentId missing from the map. For
			// example, A with no parent, B under A and C under an unknown id give roots A and C,
			// with B reachable through A.Children.
			List<ElementNode> modulesRoot = elementsMap.Values.Where(node => node.ParentId == null || !elementsMap.ContainsKey((Guid)node.ParentId)).ToList();

			if (!modulesRoot.Any()) throw new Exception("Invalid xml configuration structure");

			return modulesRoot;
		}

		private static ElementNode CreateElementNodeFromXElement(XElement x)
		{
			XElement permissionsXElement = x.Element("Permissions");

			ElementNode model = new ElementNode()
			{
				Id = x.GetRequiredGuidAttribute("Id"),
				ParentId = x.GetOptionalGuidAttribute("ParentId"),
				NodeType = x.GetRequiredIntAttribute("NodeType"),
				Address = x.GetStringAttribute("Address"),
				// Привязка к устройствам и прочее
				Links = new LinkedElements
				{
					SimpleLinks = ParseGuidListFromElements(x.Elements("LinkedElement")),
					Parts = ParseGuidListFromElements(x.Element("Parts")?.Elements("LinkedElement")),
					RelayGroups = ParseGuidListFromElements(x.Element("RelayGroups")?.Elements("LinkedElement"))
				},
			};

			// Параметры, присутствующие не всегда
			model.OptionalFields = KnownOptionalAttributeNames
				.Select(attrName => new { Name = attrName, Attribute = x.Attribute(attrName) })
				.Where(pair => pair.Attribute != null)
				.ToDictionary(
					pair => pair.Name,
					pair =>
					{
						// Any value that parses as an int is stored as int. For example,
						// Login="1234" becomes 1234, which Print and FormatTree then skip as a
						// name.
						if (int.TryParse(pair.Attribute.Value, out int intValue))
						{
							return (object)intValue;
						}
						return pair.Attribute.Value;
					}
				);

			// Permissions stays null when the element has no Permissions child. Flags whose
			// attributes are missing or invalid default to false.
			model.Permissions = permissionsXElement == null ? null : new Permissions
			{
				Arm = permissionsXElement.GetBoolAttribute("Arm"),
				Disarm = permissionsXElement.GetBoolAttribute("Disarm"),
				ForceDisarm = permissionsXElement.GetBoolAttribute("ForceDisarm"),
				Rearm = permissionsXElement.GetBoolAttribute("Rearm"),
				ResetFaultFire = permissionsXElement.GetBoolAttribute("ResetFaultFire"),
				RelayGroupOn = permissionsXElement.GetBoolAttribute("RelayGroupOn"),
				RelayGroupOff = permissionsXElement.GetBoolAttribute("RelayGroupOff"),
				RelayGroupStart = permissionsXElement.GetBoolAttribute("RelayGroupStart"),
				RelayGroupStop = permissionsXElement.GetBoolAttribute("RelayGroupStop"),
				ConfigEnable = permissionsXElement.GetBoolAttribute("ConfigEnable"),
				ConfigIdentific = permissionsXElement.GetBoolAttribute("ConfigIdentific"),
				ServiceEnable = permissionsXElement.GetBoolAttribute("ServiceEnable")
			};

			return model;
		}

		/// <summary>
		/// Parts and RelayGroups pass null when their container element is absent, which yields an
		/// empty list. Unparsable values and Guid.Empty are both dropped.
		/// </summary>
		private static List<Guid> ParseGuidListFromElements(IEnumerable<XElement> elements)
		{
			if (elements == null)
			{
				return new List<Guid>();
			}
			return elements
				.Select(link => Guid.TryParse(link.Value, out Guid id) ? id : Guid.Empty)
				.Where(id => id != Guid.Empty)
				.ToList();
		}

		/// <summary>
		/// Известные имена атрибутов, которые считаются опциональными.
		/// </summary>
		private static readonly string[] KnownOptionalAttributeNames = new[]
		{
			"SystemType", "Login", "Email", "Description", 
			"DevType", "DevSubtype", "LAddress", "UID"
		};
	}
}
