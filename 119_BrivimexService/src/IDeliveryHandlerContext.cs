/*
 * Defines what a handler sees while it processes one incoming MQTT delivery, and the handler
 * contract that uses it. The context joins tracing and the event, state and information emitters
 * with the receiving endpoint, the delivery itself, the service provider, the license and the
 * caller's principal, which is fetched asynchronously. The TryRespond family answers the delivery
 * with a result state, and each of its methods returns a bool. IDeliveryHandler pairs a Target
 * object with Handle, which receives that context.
 */
using System;
using System.Threading.Tasks;

using Brivimex.Authentication;
using Brivimex.Bus.Mqtt;

using IServiceProvider = System.IServiceProvider;

namespace Brivimex.Service
{
   public interface IDeliveryHandlerContext
   : ITraceContext,
      IEventEmitter,
      IStateEmitter,
      IInformationEmitter
   {
      IServiceProvider ServiceProvider { get; }

      IEndpoint Endpoint { get; }

      MqttDelivery Delivery { get; }

      Task<IUserPrincipal> PrincipalGet();

      Brivimex.License.ILicenseProvider License { get; }

      /// <summary>
      /// resultState defaults to MqttResultState.Ok, so a call that passes only a payload answers
      /// as success.
      /// </summary>
      Task<bool> TryRespond<T>(T payload,
         MqttResultState resultState = MqttResultState.Ok,
         PublishParameters parameters = null);

      Task<bool> TryRespondOk(PublishParameters parameters = null);

      Task<bool> TryRespondOk<T>(T payload,
         PublishParameters parameters = null);

      Task<bool> TryRespondRejected(PublishParameters parameters = null);

      Task<bool> TryRespondError(PublishParameters parameters = null);

      Task<bool> TryRespondError(string message,
         Exception exception = null,
         PublishParameters parameters = null);

      Task<bool> TryRespondInternalError(PublishParameters parameters = null);

      Task<bool> TryRespondInternalError(string message,
         Exception exception = null,
         PublishParameters parameters = null);

      Task<bool> TryRespondForbidden(PublishParameters parameters = null);

      Task<bool> TryRespondForbidden(string message,
         Exception exception = null,
         PublishParameters parameters = null);

      Task<bool> TryRespondForbidden<T>(T payload,
         PublishParameters parameters = null);

      Task<bool> TryReportProgress(Brivimex.Bus.Mqtt.Payload.RequestProgressPayload progress = null,
         PublishParameters parameters = null);

      /// <summary>
      /// Progress reporting is started and cancelled through these void calls, apart from
      /// TryReportProgress, whose progress payload may be omitted.
      /// </summary>
      void ProgressReportingStart();
      void ProgressReportingCancel();

   }


   public interface IDeliveryHandler
   {
      object Target { get; }
      Task<bool> Handle(IDeliveryHandlerContext context);
   }
}
