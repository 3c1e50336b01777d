/*
 * Lets many async handlers share one client subscription on a topic. The first AddHandler
 * subscribes OnDeliveryReceived, and the RemoveHandler that empties the set unsubscribes it. Each
 * delivery goes through Transform and is then passed, with Sender, to every handler; handler
 * failures reach OnInvokationException. Dispose unsubscribes and drops all handlers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivimex.Bus.Mqtt;
using MQTTnet;
using MQTTnet.Protocol;


namespace Brivimex.Bus.Mqtt
{
    public class MqttSubscription<TSender, TData> : IDisposable
    {
        /// <summary>
        /// Only transform goes through CheckIsNotNull, while client and topic are stored unchecked.
        /// </summary>
        public MqttSubscription(MqttClient  client, String topic, Func<MqttDelivery, TData> transform, TSender sender = default, MqttQualityOfServiceLevel? qos = null)
        {
            transform.CheckIsNotNull();

            Client      = client;
            Topic       = topic;
            Qos         = qos;

            Transform   = transform;
            Sender      = sender;
        }

        protected virtual void Dispose(Boolean disposing)
        {
            // Repeated calls do nothing, and Dispose(false) only sets the flag.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    // Dispose is synchronous, so the unsubscribe task is passed to NoWait instead
                    // of being awaited.
                    Client.Unsubscribe(new MqttDeliveryCallback(OnDeliveryReceived)).NoWait();
                    _handlers.Clear();
                }

                IsDisposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public MqttClient                           Client              { get; }
        public String                               Topic               { get; }

        public Func<MqttDelivery, TData>            Transform           { get; }
        public TSender                              Sender              { get; }
        public MqttQualityOfServiceLevel?           Qos                 { get; }
        public Int32                                HandlersCount       => _handlers.Count;

        public Action<Exception, MqttDelivery, TData>               OnInvokationException { get; set; }


        /// <summary>
        /// Handlers are dictionary keys, so delegates that compare equal, meaning the same method
        /// and target, are stored only once.
        /// </summary>
        private readonly ConcurrentDictionary<Func<TSender, TData, Task>, Boolean> _handlers = new ConcurrentDictionary<Func<TSender, TData, Task>, Boolean>();

        private Boolean IsDisposed = false;

        private readonly Object _handlersLock = new Object();

        public async Task AddHandler(Func<TSender, TData, Task> value)
        {
            Boolean isFirst;
            // Subscribe is awaited only after the lock is released, because C# forbids await
            // inside a lock block.
            lock (_handlersLock)
            {
                var initialCount    = _handlers.Count;
                _handlers.TryAdd(value, true);
                var count           = _handlers.Count;
                isFirst             = initialCount == 0 && count == 1;
            }

            // Subscribes only on the 0 to 1 change, so a duplicate add does not subscribe again.
            // The count check and the add or remove are done together under one lock.
            if (isFirst)
                await Client.Subscribe(Topic, new MqttDeliveryCallback(OnDeliveryReceived), Qos);
        }

        public async Task RemoveHandler(Func<TSender, TData, Task> value)
        {
            Boolean isLast;
            lock (_handlersLock)
            {
                var initialCount    = _handlers.Count;
                _handlers.TryRemove(value, out _);
                var count           = _handlers.Count;
                // Example: removing the only registered handler takes the count from 1 to 0, so
                // the client is unsubscribed. Removing an unknown handler leaves the count
                // unchanged and does nothing more.
                isLast              = initialCount == 1 && count == 0;
            }

            if (isLast)
                await Client.Unsubscribe(new MqttDeliveryCallback(OnDeliveryReceived));
        }

        /// <summary>
        /// Handlers are awaited one after another in the dictionary's enumeration order. All of
        /// them run even if some throw, and their exceptions are then thrown together as one
        /// AggregateException.
        /// </summary>
        public async Task InvokeAsync(TSender sender, TData args)
        {
            List<Exception> exceptions = null;
            foreach (var handlerPair in _handlers)
                try
                {
                    await handlerPair.Key.Invoke(sender, args);
                }
                catch (Exception ex)
                {
                    if (exceptions.IsNull())
                        exceptions = new List<Exception>(2);
                    exceptions.Add(ex);
                }

            if(exceptions.IsNotNull())
                throw new AggregateException(exceptions);
        }

        /// <summary>
        /// Exceptions thrown by OnInvokationException itself also land in the outer catch.
        /// </summary>
        private async Task OnDeliveryReceived(IMqttClient client, MqttDelivery delivery)
        {
            try
            {
                var data = Transform(delivery);
                try
                {
                    await InvokeAsync(Sender, data);
                }
                catch (Exception ex)
                {
                    // The callback receives both the raw delivery and the transformed data that
                    // the handlers saw.
                    OnInvokationException?.Invoke(ex, delivery, data);
                }
            }
            catch (Exception) 
            {   // Ignoring unexpected exception to avoid comm-clients' internal exception in transformation
            }
        }
    }

    public class MqttSubscription<TSender> : MqttSubscription<TSender, MqttDelivery>
    {
        /// <summary>
        /// An identity transform, so handlers receive the MqttDelivery itself.
        /// </summary>
        private readonly static Func<MqttDelivery, MqttDelivery> _defaultTransform = delivery => delivery;
        public MqttSubscription(MqttClient client, String topic,                   TSender sender, MqttQualityOfServiceLevel? qos = null) : base(client, topic, _defaultTransform, sender, qos)
        {
        }
    }
}
