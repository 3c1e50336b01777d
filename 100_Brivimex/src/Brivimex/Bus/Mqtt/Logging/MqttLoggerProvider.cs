/*
 * Logger provider that queues messages from its loggers in an unbounded channel and publishes them
 * to MQTT from one background task. Options come either from an IOptionsMonitor, whose later
 * changes replace Options, or directly with a client. Loggers are cached per category, and
 * categories rejected by CategoryFiter get NullLogger. Disposing completes the channel so the
 * publisher loop can finish.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Concurrent;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace Brivimex.Bus.Mqtt.Logging
{
    [ProviderAlias("Mqtt")]
    public class MqttLoggerProvider : Disposable, ILoggerProvider, ISupportExternalScope
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly object _mqttClientGetServiceSync = new object();
        /// <summary>
        /// Null until first read through MqttClient when built from a service provider; set at once
        /// by the second constructor.
        /// </summary>
        private IMqttClient _mqttClient = null;

        private IExternalScopeProvider _scopeProvider;
        private readonly IDisposable _settingsChangeToken;
        readonly ConcurrentDictionary<string, ILogger> _loggers = new ConcurrentDictionary<string, ILogger>();
        /// <summary>
        /// Unbounded, so writes never wait; while the client is not connected, messages pile up in
        /// memory.
        /// </summary>
        readonly Channel<MqttLogMessage> _channel = Channel.CreateUnbounded<MqttLogMessage>();


        public MqttLoggerProvider(IServiceProvider serviceProvider, IOptionsMonitor<MqttLoggerOptions> mqttLoggerOptionsMonitor)
        {
            _serviceProvider = serviceProvider;
            Options = mqttLoggerOptionsMonitor.CurrentValue;
            _settingsChangeToken = mqttLoggerOptionsMonitor.OnChange(value =>
            {
                Options = value;
            });

            // Started without awaiting; it first waits for the client connection and then drains
            // the channel.
            Task.Run(Publisher).NoWait();
        }
        public MqttLoggerProvider(IMqttClient mqttClient, MqttLoggerOptions options)
        {
            _mqttClient = mqttClient;
            Options = options;

            Task.Run(Publisher).NoWait();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _settingsChangeToken?.Dispose();
                // After completion, TryWrite returns false and the reader loop ends once the
                // remaining items are read.
                _channel.Writer.Complete();
            }
        }

        private IMqttClient MqttClient
        {
            get
            {
                // Double-checked lock, so that concurrent first reads resolve the client from the
                // container only once.
                if (_mqttClient.IsNull())
                {
                    lock (_mqttClientGetServiceSync)
                    {
                        if (_mqttClient.IsNull()) _mqttClient = _serviceProvider.GetService<IMqttClient>();
                    }
                }
                return _mqttClient;
            }
        }

        public MqttLoggerOptions Options { get; private set; }

        /// <summary>
        /// The filter runs once per category and the result is cached, so later option changes do
        /// not affect loggers that already exist. A null filter accepts every category.
        /// </summary>
        public ILogger CreateLogger(string categoryName) => _loggers.GetOrAdd(categoryName, category => (Options.CategoryFiter?.Invoke(category) ?? true) ? new MqttLogger(this, category) : (ILogger)NullLogger.Instance);

        public void SetScopeProvider(IExternalScopeProvider scopeProvider) => _scopeProvider = scopeProvider;

        /// <summary>
        /// Enabled when neither level is None and the level is at least the minimum. With a minimum
        /// of Information (2), Debug (1) is rejected and Warning (3) passes.
        /// </summary>
        public bool IsEnabled(LogLevel logLevel) => (logLevel != LogLevel.None && Options.LogLevel != LogLevel.None) && !(Convert.ToInt32(logLevel) < Convert.ToInt32(Options.LogLevel));

        /// <summary>
        /// For signature S and level Error this gives "S/log/error".
        /// </summary>
        private string LogLevelToMqttTopic(LogLevel level) => $"{MqttClient.Signature}/log/{LogLevelGeneralRepresentation.ToString(level)}";

        public void WriteLog(MqttLogMessage message)
        {
            try
            {
                // After Dispose, TryWrite returns false and the message is dropped.
                _channel.Writer.TryWrite(message);
            }
            catch (ChannelClosedException)
            {
            }
        }

        /// <summary>
        /// Creates a LoggerExternalScopeProvider on first use if SetScopeProvider was never called.
        /// </summary>
        internal IExternalScopeProvider ScopeProvider => (_scopeProvider = _scopeProvider.IsNull() ? new LoggerExternalScopeProvider() : _scopeProvider);

        private async Task Publisher()
        {
            // If the connection wait yields false, the task returns and nothing queued is
            // published by it.
            if (await MqttClient.WaitUntilConnected(default, DisposingCancellationToken).IsFalse()) return;

            // Drains all available items, then waits for more; the loop ends when the channel is
            // completed and empty.
            do
            {
                while (_channel.Reader.TryRead(out var item))
                {
                    try
                    {
                        // The topic is the level topic joined with the logger category; any
                        // publish failure is swallowed so one bad message does not stop the loop.
                        await MqttClient.Publish(item, MqttTopic.Combine(LogLevelToMqttTopic(item.Level), item.Logger), false, new PublishParameters()
                        {
                            Priority = MqttMessagePriorityType.High,
                            QOS = MQTTnet.Protocol.MqttQualityOfServiceLevel.AtMostOnce,
                        });
                    }
                    catch
                    {
                    }
                }
            }
            while (await _channel.Reader.WaitToReadAsync(DisposingCancellationToken));
        }
    }
}
