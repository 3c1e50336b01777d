/*
 * Folds a batch of AcrcApiModel entries into the states and events of device nodes under a unit,
 * for writing to the bus.
 */
using dralaria.driver.telnemex.module.models.api_models;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using dralaria.driver.telnemex.module.consts;

namespace dralaria.driver.telnemex.module.extensions
{
    internal static class ModelExtensions
    {
        internal static (IStates? states, IEvents? events) GetStatesAndEvents(this IUnit unit, IStringLocalizer localizer, AcrcApiModels models)
        {
            bool hasUpdate = false;
            List<IEvent> allNewEvents = [];
            List<IState> allNewStates = [];

            foreach (AcrcApiModel model in models.Models)
            {
                // The device id is matched case-insensitively. A model with no matching node adds
                // nothing.
                IUnit? deviceUnit = unit.GetNode(x => x.GetDeviceId().ToLower() == model.Id.ToLower());
                // For each model, hasUpdate is first reset from the result of putting an inactive
                // UNKNOWN state on the unit passed in. The flag below therefore reflects only that
                // call and the current device.
                hasUpdate = unit.ListCurrentStates.Update(unit.CreateState(TelnemexConsts.UNKNOWN, (string)localizer[TelnemexConsts.UNKNOWN.ToLower()], false)); ;

                if (deviceUnit != null)
                {
                    hasUpdate |= deviceUnit.SetState(localizer, model.Model);
                    if (hasUpdate)
                    {
                        // ALARM models contribute states but no event here.
                        if (model.Model != TelnemexConsts.ALARM)
                            allNewEvents.Add(deviceUnit.CreateEvent(model.Model, (string)localizer[model.Model.ToLower()], string.Empty, model.Time));

                        // The device's whole current state collection is appended, so a device
                        // listed twice in the batch contributes its states twice.
                        allNewStates = [.. allNewStates, .. deviceUnit.ListCurrentStates.StatesCollection];
                    }
                }
            }

            // With no collected states, both results are null. Otherwise both lists are returned,
            // and the events may be empty.
            return allNewStates.Count is 0 ? (null, null) : (allNewStates.Concat([]), allNewEvents.Concat([]));

        }
    }
}
