/*
 * Turns device log event ids into state names through a fixed table. Each id in the table maps to
 * a state type and the object kind it belongs to. Callers can translate one id, keep only the
 * events whose ids are in the table, or list the ids for one object kind.
 */
using dralaria.driver.vault.module.api;

namespace dralaria.driver.vault.module.consts
{
  /// <summary>
  /// Mapping of State-related DeviceLogEvent EventIds to standard event Type strings.
  /// </summary>
  public static class VaultStateEvents
  {
    // EventId -> (Type, ObjectName)
    private static readonly Dictionary<int, (string Type, string ObjectName)> Map = new()
    {
      // Device
      { 1005, ("CONNECT", "VAULT_DEVICE") },
      { 1019, ("CONNECT", "VAULT_DEVICE") },
      { 1001, ("DISCONNECT", "VAULT_DEVICE") },
      { 1016, ("DISCONNECT", "VAULT_DEVICE") },
      { 1020, ("DISCONNECT", "VAULT_DEVICE") },
      { 1010, ("ALARM_TAMPER", "VAULT_DEVICE") },
      { 1012, ("ALARM_AC_FAIL", "VAULT_DEVICE") },
      { 1011, ("NORMAL", "VAULT_DEVICE") },
      { 1013, ("NORMAL", "VAULT_DEVICE") },

      // Access Point (door)
      { 1100, ("ALARM_FORCED", "VAULT_ACCESS_POINT") },
      { 1101, ("ALARM_HELD", "VAULT_ACCESS_POINT") },
      { 1128, ("DISCONNECT", "VAULT_ACCESS_POINT") },
      { 1102, ("NORMAL", "VAULT_ACCESS_POINT") },
      { 1116, ("NORMAL", "VAULT_ACCESS_POINT") },
      { 1117, ("NORMAL", "VAULT_ACCESS_POINT") },
      { 100,  ("UNLOCKED", "VAULT_ACCESS_POINT") },
      { 103,  ("UNLOCKED", "VAULT_ACCESS_POINT") },
      { 1103, ("UNLOCKED", "VAULT_ACCESS_POINT") },

      // Input
      { 1200, ("NORMAL", "VAULT_INPUT") },
      { 1201, ("ALARM",  "VAULT_INPUT") },
      { 1205, ("NORMAL", "VAULT_INPUT") },
      { 1206, ("INACTIVE", "VAULT_INPUT") },

      // Output
      { 1300, ("ACTIVE", "VAULT_OUTPUT") },
      { 1301, ("NORMAL", "VAULT_OUTPUT") },
    };

    /// <summary>
    /// Looks up the id and returns only the Type half of the tuple; for example 1019 gives
    /// "CONNECT" and true.
    /// </summary>
    public static bool TryMapToType(int eventId, out string type)
    {
      if (Map.TryGetValue(eventId, out var v))
      {
        type = v.Type;
        return true;
      }
      // On a miss the out value is null, so check the return before using it.
      type = null;
      return false;
    }
    /// <summary>
    /// Keep only events whose EventId is part of the state mapping table.
    /// </summary>
    public static List<DeviceLogEvent> FilterStates(List<DeviceLogEvent> events)
    {
      // A null or empty input gives a new empty list, never null.
      if (events == null || events.Count == 0)
        return new List<DeviceLogEvent>(0);

      // Keeps input order and returns a new list; for example ids 1005, 999 and 1300 leave 1005
      // and 1300.
      return events.Where(e => Map.ContainsKey(e.EventId)).ToList();
    }

    /// <summary>
    /// Returns EventIds allowed for a given mapped ObjectName (e.g., "VAULT_DEVICE").
    /// </summary>
    public static IEnumerable<int> GetAllowedFor(string objectName)
    {
      // A null, empty or blank name gives an empty sequence.
      if (string.IsNullOrWhiteSpace(objectName))
        return Array.Empty<int>();

      // The match ignores case, so "vault_output" yields 1300 and 1301. The query runs each time
      // it is enumerated.
      return Map
        .Where(kv => string.Equals(kv.Value.ObjectName, objectName, StringComparison.OrdinalIgnoreCase))
        .Select(kv => kv.Key);
    }
  }
}
