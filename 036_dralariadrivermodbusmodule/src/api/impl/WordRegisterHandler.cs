using System.Globalization;
using System.Numerics;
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
/// Represents a word register handler that processes asynchronous requests for register updates.
/// </summary>
internal sealed partial class WordRegisterHandler(
    IAsyncHandler<ApiResult<ushort[]>> readHandler,
    IInterpretationRegisterUnit register, 
    IStringLocalizer localizer,
    ILogger logger) : IStreamHandler<IIxrarenModel>
{
    /// <summary>
    /// Handles asynchronous requests for register updates.
    /// </summary>
    /// <param name="token">The cancellation token used to cancel the asynchronous operation.</param>
    /// <returns>An asynchronous enumerable collection of IIxrarenModel objects representing register updates.</returns>
    public async IAsyncEnumerable<IIxrarenModel> Handle(
        [EnumeratorCancellation] CancellationToken token)
    {
        ApiResult<ushort[]> result = await readHandler.Handle(token);

        // A failed read and an empty word array are handled alike: the register goes unknown and
        // no value is interpreted.
        if (!result.Success || !result.Data!.Any())
        {
            StateUpdate unknown = register.SetState("UNKNOWN", localizer);

            // Nothing is yielded when the register was already unknown, so repeated failures stay
            // silent.
            if (!unknown.Changed)
                yield break;
            
            yield return unknown.States;        // states event
            yield return unknown.Event;         // occurrence event

            yield break;
        }

        // Interpretation errors never escape; they come back as an unchanged update with an
        // unknown state.
        RegisterUpdate update = GetRegisterUpdate(register, result.Data!, logger);

        StateUpdate stateUpdate = register.SetState(update.State, localizer);

        if (stateUpdate.Changed)
        {
            yield return stateUpdate.States;    // states event
            yield return stateUpdate.Event;     // occurrence event
        }
        
        // The state update above is emitted even when the value itself did not change.
        if (!update.Changed)
            yield break;
        

        IEvent onStateChanged = EventExtension.CreateEvent(register, "VALUE_CHANGED", localizer["value_changed"], update.Output);

        yield return onStateChanged;

        // The new output is stored only after the event is yielded, so a consumer that stops
        // enumerating early leaves the old value in place.
        register.Settings.Set("register_value", update.Output);
    }

    /// <summary>
    /// Calculates the update for a register unit based on the provided data and interpretation type.
    /// </summary>
    /// <param name="register">The IInterpretationRegisterUnit object representing the register unit to update.</param>
    /// <param name="data">The array of ushort values representing the data to use for the update.</param>
    /// <param name="logger">The ILogger object used for logging any exceptions that occur during the update process.</param>
    /// <returns>A RegisterUpdate object representing the update for the register unit.</returns>
    private static RegisterUpdate GetRegisterUpdate(
        IInterpretationRegisterUnit register, ushort[] data, ILogger logger)
    {
        try
        {
            // The interpretation type selects the numeric type the words are decoded into, for
            // example Int4 decodes into an int and Float into a float.
            return register.InterpretationType switch
            {
                InterpretationType.Int2   => getNumberRegisterUpdate(data.ToInterpretedNumber<short>(register),  register),
                InterpretationType.UInt2  => getNumberRegisterUpdate(data.ToInterpretedNumber<ushort>(register), register),
                InterpretationType.Int4   => getNumberRegisterUpdate(data.ToInterpretedNumber<int>(register),    register),
                InterpretationType.UInt4  => getNumberRegisterUpdate(data.ToInterpretedNumber<uint>(register),   register),
                InterpretationType.Float  => getNumberRegisterUpdate(data.ToInterpretedNumber<float>(register),  register),
                _                         => new RegisterUpdate(false, "UNKNOWN", register.Value!)
            };
        }
        catch (Exception e)
        {
            // Any exception from decoding is logged and swallowed so one bad register does not end
            // the stream.
            logger.LogError(Driver.LogId, e, e.Message);
        }

        // Reached only after an exception; unlike the default branch it reports an empty output
        // instead of the current value.
        return new RegisterUpdate(false, "UNKNOWN", "");
    }

    /// <summary>
    /// The value as text and its state: inside [MinValue, MaxValue] an Alarm interval gives ALARM and
    /// a Normal interval NORMAL, outside the other way round. Changed when the text differs from the
    /// register's value.
    /// </summary>
    private static RegisterUpdate getNumberRegisterUpdate<T>(T value, IInterpretationRegisterUnit register) where T : INumber<T>
    {
        double number = double.CreateChecked(value);
        bool inside = register.MinValue <= number && number <= register.MaxValue;
        string state = inside == (register.IntervalType == IntervalType.Alarm) ? "ALARM" : "NORMAL";
        string output = value.ToString(null, CultureInfo.InvariantCulture);
        return new RegisterUpdate(output != register.Value, state, output);
    }
}
