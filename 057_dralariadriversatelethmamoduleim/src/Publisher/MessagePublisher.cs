using Microsoft.Extensions.Logging;

namespace dralaria.driver.satel_ethma.module.impl.Publisher
{
    /// <summary>
    /// A publisher class that manages subscriptions and publishes messages to listeners.
    /// </summary>
    internal class MessagePublisher : IDisposable
    {
        /// <summary>
        /// Gets or sets the logger instance used for logging within the publisher.
        /// </summary>
        private readonly ILogger _logger = Logger.Log;

        /// <summary>
        /// An object used for synchronization to ensure thread safety when modifying or accessing the listeners dictionary.
        /// </summary>
        private readonly object _lockObject = new object(); // Object for synchronization

        /// <summary>
        /// Created eagerly, so the null check in Instance matters only after the field has been
        /// cleared.
        /// </summary>
        private static MessagePublisher _instance = new MessagePublisher();

        /// <summary>
        /// A dictionary where keys are object types and values are lists of listeners subscribed to those types.
        /// </summary>
        private readonly Dictionary<object, List<IListener>> _listeners = new Dictionary<object, List<IListener>>();

        /// <summary>
        /// Private constructor to enforce singleton usage.
        /// </summary>
        private MessagePublisher()
        {

        }

        /// <summary>
        /// Gets the singleton instance of the MessagePublisher, creating it if it does not exist.
        /// </summary>
        /// <returns>The singleton instance of the MessagePublisher.</returns>
        public static MessagePublisher Instance()
        {
            lock (typeof(MessagePublisher)) // Ensure thread safety by locking on a type-specific object
            {
                if (_instance == null)
                {
                    _instance = new MessagePublisher(); // Create a new instance if it doesn't exist
                }
                return _instance; // Return the singleton instance
            }
        }

        /// <summary>
        /// Subscribes a listener to receive messages of a specified object type.
        /// </summary>
        /// <param name="objType">The type of object for which the listener wants to receive messages.</param>
        /// <param name="listener">The listener that will receive messages.</param>
        public void Subscribe(Type objType, IListener listener)
        {
            lock (_lockObject)
            {
                // The same listener can be added more than once and is then notified once for each
                // time it was added.
                if (!_listeners.ContainsKey(objType))
                {
                    _listeners[objType] = new List<IListener>(); // Create a new list if the type is not already registered
                }
                _listeners[objType].Add(listener); // Add the listener to the list
            }
        }

        /// <summary>
        /// Unsubscribes a listener from receiving messages of a specified object type.
        /// </summary>
        /// <param name="objType">The type of object the listener is unsubscribing from.</param>
        /// <param name="listener">The listener that will no longer receive messages.</param>
        public void Unsubscribe(Type objType, IListener listener)
        {
            lock (_lockObject)
            {
                if (_listeners.ContainsKey(objType))
                {
                    // Remove drops one occurrence only, and an emptied list stays in the
                    // dictionary.
                    _listeners[objType].Remove(listener); // Remove the listener from the list
                }
            }
        }

        /// <summary>
        /// Asynchronously publishes a message to all listeners subscribed to the message's object type.
        /// </summary>
        /// <typeparam name="T">The type of the message object.</typeparam>
        /// <param name="objType">The type of object for which to publish the message.</param>
        /// <param name="messageObject">The message object to publish.</param>
        /// <returns>A task that represents the asynchronous publish operation.</returns>
        public async Task PublishAsync<T>(Type objType, T messageObject)
        {
            List<IListener> listenersCopy;

            lock (_lockObject)
            {
                if (_listeners.ContainsKey(objType))
                {
                    // Create a copy of the listeners before publishing messages
                    listenersCopy = new List<IListener>(_listeners[objType]);
                }
                else
                {
                    listenersCopy = new List<IListener>(); // If no listeners are found, create an empty list
                }
            }

            foreach (var listener in listenersCopy)
            {
                try
                {
                    // Each listener is awaited before the next is called, so one slow listener
                    // holds up the rest; an exception from one is logged and does not stop the
                    // others.
                    await listener.ReceiveMessageAsync(messageObject); // Notify each listener of the new message
                }
                catch (Exception ex)
                {
                    _logger.LogError($"Cannot find listener in dictionary || {ex.Message} | {ex.InnerException} | {ex.StackTrace}");
                }
            }



        }

        /// <summary>
        /// Clears all subscriptions and frees resources associated with the publisher.
        /// </summary>
        public void Dispose()
        {
            lock (_lockObject)
            {
                // The singleton stays usable after Dispose and simply has no listeners.
                _listeners.Clear(); // Clear all listener subscriptions
            }
        }
    }
}
