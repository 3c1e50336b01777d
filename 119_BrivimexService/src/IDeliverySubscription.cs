/*
 * Declares a disposable subscription to one topic on an endpoint, with an optional QoS level, to
 * which handlers are attached. A handler is added either as an IDeliveryHandler object or as a
 * delegate, raw or with typed data, and each add returns an IDisposable. RemoveHandler reports its
 * outcome as a bool. A subscription can create child subscriptions, including typed ones whose
 * handlers receive TData.
 */
using System;
using System.Threading.Tasks;

namespace Brivimex.Service
{
   public interface IDeliverySubscription : IDisposable
   {
      IEndpoint Endpoint { get; }
      string Topic { get; }
      MQTTnet.Protocol.MqttQualityOfServiceLevel? Qos { get; }

      int HandlersCount { get; }

      Task<IDisposable> AddHandler(IDeliveryHandler handler);
      Task<bool> RemoveHandler(IDeliveryHandler handler);

      Task<IDisposable> AddHandler(Func<IDeliveryHandlerContext, Task> handler, DeliveryHandlerParameters parameters = null);
      Task<IDisposable> AddHandler<TData>(Func<IDeliveryHandlerContext, TData, Task> handler, DeliveryHandlerParameters<TData> parameters = null);

      IDeliverySubscription CreateSubscription(DeliveryHandlerParameters parameters = null);
      IDeliverySubscription<TData> CreateTypedSubscription<TData>(DeliveryHandlerParameters<TData> parameters = null);
   }


   public interface IDeliverySubscription<TData> : IDisposable
   {
      Task<IDisposable> AddHandler(Func<IDeliveryHandlerContext, TData, Task> handler, DeliveryHandlerParameters<TData> parameters = null);
   }

}
