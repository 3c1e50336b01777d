/*
 * Reads one boolean through the injected read handler and turns it into a stream of state and
 * event models for every register in the dictionary. On a failed read, each register is set to
 * UNKNOWN. On success, bit registers become ENABLED or DISABLED from that single value. A
 * VALUE_CHANGED event is emitted when the value differs from the one each unit already holds. In
 * every case, a register yields its states model and then its event only when its state actually
 * changed.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.modbus.module.api.models;
using dralaria.driver.modbus.module.consts;
using dralaria.driver.modbus.module.extensions;
using dralaria.driver.modbus.module.interfaces;
using dralaria.driver.modbus.module.interfaces.units;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.modbus.module.api.impl;

/// <summary>
/// Represents an asynchronous handler for reading bit registers.
/// Implements the <see cref="IStreamHandler{T}"/> interface.
/// </summary>
internal sealed class BitRegistersHandler(
    IAsyncHandler<ApiResult<bool>> readHandler,
    IDictionary<string, IRegisterUnit> registers,
    IStringLocalizer localizer,
    ILogger logger) : IStreamHandler<IIxrarenModel>
{
    /// <summary>
    /// Method representing an asynchronous handling process for reading bit registers.
    /// </summary>
    /// <param name="token">The cancellation token for the asynchronous operation.</param>
    /// <returns>An asynchronous enumerable with the models to be handled.</returns>
    public async IAsyncEnumerable<IIxrarenModel> Handle(
        [EnumeratorCancellation] CancellationToken token)
    {
        // The read runs once per enumeration, and every register below is judged from this one
        // result.
        ApiResult<bool> result = await readHandler.Handle(token);

        if (!result.Success)
        {
            foreach (IRegisterUnit registerUnit in registers.Values)
            {
                StateUpdate update = registerUnit.SetState("UNKNOWN", localizer);

                // Skipping unchanged registers keeps repeated failed reads from re-emitting the
                // same UNKNOWN state.
                if (!update.Changed)
                    continue;

                yield return update.States;
                yield return update.Event;
            }

            yield break;
        }

        foreach (IRegisterUnit registerUnit in registers.Values)
        {
            // Every register of the range sits at the one address read, so all take its value.
            bool? value = result.Data;
            
            // A successful result whose Data is null logs a warning for each register and marks
            // each one UNKNOWN.
            if (!value.HasValue)
            {
                logger.LogWarning(Driver.LogId, "Register value is not present in result sequence. Address: {0}", registerUnit.Address);
                
                StateUpdate noData = registerUnit.SetState("UNKNOWN", localizer);

                if (!noData.Changed)
                    continue;

                yield return noData.States;
                yield return noData.Event;
                
                continue;
            }
            
            // Registers that are not bit units stop here and receive no state or value update.
            if (registerUnit is not IBitRegisterUnit registerBitUnit) 
                continue;
            
            string state = value.Value ? "ENABLED" : "DISABLED";

            StateUpdate stateUpdate = registerUnit.SetState(state, localizer);

            if (stateUpdate.Changed)
            {
                yield return stateUpdate.States;
                yield return stateUpdate.Event;
            }


            // The event is yielded before the setting is written, so the new register_value is
            // stored only when the consumer asks for the next item.
            if (!value.Value.Equals(registerBitUnit.Value))
            {
                IEvent onStateChanged = registerUnit.CreateEvent(
                    "VALUE_CHANGED", localizer["value_changed"], value.ToString()!);

                yield return onStateChanged;

                registerUnit.Settings.Set("register_value", value.Value);
            }
        }
    }
}
