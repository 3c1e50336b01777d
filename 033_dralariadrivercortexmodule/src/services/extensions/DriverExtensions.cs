/*
 * Routes an incoming Cortex event to the unit it concerns and builds the bus event for it. When no
 * closer match exists it falls back to the object unit or the root. It also finds a unit's parent.
 */
using dralaria.driver.cortex.module.api;
using dralaria.driver.cortex.module.api.models;
using dralaria.driver.cortex.module.consts;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.cortex.module.services.extensions;

public static class DriverExtensions
{
   public static IEvent CreateEvent(this CortexEvent e, RootNode<ICortexApi> root, IStringLocalizer Localizer)
   {
      // Units without an OBJECT_NUMBER setting read as 0, so they can only match an event whose
      // object number is 0.
      IUnit? objUnit = root.GetNode(x => x.Settings.Get<int>(Constants.OBJECT_NUMBER, 0) == e.ObjNumber);
      if (objUnit is null)
         return root.CreateErrorEvent(Localizer, e.GetText(Localizer));

      // The first zone-type child's EVENTS_MAPPING supplies the candidate event names checked
      // against every zone.
      IUnit? zoneFolder = objUnit.GetNode(x => x.InternalType == Constants.CORTEX_ZONE);
      if (zoneFolder is null)
         return objUnit.CreateDefaultEvent(e, Localizer);

      var eventNames = zoneFolder.Settings.Get(Constants.EVENTS_MAPPING, (ISettings) new IxrarenSettings<object>()).Names.ToArray();
      // A zone matches when its number equals the event's zone number and one of those candidate
      // names maps, in the zone's own EVENTS_MAPPING, to the event code.
      IUnit? zoneUnit = objUnit.GetNode(x => x.InternalType == Constants.CORTEX_ZONE && x.Settings.Get(Constants.ZONE_NUMBER, 0) == e.ZoneNumber &&
         eventNames.Any(name =>
         x.Settings.Get(Constants.EVENTS_MAPPING, (ISettings) new IxrarenSettings<object>()).Get<string>(name) == e.EventCode));

      if (zoneUnit is null)
         return objUnit.CreateDefaultEvent(e, Localizer);

      var eventsMap = zoneUnit.Settings.Get<ISettings>(Constants.EVENTS_MAPPING, new IxrarenSettings<object>());
      // The first mapping name whose value equals the code becomes the event id, and its
      // lower-cased form is the localizer key, e.g. a name ALARM mapped to "130" uses key "alarm".
      foreach (var name in eventsMap.Names)
      {
         if (eventsMap.Get<string>(name) == e.EventCode)
            return zoneUnit.CreateEvent(name, Localizer[name.ToLower()], e.GetText(Localizer));
      }
      return objUnit.CreateDefaultEvent(e, Localizer);
   }

   static IEvent CreateDefaultEvent(this IUnit unit, CortexEvent e, IStringLocalizer localizer, string id = Constants.UNKNOWN)
   {
      return unit.CreateEvent(id, e.EventCode, e.GetText(localizer));
   }

   /// <summary>
   /// Returns the node under root that has a direct child with the same Uid as unit.
   /// </summary>
   internal static IUnit? GetParent(this IUnit unit, RootNode<ICortexApi> root)
   {
      return root.GetNode(x => x.GetChildren().FirstOrDefault(e => e.Uid == unit.Uid) is not null);
   }
}
