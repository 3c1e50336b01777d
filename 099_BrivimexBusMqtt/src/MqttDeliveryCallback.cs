using System.Threading.Tasks;

namespace Brivimex.Bus.Mqtt
{
    /// <summary>
    /// Callback for MQTT delivery
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="delivery"></param>
    /// <returns></returns>
    public delegate Task MqttDeliveryCallback(IMqttClient sender, MqttDelivery delivery);
}
