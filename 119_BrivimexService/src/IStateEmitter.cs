/*
 * Declares state publishing from a message, a typed payload, a bare name, or a named payload
 * tuple, plus StateClear.
 */
using System.Threading.Tasks;

using Brivimex.Bus.Mqtt;

namespace Brivimex.Service
{
   public interface IStateEmitter
   {
      Task StateEmit(MqttMessage message, PublishParameters parameters = null);
      Task StateEmit<T>(T payload, PublishParameters parameters = null);

      Task StateEmit(string name, PublishParameters parameters = null);
      Task StateEmit<T>((string Name, T Payload) namedPayload, PublishParameters parameters = null);

      Task StateClear();
   }


}
