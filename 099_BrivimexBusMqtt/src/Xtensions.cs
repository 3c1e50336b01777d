/*
 * Extension methods that let an MQTT client read and clear retained messages, turn received
 * MQTTnet application messages into bus deliveries and back, answer requests and report progress,
 * and set message headers and publish or request parameters in a fluent style. Incoming data goes
 * through ToDelivery or ToDeliveryMQTTv5 to an MqttDelivery, whose payload is read with
 * GetPayload. Outgoing data is shaped with the With* and SetPayload methods and turned into an
 * MqttApplicationMessage by ToMqttApplicationMessage. Request outcomes are wrapped by AsMqttResult
 * and checked with ThrowIfNotOk, Unwrap or UnwrapOrDefault. The only static state is the default
 * time-to-live; each retained query keeps its own handler, bag and tokens.
 */
using System;
using System.Collections;
using System.Buffers;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;

using MQTTnet;
using MQTTnet.Packets;
using MQTTnet.Protocol;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Brivimex.Bus.Mqtt.Exceptions;
using Brivimex.Bus.Mqtt.Payload;
using System.Json.Serialization;

namespace Brivimex.Bus.Mqtt
{
   /// <summary>
   /// Holds only stateless extension methods plus one read-only default, so every method can be
   /// called from any thread without setup.
   /// </summary>
   public static class Xtensions
   {
        /// <summary>
        /// Lifetime used by IsExpired when a header has a timestamp but no Ttl: a message stamped
        /// at 10:00:00 with no Ttl counts as expired once the clock passes 10:02:00.
        /// </summary>
        private static readonly TimeSpan TtlDefault = TimeSpan.FromSeconds(120);

        /// <summary>
        /// Subscribes to a topic or filter and collects the retained messages the broker sends for
        /// it. It ends when expectedCount messages have arrived, when the timeout passes (one
        /// second by default), or when the caller cancels. A timeout returns whatever arrived until
        /// then. Caller cancellation is rethrown. Any other failure, such as SubscribeAsync
        /// throwing, gives null, so callers have to test for null.
        /// </summary>
        public static async Task<IReadOnlyCollection<MqttApplicationMessage>> RetainedGet(this MQTTnet.IMqttClient @this, string topic, int? expectedCount = null, TimeSpan? timeout = null, CancellationToken? cancellationToken = null)
        {
            // Completed by the handler once enough messages are in, or cancelled by the linked
            // token; the method awaits this one task for either outcome.
            TaskCompletionSource<IReadOnlyCollection<MqttApplicationMessage>> completionToken = new TaskCompletionSource<IReadOnlyCollection<MqttApplicationMessage>>();
            // A concurrent bag, because the handler can run on the client's receive thread while
            // the caller's code reads the collection after a timeout.
            ConcurrentBag<MqttApplicationMessage> received = new ConcurrentBag<MqttApplicationMessage>();            

            // Local handler, so the same delegate instance can be added to and removed from the
            // client's event.
            Task Complete(MqttApplicationMessageReceivedEventArgs arguments)
            {
                // Non-retained messages on the same topic are live traffic, not stored state, so
                // they are ignored.
                if (arguments.ApplicationMessage.Retain)
                {
                    // Stops collecting once the expected count is reached. With expectedCount 2,
                    // the first and second retained messages are stored and a third is dropped.
                    if (expectedCount is null || expectedCount > received.Count)
                    {
                        received.Add(arguments.ApplicationMessage);
                    }

                    // With expectedCount null this never matches, so an open-ended query always
                    // runs until the timeout or cancellation and then returns everything it
                    // collected.
                    if (expectedCount == received.Count)
                    {
                        // Later retained messages can match again, or the task may already be
                        // cancelled by the timeout, so only the first completion takes effect.
                        completionToken.TrySetResult(received);
                    }
                }

                // Other handlers of this client's event keep receiving every message while the
                // query runs.
                return Task.CompletedTask;
            }

            try
            {
                using CancellationTokenSource timeoutToken = new CancellationTokenSource(timeout ?? TimeSpan.FromSeconds(1));
                using CancellationTokenSource linkedToken = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken ?? CancellationToken.None, timeoutToken.Token);

                // Turns either timeout or caller cancellation into a cancelled task, which makes
                // the awaited task throw OperationCanceledException below.
                linkedToken.Token.Register(() => completionToken.TrySetCanceled());                

                try
                {
                    // The handler is added beside the others and removed in the finally block.
                    @this.ApplicationMessageReceivedAsync += Complete;

                    // Subscribing only after the handler is attached keeps the handler from
                    // missing the retained messages the broker sends right after the subscription.
                    await @this.SubscribeAsync(new MqttTopicFilter() { Topic = topic });
                    return await completionToken.Task;
                }
                catch (OperationCanceledException)
                {
                    // Tells a timeout apart from caller cancellation: only when the timeout fired
                    // and the caller's token (if any) is still not cancelled is the partial result
                    // returned. With expectedCount 3 and two messages in after one second, the two
                    // messages are returned.
                    if (timeoutToken.IsCancellationRequested && (cancellationToken is null || cancellationToken.Value.IsCancellationRequested is false))
                    {
                        // Time out is the expected outcome here, return collected messages.
                        return received;
                    }
                    
                    // Cancellation requested by the caller propagates to the caller.
                    throw;
                }
                catch
                {
                    // Swallows every other exception and reports it as a null collection.
                    return null;
                }
            }
            finally
            {
                // Runs on every path, including timeout and errors, so the temporary subscription
                // never outlives the query; unsubscribing comes before the handler is removed.
                await @this.UnsubscribeAsync(topic);
                @this.ApplicationMessageReceivedAsync -= Complete;
            }            
        }        

