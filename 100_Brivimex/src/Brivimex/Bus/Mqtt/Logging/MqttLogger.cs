/*
 * Per-category ILogger that turns each enabled call into an MqttLogMessage and hands it to its
 * provider, which owns the level check, the scope store and the outgoing queue.
 */
using System;
using Microsoft.Extensions.Logging;

namespace Brivimex.Bus.Mqtt.Logging
{
    internal class MqttLogger : ILogger
    {
        private readonly MqttLoggerProvider _provider;
        private readonly string _category;

        public MqttLogger(MqttLoggerProvider provider, string category)
        {
            _provider = provider;
            _category = category;
        }

        /// <summary>
        /// Scopes are pushed onto the provider's shared scope provider; Log does not read them, so
        /// they never reach the message.
        /// </summary>
        public IDisposable BeginScope<TState>(TState state) => _provider.ScopeProvider.Push(state);

        public bool IsEnabled(LogLevel logLevel) => _provider.IsEnabled(logLevel);

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            // Checked before the formatter runs, so disabled levels cost no message formatting.
            if (!IsEnabled(logLevel))
                return;
            _provider.WriteLog(new MqttLogMessage()
            {
                Timestamp = System.DateTimeOffset.Now.ToMillisecondsPersision(),
                Logger = _category,
                Level = logLevel,
                Message = formatter(state, exception),
                Exception = ExceptionRepresentation.FromException(exception),
            }.ApplyIf(eventId != 0, x =>
            {
                // Runs only when the event id is non-zero; an EventId of 0 leaves Code and Name
                // unset.
                x.Code = eventId.Id;
                x.Name = eventId.Name;
            }));
        }
    }
}
