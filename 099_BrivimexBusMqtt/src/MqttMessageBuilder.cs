/*
 * Creates outgoing messages that carry this builder's signature as Sender, a fresh ID from
 * MessageIDGenerator and a current Timestamp. BuildRequest adds a payload plus reply and progress
 * topics derived from the signature. BuildResponse and BuildProgress answer a delivery that passes
 * IsReplyRequested: they address its sender and copy its ID into CorrelationID.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Bus.Mqtt
{
    public class MqttMessageBuilder
    {
        public MqttMessageBuilder(String signature)
        {
            Signature      = signature.CheckIsNotNullOrWhitespace();
            ReplyToTopic   = MqttTopic.Combine(signature, "reply");
            ProgressToTopic= MqttTopic.Combine(signature, "progress");
        }

        /// <summary>
        /// This can be swapped for one of the static generators below. If it is set to null, built
        /// messages get a null ID.
        /// </summary>
        public Func<String> MessageIDGenerator { get; set; } = GuidGenerator;
        public String       Signature          { get; }
        public String       ReplyToTopic       { get; }
        public String       ProgressToTopic    { get; }

        public MqttMessage Build(String name = null) => new MqttMessage
        {
            Header = new MqttMessageHeader
            {
                ID          = MessageIDGenerator?.Invoke(),
                Timestamp   = DateTimeOffset.Now.ToMillisecondsPersision(),

                Sender      = Signature,
                Name        = name.IsNotNullOrWhitespace() ? name : null
            }
        };

        /// <summary>
        /// Copies Ttl, Priority, routing, result, locale and trace fields from other, but assigns a
        /// new ID, Timestamp and Sender. User, CorrelationID, ReplyTo, ProgressTo and the payload
        /// are not copied, and ExtensionData points to the same dictionary instance.
        /// </summary>
        public MqttMessage BuildFrom(MqttMessage other) => new MqttMessage
        {
            Header = new MqttMessageHeader
            {
                ID          = MessageIDGenerator?.Invoke(),
                Timestamp   = DateTimeOffset.Now.ToMillisecondsPersision(),
                Ttl         = other.Header.Ttl,
                Priority    = other.Header.Priority,

                Sender      = Signature,
                Destination = other.Header.Destination,
                Schema      = other.Header.Schema,
                Name        = other.Header.Name,

                Code        = other.Header.Code,
                ResultState = other.Header.ResultState,

                Locale      = other.Header.Locale,

                TraceID     = other.Header.TraceID,
                Scope       = other.Header.Scope,
                
                ExtensionData=other.Header.ExtensionData
            }
        };

        public MqttMessage BuildRequest<T>(T payload, String name = null, String destination = null)
            => Build     (name)
              .WithPayload(payload)
              .WithHeader(header =>
               {
                   header.Destination = destination;
                   // ReplyTo and ProgressTo join the message name onto the builder's reply and
                   // progress topics with MqttTopic.Combine.
                   header.ReplyTo     = MqttTopic.Combine(ReplyToTopic   , header.Name);
                   header.ProgressTo  = MqttTopic.Combine(ProgressToTopic, header.Name);
               });

        public MqttMessage BuildResponse(MqttDelivery request, String name = null, MqttResultState resultState = MqttResultState.Ok)
        {
            request.Check(x => x.IsReplyRequested, _ => "`request` must be valid Brivimex-schemed request message");

            // The response name falls back to the request name. Putting the request ID into
            // CorrelationID is what makes IsResponseOrProgress true on the answer.
            return Build(name ?? request.Header.Name).WithHeader(header =>
            {
                header.Destination   = request.Header.Sender;
                header.CorrelationID = request.Header.ID;
                // Only the header TraceID is copied, not the delivery's fallback to ID, so a
                // request without a TraceID gives a response without one.
                header.TraceID       = request.Header.TraceID;
                header.ResultState   = resultState;
            });
        }

        public MqttMessage BuildProgress(MqttDelivery request, String name = null)
        {
            request.Check(x => x.IsReplyRequested, _ => "`request` must be valid Brivimex-schemed request message");

            // Unlike BuildResponse, the name does not fall back to the request name, and no
            // ResultState is set.
            return Build(name).WithHeader(header =>
            {
                header.Destination   = request.Header.Sender;
                header.CorrelationID = request.Header.ID;
                header.TraceID       = request.Header.TraceID;
            });
        }

        #region Message ID generators
        public static String GuidGenerator()
            => Guid.NewGuid().ToString();

        public static String RandomGenerator()
            => Randomizer.NextLong().ToString();

        private static UInt64 _incrementalGeneratorValue;
        /// <summary>
        /// The counter is static, so every builder shares it. Post-increment returns the old value,
        /// so the first ID is "0", then "1".
        /// </summary>
        public static String IncrementalGenerator()
            => _incrementalGeneratorValue++.ToString();
        #endregion
    }
}
