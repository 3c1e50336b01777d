/*
 * Turns one WebSocket event into the driver's event models, each attached to the unit it concerns
 * under the given root. It builds settings from the event's parameters and attaches a person uid
 * when the user's external id matches a stored person. It then chooses a door path, a device path,
 * or an UNHANDLED_EVENT on the root. Every event created shares the same settings instance.
 */
namespace dralaria.driver.suprema.module.extensions;


using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;

using Microsoft.Extensions.Localization;


using static dralaria.lib.driver.@extension.DriverACSExtension;
using static dralaria.driver.suprema.module.service.Utils;
using dralaria.driver.suprema.module.api;
using dralaria.driver.suprema.module.service;


internal static class EventsExtensions
{
    internal static async ValueTask<IIxrarenModel[]> CreateEvents(
        this WSEvent e,
        IUnit root,
        IFactory factory,
        IStringLocalizer localizer,
        IDataProvider<Person> personProvider,
        CancellationToken token
        )
    {
        bool handled = false;
        ISettings settings = factory.CreateSettings(e.GetParameters());

        // The description prefers the user's display name, then the raw user id, and falls back to
        // an empty string.
        string descr = e.UserId?.Name ?? e.UserId?.UserId ?? string.Empty;
        EventObject evtObj = e.GetEventObject();
    
        // The device id comes from DeviceId when it is positive, otherwise from PktDeviceId. For
        // example, IdLong 0 with PktDeviceId "542" gives 542. An unparsable PktDeviceId gives 0,
        // which skips the device branch.
        long effectiveDeviceId = e.DeviceId?.IdLong is long deviceId and > 0 ? deviceId : long.TryParse(e.PktDeviceId, out long parsedDeviceId) ? parsedDeviceId : 0;
    
        // Verify and identify successes become ACCESS_IN. Every other type keeps its normalized
        // name, and a missing event type gives null.
        string? eventId = e.EventTypeId?.MainEvent switch
        {
            SupremaEvent.VERIFY_SUCCESS or SupremaEvent.IDENTIFY_SUCCESS => "ACCESS_IN",
            _ => e.EventTypeId?.NormalizedName
        };

        // The person lookup runs before the null-eventId check, so even an unhandled event carries
        // the person uid in its settings.
        if(!string.IsNullOrEmpty(e.UserId?.UserId))
        {
            Person? person = await findPersonByExternalId(personProvider, root.Uid, e.UserId!.UserId!, token);
            if(person is not null) settings.SetPersonUid(person.Uid);
        }

        if(eventId is null)
        {
            return
            [
                Utils.CreateEvent(
                    root, 
                    localizer,
                    "UNHANDLED_EVENT", 
                    settings, 
                    e.Datetime, 
                    ""
                    )                
            ];
        }
        IEnumerable<IIxrarenModel> result = [];

        // Door events use NormalizedName directly, so the ACCESS_IN mapping does not apply here.
        // Each listed door produces one event. A door that is not found, or a type with no name,
        // produces an UNHANDLED_EVENT on the root instead. A null or empty door list still counts
        // as handled and returns an empty array.
        if(evtObj == EventObject.Door)
        {
            foreach(long doorId in e.DoorIdList?.Select(d => d.IdLong) ?? [])
            {
                IUnit? door = root.GetNode(u => u.InternalType == "AX_SUPREMA_DOOR" && u.Settings.GetSupremaId() == doorId);
                if(door is not null && e.EventTypeId?.Name is not null)
                {
                    result = result.Append(
                        Utils.CreateEvent(
                            door, 
                            localizer,
                            e.EventTypeId.NormalizedName, 
                            settings, 
                            e.Datetime, 
                            descr
                            )
                        );
                } else 
                {
                    result = result.Append(
                        Utils.CreateEvent(
                            root, 
                            localizer,
                            "UNHANDLED_EVENT", 
                            settings, 
                            e.Datetime, 
                            ""
                            )
                        );
                }
            }

            handled = true;
        } else if(effectiveDeviceId > 0)
        {
            IUnit? unit = root.GetNode(u => u.InternalType == "AX_SUPREMA_DEVICE" && u.Settings.GetSupremaId() == effectiveDeviceId);
            // If no matching device unit exists, handled stays false, and the fallback below
            // records an UNHANDLED_EVENT on the root.
            if(unit is not null && e.EventTypeId?.Name is not null)
            {
                // For an event remapped to ACCESS_IN, the raw type event is emitted first and
                // ACCESS_IN second. Otherwise only a single event is produced.
                if(e.EventTypeId?.Name is not null && eventId != e.EventTypeId.NormalizedName)
                {
                    result = result.Append(
                        Utils.CreateEvent(
                            unit, 
                            localizer,
                            e.EventTypeId.NormalizedName, 
                            settings, 
                            e.Datetime, 
                            descr
                            )
                        );  
                }

                result = result.Append(
                    Utils.CreateEvent(
                        unit, 
                        localizer,
                        eventId, 
                        settings, 
                        e.Datetime, 
                        descr
                        )
                    );  



                handled = true;
            }
        }

        if(!handled)
        {
            result = result.Append(
                Utils.CreateEvent(
                    root, 
                    localizer,
                    "UNHANDLED_EVENT", 
                    settings, 
                    e.Datetime, 
                    ""
                    )
                );
            }

        return [.. result];
    }

    /// <summary>
    /// The filter Person is empty except for its extra dictionary. Matching is therefore by
    /// external_id together with dralaria_source set to the root uid, which limits persons to those
    /// sourced from this root. The method returns whatever the provider's Find yields.
    /// </summary>
    private async static ValueTask<Person?> findPersonByExternalId(IDataProvider<Person> personProvider, string rootUid, string externalId, CancellationToken token)
    {
        Person filter = FactoryExtension.CreatePerson(
            string.Empty,
            0,
            FactoryExtension.CreateBio(null, null, null),
            FactoryExtension.CreateProperties(),
            FactoryExtension.CreateAccessData(null, null, null),
            null,
            new Dictionary<string, object?>() 
            {
                ["external_id"] = externalId, 
                ["dralaria_source"] = rootUid
            },
            null);

        return await personProvider.Find(filter, token);
    }
}
