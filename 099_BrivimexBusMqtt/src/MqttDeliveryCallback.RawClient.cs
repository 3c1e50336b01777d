/*
 * Delegate type for an async handler that receives the MQTT client and one delivery.
 */
using System.Json.Serialization;
using Newtonsoft.Json;

namespace Brivimex.Bus.Mqtt
{
    public delegate System.Threading.Tasks.Task MqttDeliveryCallback(MQTTnet.IMqttClient client, MqttDelivery delivery);
}
