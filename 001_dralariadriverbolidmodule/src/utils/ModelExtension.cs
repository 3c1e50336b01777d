/*
 * Turns Bolid records into BolidConfig tree nodes. Each node has an internal type code that
 * BolidFactory.CreateUnit maps to a unit class, a settings dictionary always holding "bolid_id"
 * plus type-specific entries, a name and child nodes. Callers build the tree by passing
 * already-built children into each parent. The file also wraps item states and events as UnitEvent
 * keyed by Bolid item id and type, and rebuilds a TItem key from a unit.
 */
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.consts;
using dralaria.driver.bolid.module.interfaces;
using dralaria.primitives.extension;

namespace dralaria.driver.bolid.module.utils;

internal static class ModelExtension
{
  internal static BolidConfig CreateConfig(this TAccessZone zone, string name = null, IEnumerable<BolidConfig> children = null) => createConfig("AX_BOLID_AZ",
    new Dictionary<string, object> { ["bolid_id"] = zone.Id },
    name, children);

  internal static BolidConfig CreateConfig(this TEntryPoint point, string name = null, IEnumerable<BolidConfig> children = null)
  {
    // The access point's readers are stored as one comma-separated string, e.g. readers "5" and
    // "7" give "5,7".
    return createConfig("AX_BOLID_AP",
      new Dictionary<string, object>
      {
        ["bolid_id"] = point.Id,
        ["reader_ids"] = string.Join(',', point.Readers)
      },
      name,
      children);
  }

  internal static BolidConfig CreateConfig(this TComputer pc, string name = null, IEnumerable<BolidConfig> children = null) => createConfig("AX_BOLID_PC",
    new Dictionary<string, object>
    {
      ["bolid_id"] = pc.Id,
      ["ip_address"] = pc.Ip
    },
    name, children);

  internal static BolidConfig CreateConfig(this TComPort port, string name = null, IEnumerable<BolidConfig> children = null) => createConfig("AX_BOLID_PORT",
    new Dictionary<string, object> { ["bolid_id"] = port.Id },
    name, children);

  internal static BolidConfig CreateConfig(this TDevice device, string name = null, IEnumerable<BolidConfig> children = null) => createConfig("AX_BOLID_DEVICE",
    new Dictionary<string, object> { ["bolid_id"] = device.Id },
    name, children);

  /// <summary>
  /// The same device record becomes a PKU node instead of a plain device, and only the type code
  /// differs.
  /// </summary>
  internal static BolidConfig CreatePkuConfig(this TDevice device, string name = null, IEnumerable<BolidConfig> children = null) => createConfig("AX_BOLID_PKU",
    new Dictionary<string, object> { ["bolid_id"] = device.Id },
    name, children);

  /// <summary>
  /// accessPoints is searched only for READER items; isPku switches loops, readers and relays to
  /// their PKU type codes.
  /// </summary>
  internal static BolidConfig CreateConfig(this TDeviceItem item, IEnumerable<TEntryPoint> accessPoints, string name = null, bool isPku = false, IEnumerable<BolidConfig> children = null)
  {
    var settings = new Dictionary<string, object>
    {
      ["bolid_id"] = item.Id
    };

    if (item.ItemType == "READER")
    {
      // The reader belongs to the first access point whose reader list contains its id.
      var point = accessPoints.FirstOrDefault(x => x.Readers.Contains(item.Id));
      // Enter wins when the point has an entry zone id above 0, else Exit when it has an exit zone
      // id above 0, else Inside. A reader with no access point also ends up Inside, because the
      // null-conditional comparisons are false.
      var direction = point?.EnterAccessZoneId > 0
                 ? Direction.Enter
                 : point?.ExitAccessZoneId > 0
                   ? Direction.Exit
                   : Direction.Inside;

      // A reader with no access point gets an empty access_point_id rather than no key.
      settings.Add("access_point_id", point != null ? point.Id : string.Empty);
      settings.Add("direction", direction);
    }


    // Any item type other than LOOP, READER or RELAY keeps its raw Bolid name as the type code.
    // CreateUnit accepts it only if it happens to be one of its listed codes.
    string internalType = (item.ItemType, isPku) switch
    {
      ("LOOP", false) => "AX_BOLID_LOOP",
      ("LOOP", true) => "AX_BOLID_PKU_LOOP",
      ("READER", false) => "AX_BOLID_READER",
      ("READER", true) => "AX_BOLID_PKU_READER",
      ("RELAY", false) => "AX_BOLID_RELAY",
      ("RELAY", true) => "AX_BOLID_PKU_RELAY",
      _ => item.ItemType
    };

    return createConfig(internalType, settings, name, children);
  }

  internal static BolidConfig CreateConfig(this TSection section, string name = null, IEnumerable<BolidConfig> children = null) => createConfig("AX_BOLID_SECTION",
    new Dictionary<string, object>
    {
      ["bolid_id"] = section.Id,
      ["number"] = section.Number
    },
    name, children);
  internal static BolidConfig CreateConfig(this TSectionsGroup sectionGroup, string name = null, IEnumerable<BolidConfig> children = null) => createConfig("AX_BOLID_GROUP_SECTION",
    new Dictionary<string, object>
    {
      ["bolid_id"] = sectionGroup.Id,
      ["number"] = sectionGroup.Number
    },
    name, children);

  /// <summary>
  /// Both wrappers key the payload by the Bolid item id and type, which matches the BolidId and
  /// BolidType pair ToTItem reads back from a unit.
  /// </summary>
  internal static UnitEvent<object> CreateState(this TItem st) => new UnitEvent<object>(st.ItemId, st.ItemType, st);
  internal static UnitEvent<object> CreateEvent(this TEvent ev) => new UnitEvent<object>(ev.ItemId, ev.ItemType, ev);

  public static TItem ToTItem(this IBolidUnit unit) => new TItem
  {
    ItemId = unit.BolidId,
    ItemType = unit.BolidType
  };

  /// <summary>
  /// A null name becomes an empty string and null children an empty array, so every node has a
  /// non-null name and child list.
  /// </summary>
  private static BolidConfig createConfig(string internalType, IDictionary<string, object> settings, string name = null, IEnumerable<BolidConfig> children = null) => new BolidConfig(name ?? string.Empty,
    internalType, settings, children ?? Array.Empty<BolidConfig>());
}
