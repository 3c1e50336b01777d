/*
 * Declares information publishing in the same four forms as the other emitters: prebuilt message,
 * typed payload, bare name, or named payload. It also declares InformationClear.
 */
using System.Threading.Tasks;

using Brivimex.Bus.Mqtt;

namespace Brivimex.Service
{
   public interface IInformationEmitter
   {
      Task InformationEmit(MqttMessage message, PublishParameters parameters = null);
      Task InformationEmit<T>(T payload, PublishParameters parameters = null);

      Task InformationEmit(string name, PublishParameters parameters = null);
      Task InformationEmit<T>((string Name, T Payload) namedPayload, PublishParameters parameters = null);

      Task InformationClear();
   }


}
