/*
 * Tracks whether a remote endpoint is present by listening on its beacon address. Any beacon
 * delivery marks the endpoint available unless the delivery reports its retained message cleared,
 * which marks it unavailable. The constructor derives the address from the endpoint signature and
 * creates the subscription, but nothing is processed until Initialize attaches the handler. Each
 * change of state updates an awaitable boolean that releases the WaitUntil methods, and raises
 * AvailabilityChanged with the new and previous values.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivimex.Bus.Mqtt;

namespace Brivimex.Service;

internal class BeaconMonitor : Disposable, IBeaconMonitor
{
    #region Construction

    private readonly IRemoteEndpoint _remoteEndpoint;
    private readonly IDeliverySubscription _subscription;

    public BeaconMonitor(IRemoteEndpoint remoteEndpoint)
    {
        _remoteEndpoint = remoteEndpoint;
        Address = _remoteEndpoint.Signature.ToEndpointAddress("beacon");
        _subscription = _remoteEndpoint.CreateSubscription(Address);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Subscribers are dropped before the subscription is disposed.
            AvailabilityChanged = null;
            _subscription?.Dispose();
        }
    }

    #endregion

    #region Availability

    public event AsyncEventHandler<ChangedValue<bool>> AvailabilityChanged;
    private readonly AsyncBoolean _available = new AsyncBoolean(false);

    public async Task Initialize()
    {
        // Once the subscription has any handler, repeated Initialize calls add nothing.
        if (_subscription.HandlersCount > 0) return;

        await _subscription.AddHandler(OnBeaconReceived);
    }

    public EndpointAddress Address { get; }

    public bool IsAvailable => _available;

    public Task<bool> WaitUntilAvailable(TimeSpan? timeout = default, CancellationToken cancellationToken = default) => _available.WaitUntilTrue(timeout, cancellationToken);

    public Task<bool> WaitUntilUnavailable(TimeSpan? timeout = default, CancellationToken cancellationToken = default) => _available.WaitUntilFalse(timeout, cancellationToken);

    private async Task OnBeaconReceived(IDeliveryHandlerContext context)
    {
        var wasAvailable = _available.Value;
        var available = context.Delivery.IsRetainedCleared.IsFalse();
        _available.Value = available;
        // Only a real change raises the event, so repeated beacons are ignored; for example, a
        // normal delivery while unavailable raises Create(true, false).
        if (available != wasAvailable) await AvailabilityChanged.InvokeAsync(this, ChangedValue.Create(available, wasAvailable));
    }

    #endregion
}
