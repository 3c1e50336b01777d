using dralaria.driver.satel_ethma.module.impl.Publisher;

namespace dralaria.driver.satel_ethma.module.impl.Emulators;

/// <summary>  
/// This class is responsible for emulating the state of an Ethma module.  
/// </summary>  
internal class StateEmulator
{
    /// <summary>  
    /// The synchronization lock object used for thread-safe access to the StateEmulator instance.  
    /// </summary>  
    private static readonly object syncLock = new object();

    /// <summary>  
    /// The message publisher object used for publishing state messages.  
    /// </summary>  
    private readonly MessagePublisher _publisher = MessagePublisher.Instance();

    /// <summary>
    /// Created lazily by GetInstance under syncLock.
    /// </summary>
    private static StateEmulator? _instance = null;

    /// <summary>
    /// Retrieves the singleton instance of the <see cref="StateEmulator"/> class.
    /// </summary>
    /// <returns>The singleton instance of the <see cref="StateEmulator"/> class.</returns>
    public static StateEmulator GetInstance()
    {
        lock (syncLock)
        {
            if (_instance == null)
            {
                _instance = new StateEmulator();
            }

            return _instance;
        }
    }

    /// <summary>
    /// Emulates a state message and publishes it using the publisher.
    /// </summary>
    /// <param name="sourceType">The source type of the state message.</param>
    /// <param name="sourceId">The source ID of the state message.</param>
    /// <param name="sourceState">The source state of the state message.</param>
    public void EmulateMessage(string sourceType, string sourceId, string sourceState)
    {
        StateMessage stateMessage = new StateMessage(sourceType, sourceId, sourceState);
        // The task is discarded, so callers continue without waiting for delivery.
        _ = _publisher.PublishAsync(typeof(StateMessage), stateMessage);
    }
}
