using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

using MQTTnet;
using MQTTnet.Protocol;

namespace Brivimex.Bus.Mqtt
{
	/// <summary>
	/// Interface describing a BRIVIMEX MQTT client
	/// </summary>
	public interface IMqttClient : IDisposable, IAsyncDisposable
	{
		/// <summary>
		/// Gets the current <see cref="MqttConnectionConfiguration"/>
		/// </summary>
		MqttConnectionConfiguration Configuration { get; }

		/// <summary>
		/// Gets the BRIVIMEX session ID
		/// </summary>
		string Signature { get; }

		/// <summary>
		/// Gets the client's message builder
		/// </summary>
		MqttMessageBuilder MessageBuilder { get; }

		/// <summary>
		/// Callback event to handle BRIVIMEX messages from broker
		/// </summary>
		event AsyncEventHandler<MqttDelivery> Received;

		/// <summary>
		/// Callback event to handle raw MQTT messages from broker
		/// </summary>
		event AsyncEventHandler<MqttApplicationMessage> ReceivedRaw;

		/// <summary>
		/// Callback event to handle when a connection to the broker is established
		/// </summary>
		event AsyncEventHandler<MqttClientConnectedEventArgs> Connected;

		/// <summary>
		/// Callback event to handle when a connection to the broker is lost
		/// </summary>
		event AsyncEventHandler<MqttClientDisconnectedEventArgs> Disconnected;

		/// <summary>
		/// Connects to the MQTT broker and tries to authenticate
		/// </summary>
		/// <param name="cancellationToken"></param>
		/// <returns>Rasult of authentication handshake</returns>
		Task<MqttClientConnectResult> Connect(CancellationToken cancellationToken = default);

		/// <summary>
		/// Waits for the connection to the broker to be established
		/// </summary>
		/// <param name="timeout">Optional timeout</param>
		/// <param name="cancellationToken"></param>
		/// <returns>True if succesfull, False if otherwise</returns>
		Task<bool> WaitUntilConnected(TimeSpan? timeout = default, CancellationToken cancellationToken = default);

		/// <summary>
		/// Disconnects from the MQTT broker
		/// </summary>
		/// <param name="options"></param>
		/// <param name="cancellationToken"></param>
		/// <returns></returns>
		Task Disconnect(MqttClientDisconnectOptions options = default, CancellationToken cancellationToken = default);

		/// <summary>
		/// Gets whether the client has a connection to the MQTT broker which is open
		/// </summary>
		bool IsConnected { get; }

		/// <summary>
		/// Starts auto-connection loop; <see cref="StopMaintainingConnection"/> is the opposite of this method
		/// </summary>
		void StartMaintainingConnection();

		/// <summary>
		/// Stops auto-connection loop; <see cref="StartMaintainingConnection"/> is the opposite of this method
		/// </summary>
		Task StopMaintainingConnection();

		/// <summary>
		/// Gets whether the client has do maintain an active connection to the MQTT broker (auto-connect mode)
		/// </summary>
		bool IsMaintainingConnection { get; }

		/// <summary>
		/// Subscribes to a MQTT topic
		/// </summary>
		/// <param name="topic"></param>
		/// <param name="callback"></param>
		/// <param name="qos"></param>
		/// <returns></returns>
		Task<MqttClientSubscribeResult> Subscribe(string topic, MqttDeliveryCallback callback, MqttQualityOfServiceLevel? qos = default);

		/// <summary>
		/// Unsubscribes from a MQTT topic
		/// </summary>
		/// <param name="callback"></param>
		/// <returns></returns>
		Task<MqttClientUnsubscribeResult> Unsubscribe(MqttDeliveryCallback callback);

		/// <summary>
		/// Unsubscribes from a MQTT topic
		/// </summary>
		/// <param name="topic"></param>
		/// <returns></returns>
		Task<MqttClientUnsubscribeResult> Unsubscribe(string topic);

		/// <summary>
		/// Publishes to a MQTT topic
		/// </summary>
		/// <param name="payload"></param>
		/// <param name="topic"></param>
		/// <param name="retained"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		Task<MqttClientPublishResult> Publish(byte[] payload, string topic, bool retained = false, PublishParameters parameters = default);

		/// <summary>
		/// Publishes to a MQTT topic
		/// </summary>
		/// <param name="payload"></param>
		/// <param name="topic"></param>
		/// <param name="retained"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		Task<MqttClientPublishResult> Publish(string payload, string topic, bool retained = false, PublishParameters parameters = default);


		/// <summary>
		/// Publishes a <see cref="MqttMessage"/> to a MQTT topic
		/// </summary>
		/// <param name="message"></param>
		/// <param name="topic"></param>
		/// <param name="retained"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		Task<MqttClientPublishResult> Publish(MqttMessage message, string topic, bool retained = false, PublishParameters parameters = default);

		/// <summary>
		/// Publishes a strongly typed object to a MQTT topic
		/// </summary>
		/// <param name="payload"></param>
		/// <param name="topic"></param>
		/// <param name="retained"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		Task<MqttClientPublishResult> Publish<T>(T payload, string topic, bool retained = false, PublishParameters parameters = default);

		/// <summary>
		/// Sends a request and awaits a response via a synchrounous MQTT call
		/// </summary>
		/// <param name="request"></param>
		/// <param name="topic"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		Task<MqttDelivery> Request(MqttMessage request, string topic, RequestParameters parameters = default);

		/// <summary>
		/// Sends a response to a respective request via MQTT
		/// </summary>
		/// <param name="request"></param>
		/// <param name="response"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		Task<MqttClientPublishResult> Respond(MqttDelivery request, MqttMessage response, PublishParameters parameters = default);

		/// <summary>
		/// Sends a message about the progress of the processing of a respective request via MQTT
		/// </summary>
		/// <param name="request"></param>
		/// <param name="progress"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		Task<MqttClientPublishResult> ReportProgress(MqttDelivery request, MqttMessage progress, PublishParameters parameters = default);

		/// <summary>
		/// Gets a list of retained messages for a respective topic via a synchrounous MQTT call
		/// </summary>
		/// <param name="topic"></param>
		/// <param name="expectedCount"></param>
		/// <param name="timeout"></param>
		/// <param name="cancellationToken"></param>
		/// <returns></returns>
		Task<IReadOnlyCollection<MqttDelivery>> RetainedGet(string topic, int? expectedCount = default, TimeSpan? timeout = default, CancellationToken? cancellationToken = default);

		/// <summary>
		/// Clears a list of retained messages for a respective topic via a synchrounous MQTT call
		/// </summary>
		/// <param name="topic"></param>
		/// <param name="expectedCount"></param>
		/// <param name="timeout"></param>
		/// <param name="cancellationToken"></param>
		/// <returns></returns>
		Task RetainedClear(string topic, int? expectedCount = default, TimeSpan? timeout = default, CancellationToken? cancellationToken = default);
	}
}
