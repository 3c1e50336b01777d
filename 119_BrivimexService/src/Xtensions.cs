using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivimex.Bus.Mqtt;

namespace Brivimex.Service
{
    /// <summary>
    /// Extension methods of the Brivimex.Service namespace.
    /// </summary>
    public static partial class Xtensions
    {
        private const string EndpointSignatureTokenStart = "{";
        private const string EndpointSignatureTokenEnd = "}";

        /// <summary>
        /// Builds a topic filter from an address by turning every "{...}" token segment of the
        /// signature into the single-level wildcard "+"; the operation is kept as is.
        /// </summary>
        public static string ToMqttTopicFilter(this EndpointAddress @this)
        {
            string node = @this.Signature.Node.ConvertToWildcardIfToken();
            string ns = @this.Signature.Namespace.ConvertToWildcardIfToken();
            string name = @this.Signature.Name.ConvertToWildcardIfToken();
            string operation = @this.Operation;
            // Each slash-separated part of the details is converted on its own, so "a/{id}/b"
            // becomes "a/+/b"; a null details stays null.
            string details = @this.Signature.Details?.Split("/")?.Select(detailsPart => detailsPart.ConvertToWildcardIfToken()).JoinToString("/");

            return new EndpointAddress(node, ns, name, operation, details);
        }

        private static string ConvertToWildcardIfToken(this string value)
        {
            if (value.IsNull())
                return value;

            // Only a value that both starts with "{" and ends with "}" is replaced, so "{id" or
            // "x{id}" pass through unchanged.
            return value.StartsWith(EndpointSignatureTokenStart)
                && value.EndsWith(EndpointSignatureTokenEnd)
                ? "+"
                : value;
        }

        /// <summary>
        /// Allows to wait for deliveries matching a specified filter predicate in the received subscribed frames.
        /// </summary>
        /// <returns>List of the received deliveries.</returns>
        /// <param name="filterPredicate">Predicate that filters deliveries up to the expected count. Leave <see langword="null"/> to avoid filtering.</param>
        /// <param name="expectedCount">As soon as the expected count is reached, this method will return even if the timeout hasn't been reached.</param>
        /// <param name="timeout">How long to wait for messages for before this method returns.</param>
        /// <param name="cancellationToken">Cancel waiting for to this method returns prematurely.</param>
        public static async Task<IReadOnlyCollection<MqttDelivery>> WaitForDeliveries(this IDeliverySubscription @this, Func<MqttDelivery, bool> filterPredicate = default, int? expectedCount = default, TimeSpan? timeout = default, CancellationToken? cancellationToken = default)
        {
            // Completes with the collected deliveries once the expected count is reached, or is
            // cancelled by the timeout or the caller's token.
            TaskCompletionSource<IReadOnlyCollection<MqttDelivery>> completionToken = new TaskCompletionSource<IReadOnlyCollection<MqttDelivery>>();

            ConcurrentBag<MqttDelivery> received = new ConcurrentBag<MqttDelivery>();

            using CancellationTokenSource timeoutToken = new CancellationTokenSource(timeout ?? TimeSpan.FromSeconds(1));
            using CancellationTokenSource linkedToken = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken ?? CancellationToken.None, timeoutToken.Token);

            // Cancelling the completion source is what ends the await below when no count is given
            // or the count is never reached.
            linkedToken.Token.Register(() => completionToken.TrySetCanceled());

            try
            {
                // Disposing the handler registration removes it before returning, so no delivery
                // is added after the result is handed out.
                using (await @this.AddHandler((context) =>
                {
                    // Deliveries past the expected count are ignored so the bag never grows beyond
                    // it.
                    if ((filterPredicate?.Invoke(context.Delivery) ?? true) && (expectedCount.IsNull() || expectedCount > received.Count) )
                        received.Add(context.Delivery);

                    // With no expected count this never matches, so the method always waits for
                    // the timeout or cancellation and then returns null rather than what was
                    // collected.
                    if (expectedCount == received.Count)
                        completionToken.TrySetResult(received);

                    return Task.CompletedTask;
                }))
                {
                    return await completionToken.Task;
                }
            }
            catch (OperationCanceledException)
            {
                // A timeout alone yields null; a cancellation requested by the caller's token is
                // rethrown.
                if (timeoutToken.IsCancellationRequested && (cancellationToken.IsNull() || cancellationToken.Value.IsCancellationRequested.IsFalse()))
                    return default;

                throw;
            }
            catch
            {
                // Any other failure, including from adding the handler, also yields null rather
                // than an exception.
                return default;
            }
        }

