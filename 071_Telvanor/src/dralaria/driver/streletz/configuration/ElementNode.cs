/*
 * Holds one parsed configuration element and renders it as text. ElementNode carries a required
 * Id, a numeric NodeType and an Address, plus an optional parent id, permission flags, a
 * dictionary of optional fields, three lists of linked Guids and its child nodes. The extension
 * methods map the numeric type to an internal type string and render a node either as a one-line
 * summary or as an indented tree. Print and FormatNode choose a display name the same way:
 * Description first, then Login. Both keys are then left out of the key-value list. ToString
 * delegates to Print.
 */
using Telvanor.StreletzIntegral.Api.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace dralaria.driver.streletz.configuration
{
	public static class ElementNodeExtension
	{
		/// <summary>
		/// Returns null in two cases: when NodeType is not a defined ConfigurationType member, and
		/// when the member falls to the default arm. Several members share one result, so the
		/// mapping cannot be reversed; for example, Relay115 and OutputRelayPro both give
		/// AX_STRELETZ_IO_DEVICE_RELAY, and the user and user-group members all give
		/// AX_STRELETZ_SYSTEM_USER_GROUP.
		/// </summary>
		public static string? GetInternalType(this ElementNode node)
		{
			// The property pattern binds nodeType only when NodeTypeEnum has a value.
			if (node.NodeTypeEnum is not { } nodeType)
				return null;

			return nodeType switch
			{
				ConfigurationType.System_Domain99 or
					ConfigurationType.System_Domain101 or
					ConfigurationType.System_Domain207 => "AX_STRELETZ",
				ConfigurationType.SystemSegment => "AX_STRELETZ_SEGMENT",
				ConfigurationType.RROPI_WirelessDeviceController or
					ConfigurationType.KSGRROPI_WirelessDeviceControllerKSG or
					ConfigurationType.KSGRRIPro_SegmentControllerPROSupport => "AX_STRELETZ_RROP_I",
				ConfigurationType.RROP_RadioExpander or
					ConfigurationType.RROPI_RadioExpander or
					ConfigurationType.RROPM_RadioExpander => "AX_STRELETZ_RROP_RADIO",
				ConfigurationType.BSL240I_AddressableLineController => "AX_STRELETZ_BSL240_I",
				ConfigurationType.BShS8I_SignalingLoopUnit => "AX_STRELETZ_IO_DEVICE",
				ConfigurationType.Panel1Pro_SegmentControllerPROSupport or
					ConfigurationType.Panel2Pro_SegmentControllerPROSupport or
					ConfigurationType.Panel3Pro_FireSafetySystem => "AX_STRELETZ_IO_DEVICE",
				ConfigurationType.MKIP_CommunicationModuleCloudServices => "AX_STRELETZ_DEVICE",
				ConfigurationType.AvroraDTPro_CombinedWirelessDetector => "AX_STRELETZ_RADIO_DEVICE",
				// BrasletPro PersonalNotificationCallDevice
				ConfigurationType.BrasletPro_PersonalNotificationCallDevice => "AX_STRELETZ_BRACELETE",
				ConfigurationType.IPRPro_UDPPro_ManualCallPointWirelessFireDetector => "AX_STRELETZ_RADIO_DEVICE",
				ConfigurationType.AvroraDR_SmokeWirelessDetector => "AX_STRELETZ_RADIO_DEVICE",
				ConfigurationType.BrasletR_WirelessPersonalNotificationDevice => "AX_STRELETZ_BRACELETE",
				ConfigurationType.BrasletPro_EdD_PersonalNotificationCallDevice => "AX_STRELETZ_BRACELETE",
				ConfigurationType.IkarShR_IRWirelessCurtainDetector => "AX_STRELETZ_RADIO_DEVICE",
				ConfigurationType.RIGI_MV1I_AddressableMagneticContactDetector => "AX_STRELETZ_RADIO_DEVICE",
				ConfigurationType.AvroraDPro_SmokeWirelessDetector => "AX_STRELETZ_RADIO_DEVICE",
				ConfigurationType.IkarPro_InfraredWirelessSecurityDetector => "AX_STRELETZ_RADIO_DEVICE",
				ConfigurationType.RIGPro_MV1Pro_MagneticContactWirelessDetector => "AX_STRELETZ_RADIO_DEVICE",

				ConfigurationType.Relay115 => "AX_STRELETZ_IO_DEVICE_RELAY",
				ConfigurationType.SignalingLoop114 => "AX_STRELETZ_IO_DEVICE_INPUT",
				ConfigurationType.LocalZone118 => "AX_STRELETZ_IO_DEVICE_PARTITION",
				ConfigurationType.In_Input => "AX_STRELETZ_IO_DEVICE_INPUT",
				ConfigurationType.InputOutputPro => "AX_STRELETZ_IO_DEVICE_INPUT",
				ConfigurationType.OutputRelayPro => "AX_STRELETZ_IO_DEVICE_RELAY",
				ConfigurationType.BPIRSI_RS232InterfaceConverterUnit => "AX_STRELETZ_DEVICE",

				ConfigurationType.LocalZone103 or
					ConfigurationType.Zone => "AX_STRELETZ_PARTITION",
				ConfigurationType.ZoneGroup105 => "AX_STRELETZ_LOCAL_ZONE_GROUP",
				ConfigurationType.ZoneGroup155 => "AX_STRELETZ_GLOBAL_ZONE_GROUP",
				ConfigurationType.OutputGroup_FewerAddresses or
					ConfigurationType.OutputGroupIndividualSettings => "AX_STRELETZ_GROUP_OUTPUTS",
				ConfigurationType.User107 or
					ConfigurationType.User127 or
					ConfigurationType.User206 => "AX_STRELETZ_SYSTEM_USER_GROUP",
				ConfigurationType.UserGroup108 or
					ConfigurationType.UserGroup128 or
					ConfigurationType.SystemUserGroup or
					ConfigurationType.UserGroup205 => "AX_STRELETZ_SYSTEM_USER_GROUP",
				ConfigurationType.NotificationZone => "AX_STRELETZ_GROUP_OUTPUTS",

				_ => null,
			};
		}

		/// <summary>
		/// Builds a single-line summary without recursing into children. For example, a node with
		/// Description "Hall" and Address "1.2" starts as "Hall" (Addr: "1.2", Type: ... The Type
		/// part uses the enum name, or the raw integer when NodeType is not a defined member.
		/// </summary>
		public static string Print(this ElementNode node)
		{
			StringBuilder sb_Opt = new StringBuilder();

			// Only a non-empty string counts as a name. The serializer stores numeric attribute
			// text as int, so a numeric Description or Login fails the string test here. The key
			// filter below also drops it, so such a value does not appear at all.
			if (node.OptionalFields.TryGetValue("Description", out var descObj) &&
				descObj is string desc && !string.IsNullOrEmpty(desc))
			{
				sb_Opt.Append($"\"{desc}\" ");
			}
			else if (node.OptionalFields.TryGetValue("Login", out var loginObj) &&
				loginObj is string login && !string.IsNullOrEmpty(login))
			{
				sb_Opt.Append($"User: \"{login}\" ");
			}

			// Address is quoted here, unlike in FormatNode.
			sb_Opt.Append($"(Addr: \"{node.Address}\", Type: {node.NodeTypeEnum?.ToString() ?? node.NodeType.ToString()}, ID: {node.Id}");

			// Optional_Info
			// Исключаем Description и Login, которые уже включены выше
			string optionalInfo = string.Join(", ", node.OptionalFields
				.Where(kvp => kvp.Key != "Description" && kvp.Key != "Login")
				.Select(kvp =>
				{
					// A null value prints as the word null. Strings are quoted and ints are not,
					// and the pairs follow the dictionary's enumeration order.
					string valueStr = kvp.Value?.ToString() ?? "null";
					if (kvp.Value is string s) valueStr = $"\"{s}\"";
					return $"{kvp.Key}: {valueStr}";
				}));

			// Guarded so that no stray ", " is added when every optional field was Description or
			// Login.
			if (!string.IsNullOrEmpty(optionalInfo)) sb_Opt.Append($", {optionalInfo}");

			// Binding_Info

			// count of links, not actual data
			if (node.Links.SimpleLinks.Count > 0) sb_Opt.Append($", SimpleLinked: {node.Links.SimpleLinks.Count}");
			if (node.Links.Parts.Count > 0) sb_Opt.Append($", PartsLinked: {node.Links.Parts.Count}");
			if (node.Links.RelayGroups.Count > 0) sb_Opt.Append($", RelayGroupsLinked: {node.Links.RelayGroups.Count}");
			// Only the presence of a Permissions object is reported, not which flags are set.
			if (node.Permissions != null) sb_Opt.Append($", HasPerms");

			// Children_Count
			if (node.Children.Count > 0) sb_Opt.Append($", Children: {node.Children.Count}");

			sb_Opt.Append(')');

			return sb_Opt.ToString();
		}

		/// <summary>
		/// Renders the whole subtree depth-first, parent before children, with one line per node.
		/// Every line, including the last, ends with a newline.
		/// </summary>
		public static string FormatTree(this ElementNode node)
		{
			StringBuilder sb = new StringBuilder();
			FormatNode(sb, node, "");
			return sb.ToString();
		}

		/// <summary>
		/// Recurses once per level of Children, so the call depth equals the tree depth. The layout
		/// differs from Print: square brackets, Id first, Address unquoted, and no Children count
		/// because the children are printed beneath.
		/// </summary>
		private static void FormatNode(StringBuilder sb, ElementNode node, string indent)
		{
			sb.Append(indent);

			bool hasName = false;

			if (node.OptionalFields.TryGetValue("Description", out var descObj) &&
				descObj is string desc && !string.IsNullOrEmpty(desc))
			{
				sb.Append($"\"{desc}\"");
				hasName = true;
			}
			else if (node.OptionalFields.TryGetValue("Login", out var loginObj) &&
				loginObj is string login && !string.IsNullOrEmpty(login))
			{
				sb.Append($"User: \"{login}\"");
				hasName = true;
			}

			// The space is added only after a name, so an unnamed node's line starts directly with
			// "[".
			if (hasName) sb.Append(" ");

			sb.Append($"[ID: {node.Id}, Addr: {node.Address}, Type: {node.NodeTypeEnum?.ToString() ?? node.NodeType.ToString()}");

			// Optional_Info
			// Исключаем Description и Login, которые уже включены выше
			string optionalInfo = string.Join(", ", node.OptionalFields
				.Where(kvp => kvp.Key != "Description" && kvp.Key != "Login")
				.Select(kvp =>
				{
					string valueStr = kvp.Value?.ToString() ?? "null";
					if (kvp.Value is string s) valueStr = $"\"{s}\"";
					return $"{kvp.Key}: {valueStr}";
				}));

			if (!string.IsNullOrEmpty(optionalInfo)) sb.Append($", {optionalInfo}");

			// Binding_Info

			if (node.Links.SimpleLinks.Count > 0)
				sb.Append($", SimpleLinked: {node.Links.SimpleLinks.Count}");

			if (node.Links.Parts.Count > 0)
				sb.Append($", PartsLinked: {node.Links.Parts.Count}");

			if (node.Links.RelayGroups.Count > 0)
				sb.Append($", RelayGroupsLinked: {node.Links.RelayGroups.Count}");

			if (node.Permissions != null)
				sb.Append($", HasPerms");

			sb.Append($"]");
			sb.AppendLine();

			// Each level adds two spaces, so a grandchild of the root is indented by four.
			string childIndent = indent + "  ";
			foreach (var child in node.Children)
			{
				FormatNode(sb, child, childIndent);
			}
		}
	}

	/// <summary>
	/// Id, NodeType and Address are required members, so an object initializer must set them.
	/// Children is filled after construction, as Deserialize does.
	/// </summary>
	public class ElementNode
	{
		public required Guid Id { get; set; }
		public Guid? ParentId { get; set; }
		public required int NodeType { get; set; }
		/// <summary>
		/// Computed on every read. It is null when NodeType matches no ConfigurationType member,
		/// which is how the formatting code falls back to the raw integer.
		/// </summary>
		public ConfigurationType? NodeTypeEnum
		{
			get
			{
				if (Enum.IsDefined(typeof(ConfigurationType), NodeType))
					return (ConfigurationType)NodeType;
				return null;
			}
		}
		public required string Address { get; set; }
		public Permissions Permissions { get; set; }

		/// <summary>
		/// When filled by ConfigurationSerializer, each value is either an int or a string.
		/// </summary>
		public Dictionary<string, object> OptionalFields { get; set; } = new Dictionary<string, object>();
		public LinkedElements Links { get; init; } = new LinkedElements();
		public List<ElementNode> Children { get; } = new List<ElementNode>();

		public override string ToString()
		{
			return this.Print();
		}
	}

	public class LinkedElements
	{
		/// <summary>
		/// The sum of all three link lists.
		/// </summary>
		public uint Count => (uint)(SimpleLinks.Count + Parts.Count + RelayGroups.Count);
		public List<Guid> SimpleLinks { get; init; } = new List<Guid>();
		public List<Guid> Parts { get; init; } = new List<Guid>();
		public List<Guid> RelayGroups { get; init; } = new List<Guid>();
	}

	/// <summary>
	/// Twelve independent flags, each read from the same-named attribute of a Permissions XML
	/// element.
	/// </summary>
	public class Permissions
	{
		//"Arm" 
		public bool Arm { get; set; }
		//"Disarm" 
		public bool Disarm { get; set; }
		//"ForceDisarm" 
		public bool ForceDisarm { get; set; }
		//"Rearm" 
		public bool Rearm { get; set; }
		//"ResetFaultFire" 
		public bool ResetFaultFire { get; set; }
		//"RelayGroupOn" 
		public bool RelayGroupOn { get; set; }
		//"RelayGroupOff" 
		public bool RelayGroupOff { get; set; }
		//"RelayGroupStart" 
		public bool RelayGroupStart { get; set; }
		//"RelayGroupStop" 
		public bool RelayGroupStop { get; set; }
		//"ConfigEnable" 
		public bool ConfigEnable { get; set; }
		//"ConfigIdentific" 
		public bool ConfigIdentific { get; set; }
		//"ServiceEnable"
		public bool ServiceEnable { get; set; }

		public override string ToString()
		{
			// Uses reflection to pick every public bool property that is true. For example, with
			// only Arm and Rearm set, the result is Permissions[Arm, Rearm]. When nothing is set
			// the result is Permissions[]. The name order is whatever GetProperties returns.
			IEnumerable<string> ebabled = typeof(Permissions)
					.GetProperties()
					.Where(p => p.PropertyType == typeof(bool) && (bool)p.GetValue(this)!)
					.Select(p => p.Name);

			return $"Permissions[{string.Join(", ", ebabled)}]";
		}
	}
}