        /// <summary>
        /// Fetches at most one retained message by asking RetainedGet for exactly one; null if the
        /// query failed, and also null when nothing arrived before the timeout.
        /// </summary>
        public static async Task<MqttApplicationMessage> RetainedGetSingle(this MQTTnet.IMqttClient @this, string topic, TimeSpan? timeout = null, CancellationToken? cancellationToken = null)
        {
            // The null-conditional covers the null that RetainedGet returns on failure.
            return (await @this.RetainedGet(topic, 1, timeout, cancellationToken))?.FirstOrDefault();
        }

        /// <summary>
        /// Removes retained messages by publishing an empty retained message, which MQTT treats as
        /// deleting the stored message for that topic. Publishing to a wildcard filter is not
        /// possible, so for a filter the method first reads the retained messages that match it and
        /// clears each concrete topic one by one.
        /// </summary>
        public static async Task RetainedClear(this MQTTnet.IMqttClient @this, string topic, int? expectedCount = null, TimeSpan? timeout = null, CancellationToken? cancellationToken = null)
        {
            // MQTT wildcards are '+' and '#'; a topic such as sensors/+/state takes the query
            // path, and sensors/a/state is cleared directly.
            if (MqttTopic.IsWildcard(topic.CheckIsNotNullOrWhitespace()))
            {
                // expectedCount and timeout bound this query; with no expectedCount it waits the
                // full timeout so that every matching topic is found.
                IReadOnlyCollection<MqttApplicationMessage> retained = await @this.RetainedGet(topic, expectedCount, timeout, cancellationToken);
                // A failed query returns null, and then nothing is cleared.
                if (retained.IsNotNull())
                {
                    // Only each message's topic is reused; the payload is left empty and the
                    // retain flag set, which is what makes each publish a deletion.
                    foreach (MqttApplicationMessage message in retained.Select(x => new MqttApplicationMessageBuilder().WithTopic(x.Topic).WithRetainFlag(true).Build()))
                    {
                        await @this.PublishAsync(message, cancellationToken ?? CancellationToken.None);
                    }
                }
            }
            else
            {
                // Without wildcards the topic is already concrete, so one empty retained publish
                // clears it without a query.
                await @this.PublishAsync(new MqttApplicationMessageBuilder().WithTopic(topic).WithRetainFlag(true).Build(), cancellationToken ?? CancellationToken.None);
            }
        }

        /// <summary>
        /// Tells MQTT topic filters containing '+' or '#' apart from concrete topic names.
        /// </summary>
        public static bool IsWildcard(this string @this) => MqttTopic.IsWildcard(@this);

        /// <summary>
        /// Copies the caller's user, trace ID and culture so that a request made on its behalf
        /// carries the same context.
        /// </summary>
        public static RequestParameters ToRequestParameters(this ITraceContext @this) => new RequestParameters
        {
            User = @this.User,
            TraceID = @this.TraceID,
            Culture = @this.Culture
        };

        /// <summary>
        /// Same as ToRequestParameters but without the culture, which the publish parameters here
        /// do not take from the trace context.
        /// </summary>
        public static PublishParameters ToEventParameters(this ITraceContext @this) => new PublishParameters
        {
            User = @this.User,
            TraceID = @this.TraceID
        };

        /// <summary>
        /// Turns a received message whose JSON body carries the whole delivery into an
        /// MqttDelivery. An empty retained message becomes a clearing marker with a fresh ID and
        /// timestamp. A payload that starts with '{' and ends with '}' is deserialized. Anything
        /// else, including an empty non-retained message or a JSON array, gives null.
        /// </summary>
        public static MqttDelivery ToDelivery(this MqttApplicationMessage @this)
        {
            MqttDelivery delivery = null;

            // 1. Handle retained clear...
            // "If the payload is empty, then the server MUST NOT store..."
            // "Previous messages are removed for the given Topic..."
            // https://docs.oasis-open.org/mqtt/mqtt/v5.0/mqtt-v5.0.html#_Toc3901106
            if (@this.Retain && @this.Payload.IsEmpty)
            {
                // The clearing marker has no payload; it only tells consumers that the topic's
                // retained state went away.
                delivery = new MqttDelivery
                {
                    IsRetainedCleared = true,
                    Header = new MqttMessageHeader
                    {
                        ID = Guid.NewGuid().ToString(),
                        Timestamp = DateTimeOffset.Now.ToMillisecondsPersision()
                    }
                };
            }
            else if (@this.Payload.IsEmpty.IsFalse() && @this.Payload.FirstSpan[0] == '{' && @this.Payload.Slice(@this.Payload.Length - 1).FirstSpan[0] == '}')
            {
                // Whole-payload deserialization passes through Safe; the cheap brace check before
                // it keeps most non-JSON payloads from reaching the deserializer.
                delivery = @this.Safe(x => x.Payload.ToArray().FromJson<MqttDelivery>());
            }

            // Topic, QoS and retain flag come from the MQTT envelope and are set last, so they
            // override any values carried inside the JSON body.
            return delivery?.Apply(x =>
            {
                x.Topic = @this.Topic;
                x.QOS = (int)@this.QualityOfServiceLevel;
                x.IsRetained = @this.Retain;
            });
        }

