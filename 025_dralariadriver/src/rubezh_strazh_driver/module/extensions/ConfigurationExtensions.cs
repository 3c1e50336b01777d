/*
 * Builds the driver's connection settings and maps Rubezh API data onto platform units and their
 * states. Device and access point lists are turned into InternalUnit descriptors whose property
 * keys (uuid, side_a_terra, side_b_terra) are the same keys read back later by the GUARDED lookup
 * here and by the exit-direction check in EventExtensions. Both state updaters follow the same
 * order: snapshot the active states, change the unit's state list, then pass the snapshot to
 * WriteChangedStatesAsync. Input sub-devices are matched against the user-defined notifications
 * held by the root's DeviceLogic API.
 */
using dralaria.driver.rubezh_strazh_driver.module.api;
using dralaria.driver.rubezh_strazh_driver.module.api.api_models;
using dralaria.driver.rubezh_strazh_driver.module.api.interfaces;
using dralaria.driver.rubezh_strazh_driver.module.consts;
using dralaria.driver.rubezh_strazh_driver.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.rubezh_strazh_driver.module.extensions
{
   public static class ConfigurationExtensions
   {
      /// <summary>
      /// Each missing setting falls back to the empty-string default passed to Settings.Get.
      /// </summary>
      public static ConnectionInfo GetConnectionInfo(this RootNode<IRubezhStrazhApi> root)
      {
         var host = root.Settings.Get("host", String.Empty);
         var login = root.Settings.Get("login", String.Empty);
         var password = root.Settings.Get("password", String.Empty);

         return new ConnectionInfo
         {
            Host = host,
            Login = login,
            Password = password
         };
      }

      /// <summary>
      /// This is a lazy iterator, so units are built only when the result is enumerated, and each
      /// enumeration creates new InternalUnit instances. Every device becomes a leaf unit with an
      /// empty child list.
      /// </summary>
      public static IEnumerable<InternalUnit> ToInternalsUnits(this IEnumerable<RubezhDevice> devices)
      {
         foreach (var dev in devices)
         {
            var additionalParams = new Dictionary<string, object>
            {
               {"uuid", dev.Uuid},
               {"serial", dev.Serial},
               {"address", dev.Address},
               {"model", dev.Model},
            };

            yield return new InternalUnit(
               Name: dev.Name,
               Type: "AX_RUBEZH_STRAZH_DEVICE",
               Properties: additionalParams,
               Devices: new List<InternalUnit>());
         }
      }

      /// <summary>
      /// Side A's terra is stored under both "terra" and "side_a_terra". The side_a_terra and
      /// side_b_terra keys are the ones isExitDirection reads to tell entry from exit.
      /// </summary>
      public static IEnumerable<InternalUnit> ToInternalsUnits(this IEnumerable<RubezhAccessPoint> accessPoints)
      {
         foreach (var ap in accessPoints)
         {
            var additionalParams = new Dictionary<string, object>
            {
               {"uuid", ap.Uuid},
               {"ap_type", ap.Type},
               {"terra", ap.SideATerra},
               {"side_a_terra", ap.SideATerra},
               {"side_b_terra", ap.SideBTerra},
               {"privilege_level", ap.Privilege},
            };

            yield return new InternalUnit(
               Name: ap.Name,
               Type: "AX_RUBEZH_STRAZH_AP",
               Properties: additionalParams,
               Devices: new List<InternalUnit>());
         }
      }

      /// <summary>
      /// Makes apiState the one active state among the fixed list. It deactivates every other
      /// listed state that is currently active, then activates apiState. A value outside the list,
      /// such as "FOO", is still activated, and all listed states are cleared.
      /// </summary>
      public static async Task UpdateAccessPointState(this IUnit unit,
         string apiState,
         IDataBus<IIxrarenModel> bus,
         IStringLocalizer localizer,
         CancellationToken token)
      {
         string[] rubezhApStates =
         {
            "NORMAL",
            "BLOCKED",
            "GUARDED",
            "BLOCKED_SIDE_A",
            "BLOCKED_SIDE_B",
            "UNBLOCKED",
            "UNKNOWN"
         };

         // The snapshot is the "before" value handed to WriteChangedStatesAsync, so it must be
         // taken before any Update below.
         var before = unit.SnapshotActive();

         foreach (var state in rubezhApStates)
         {
            if (state == apiState) continue;

            var existing = unit.ListCurrentStates.StatesCollection.FirstOrDefault(s => s.State == state);
            // Only states that exist and are active get an inactive update, so absent states are
            // not added as inactive entries.
            if (existing != null && existing.IsActive)
            {
               unit.ListCurrentStates.Update(unit.CreateUnitState(
                  state,
                  localizer[Constants.StateKey(state)],
                  isActive: false));
            }
         }

         // Unlike UpdateDeviceState, this update and the write that follows run on every call,
         // with no dirty check.
         unit.ListCurrentStates.Update(unit.CreateUnitState(
            apiState,
            localizer[Constants.StateKey(apiState)],
            isActive: true));

         await unit.WriteChangedStatesAsync(before, bus, token);
      }

      /// <summary>
      /// Walks the device's sub-devices. A link sub-device sets connected or disconnected. A tamper
      /// sub-device with an error sets TAMPER. A controlled input whose notification fired sets
      /// ALERT or WARN. Any other erroring sub-device raises a single TROUBLE. TAMPER, ALERT, WARN
      /// and TROUBLE are only ever set active here.
      /// </summary>
      public static async Task UpdateDeviceState(this IUnit unit,
         RootNode<IRubezhStrazhApi> root,
         RubezhDevice device,
         IDataBus<IIxrarenModel> bus,
         IStringLocalizer localizer,
         CancellationToken token)
      {
         var before = unit.SnapshotActive();
         // dirty ORs together the results of each update, so a single reported change is enough to
         // trigger the final write.
         var dirty = false;
         // Limits TROUBLE to one update per call, even when several sub-devices report errors.
         var hasTrouble = false;
         var apiFacade = root.DeviceLogic;

         // A null Subdevices list is treated as empty, which leaves dirty false, so nothing is
         // written.
         foreach (var sub in device.Subdevices ?? Enumerable.Empty<Subdevice>())
         {
            var hasError = !string.IsNullOrEmpty(sub.ErrorStatus);

            string? controlState = null;

            switch (sub.Type)
            {
               case "link":
                  dirty |= hasError
                     ? unit.SetDisconnected(localizer)
                     : unit.SetConnected(localizer);
                  // continue skips the TROUBLE check, so a link error shows only as a
                  // disconnection.
                  continue;

               case "tamper":
                  // A tamper sub-device without an error falls through to the TROUBLE check, where
                  // it does nothing because hasError is false.
                  if (hasError)
                  {
                     dirty |= unit.ListCurrentStates.Update(unit.CreateUnitState(
                        stateId: "TAMPER",
                        friendlyName: localizer[Constants.StateKey("TAMPER")],
                        isActive: true));

                     continue;
                  }

                  break;

               case "input":
                  // Only error-free, controlled inputs that carry a notification id enter this
                  // branch. Erroring inputs fall through and raise TROUBLE instead.
                  if (!hasError && sub.Control && !string.IsNullOrEmpty(sub.Notification))
                  {
                     // If there is no API or the notification is unknown, the input is skipped
                     // without raising TROUBLE.
                     if (apiFacade == null || !TryGetUserDefinedNotification(apiFacade, sub.Notification, out var notif))
                        continue;

                     // A normally-open sensor fires on state "1" and a normally-closed one on "0".
                     // For example, NC with "0" fires. Any other SensorType never fires.
                     var triggerFired =
                        (notif.SensorType == "NO" && sub.State == "1") ||
                        (notif.SensorType == "NC" && sub.State == "0");

                     if (!triggerFired)
                        continue;

                     // The alarm defaults to allowed. It is gated by the access point's active
                     // GUARDED state only when a guarded access point is named and its node is
                     // found.
                     var guardedAllowed = true;
                     if (!String.IsNullOrEmpty(notif.GuardedAccessPoint))
                     {
                        // Both sides are compared brace-stripped and lower-cased, so "{AB}"
                        // matches a node whose uuid is "ab".
                        var apUuid = notif.GuardedAccessPoint.Trim('{', '}').ToLower();

                        var apNode = root.GetNode(n =>
                            n.Settings.Get("uuid", "").ToString().Trim('{', '}').ToLower() == apUuid);

                        if (apNode != null)
                        {
                           guardedAllowed = apNode.ListCurrentStates.StatesCollection
                               .Any(s => s.IsActive && s.State == "GUARDED");
                        }
                     }

                     // The type is trimmed and upper-cased, so " alert " becomes "ALERT". Any type
                     // other than ALERT or WARN sets nothing.
                     controlState = (notif.NotificationType ?? String.Empty).Trim().ToUpperInvariant();

                     if (guardedAllowed && controlState == "ALERT")
                     {
                        // The notification's own description takes precedence over the localized
                        // default name.
                        var desc = !String.IsNullOrEmpty(notif.StateDescription)
                           ? notif.StateDescription
                           : localizer[Constants.StateKey("ALERT")];

                        dirty |= unit.ListCurrentStates.Update(unit.CreateUnitState(
                            stateId: "ALERT",
                            friendlyName: desc,
                            isActive: true));
                     }
                     else if (guardedAllowed && controlState == "WARN")
                     {
                        var desc = !String.IsNullOrEmpty(notif.StateDescription)
                            ? notif.StateDescription
                            : localizer[Constants.StateKey("WARN")];

                        dirty |= unit.ListCurrentStates.Update(unit.CreateUnitState(
                            stateId: "WARN",
                            friendlyName: desc,
                            isActive: true));
                     }
                     // This skips the TROUBLE check for every input that reached this point,
                     // whatever the outcome.
                     continue;
                  }
                  break;
            }

            // Reached by error-free tamper sub-devices, inputs outside the branch above, and
            // sub-devices of any other type.
            if (hasError && !hasTrouble)
            {
               hasTrouble = true;
               var troubleDesc = localizer[Constants.StateKey("TROUBLE")];

               var st = unit.CreateUnitState(
                  stateId: "TROUBLE",
                  friendlyName: troubleDesc,
                  isActive: true);

               dirty |= unit.ListCurrentStates.Update(st);
            }
         }

         // No write happens when no update reported a change.
         if (dirty)
         {
            await unit.WriteChangedStatesAsync(before, bus, token);
         }
      }

      /// <summary>
      /// Looks up the notification tolerantly: first the exact key, then the brace-stripped id,
      /// then a scan comparing brace-stripped keys case-insensitively. For example, id "{Ab}"
      /// against the key "ab" fails the first two lookups and matches in the scan.
      /// </summary>
      private static Boolean TryGetUserDefinedNotification(
          IRubezhStrazhApi api,
          string notificationId,
          out UserDefinedNotification? notice)
      {
         if (api.UserDefinedNotifications.TryGetValue(notificationId, out notice))
            return true;

         var trimmed = notificationId.Trim('{', '}');
         // The second lookup runs only when trimming actually changed the id.
         if (!String.Equals(trimmed, notificationId, StringComparison.Ordinal) &&
             api.UserDefinedNotifications.TryGetValue(trimmed, out notice))
            return true;

         foreach (var kv in api.UserDefinedNotifications)
         {
            if (String.Equals(kv.Key.Trim('{', '}'), trimmed, StringComparison.OrdinalIgnoreCase))
            {
               notice = kv.Value;
               return true;
            }
         }

         notice = null;
         return false;
      }
   }
}
