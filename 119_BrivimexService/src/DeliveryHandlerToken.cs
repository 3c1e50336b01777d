/*
 * Keeps a handler registered on a subscription for as long as the token lives. Disposing the token
 * removes that handler from the subscription.
 */
using System;

namespace Brivimex.Service
{
    internal class DeliveryHandlerToken
        : Disposable
    {
        private readonly IDeliverySubscription  _subscription;
        private readonly IDeliveryHandler       _handler;


        public DeliveryHandlerToken(IDeliverySubscription subscription, IDeliveryHandler handler)
        {
            _subscription = subscription.CheckIsNotNull();
            _handler = handler.CheckIsNotNull();
        }


        protected override void Dispose(Boolean disposing)
        {
            // Removal only happens on explicit disposal, not from a finalizer.
            if (disposing)
                _subscription.RemoveHandler(_handler);
        }
    }
}
