/*
 * Turns an MQTT topic subscription into a multicast async event. Handlers are added and removed
 * with + and -, and the client subscription is tied to the base first-subscriber and
 * last-subscriber hooks. Each incoming delivery passes through Transform, and the result goes to
 * every handler along with Sender. Handler failures are collected and passed to
 * OnInvokationException. The two derived classes fix the data type to the raw delivery and, in the
 * last one, the sender to the client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MQTTnet.Protocol;

namespace Brivimex.Bus.Mqtt;

public class MqttSubscriptionDelegate<TSender, TData> : ObservableDelegateBase<Func<TSender, TData, Task>>, IDisposable
{
    private bool _isDisposed = false;

    public MqttSubscriptionDelegate(MqttClient client, string topic, Func<MqttDelivery, TData> transform, TSender sender = default, MqttQualityOfServiceLevel? qos = default)
    {
        transform.CheckIsNotNull();

        (Client, Topic, Qos, Transform, Sender) = (client, topic, qos, transform, sender);
        // Subscribing and unsubscribing are fired without awaiting, so adding or removing a
        // handler never blocks on the broker.
        OnFirstSubscriber += () => Client.Subscribe(Topic, OnDeliveryReceived, Qos).NoWait();
        OnLastSubscriber += () => Client.Unsubscribe(OnDeliveryReceived).NoWait();
    }

    /// <summary>
    /// Runs once, guarded by _isDisposed. It unsubscribes synchronously and clears the handlers, so
    /// later deliveries reach no one.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!_isDisposed)
        {
            if (disposing)
            {
                Async.RunSynchronously(() => Client.Unsubscribe(OnDeliveryReceived));
                _invocationList.Clear();
            }
            _isDisposed = true;
        }
    }

    public MqttClient Client { get; }
    public string Topic { get; }
    public Func<MqttDelivery, TData> Transform { get; }
    public TSender Sender { get; }
    public MqttQualityOfServiceLevel? Qos { get; }

    /// <summary>
    /// Returns the same instance so that d += h mutates d in place. A null lhs stays null and the
    /// handler is dropped.
    /// </summary>
    public static MqttSubscriptionDelegate<TSender, TData> operator +(MqttSubscriptionDelegate<TSender, TData> lhs, Func<TSender, TData, Task> rhs)
    { if (lhs.IsNotNull()) lhs.Add(rhs); return lhs; }

    public static MqttSubscriptionDelegate<TSender, TData> operator -(MqttSubscriptionDelegate<TSender, TData> lhs, Func<TSender, TData, Task> rhs)
    { if (lhs.IsNotNull()) lhs.Remove(rhs); return lhs; }

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

    public Action<Exception, MqttDelivery, TData> OnInvokationException { get; set; }

    /// <summary>
    /// Runs handlers one after another in the order they were added. A failure does not stop the
    /// rest, and all failures are thrown together as one AggregateException.
    /// </summary>
    public async Task InvokeAsync(TSender sender, TData args)
    {
        List<Exception> exceptions = null;
        // Iterates over a snapshot, so handlers may add or remove handlers during the call.
        foreach (var @delegate in _invocationList.ToList())
        {
            try { await @delegate(sender, args); }
            catch (Exception exception)
            {
                if (exceptions.IsNull()) exceptions = new(2);
                exceptions.Add(exception);
            }
        }
        if (exceptions.IsNotNull()) throw new AggregateException(exceptions);
    }

    /// <summary>
    /// A Transform failure is caught by the outer handler, and the delivery is then dropped without
    /// running any handler. A throw from OnInvokationException is swallowed there too.
    /// </summary>
    private async Task OnDeliveryReceived(IMqttClient client, MqttDelivery delivery)
    {
        try
        {
            TData data = Transform(delivery);
            try { await InvokeAsync(Sender, data); }
            catch (Exception exception) { OnInvokationException?.Invoke(exception, delivery, data); }
        }
        catch (Exception) { }
    }
}

/// <summary>
/// Passes deliveries through unchanged. Each class redefines + and - because compound assignment
/// needs the result to be the variable's own type.
/// </summary>
public class MqttSubscriptionDelegate<TSender> : MqttSubscriptionDelegate<TSender, MqttDelivery>
{
    public MqttSubscriptionDelegate(MqttClient client, string topic, TSender sender, MqttQualityOfServiceLevel? qos = default) : base(client, topic, _transform, sender, qos) { }
    private static readonly Func<MqttDelivery, MqttDelivery> _transform = (delivery) => delivery;

    public static MqttSubscriptionDelegate<TSender> operator +(MqttSubscriptionDelegate<TSender> lhs, Func<TSender, MqttDelivery, Task> rhs)
    { if (lhs.IsNotNull()) lhs.Add(rhs); return lhs; }

    public static MqttSubscriptionDelegate<TSender> operator -(MqttSubscriptionDelegate<TSender> lhs, Func<TSender, MqttDelivery, Task> rhs)
    { if (lhs.IsNotNull()) lhs.Remove(rhs); return lhs; }
}

/// <summary>
/// Uses the client itself as the sender passed to handlers.
/// </summary>
public class MqttSubscriptionDelegate : MqttSubscriptionDelegate<MqttClient>
{
    public MqttSubscriptionDelegate(MqttClient client, string topic, MqttQualityOfServiceLevel? qos = default) : base(client, topic, client, qos) { }

    public static MqttSubscriptionDelegate operator +(MqttSubscriptionDelegate lhs, Func<MqttClient, MqttDelivery, Task> rhs)
    { if (lhs.IsNotNull()) lhs.Add(rhs); return lhs; }

    public static MqttSubscriptionDelegate operator -(MqttSubscriptionDelegate lhs, Func<MqttClient, MqttDelivery, Task> rhs)
    { if (lhs.IsNotNull()) lhs.Remove(rhs); return lhs; }
}
