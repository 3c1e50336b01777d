/*
 * Fills one archive query object of type T. Each builder creates a single T when it is
 * constructed. Every With method writes one property on that instance through Apply and returns
 * the Apply result typed as T. Build hands back the same instance, so values set before or after
 * Build all land on one object.
 */
using System;
using Brivimex.Bus.Mqtt;

namespace Brivimex.Service.Archivist
{
    public class ArchiveRecordsQueryBuilder<T>
        where T : ArchiveRecordsQueryBasic, new()
    {
        private readonly T _inner = new T();

        /// <summary>
        /// Returns the live instance, not a copy, so With calls made after Build still change the
        /// object already returned.
        /// </summary>
        public T Build() => _inner;

        /// <summary>
        /// With methods return T rather than the builder, so they cannot be chained on each other;
        /// call each one separately on the builder itself.
        /// </summary>
        public T WithOffset(int value) => _inner.Apply(x => x.Skip = value);
        public T WithLimit(int value) => _inner.Apply(x => x.Limit = value);

        public T WithRidGreaterThen(long value) => _inner.Apply(x => x.RidGreaterThen = value);
        public T WithTopic(string value) => _inner.Apply(x => x.Topic = value);
        public T WithRetained(bool value) => _inner.Apply(x => x.IsRetained = value);
        public T WithQos(int value) => _inner.Apply(x => x.QOS = value);
        public T WithID(string value) => _inner.Apply(x => x.ID = value);
        public T WithTimestampInterval(DateTimeOffset? start, DateTimeOffset? end) =>
            _inner.Apply(x => x.TimestampInterval = new DateTimeOffsetInterval(start, end));
        public T WithUser(string value) => _inner.Apply(x => x.User = value);
        public T WithTtl(TimeSpan value) => _inner.Apply(x => x.Ttl = value);
        public T WithPriority(MqttMessagePriorityType? value) => _inner.Apply(x => x.Priority = value);
        public T WithSender(string value) => _inner.Apply(x => x.Sender = value);
        public T WithDestination(string value) => _inner.Apply(x => x.Destination = value);
        public T WithName(string value) => _inner.Apply(x => x.Name = value);
        public T WithCode(uint value) => _inner.Apply(x => x.Code = value);
        public T WithResultState(MqttResultState value) => _inner.Apply(x => x.ResultState = value);
        public T WithCorrelationID(string value) => _inner.Apply(x => x.CorrelationID = value);
        public T WithReplyTo(string value) => _inner.Apply(x => x.ReplyTo = value);
        public T WithLocale(string value) => _inner.Apply(x => x.Locale = value);
    }
}
