/*
 * Declares publishing of configuration messages over MQTT in four forms: a prebuilt message, a
 * typed payload, a bare name, or a name paired with a payload. It also declares
 * ConfigurationClear.
 */
using System.Threading.Tasks;

using Brivimex.Bus.Mqtt;

namespace Brivimex.Service
{
   public interface IConfigurationEmitter
   {
      Task ConfigurationEmit(MqttMessage message, PublishParameters parameters = null);
      Task ConfigurationEmit<T>(T payload, PublishParameters parameters = null);

      Task ConfigurationEmit(string name, PublishParameters parameters = null);
      Task ConfigurationEmit<T>((string Name, T Payload) namedPayload, PublishParameters parameters = null);

      Task ConfigurationClear();
   }


}
