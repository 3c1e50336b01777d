using dralaria.driver.satel_ethma.module.impl.Emulators;
using dralaria.driver.satel_ethma.module.impl.Model;
using dralaria.driver.satel_ethma.module.impl.Model.ControlEntities;
using System.Reflection;

namespace dralaria.driver.satel_ethma.module.impl.ExtensionMethods;

/// <summary>
/// Reflection helpers over EthmaModel collections.
/// </summary>
internal static class EthmaModelExtensions
{
    /// <summary>
    /// Sets the state of all controls in the EthmaModel object by writing the current state to the application.
    /// </summary>
    /// <param name="ethmaModel">The EthmaModel object whose controls' states need to be set.</param>
    public static void SetAllStates(this EthmaModel ethmaModel)
    {
        List<IAppCommunication> ethmaControls = new List<IAppCommunication>();

        // Only public properties whose value is an IEnumerable of the requested element type are
        // collected, so any new collection property is picked up automatically.
        PropertyInfo[] properties = typeof(EthmaModel).GetProperties();

        foreach (var property in properties)
        {
            if (property.GetValue(ethmaModel) is IEnumerable<IAppCommunication> control)
            {
                ethmaControls.AddRange(control);
            }
        }

        foreach (var control in ethmaControls)
        {
            // Writes run after all collections have been gathered, in property order.
            control.WriteToApplication();
        }
    }

    /// <summary>
    /// Retrieves a list of all input/output sensors from an <see cref="EthmaModel"/> object.
    /// </summary>
    /// <param name="ethmaModel">The <see cref="EthmaModel"/> object from which to get the IO sensors.</param>
    /// <returns>A list of <see cref="EthmaIOBase"/> objects representing the input/output sensors.</returns>
    public static List<EthmaIOBase> GetAllIOSensors(this EthmaModel ethmaModel)
    {
        List<EthmaIOBase> ethmaControls = new List<EthmaIOBase>();

        PropertyInfo[] properties = typeof(EthmaModel).GetProperties();

        foreach (var property in properties)
        {
            if (property.GetValue(ethmaModel) is IEnumerable<EthmaIOBase> control)
            {
                ethmaControls.AddRange(control);
            }
        }

        return ethmaControls;
    }

    /// <summary>
    /// Retrieves a collection of items of a specific type from the EthmaModel.
    /// </summary>
    /// <typeparam name="T">The type of items to retrieve.</typeparam>
    /// <param name="ethmaModel">The EthmaModel to retrieve the collection from.</param>
    /// <returns>An IEnumerable of items of type T.</returns>
    /// <remarks>
    /// The GetCollectionOfType method returns an IEnumerable of items of a specific type from the EthmaModel. The type parameter T
    /// represents the type of items to retrieve and must inherit from the EthmaIOBase class. The method checks the type of
    /// item and returns the corresponding collection from the EthmaModel.
    ///
    /// The GetCollectionOfType method uses the following logic to determine which collection to return:
    /// - If the type is InputAC, it returns the AcInputs collection.
    /// - If the type is Input, it returns the Inputs collection.
    /// - If the type is OneWire, it returns the OneWires collection.
    /// - If the type is Output, it returns the Outputs collection.
    /// - If none of the above conditions are met, it returns null.
    ///
    /// Example usage:
    ///
    /// EthmaModel ethmaModel = new EthmaModel(); // Create an instance of EthmaModel
    /// IEnumerable&lt;Input&gt; inputs = ethmaModel.GetCollectionOfType&lt;Input&gt;(); // Retrieve the collection of Inputs
    /// </remarks>
    public static IEnumerable<T> GetCollectionOfType<T>(this EthmaModel ethmaModel) where T : EthmaIOBase
    {
        // Check the type of item and return the corresponding collection.
        if (typeof(T) == typeof(InputAC))
        {
            return ethmaModel.AcInputs.Cast<T>();
        }
        else if (typeof(T) == typeof(Input))
        {
            return ethmaModel.Inputs.Cast<T>();
        }
        else if (typeof(T) == typeof(OneWire))
        {
            return ethmaModel.OneWires.Cast<T>();
        }
        else if (typeof(T) == typeof(Output))
        {
            return ethmaModel.Outputs.Cast<T>();
        }
        else
        {
            // Any type outside the four mapped ones gives null rather than an empty sequence.
            return null;
        }
    }

    /// <summary>
    /// Sets the states and events for the given EthmaModel.
    /// </summary>
    /// <param name="ethmaModel">The EthmaModel for which states and events need to be set.</param>
    /// <param name="sourceEvent">The source event to be passed to the EthmaModel emulator.</param>
    public static void SetStatesEventsToEthma(this EthmaModel ethmaModel, string sourceEvent)
    {
        var stateEmulator = StateEmulator.GetInstance();
        // The state message is published before the event message, but both publishes are
        // fire-and-forget, so delivery order is not awaited.
        stateEmulator.EmulateMessage(ethmaModel.EthmaType, ethmaModel.EthmaId, sourceEvent);

        var eventsEmulator = EventsEmulator.GetInstance();
        eventsEmulator.EmulateEvent(ethmaModel.EthmaType, ethmaModel.EthmaId, sourceEvent);
    }
}