        /// <summary>
        /// Allows to wait for deliveries matching a specified filter predicate in the received subscribed frames.
        /// </summary>
        /// <returns>First received <see cref="MqttDelivery"/> of the received deliveries.</returns>
        /// <param name="filterPredicate">Predicate that filters deliveries. Leave <see langword="null"/> to avoid filtering.</param>
        /// <param name="timeout">How long to wait for messages for before this method returns.</param>
        /// <param name="cancellationToken">Cancel waiting for to this method returns prematurely.</param>
        public static async Task<MqttDelivery> WaitForDelivery(this IDeliverySubscription @this, Func<MqttDelivery, bool> filterPredicate = default, TimeSpan? timeout = default, CancellationToken? cancellationToken = default)
        {
            var receivedDeliveries = await @this.WaitForDeliveries(filterPredicate, expectedCount: 1, timeout: timeout, cancellationToken: cancellationToken);
            // Null results from a timeout or failure pass through as null.
            return receivedDeliveries?.FirstOrDefault();
        }

        /// <summary>
        /// Allows to wait for deliveries matching a specified filter predicate in the received subscribed frames.
        /// </summary>
        /// <returns>List of the received data instances.</returns>
        /// <param name="filterPredicate">Predicate that filters deliveries up to the expected count. Leave <see langword="null"/> to avoid filtering.</param>
        /// <param name="expectedCount">As soon as the expected count is reached, this method will return even if the timeout hasn't been reached.</param>
        /// <param name="timeout">How long to wait for messages for before this method returns.</param>
        /// <param name="cancellationToken">Cancel waiting for to this method returns prematurely.</param>
        public static async Task<IReadOnlyCollection<TData>> WaitForDeliveries<TData>(this IDeliverySubscription<TData> @this, Func<TData, bool> filterPredicate = default, int? expectedCount = default, TimeSpan? timeout = default, CancellationToken? cancellationToken = default)
        {
            var completionToken = new TaskCompletionSource<IReadOnlyCollection<TData>>();

            ConcurrentBag<TData> received = new ConcurrentBag<TData>();

            using CancellationTokenSource timeoutToken = new CancellationTokenSource(timeout ?? Timeout.InfiniteTimeSpan);
            using CancellationTokenSource linkedToken = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken ?? CancellationToken.None, timeoutToken.Token);

            linkedToken.Token.Register(() => completionToken.TrySetCanceled());

            try
            {
                using (await @this.AddHandler((context, data) =>
                {
                    if ((filterPredicate?.Invoke(data) ?? true) && (expectedCount.IsNull() || expectedCount > received.Count))
                        received.Add(data);

                    if (expectedCount == received.Count)
                        completionToken.TrySetResult(received);

                    return Task.CompletedTask;
                }))
                {
                    return await completionToken.Task;
                }
            }
            catch (OperationCanceledException)
            {
                // Same rule as the untyped overload: a timeout returns null, a caller cancellation
                // is rethrown.
                if (timeoutToken.IsCancellationRequested && (cancellationToken.IsNull() || cancellationToken.Value.IsCancellationRequested.IsFalse()))
                    return default;

                throw;
            }
            catch
            {
                return default;
            }
        }

        /// <summary>
        /// Allows to wait for deliveries matching a specified filter predicate in the received subscribed frames.
        /// </summary>
        /// <returns>First received data instance of the received deliveries.</returns>
        /// <param name="filterPredicate">Predicate that filters deliveries. Leave <see langword="null"/> to avoid filtering.</param>
        /// <param name="timeout">How long to wait for messages for before this method returns.</param>
        /// <param name="cancellationToken">Cancel waiting for to this method returns prematurely.</param>
        public static async Task<TData> WaitForDelivery<TData>(this IDeliverySubscription<TData> @this, Func<TData, bool> filterPredicate = default, TimeSpan? timeout = default, CancellationToken? cancellationToken = default)
        {
            var receivedDeliveries = await @this.WaitForDeliveries<TData>(filterPredicate, expectedCount: 1, timeout: timeout, cancellationToken: cancellationToken);
            // Guards against the null returned on timeout or failure, returning the default of
            // TData instead.
            return  receivedDeliveries.IsNotNullOrEmpty()
                    ? receivedDeliveries.First()
                    : default;
        }
    }
}
