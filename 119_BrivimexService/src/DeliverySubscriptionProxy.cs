/*
 * Proxies give callers a view of a DeliverySubscription that carries default handler parameters.
 * Each call builds a fresh parameters object from the stored defaults and merges the caller's
 * parameters into it. It then forwards to the wrapped subscription, which still applies method
 * attributes first and merges this combined set on top. Properties, ready-made handlers and
 * RemoveHandler pass straight through. Nested creation forwards to the wrapped subscription, so a
 * new proxy wraps that target rather than this proxy.
 */
using System;
using System.Threading.Tasks;

using MQTTnet.Protocol;


namespace Brivimex.Service
{
    internal class DeliverySubscriptionProxy
        : Disposable
        , IDeliverySubscription
    {
        public DeliverySubscriptionProxy(IDeliverySubscription subscription, DeliveryHandlerParameters? parameters = default)
        {
            _subscription = subscription;
            _parameters   = parameters;
        }

        public IEndpoint Endpoint => _subscription.Endpoint;

        public string Topic => _subscription.Topic;

        public MqttQualityOfServiceLevel? Qos => _subscription.Qos;

        public int HandlersCount => _subscription.HandlersCount;

        /// <summary>
        /// A ready-made IDeliveryHandler bypasses the stored defaults entirely.
        /// </summary>
        public Task<IDisposable?> AddHandler(IDeliveryHandler handler)
            => _subscription.AddHandler(handler);

        public Task<bool> RemoveHandler(IDeliveryHandler handler)
            => _subscription.RemoveHandler(handler);

        public Task<IDisposable?> AddHandler(Func<IDeliveryHandlerContext, Task> handler, DeliveryHandlerParameters? parameters = default)
        {
            // The stored defaults form the base, and the parameters given to this call are merged
            // over them.
            var finalParameters = new DeliveryHandlerParameters(_parameters);

            if (parameters.IsNotNull())
                finalParameters.MergeWith(parameters);

            return _subscription.AddHandler(handler, finalParameters);
        }

        public Task<IDisposable?> AddHandler<TData>(Func<IDeliveryHandlerContext, TData?, Task> handler, DeliveryHandlerParameters<TData?>? parameters = default)
        {
            var finalParameters = new DeliveryHandlerParameters<TData>(_parameters);

            if (parameters.IsNotNull())
                finalParameters.MergeWith(parameters);

            return _subscription.AddHandler<TData>(handler, finalParameters);
        }

        public IDeliverySubscription CreateSubscription(DeliveryHandlerParameters? parameters = default)
        {
            var finalParameters = new DeliveryHandlerParameters(_parameters);

            if (parameters.IsNotNull())
                finalParameters.MergeWith(parameters);

            // The result wraps this proxy's target, not this proxy, and carries the combined
            // parameters. When the target is a DeliverySubscription, chains of proxies therefore
            // stay one level deep.
            return _subscription.CreateSubscription(finalParameters);
        }

        public IDeliverySubscription<TData> CreateTypedSubscription<TData>(DeliveryHandlerParameters<TData>? parameters = default)
        {
            // Only the untyped stored defaults are available here, and they seed the typed
            // parameter set.
            var finalParameters = new DeliveryHandlerParameters<TData>(_parameters);

            if (parameters.IsNotNull())
                finalParameters.MergeWith(parameters);

            return _subscription.CreateTypedSubscription<TData>(finalParameters);
        }

        private readonly IDeliverySubscription          _subscription;
        private readonly DeliveryHandlerParameters?     _parameters = default;
    }

    /// <summary>
    /// Typed proxy that exposes only AddHandler for TData. Its stored parameters are already typed
    /// and are passed in by CreateTypedSubscription.
    /// </summary>
    internal class DeliverySubscriptionProxy<TData>
        : Disposable
        , IDeliverySubscription<TData>
    {
        public DeliverySubscriptionProxy(IDeliverySubscription subscription, DeliveryHandlerParameters<TData> parameters)
        {
            _subscription = subscription;
            _parameters   = parameters;
        }

        public Task<IDisposable?> AddHandler(Func<IDeliveryHandlerContext, TData?, Task> handler, DeliveryHandlerParameters<TData?>? parameters = default)
        {
            // As in the untyped proxy, the stored defaults are copied into a fresh set before the
            // caller's parameters are merged in.
            var finalParameters = new DeliveryHandlerParameters<TData>(_parameters);

            if (parameters.IsNotNull())
                finalParameters.MergeWith(parameters);

            return _subscription.AddHandler<TData>(handler, finalParameters);
        }

        private readonly IDeliverySubscription              _subscription;
        private readonly DeliveryHandlerParameters<TData>   _parameters;
    }
}