        /// <summary>
        /// Pull a payload from an MQTTv5 message.
        /// </summary>
        /// <param name="this">Message to pull from.</param>
        /// <returns><see cref="MqttDelivery"/>.</returns>
        public static MqttDelivery ToDeliveryMQTTv5(this MqttApplicationMessage @this)
        {
            // 1. Handle retained clear...
            // "If the payload is empty, then the server MUST NOT store..."
            // "Previous messages are removed for the given Topic..."
            // https://docs.oasis-open.org/mqtt/mqtt/v5.0/mqtt-v5.0.html#_Toc3901106
            if (@this.Retain && @this.Payload.IsEmpty)
            {
                return new MqttDelivery
                {
                    Topic = @this.Topic,
                    QOS = (int)@this.QualityOfServiceLevel,
                    // 'Cause it needs to be true here..
                    IsRetained = @this.Retain,
                    IsRetainedCleared = true,
                    Header = new MqttMessageHeader
                    {
                        ID = Guid.NewGuid().ToString(),
                        Timestamp = DateTimeOffset.Now.ToMillisecondsPersision()
                    }
                };
            }

            // Without user properties there is no header to read, so the message is not treated as
            // a bus delivery.
            if (@this.UserProperties.IsNullOrEmpty())
            {
                return null;
            }

            // Extension data starts as an empty dictionary so that unknown properties can be added
            // during the loop; it is cleared afterwards if nothing was added.
            MqttMessageHeader header = new MqttMessageHeader
            {
                ExtensionData = new Dictionary<string, JToken>()
            };

            // Records whether at least one known prs-* header property was read; messages with
            // only unknown properties are rejected below.
            bool foundPRSProperty = false;

            // When a property name appears more than once, the later value overwrites the earlier
            // one, both for header fields and for extension data.
            foreach (MqttUserProperty property in @this.UserProperties)
            {
                switch (property.Name)
                {
                    case "prs-id":
                        header.ID = property.Value;
                        foundPRSProperty = true;
                        break;

                    case "prs-timestamp":
                        // Timestamp, TTL, code and scope are text in the user property and are
                        // converted to their typed header fields here.
                        header.Timestamp = property.Value.ToDateTimeOffset();
                        foundPRSProperty = true;
                        break;

                    case "prs-user":
                        header.User = property.Value;
                        foundPRSProperty = true;
                        break;

                    case "prs-ttl":
                        header.Ttl = property.Value.ToTimeSpan();
                        foundPRSProperty = true;
                        break;

                    case "prs-priority":
                        // A priority that does not parse is skipped and does not count as a found
                        // header property.
                        if (property.Value.TryToEnum(out MqttMessagePriorityType value))
                        {
                            header.Priority = value;
                            foundPRSProperty = true;
                        }
                        break;

                    case "prs-sender":
                        header.Sender = property.Value;
                        foundPRSProperty = true;
                        break;

                    case "prs-destination":
                        header.Destination = property.Value;
                        foundPRSProperty = true;
                        break;

                    case "prs-name":
                        header.Name = property.Value;
                        foundPRSProperty = true;
                        break;

                    case "prs-code":
                        header.Code = property.Value.ToULong();
                        foundPRSProperty = true;
                        break;

                    case "prs-correlation-id":
                        header.CorrelationID = property.Value;
                        foundPRSProperty = true;
                        break;

                    case "prs-reply-to":
                        header.ReplyTo = property.Value;
                        foundPRSProperty = true;
                        break;

                    case "prs-progress-to":
                        header.ProgressTo = property.Value;
                        foundPRSProperty = true;
                        break;

                    case "prs-locale":
                        header.Locale = property.Value;
                        foundPRSProperty = true;
                        break;

                    case "prs-trace-id":
                        header.TraceID = property.Value;
                        foundPRSProperty = true;
                        break;

                    case "prs-scope":
                        // Scope travels as Base64 text and is stored as raw bytes.
                        header.Scope = property.Value.Base64ToByteArray();
                        foundPRSProperty = true;
                        break;

                    default:
                        // Any property outside the prs-* set is kept as extension data, with its
                        // value parsed as JSON.
                        header.ExtensionData[property.Name] = property.Value.FromJson();
                        break;
                }
            }

            // A message whose properties are all unknown is not a bus message and gives null, like
            // one with no properties.
            if (foundPRSProperty.IsFalse())
            {
                return null;
            }

            // Empty extension data are bloat...
            if (header.ExtensionData.IsEmpty())
            {
                // Leaving the dictionary null rather than empty keeps serialized headers free of
                // an empty object.
                header.ExtensionData = null;
            }

            // Unlike ToDelivery, the header comes from user properties and the payload is the
            // message body, read as a JSON object.
            return new MqttDelivery
            {
                Topic = @this.Topic,
                QOS = (int)@this.QualityOfServiceLevel,
                IsRetained = @this.Retain,
                Header = header,
                Payload = @this.Payload.ToArray().ToJson().As<JObject>()
            };
        }

        /// <summary>
        /// Publishes a message with no payload (a null byte array), optionally retained; with
        /// retained true this matches the empty retained message that ToDelivery reads as a
        /// clearing marker.
        /// </summary>
        public static Task PublishEmpty(this IMqttClient @this, string topic, bool retained = false, PublishParameters parameters = null)
             => @this.Publish(default(byte[]), topic, retained, parameters);

