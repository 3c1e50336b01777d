/*
 * Drives the root node's reactions. Connect and disconnect change the root state, and only when it
 * changes do they write states and an event to the data bus; disconnect also resets the children
 * to UNKNOWN. ProcessEvents sends each event's titers to the titrator registered for the unit's
 * device id. For alarm events it then fetches alarm details from the API and passes them to
 * ProcessUnitAlarm, which writes a localized alarm event and sends type-specific titers.
 * ProcessNoAlarm is the normal-state counterpart.
 */
using dralaria.driver.telnemex.module.api;
using dralaria.driver.telnemex.module.consts;
using dralaria.driver.telnemex.module.models.api_models;
using dralaria.lib.data_titrator.service;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.telnemex.module.extensions
{
    internal static class RootExtensions
    {
        internal static async Task HandleConnect(this RootNode<ITelnemexApi> root, ILogger logger, IStringLocalizer localizer, ConnectionSettings settings, CancellationToken token)
        {
            // SetState returns false when the state does not change or an alarm is present, so
            // such a connect logs and publishes nothing.
            if (root.SetState(localizer, TelnemexConsts.CONNECTED))
            {
                logger.LogInformation(TelnemexConsts.LogId, "Connected to {0}:{1}", settings.Ip, settings.Port);

                // The bus receives the state list before the connected event.
                await root.DataBus.Write(root.ListCurrentStates, token);

                var @event = root.CreateEvent(TelnemexConsts.CONNECTED, (string)localizer[TelnemexConsts.CONNECTED.ToLower()]);
                await root.DataBus.Write(@event, token);
            }
        }

        internal static async Task HandleDisconnect(this RootNode<ITelnemexApi> root, ILogger logger, IStringLocalizer localizer, Exception ex, CancellationToken token)
        {
            // Same guard as HandleConnect: a disconnect that changes nothing also skips the
            // exception log.
            if (root.SetState(localizer, TelnemexConsts.DISCONNECTED))
            {
                logger.LogError(TelnemexConsts.LogId, "Post initialize error: {0}", ex);

                await root.DataBus.Write(root.ListCurrentStates, token);

                // Each child is set to UNKNOWN and is written only if its own state changed.
                await root.DisableChildUnits(localizer, root.DataBus, token);

                // Exception types outside the mapping give an empty message for the error event.
                var exceptionMsg = ex.GetExceptionLocalization(localizer);

                var @event = root.CreateErrorEvent(localizer, exceptionMsg);
                await root.DataBus.Write(@event, token);
            }
        }

        internal static async Task ProcessUnitAlarm(this RootNode<ITelnemexApi> root, 
                                                    IUnit unit, 
                                                    IStringLocalizer localizer, 
                                                    IDataTitrator dataTitrator, 
                                                    AlarmInfo info, 
                                                    CancellationToken token)
        {
            string additionalInfo = string.Empty;
            // Measurement text is added only when IS_ADDITIONAL_INFO_REQ is set, and it defaults
            // to false. Neutron alarms show the average neutron count, gamma alarms the average
            // gamma count, and any other type both averages.
            if (root.IsAdditionalInfoRequired())
            {
                LocalizedString localizedMeasurementInfo = info.Type switch
                {
                    "n" => localizer[TelnemexConsts.NEUTRON_INFO, info.AvNeutron],
                    "g" => localizer[TelnemexConsts.GAMMA_INFO, info.AvGamma],
                    _ => localizer[TelnemexConsts.MEASURMENT_INFO, info.AvGamma, info.AvNeutron]
                };

                additionalInfo = (string)localizedMeasurementInfo;
            }

            // The type letter is itself looked up as a localizer key before being passed as a
            // format argument.
            var localizedInfo = localizer[TelnemexConsts.ALARM_INFO, info.Level, localizer[info.Type], additionalInfo];

            var ev = unit.CreateEvent(TelnemexConsts.ALARM, (string)localizer[TelnemexConsts.ALARM.ToLower()], (string)localizedInfo);
            await root.DataBus.Write(ev, token);

            // The event is already written before the settings are read. An invalid titrator IP or
            // port therefore throws FormatException after the alarm event reached the bus.
            var dataTitratorSettings = unit.GetDataTitratorSettings();

            var titers = unit.ToTiter(localizer, info);

            await dataTitrator.Send(dataTitratorSettings.Ip, dataTitratorSettings.Port, titers, token);
        }

        internal static async Task ProcessNoAlarm(this RootNode<ITelnemexApi> root, IUnit unit, IStringLocalizer localizer, IDataTitrator dataTitrator, CancellationToken token)
        {
            // Here the settings are read first, so invalid titrator settings throw before the
            // NORMAL event is written.
            var dataTitratorSettings = unit.GetDataTitratorSettings();

            var ev = unit.CreateEvent(TelnemexConsts.NORMAL, (string)localizer[TelnemexConsts.NORMAL.ToLower()]);
            await root.DataBus.Write(ev, token);

            // Titers are built from the event just written.
            var titers = unit.CreateEventTiters(localizer, ev);

            await dataTitrator.Send(dataTitratorSettings.Ip, dataTitratorSettings.Port, titers, token);
        }

        /// <summary>
        /// Events whose UnitName matches no node name are skipped without error.
        /// </summary>
        internal static async Task ProcessEvents(this RootNode<ITelnemexApi> root, IStringLocalizer localizer, Dictionary<string, IDataTitrator> dataTitrators, IEvents events, CancellationToken token)
        {
            // Modules services.
            ITelnemexApi logic = root.DeviceLogic ?? throw new CoreException("Services isn't initialized", CoreError.APPLICATION_ERROR);

            foreach (var ev in events.EventCollection)
            {
                var unit = root.GetNode(x => x.Name == ev.UnitName);

                if (unit != null)
                {
                    var deviceId = unit.GetDeviceId();
                    var dataTitratorSettings = unit.GetDataTitratorSettings();

                    // A device id with no registered titrator throws CoreException and ends the
                    // loop, leaving later events unprocessed.
                    var dataTitrator = dataTitrators.GetValueOrDefault(deviceId) ?? throw new CoreException("Services isn't initialized", CoreError.APPLICATION_ERROR);

                    var titers = unit.CreateEventTiters(localizer, ev);

                    // Every event, alarms included, is first sent as event titers. An alarm then
                    // triggers an API call for details and a second send through ProcessUnitAlarm.
                    await dataTitrator.Send(dataTitratorSettings.Ip, dataTitratorSettings.Port, titers, token);

                    if (ev.Id == TelnemexConsts.ALARM)
                    {
                        // Additional info needs for alarm only.
                        var info = await logic.GetAlarmInfo(deviceId, token);

                        // Process alarm.
                        await root.ProcessUnitAlarm(unit, localizer, dataTitrator, info, token);
                    }
                }
            }
        }
    }
}
