/*
 * Builds configuration nodes for variable units from either a MIB symbol or a received SNMP
 * variable, filling the same settings keys in both cases, with polling interval 0.0.
 */
using dralaria.driver.snmp.module.api.models;
using dralaria.driver.snmp.module.children;
using dralaria.driver.snmp.module.consts;
using Lextm.SharpSnmpLib;
using MediatR;
using MibbleSharp;
using MibbleSharp.Snmp;


namespace dralaria.driver.snmp.module.utils;

internal static class ModelExtension
{
  internal static ConfigNode CreateNode(this MibValueSymbol valueSymbol, string? name = null, string? namedOid = null,
    IEnumerable<ConfigNode>? children = null)
  {
    var type = VariableUnit.INTERNAL_TYPE;
    // A MIB symbol carries no live value, so snmp_type is the library's Unknown type. Access and
    // description come only from an SNMP OBJECT-TYPE definition; any other symbol type gives
    // NotAccessible and an empty description.
    var settings = new Dictionary<string, object>
    {
      ["oid"] = valueSymbol.Value.ToString(),
      ["named_oid"] = namedOid ?? string.Empty,
      ["snmp_type"] = Lextm.SharpSnmpLib.SnmpType.Unknown,
      ["access"] = valueSymbol.Type is SnmpObjectType sot ? sot.Access.ToVariableAccess() : VariableAccess.NotAccessible,
      ["description"] = valueSymbol.Type is SnmpObjectType sot2 ? sot2.Description : string.Empty,
      ["polling_interval"] = 0.0,
    };

    return createNode(type, settings, name, children);
  }

  internal static ConfigNode CreateNode(this Variable variable, string? name = null, string? namedOid = null,
    MibValueSymbol? valueSymbol = null, IEnumerable<ConfigNode>? children = null)
  {
    var type = VariableUnit.INTERNAL_TYPE;
    // snmp_type is the numeric type code of the received value; without a matching MIB symbol,
    // access is NotAccessible and the description is empty.
    var settings = new Dictionary<string, object>
    {
      ["oid"] = variable.Id.ToString(),
      ["named_oid"] = namedOid ?? string.Empty,
      ["snmp_type"] = (int)variable.Data.TypeCode,
      ["access"] = valueSymbol?.Type is SnmpObjectType sot ? sot.Access.ToVariableAccess() : VariableAccess.NotAccessible,
      ["description"] = valueSymbol?.Type is SnmpObjectType sot2 ? sot2.Description : string.Empty,
      ["polling_interval"] = 0.0,
    };

    return createNode(type, settings, name, children);
  }

  internal static VariableAccess ToVariableAccess(this MibbleSharp.Snmp.SnmpAccess access)
  {
    // Writable maps to ReadWrite even when CanRead is false; read-only maps to Read; neither gives
    // NotAccessible.
    return access.CanWrite switch
    {
      true  => VariableAccess.ReadWrite,
      false when access.CanRead == true => VariableAccess.Read,
      _     => VariableAccess.NotAccessible
    };
  }

  private static ConfigNode createNode(string internalType, IDictionary<string, object> settings,
    string? name = null, IEnumerable<ConfigNode>? children = null)
  {
    // A null name becomes empty and null children become an empty array, so a node never holds
    // null for either.
    return new ConfigNode(name ?? string.Empty, internalType, settings,
      children ?? Array.Empty<ConfigNode>());
  }
}