        /// <summary>
        /// Runs the reply only when the request asked for one. True means a reply was sent; false
        /// means none was requested. Exceptions from sending are not caught, so they reach the
        /// caller instead of becoming false.
        /// </summary>
        private static async Task<bool> InvokeIfReplyRequested(MqttDelivery request, Func<Task> asyncTaskWrapper)
        {
            bool result = false;
            if (request.IsReplyRequested)
            {
                await asyncTaskWrapper();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// The response is built with Ok and then the header's ResultState is overwritten, so the
        /// state passed in is the one sent.
        /// </summary>
        public static Task Respond(this IMqttClient @this, MqttDelivery request, MqttResultState resultState = MqttResultState.Ok, PublishParameters parameters = null)
            => @this.Respond
            (
                request,
                @this
                .MessageBuilder
                .BuildResponse(request, null, MqttResultState.Ok)
                .WithHeader(header => header.ResultState = resultState),
                parameters
            );

        /// <summary>
        /// Each Try* variant below sends the same reply as its plain version but does nothing and
        /// returns false when the request did not ask for a reply.
        /// </summary>
        public static Task<bool> TryRespond(this IMqttClient @this, MqttDelivery request, MqttResultState resultState = MqttResultState.Ok, PublishParameters parameters = null)
            => InvokeIfReplyRequested(request, () => @this.Respond(request, resultState, parameters));

        /// <summary>
        /// Same as the non-generic Respond, with the given payload attached to the response after
        /// the result state is set.
        /// </summary>
        public static Task Respond<T>(this IMqttClient @this, MqttDelivery request, T payload, MqttResultState resultState, PublishParameters parameters = null)
            => @this.Respond
            (
                request,
                @this
                .MessageBuilder
                .BuildResponse(request, null, MqttResultState.Ok)
                .WithHeader(header => header.ResultState = resultState)
                .WithPayload(payload),
                parameters
            );

        public static Task<bool> TryRespond<T>(this IMqttClient @this, MqttDelivery request, T payload, MqttResultState resultState = MqttResultState.Ok, PublishParameters parameters = null)
            => InvokeIfReplyRequested(request, () => @this.Respond(request, payload, resultState, parameters));

        /// <summary>
        /// The Ok, Rejected, Error, InternalError and Forbidden helpers below only fix the result
        /// state and forward to Respond.
        /// </summary>
        public static Task RespondOk(this IMqttClient @this, MqttDelivery request, PublishParameters parameters = null)
            => @this.Respond(request, MqttResultState.Ok, parameters);

        public static Task<bool> TryRespondOk(this IMqttClient @this, MqttDelivery request, PublishParameters parameters = null)
            => InvokeIfReplyRequested(request, () => @this.RespondOk(request, parameters));

        public static Task RespondOk<T>(this IMqttClient @this, MqttDelivery request, T payload, PublishParameters parameters = null)
            => @this.Respond(request, payload, MqttResultState.Ok, parameters);

        public static Task<bool> TryRespondOk<T>(this IMqttClient @this, MqttDelivery request, T payload, PublishParameters parameters = null)
            => InvokeIfReplyRequested(request, () => @this.RespondOk(request, payload, parameters));

        public static Task RespondRejected(this IMqttClient @this, MqttDelivery request, PublishParameters parameters = null)
            => @this.Respond(request, MqttResultState.Rejected, parameters);

        public static Task<bool> TryRespondRejected(this IMqttClient @this, MqttDelivery request, PublishParameters parameters = null)
            => InvokeIfReplyRequested(request, () => @this.RespondRejected(request, parameters));

        public static Task RespondError(this IMqttClient @this, MqttDelivery request, PublishParameters parameters = null)
            => @this.Respond(request, MqttResultState.Error, parameters);

        public static Task<bool> TryRespondError(this IMqttClient @this, MqttDelivery request, PublishParameters parameters = null)
            => InvokeIfReplyRequested(request, () => @this.RespondError(request, parameters));

        /// <summary>
        /// Sends an Error reply whose payload holds the message text and a representation of the
        /// exception, which may be null.
        /// </summary>
        public static Task RespondError(this IMqttClient @this, MqttDelivery request, string message, Exception exception = null, PublishParameters parameters = null)
            => @this.Respond
            (
                request,
                new ErrorPayload { Message = message, Exception = ExceptionRepresentation.FromException(exception) },
                MqttResultState.Error,
                parameters
            );

        public static Task<bool> TryRespondError(this IMqttClient @this, MqttDelivery request, string message, Exception exception = null, PublishParameters parameters = null)
            => InvokeIfReplyRequested(request, () => @this.RespondError(request, message, exception, parameters));

        public static Task RespondInternalError(this IMqttClient @this, MqttDelivery request, PublishParameters parameters = null)
            => @this.Respond(request, MqttResultState.InternalError, parameters);

        public static Task<bool> TryRespondInternalError(this IMqttClient @this, MqttDelivery request, PublishParameters parameters = null)
            => InvokeIfReplyRequested(request, () => @this.RespondInternalError(request, parameters));

        /// <summary>
        /// Same shape as the error reply with a message, but marked InternalError.
        /// </summary>
        public static Task RespondInternalError(this IMqttClient @this, MqttDelivery request, string message, Exception exception = null, PublishParameters parameters = null)
            => @this.Respond
            (
                request,
                new ErrorPayload { Message = message, Exception = ExceptionRepresentation.FromException(exception) },
                MqttResultState.InternalError,
                parameters
            );

        public static Task<bool> TryRespondInternalError(this IMqttClient @this, MqttDelivery request, string message, Exception exception = null, PublishParameters parameters = null)
            => InvokeIfReplyRequested(request, () => @this.RespondInternalError(request, message, exception, parameters));

        public static Task RespondForbidden(this IMqttClient @this, MqttDelivery request, PublishParameters parameters = null)
            => @this.Respond(request, MqttResultState.Forbidden, parameters);

        public static Task<bool> TryRespondForbidden(this IMqttClient @this, MqttDelivery request, PublishParameters parameters = null)
            => InvokeIfReplyRequested(request, () => @this.RespondForbidden(request, parameters));

        /// <summary>
        /// Same shape as the error reply with a message, but marked Forbidden.
        /// </summary>
        public static Task RespondForbidden(this IMqttClient @this, MqttDelivery request, string message, Exception exception = null, PublishParameters parameters = null)
            => @this.Respond
            (
                request,
                new ErrorPayload { Message = message, Exception = ExceptionRepresentation.FromException(exception) },
                MqttResultState.Forbidden,
                parameters
            );

        public static Task<bool> TryRespondForbidden(this IMqttClient @this, MqttDelivery request, string message, Exception exception = null, PublishParameters parameters = null)
            => InvokeIfReplyRequested(request, () => @this.RespondForbidden(request, message, exception, parameters));

        /// <summary>
        /// Sends a Forbidden reply with a payload of the caller's own type instead of ErrorPayload.
        /// </summary>
        public static Task RespondForbidden<T>(this IMqttClient @this, MqttDelivery request, T payload, PublishParameters parameters = null)
            => @this.Respond(request, payload, MqttResultState.Forbidden, parameters);

        public static Task<bool> TryRespondForbidden<T>(this IMqttClient @this, MqttDelivery request, T payload, PublishParameters parameters = null)
            => InvokeIfReplyRequested(request, () => @this.RespondForbidden(request, payload, parameters));

        // Ugly as hell, but CancellationToken can't be explicitly set to null...
        // https://stackoverflow.com/questions/58641363/optional-parameter-cancellationtoken-doesnt-work-if-explicitly-set-to-null(?cancellationToken overload)
        public static async Task<MqttDelivery> RetainedGetSingle(this IMqttClient @this, string topic, TimeSpan? timeout = null, CancellationToken cancellationToken = default)
        {
            // The non-nullable token becomes a nullable that always holds a value. RetainedGet
            // therefore sees a token object, and a default token, which never cancels, still lets
            // a timeout return the messages collected so far.
            return (await @this.RetainedGet(topic, 1, timeout, cancellationToken))?.FirstOrDefault();
        }

        /// <summary>
        /// Same pattern as InvokeIfReplyRequested, but gated on the request asking for progress
        /// reports.
        /// </summary>
        private static async Task<bool> InvokeIfProgressRequested(MqttDelivery request, Func<Task> asyncTaskWrapper)
        {
            bool result = false;
            if (request.IsProgressRequested)
            {
                await asyncTaskWrapper();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Builds a progress message for the request and attaches the progress payload; with
        /// progress null, SetPayload sets the payload to null.
        /// </summary>
        public static Task ReportProgress(this IMqttClient @this, MqttDelivery request, RequestProgressPayload progress = null, PublishParameters parameters = null)
            => @this.ReportProgress
            (
                request,
                @this
                .MessageBuilder
                .BuildProgress(request, null)
                .WithPayload(progress),
                parameters
            );

        /// <summary>
        /// Sends progress only when the request asked for it, and returns whether it was sent.
        /// </summary>
        public static Task<bool> TryReportProgress(this IMqttClient @this, MqttDelivery request, RequestProgressPayload progress = null, PublishParameters parameters = null)
            => InvokeIfProgressRequested(request, () => @this.ReportProgress(request, progress, parameters));

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static MqttDeliveryDigest DigestGet(this MqttDelivery @this) => new MqttDeliveryDigest(@this);

        /// <summary>
        /// A retained-clear delivery has no payload, so it gives default without deserializing; the
        /// cast makes overload resolution pick the MqttMessage version instead of calling this
        /// method again.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static T GetPayload<T>(this MqttDelivery @this) => @this.IsRetainedCleared.IsFalse() ? ((MqttMessage)@this).GetPayload<T>() : default;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static MqttResult AsMqttResult(this MqttDelivery @this, MqttMessage request = null) => new MqttResult(@this, request);

        /// <summary>
        /// The Task and ConfiguredTaskAwaitable overloads await the delivery and wrap it the same
        /// way, so a request call can be chained directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static async Task<MqttResult> AsMqttResult(this Task<MqttDelivery> @this, MqttMessage request = null) => (await @this).AsMqttResult(request);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static async Task<MqttResult> AsMqttResult(this ConfiguredTaskAwaitable<MqttDelivery> @this, MqttMessage request = null) => (await @this).AsMqttResult(request);

        /// <summary>
        /// The optional transform is handed to MqttResult&lt;TData&gt;, which turns the delivery
        /// into typed data.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static MqttResult<TData> AsMqttResult<TData>(this MqttDelivery @this, MqttMessage request = null, Func<MqttDelivery, TData> dataTransform = null) => new MqttResult<TData>(@this, request, dataTransform);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static async Task<MqttResult<TData>> AsMqttResult<TData>(this Task<MqttDelivery> @this, MqttMessage request = null, Func<MqttDelivery, TData> dataTransform = null)
            => (await @this).AsMqttResult(request, dataTransform);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static async Task<MqttResult<TData>> AsMqttResult<TData>(this ConfiguredTaskAwaitable<MqttDelivery> @this, MqttMessage request = null, Func<MqttDelivery, TData> dataTransform = null)
            => (await @this).AsMqttResult(request, dataTransform);

        /// <summary>
        /// A message without a header never counts as expired.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsExpired(this MqttMessage @this) => @this.Header?.IsExpired() is true;

        /// <summary>
        /// Deserializes the JSON payload into T. If the result implements ITypeNamed, the header
        /// Name is copied into its TypeName; SetPayload does the reverse when writing.
        /// </summary>
        public static T GetPayload<T>(this MqttMessage @this)
        {
            T payload = @this.Payload.FromJson<T>();

            if (payload is ITypeNamed typed)
            {
                typed.TypeName = @this.Header.Name;
            }

            return payload;
        }

        /// <summary>
        /// A null message or one without a payload gives default instead of attempting
        /// deserialization.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static T GetPayloadOptional<T>(this MqttMessage @this) => @this?.HasPayload is true ? @this.GetPayload<T>() : default;

        /// <summary>
        /// Success means the message had a payload and the value read through Safe is not null; a
        /// null message, no payload, or a payload that yields null all return false with value set
        /// to default.
        /// </summary>
        public static bool TryGetPayload<T>(this MqttMessage @this, out T value)
        {
            bool result = false;
            if (@this.IsNotNull() && @this.HasPayload)
            {
                value = @this.Safe(x => x.GetPayload<T>());
                result = value.IsNotNull();
            }
            else
            {
                value = default;
            }
            return result;
        }

        /// <summary>
        /// The string is serialized to JSON and stored as a JSON object payload.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetPayload(this MqttMessage @this, string value) => @this.Payload = value.ToJson().As<JObject>();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetPayload(this MqttMessage @this, JObject value) => @this.Payload = value;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetPayload<T>(this MqttMessage @this, T value)
        {
            // A null value clears the payload.
            @this.Payload = value?.ToJson<T>().As<JObject>();
            // Header Name takes the value's own TypeName first, then the TypeName declared for T,
            // then keeps the current name. A value whose TypeName is set wins over T's declared
            // name; with neither set, the header is left as it was.
            @this.Header.Name = value.As<ITypeNamed>()?.TypeName ?? JsonAttributes<T>.TypeName ?? @this.Header.Name;
        }

        /// <summary>
        /// Every header setter below changes the message's existing header in place and returns the
        /// same message so that calls can be chained; the header must already exist.
        /// </summary>
        public static MqttMessage WithHeader(this MqttMessage @this, Action<MqttMessageHeader> headerAction)
        {
            @this.Header.Apply(headerAction);
            return @this;
        }

        public static MqttMessage WithID(this MqttMessage @this, string value)
        {
            @this.Header.ID = value;
            return @this;
        }

        public static MqttMessage WithTimestamp(this MqttMessage @this, DateTimeOffset? value)
        {
            @this.Header.Timestamp = value;
            return @this;
        }

        public static MqttMessage WithUser(this MqttMessage @this, string value)
        {
            @this.Header.User = value;
            return @this;
        }

        public static MqttMessage WithTtl(this MqttMessage @this, TimeSpan? value)
        {
            @this.Header.Ttl = value;
            return @this;
        }

        public static MqttMessage WithPriority(this MqttMessage @this, MqttMessagePriorityType? value)
        {
            @this.Header.Priority = value;
            return @this;
        }

        public static MqttMessage WithSender(this MqttMessage @this, string value)
        {
            @this.Header.Sender = value;
            return @this;
        }

        public static MqttMessage WithDestination(this MqttMessage @this, string value)
        {
            @this.Header.Destination = value;
            return @this;
        }

        public static MqttMessage WithName(this MqttMessage @this, string value)
        {
            @this.Header.Name = value;
            return @this;
        }

        public static MqttMessage WithCode(this MqttMessage @this, ulong? value)
        {
            @this.Header.Code = value;
            return @this;
        }

        public static MqttMessage WithResultState(this MqttMessage @this, MqttResultState value)
        {
            @this.Header.ResultState = value;
            return @this;
        }

        public static MqttMessage WithCorrelationID(this MqttMessage @this, string value)
        {
            @this.Header.CorrelationID = value;
            return @this;
        }

        public static MqttMessage WithReplyTo(this MqttMessage @this, string value)
        {
            @this.Header.ReplyTo = value;
            return @this;
        }

        public static MqttMessage WithLocale(this MqttMessage @this, string value)
        {
            @this.Header.Locale = value;
            return @this;
        }

        /// <summary>
        /// Only the two-letter language is kept: a culture of de-AT is stored as de, and a null
        /// culture clears the locale.
        /// </summary>
        public static MqttMessage WithLocale(this MqttMessage @this, CultureInfo value = null)
        {
            @this.Header.Locale = value?.TwoLetterISOLanguageName;
            return @this;
        }

        /// <summary>
        /// Goes through SetPayload&lt;T&gt;, so the header Name is updated together with the
        /// payload.
        /// </summary>
        public static MqttMessage WithPayload<T>(this MqttMessage @this, T value)
        {
            @this.SetPayload(value);
            return @this;
        }

        public static MqttMessage WithPayload(this MqttMessage @this, JObject value)
        {
            @this.SetPayload(value);
            return @this;
        }

        public static MqttMessageDigest DigestGet(this MqttMessage @this) => new MqttMessageDigest(@this);

        /// <summary>
        /// Wraps a bus message as an MQTTnet message whose payload is the whole message serialized
        /// as JSON bytes; a null message gives an empty payload.
        /// </summary>
        public static MqttApplicationMessage ToMqttApplicationMessage(this MqttMessage @this, string topic, bool? retain = null, MqttQualityOfServiceLevel? qos = null, MqttApplicationMessage inheritFrom = null)
        {
            // Retain and QoS are chosen in order: explicit argument, then inheritFrom, then false
            // and AtMostOnce. With retain null and inheritFrom retained, the result is retained.
            MqttApplicationMessage result = new MqttApplicationMessage
            {
                Topic = topic,
                Payload = @this.IsNotNull() ? new ReadOnlySequence<byte>(@this.ToJsonByteArray()) : default,
                Retain = retain ?? inheritFrom?.Retain ?? false,
                QualityOfServiceLevel = qos ?? inheritFrom?.QualityOfServiceLevel ?? MqttQualityOfServiceLevel.AtMostOnce,
            };

            // When inheriting, MQTTv5 metadata such as response topic, correlation data and expiry
            // is copied as well; topic, payload and user properties are not.
            if (inheritFrom.IsNotNull())
            {
                result.ContentType = inheritFrom.ContentType;
                result.ResponseTopic = inheritFrom.ResponseTopic;
                result.PayloadFormatIndicator = inheritFrom.PayloadFormatIndicator;
                result.MessageExpiryInterval = inheritFrom.MessageExpiryInterval;
                result.TopicAlias = inheritFrom.TopicAlias;
                result.CorrelationData = inheritFrom.CorrelationData;
                result.SubscriptionIdentifiers = inheritFrom.SubscriptionIdentifiers;
            }

            return result;
        }

        public static MqttMessage WithTraceID(this MqttMessage @this, string value)
        {
            @this.Header.TraceID = value;
            return @this;
        }

        public static MqttMessage WithSchema(this MqttMessage @this, string value)
        {
            @this.Header.Schema = value;
            return @this;
        }

        /// <summary>
        /// A header without a timestamp never expires. Otherwise it expires once the current time
        /// is strictly past timestamp plus Ttl, or plus the 120-second default.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsExpired(this MqttMessageHeader @this)
            => @this.Timestamp.IsNotNull() && DateTimeOffset.Now.ToMillisecondsPersision() > @this.Timestamp + (@this.Ttl ?? TtlDefault);

        /// <summary>
        /// Returns the same result when it is Ok, so it can sit in the middle of a chain; otherwise
        /// it throws an exception built from the result.
        /// </summary>
        public static MqttResult ThrowIfNotOk(this MqttResult @this)
            => @this.IsOk ? @this : throw BusException.FromMqttResult(@this);

        public static async Task<MqttResult> ThrowIfNotOk(this Task<MqttResult> @this) => (await @this).ThrowIfNotOk();

        /// <summary>
        /// The cast sends the check to the non-generic overload, and the typed instance is returned
        /// so its Data stays reachable.
        /// </summary>
        public static MqttResult<TData> ThrowIfNotOk<TData>(this MqttResult<TData> @this)
        {
            ((MqttResult)@this).ThrowIfNotOk();
            return @this;
        }

        public static async Task<MqttResult<TData>> ThrowIfNotOk<TData>(this Task<MqttResult<TData>> @this) => (await @this).ThrowIfNotOk();

        /// <summary>
        /// Wraps an untyped result into a typed one, with the optional transform turning the
        /// delivery into data.
        /// </summary>
        public static MqttResult<TData> AsMqttResult<TData>(this MqttResult @this, Func<MqttDelivery, TData> dataTransform = null) => new MqttResult<TData>(@this, dataTransform);

        public static async Task<MqttResult<TData>> AsMqttResult<TData>(this Task<MqttResult> @this, Func<MqttDelivery, TData> dataTransform = null) => (await @this).AsMqttResult(dataTransform);

        /// <summary>
        /// Chains transforms: the new result first applies the original result's transform to the
        /// delivery, then dataTransform to that output. For example, delivery to string, then
        /// string to int.
        /// </summary>
        public async static Task<MqttResult<TData>> AsMqttResult<TData, TOriginal>(this Task<MqttResult<TOriginal>> @this, Func<TOriginal, TData> dataTransform = null)
        {
            MqttResult<TOriginal> result = await @this;
            return new MqttResult<TData>(result, delivery => dataTransform(result.DataTransform(delivery)));
        }

        public static async Task<MqttResult<TData>> AsMqttResult<TData>(this ConfiguredTaskAwaitable<MqttResult> @this, Func<MqttDelivery, TData> dataTransform = null) => (await @this).AsMqttResult(dataTransform);

        /// <summary>
        /// Same composition for a ConfiguredTaskAwaitable, with dataTransform required here.
        /// </summary>
        public async static Task<MqttResult<TData>> AsMqttResult<TData, TOriginal>(this ConfiguredTaskAwaitable<MqttResult<TOriginal>> @this, Func<TOriginal, TData> dataTransform)
        {
            MqttResult<TOriginal> result = await @this;
            return new MqttResult<TData>(result, delivery => dataTransform(result.DataTransform(delivery)));
        }

        /// <summary>
        /// Void form: only checks the result and throws when it is not Ok.
        /// </summary>
        public static void Unwrap(this MqttResult @this) => @this.ThrowIfNotOk();

        /// <summary>
        /// Returns Data only after the check passes, so a failed result never yields data.
        /// </summary>
        public static TData Unwrap<TData>(this MqttResult<TData> @this) => @this.ThrowIfNotOk().Data;

        public static async Task Unwrap(this Task<MqttResult> @this) => (await @this).Unwrap();

        public static async Task<TData> Unwrap<TData>(this Task<MqttResult<TData>> @this) => (await @this).Unwrap();

        public static async Task<TData> Unwrap<TData>(this ConfiguredTaskAwaitable<MqttResult<TData>> @this) => (await @this).Unwrap();

        /// <summary>
        /// Any exception from the check or from reading Data is caught, logged when a logger is
        /// given, and replaced by defaultValue.
        /// </summary>
        public static TData UnwrapOrDefault<TData>(this MqttResult<TData> @this, TData defaultValue = default, ILogger logger = null)
        {
            try
            {
                return @this.Unwrap();
            }
            catch (Exception exception)
            {
                logger?.LogError(exception, "exception");
            }

            return defaultValue;
        }

        /// <summary>
        /// A null task gives defaultValue without awaiting. Exceptions raised by awaiting the task
        /// itself are outside the try in the synchronous overload, so they still propagate.
        /// </summary>
        public static async Task<TData> UnwrapOrDefault<TData>(this Task<MqttResult<TData>> @this, TData defaultValue = default, ILogger logger = null)
            => @this is null ? defaultValue : (await @this).UnwrapOrDefault(defaultValue, logger);

        public static async Task<TData> UnwrapOrDefault<TData>(this ConfiguredTaskAwaitable<MqttResult<TData>> @this, TData defaultValue = default, ILogger logger = null)
            => (await @this).UnwrapOrDefault(defaultValue, logger);

        /// <summary>
        /// Each parameter builder below accepts a null receiver and then creates new parameters, so
        /// a chain can start from null; otherwise it changes and returns the same instance.
        /// </summary>
        public static PublishParameters WithPriority(this PublishParameters @this, MqttMessagePriorityType priority)
        {
            PublishParameters parameters = @this ?? new PublishParameters();
            parameters.Priority = priority;
            return parameters;
        }

        public static PublishParameters WithQOS(this PublishParameters @this, MqttQualityOfServiceLevel qos)
        {
            PublishParameters parameters = @this ?? new PublishParameters();
            parameters.QOS = qos;
            return parameters;
        }

        public static PublishParameters WithCancellationToken(this PublishParameters @this, CancellationToken cancellationToken)
        {
            PublishParameters parameters = @this ?? new PublishParameters();
            parameters.CancellationToken = cancellationToken;
            return parameters;
        }

        public static PublishParameters WithCulture(this PublishParameters @this, CultureInfo culture)
        {
            PublishParameters parameters = @this ?? new PublishParameters();
            parameters.Culture = culture;
            return parameters;
        }

        public static PublishParameters WithUser(this PublishParameters @this, string user)
        {
            PublishParameters parameters = @this ?? new PublishParameters();
            parameters.User = user;
            return parameters;
        }

        public static PublishParameters WithTraceID(this PublishParameters @this, string traceID)
        {
            PublishParameters parameters = @this ?? new PublishParameters();
            parameters.TraceID = traceID;
            return parameters;
        }

        /// <summary>
        /// Copies onto the message only the values that were set, leaving other header fields
        /// untouched; QOS and CancellationToken are not copied onto the message.
        /// </summary>
        public static void ApplyTo(this PublishParameters @this, MqttMessage message)
        {
            if (@this.Priority.HasValue)
            {
                message.WithPriority(@this.Priority.Value);
            }
            if (@this.User.HasValue)
            {
                message.WithUser(@this.User);
            }
            if (@this.Culture.HasValue)
            {
                message.WithLocale(@this.Culture);
            }
            if (@this.TraceID.HasValue)
            {
                message.WithTraceID(@this.TraceID);
            }
        }

        /// <summary>
        /// Request builders follow the same null-receiver rule as the publish builders above.
        /// </summary>
        public static RequestParameters WithQOS(this RequestParameters @this, MqttQualityOfServiceLevel qos)
        {
            RequestParameters parameters = @this ?? new RequestParameters();
            parameters.QOS = qos;
            return parameters;
        }

        public static RequestParameters WithCancellationToken(this RequestParameters @this, CancellationToken cancellationToken)
        {
            RequestParameters parameters = @this ?? new RequestParameters();
            parameters.CancellationToken = cancellationToken;
            return parameters;
        }

        public static RequestParameters WithCulture(this RequestParameters @this, CultureInfo culture)
        {
            RequestParameters parameters = @this ?? new RequestParameters();
            parameters.Culture = culture;
            return parameters;
        }

        public static RequestParameters WithUser(this RequestParameters @this, string user)
        {
            RequestParameters parameters = @this ?? new RequestParameters();
            parameters.User = user;
            return parameters;
        }

        public static RequestParameters WithTraceID(this RequestParameters @this, string traceID)
        {
            RequestParameters parameters = @this ?? new RequestParameters();
            parameters.TraceID = traceID;
            return parameters;
        }

        public static RequestParameters WithTimeout(this RequestParameters @this, TimeSpan timeout)
        {
            RequestParameters parameters = @this ?? new RequestParameters();
            parameters.Timeout = timeout;
            return parameters;
        }

        /// <summary>
        /// The callback receives each progress report as a typed result carrying
        /// RequestProgressPayload.
        /// </summary>
        public static RequestParameters WithProgressCallback(this RequestParameters @this, Func<MqttResult<RequestProgressPayload>, Task> progressCallback)
        {
            RequestParameters parameters = @this ?? new RequestParameters();
            parameters.ProgressCallback = progressCallback;
            return parameters;
        }

        /// <summary>
        /// Returns a snapshot list of matching properties; a null property list gives an empty list
        /// instead of throwing.
        /// </summary>
        public static IReadOnlyList<MqttUserProperty> Get(this IList<MqttUserProperty> @this, string name) => (@this?.Where(x => x.Name == name) ?? Enumerable.Empty<MqttUserProperty>()).ToList();

        /// <summary>
        /// Matches on name and value together, so name=a, value=1 does not match name=a, value=2.
        /// </summary>
        public static IReadOnlyList<MqttUserProperty> Get(this IList<MqttUserProperty> @this, string name, string value) => (@this?.Where(x => x.Name == name && x.Value == value) ?? Enumerable.Empty<MqttUserProperty>()).ToList();

        /// <summary>
        /// Appends a new property without checking for an existing one with the same name.
        /// </summary>
        public static MqttUserProperty Add(this IList<MqttUserProperty> @this, string name, string value) => new MqttUserProperty(name, value).AddTo(@this);

        /// <summary>
        /// Adds a name/value pair only if that exact pair is missing. When it exists, updateAction
        /// gets the matches and nothing is added. Because value is part of the match, a name
        /// already present with another value gets a second entry.
        /// </summary>
        public static IReadOnlyList<MqttUserProperty> AddOrUpdate(this IList<MqttUserProperty> @this, string name, string value, Action<IReadOnlyList<MqttUserProperty>> updateAction = null)
        {
            IReadOnlyList<MqttUserProperty> got = @this.Get(name, value);

            if (got.IsNotEmpty())
            {
                updateAction?.Invoke(got);
                return got;
            }

            return new List<MqttUserProperty> { @this.Add(name, value) };
        }

        /// <summary>
        /// Matches are first copied into a separate list and only then removed, so the source list
        /// is not changed while Where is still enumerating it. The removed properties are returned,
        /// and a null list gives an empty result.
        /// </summary>
        public static List<MqttUserProperty> Remove(this IList<MqttUserProperty> @this, string name)
        {
            List<MqttUserProperty> found = new List<MqttUserProperty>();
            if (@this.IsNotNull())
            {
                @this.Where(x => x.Name == name).AddTo(found);

                foreach (MqttUserProperty property in found)
                {
                    @this.Remove(property);
                }
            }
            return found;
        }

        /// <summary>
        /// Same two-step removal, limited to entries whose name and value both match.
        /// </summary>
        public static List<MqttUserProperty> Remove(this IList<MqttUserProperty> @this, string name, string value)
        {
            List<MqttUserProperty> found = new List<MqttUserProperty>();
            if (@this.IsNotNull())
            {
                @this.Where(x => x.Name == name && x.Value == value).AddTo(found);

                foreach (MqttUserProperty property in found)
                {
                    @this.Remove(property);
                }
            }
            return found;
        }

        /// <summary>
        /// Counts with the LINQ predicate overload; a null list counts as zero.
        /// </summary>
        public static int Count(this IList<MqttUserProperty> @this, string name) => @this?.Count(x => x.Name == name) ?? 0;

        public static int Count(this IList<MqttUserProperty> @this, string name, string value) => @this?.Count(x => x.Name == name && x.Value == value) ?? 0;

        /// <summary>
        /// True when at least one property has the name, and false for a null list.
        /// </summary>
        public static bool Exists(this IList<MqttUserProperty> @this, string name) => @this.Count(name) > 0;

        public static bool Exists(this IList<MqttUserProperty> @this, string name, string value) => @this.Count(name, value) > 0;
    }
}
