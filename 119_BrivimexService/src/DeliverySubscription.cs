/*
 * Keeps one MQTT topic subscription of an endpoint together with the set of delivery handlers
 * attached to it. Delegate handlers become DeliveryHandler objects. Their parameters come first
 * from attributes on the delegate's method and then from caller parameters. Every add ends in
 * AddHandler(IDeliveryHandler), which records the handler and subscribes the client with
 * OnDeliveryReceived. Each incoming delivery is passed to every recorded handler in turn. The
 * client is unsubscribed when the last handler is removed or the subscription is disposed, and
 * handlers whose target is another endpoint are dropped when that endpoint finalizes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Json.Serialization;
using System.Linq;
using System.Reflection;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using MQTTnet.Exceptions;
using MQTTnet.Protocol;

using Brivimex.Authentication;
using Brivimex.Authorization;
using Brivimex.Bus.Mqtt;
using Brivimex.License;

namespace Brivimex.Service
{
    public class DeliverySubscription
        : AsyncDisposable
        , IDeliverySubscription
    {
        public DeliverySubscription(IEndpoint endpoint, string topic, MqttQualityOfServiceLevel? qos = default)
        {
            Endpoint = endpoint.CheckIsNotNull();
            Topic = topic.CheckIsNotNullOrWhitespace();
            Qos = qos;

            // Services are looked up on first delivery, not at construction. With PublicationOnly,
            // concurrent first accesses may each run GetService, but only one result is kept, and
            // a factory that throws is run again on the next access instead of caching the
            // exception.
            _userPrincipalResolver = new Lazy<IUserPrincipalResolver>(() => endpoint.Context.ServiceProvider.GetService<IUserPrincipalResolver>(), LazyThreadSafetyMode.PublicationOnly);
            _licenseProvider       = new Lazy<ILicenseProvider>(() => endpoint.Context.ServiceProvider.GetService<ILicenseProvider>(), LazyThreadSafetyMode.PublicationOnly);
        }

        protected override async ValueTask DisposeAsyncCore()
        {
            // A communication failure while unsubscribing, such as a dropped connection, is
            // ignored so the local collections below are still cleared.
            try
            {
                await Endpoint.Context.Client.Unsubscribe(OnDeliveryReceived);
            }
            catch (MqttCommunicationException)
            {
            }

            // Clearing only drops the references; the proxies tracked in _typedSubscriptions are
            // not disposed by Clear.
            _handlers.Clear();
            _typedSubscriptions.Clear();
        }

        public IEndpoint Endpoint { get; }

        public string Topic { get; }

        public MqttQualityOfServiceLevel? Qos { get; }

        public int HandlersCount => _handlers.Count;

        public async Task<IDisposable?> AddHandler(IDeliveryHandler handler)
        {
            // The dictionary serves as a set. Adding a handler that is already present returns
            // null, and the method neither subscribes again nor issues a token.
            if (!_handlers.TryAdd(handler, default))
                return default;

            // When the handler targets a different endpoint, a finalizing hook is attached once
            // per such endpoint. TryAdd on _foreignHandlerTargets keeps later handlers from the
            // same endpoint from stacking more hooks.
            if (handler.Target is IEndpoint targetEndpoint && targetEndpoint != Endpoint && _foreignHandlerTargets.TryAdd(targetEndpoint, default))
            {
                targetEndpoint.Lifetime.OnFinalizing += async () =>
                {
                    // TryRemove makes the hook act at most once. After it runs, a later handler
                    // from the same endpoint can attach a fresh hook.
                    if (_foreignHandlerTargets.TryRemove(targetEndpoint, out _))
                        await RemoveEndpointHandlers(targetEndpoint);
                };
            }

            // Subscribe is called on every successful add, not only the first, each time with the
            // same callback, topic and Qos.
            await Endpoint.Context.Client.Subscribe(Topic, OnDeliveryReceived, Qos);
            return new DeliveryHandlerToken(this, handler);
        }

        private async Task RemoveEndpointHandlers(IEndpoint targetEndpoint)
        {
            // Enumerating a ConcurrentDictionary tolerates the removals that RemoveHandler makes
            // inside this loop.
            foreach (var handler in _handlers.Select(x => x.Key).Where(x => x.Target == targetEndpoint))
                await RemoveHandler(handler);
        }

        public async Task<bool> RemoveHandler(IDeliveryHandler handler)
        {
            // The unsubscribe below happens only when this call took the count from 1 to 0. For
            // example, with handlers A and B, removing A leaves 1 and keeps the subscription, and
            // removing B then unsubscribes.
            var initialCount = _handlers.Count;
            if (!_handlers.TryRemove(handler, out _))
                return false;

            var count = _handlers.Count;

            if (initialCount == 1 && count == 0)
                await Endpoint.Context.Client.Unsubscribe(OnDeliveryReceived);

            return true;
        }

        public Task<IDisposable?> AddHandler(Func<IDeliveryHandlerContext, Task> handler, DeliveryHandlerParameters? parameters = default)
        {
            // Attribute values are applied first, and the caller's parameters are merged in last.
            var finalParameters = new DeliveryHandlerParameters();
            
            var attribute = handler.Method.GetCustomAttribute<DeliveryHandlerAttribute>();
            
			if (attribute.IsNotNull())
			{
                finalParameters.InvokationFilter        = attribute.Name.IsNotNullOrWhitespace() ? DeliveryInvocationFilter.ByName(attribute.Name) : default;
				finalParameters.AutoProgressReporting   = attribute.AutoProgressReportingValue;
                finalParameters.IgnoreExpired           = attribute.IgnoreExpiredValue;
            }

            // Only one (Type, Action) pair is kept per permission Type, so two attributes with the
            // same Type and different actions yield a single requirement.
            var requiredPermissions = handler.Method.GetCustomAttributes<PermissionRequiredAttribute>().Select(x => (x.Type, x.Action)).DistinctBy((lhs, rhs) => lhs.Type == rhs.Type).ToList();

            if (requiredPermissions.IsNotEmpty())
                finalParameters.PermissionsRequired = requiredPermissions;

            var requiredFeatures = handler.Method.GetCustomAttributes<LicenseFeatureRequiredAttribute>().Select(x => x.Feature).Distinct().ToList();

            if (requiredFeatures.IsNotEmpty())
                finalParameters.LicenseFeaturesRequired = requiredFeatures;

            if (parameters.IsNotNull())
                finalParameters.MergeWith(parameters);

			// The handler receives the operation part of the topic, parsed as an EndpointAddress,
			// together with the assembled parameters.
			return AddHandler(new DeliveryHandler(handler, ((EndpointAddress)Topic).Operation, finalParameters));
        }

        public Task<IDisposable?> AddHandler<TData>(Func<IDeliveryHandlerContext, TData?, Task> handler, DeliveryHandlerParameters<TData?>? parameters = default)
        {
            var finalParameters = new DeliveryHandlerParameters<TData>();

			var attribute = handler.Method.GetCustomAttribute<DeliveryHandlerAttribute>();

			if (attribute.IsNotNull())
			{
				if (attribute.Name.IsNotNullOrWhitespace())
				    finalParameters.InvokationFilter = DeliveryInvocationFilter.ByName(attribute.Name);

                finalParameters.WithValidation          = attribute.WithValidationValue;
                finalParameters.AutoProgressReporting   = attribute.AutoProgressReportingValue;
                finalParameters.IgnoreExpired           = attribute.IgnoreExpiredValue;

                // A data-required attribute on a TData that IsNullableType reports as not nullable
                // selects FromPayload. In every other case FromPayloadOptional is used, including
                // when IsDataRequired is set but TData is nullable.
                finalParameters.DataTransform = attribute.IsDataRequired && typeof(TData).IsNullableType().IsFalse() 
                    ? DeliveryDataTransform.FromPayload<TData>
                : DeliveryDataTransform.FromPayloadOptional<TData>;
			}

			var requiredPermissions = handler.Method.GetCustomAttributes<PermissionRequiredAttribute>().Select(x => (x.Type, x.Action)).DistinctBy((lhs, rhs) => lhs.Type == rhs.Type).ToList();

            if (requiredPermissions.IsNotEmpty())
                finalParameters.PermissionsRequired = requiredPermissions;

            var requiredFeatures = handler.Method.GetCustomAttributes<LicenseFeatureRequiredAttribute>().Select(x => x.Feature).Distinct().ToList();

            if (requiredFeatures.IsNotEmpty())
                finalParameters.LicenseFeaturesRequired = requiredFeatures;

            // Without a name from the attribute, the filter falls back to the JSON type name of
            // TData, if it has one. This fallback runs before the caller's parameters are merged.
            if (finalParameters.InvokationFilterValue.HasValue.IsFalse())
            {
                var typeName = JsonAttributes<TData>.TypeName;

                if (typeName.IsNotNullOrWhitespace())
                    finalParameters.InvokationFilter = DeliveryInvocationFilter.ByName(typeName);
            }

            if (parameters.IsNotNull())
                finalParameters.MergeWith(parameters);

            // When neither the attribute nor the caller chose a transform, the nullability of
            // TData decides which one is used.
            if (finalParameters.DataTransformValue.HasValue.IsFalse())
                finalParameters.DataTransform = typeof(TData).IsNullableType()
                    ? DeliveryDataTransform.FromPayloadOptional<TData>
                : DeliveryDataTransform.FromPayload<TData>;

            return AddHandler(new DeliveryHandler<TData>(handler, ((EndpointAddress)Topic).Operation, finalParameters));
        }

        public IDeliverySubscription CreateSubscription(DeliveryHandlerParameters? parameters = default)
        {
            var subscription = new DeliverySubscriptionProxy(this, parameters);

            // The proxy is tracked in _typedSubscriptions, which DisposeAsyncCore clears.
            _typedSubscriptions.TryAdd(subscription, default);
            return subscription;
        }

        public IDeliverySubscription<TData> CreateTypedSubscription<TData>(DeliveryHandlerParameters<TData>? parameters = default)
        {
            // Unlike AddHandler, no method attributes are read here. Only the supplied parameters
            // and the nullability default for the transform apply.
            var finalParameters = new DeliveryHandlerParameters<TData>();

            if (parameters.IsNotNull())
                finalParameters.MergeWith(parameters);

            if (finalParameters.DataTransformValue.HasValue.IsFalse())
                finalParameters.DataTransform = typeof(TData).IsNullableType()
                    ? DeliveryDataTransform.FromPayloadOptional<TData>
                : DeliveryDataTransform.FromPayload<TData>;

            var subscription = new DeliverySubscriptionProxy<TData>(this, finalParameters);

            _typedSubscriptions.TryAdd(subscription, default);
            return subscription;
        }

        private async Task OnDeliveryReceived(IMqttClient client, MqttDelivery delivery)
        {
            // Deliveries that arrive while the endpoint is finalizing are dropped.
            if (Endpoint.Lifetime.IsFinalizing)
                return;

            foreach (var handlerPair in _handlers)
            {
                // Each handler gets its own context, which is disposed after its Handle completes.
                // Handlers run one after another, so a slow handler delays the rest and an
                // exception ends the loop for the remaining handlers.
                using var context = new DeliveryHandlerContext(Endpoint, delivery, _userPrincipalResolver.Value!, _licenseProvider.Value!);

                await handlerPair.Key.Handle(context);
            }
        }

        private readonly Lazy<IUserPrincipalResolver?>  _userPrincipalResolver;
        private readonly Lazy<ILicenseProvider?>        _licenseProvider;
        /// <summary>
        /// The object values in these three dictionaries are never read; each dictionary serves as
        /// a concurrent set of its keys.
        /// </summary>
        private readonly ConcurrentDictionary<IDeliveryHandler, object?>    _handlers                 = new ConcurrentDictionary<IDeliveryHandler, object?>();
        private readonly ConcurrentDictionary<IDisposable, object?>         _typedSubscriptions       = new ConcurrentDictionary<IDisposable, object?>();
        /// <summary>
        /// Holds the other endpoints that already have a finalizing hook attached from this
        /// subscription.
        /// </summary>
        private readonly ConcurrentDictionary<IEndpoint, object?>           _foreignHandlerTargets    = new ConcurrentDictionary<IEndpoint, object?>();
    }
}
