/*
 * Declares event publishing over MQTT from a message, a typed payload, a bare name, or a
 * name-and-payload tuple. Unlike the sibling emitters, it has no clear method.
 */
using System.Threading.Tasks;

using Brivimex.Bus.Mqtt;

namespace Brivimex.Service
{
   public interface IEventEmitter
   {
      Task EventEmit(MqttMessage message, PublishParameters parameters = null);
      Task EventEmit<T>(T payload, PublishParameters parameters = null);

      Task EventEmit(string name, PublishParameters parameters = null);
      Task EventEmit<T>((string Name, T Payload) namedPayload, PublishParameters parameters = null);

   }


}
