/*
 * Client for a logical input endpoint. Besides the usual state subscriptions and StateGet, it can
 * report when the input has stayed On for a chosen duration. ActiveForObserve stores the duration
 * and callback and builds an ActiveForProcessor. That processor hooks StateReceived and restarts a
 * timer on every state message, arming it only when the message says On. When the timer expires,
 * OnWasActiveFor tears the processor down and calls the user callback. A semaphore guards creating
 * and destroying the processor, and Dispose destroys the processor before releasing that
 * semaphore.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.LogicalDevice.Events;
using Brivimex.LogicalDevice.States;
using Brivimex.Service;

namespace Brivimex.LogicalDevice
{
    internal class InputLogicalClient : RemoteEndpoint, IInputLogicalClient
    {
        public InputLogicalClient(
            IServiceContext context,
            EndpointSignature signature, 
            ILogger<InputLogicalClient> logger = null) : base(context, signature, "input_logical", logger)
        {
            StateReceived = States.CreateTypedSubscription<InputLogicalState>();
            StateChanged = Events.CreateTypedSubscription<InputLogicalStateChangedEvent>();
            // WasActiveFor is a plain subscription to the endpoint's own event, separate from the
            // locally timed ActiveForObserve mechanism below.
            WasActiveFor = Events.CreateTypedSubscription<InputLogicalWasActiveForEvent>();
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The processor goes first because destroying it takes _activeForProcessorSync;
                // disposing the semaphore before that would leave the lock to be taken on a
                // disposed semaphore.
                ActiveForProcessorDestroy();
                _activeForProcessorSync.Dispose();
            }
            
            base.Dispose(disposing);
        }

        public override IApiEndpointMetadata API => ApiMetadata.FromType<InputLogicalAPI>();

        public LogicalDeviceType Type => LogicalDeviceType.InputLogical;
        
        public IDeliverySubscription<InputLogicalState> StateReceived { get; }

        public IDeliverySubscription<InputLogicalStateChangedEvent> StateChanged { get; }

        public IDeliverySubscription<InputLogicalWasActiveForEvent> WasActiveFor { get; }
        
        public Task<MqttResult<InputLogicalState>> StateGet(TimeSpan? timeout = null, CancellationToken cancellationToken = default)
        {
            return StateGetTyped<InputLogicalState>(timeout, cancellationToken);
        }

        public async Task ActiveForObserve(TimeSpan duration, Action<TimeSpan> callback)
        {
            // Any earlier observation is dropped first, so a new call replaces the previous
            // duration and callback rather than adding a second watcher.
            ActiveForProcessorDestroy();
            
            _activeForObserveDuration = duration;
            _activeForCallback = callback;
            
            // Passing a zero duration or a null callback leaves observation off, so for example
            // ActiveForObserve(TimeSpan.Zero, null) simply stops watching.
            if (_activeForObserveDuration != default(TimeSpan) && _activeForCallback.IsNotNull())
            {
                await ActiveForProcessorCreate();
            }
        }
        
        /// <summary>
        /// These hold the last values given to ActiveForObserve; OnWasActiveFor reads them when the
        /// timer fires.
        /// </summary>
        TimeSpan _activeForObserveDuration= default(TimeSpan);
        Action<TimeSpan> _activeForCallback = null;
        ActiveForProcessor _activeForProcessor = null;
        readonly SemaphoreSlim _activeForProcessorSync = new SemaphoreSlim(1);

        async Task ActiveForProcessorCreate()
        {
            // Nothing is created when the lock token comes back null. Otherwise any stale
            // processor is disposed before the new one is made. Initialize is awaited inside the
            // lock, so a destroy cannot run between construction and handler registration.
            using (var lockAccuiredToken = await _activeForProcessorSync.LockAsync(Lifetime.Finalizing))
            {
                if (lockAccuiredToken.IsNotNull())
                {
                    _activeForProcessor?.Dispose();
                        
                    _activeForProcessor = new ActiveForProcessor(StateReceived, _activeForObserveDuration, OnWasActiveFor);
                    await _activeForProcessor.Initialize();
                }
            }
        }
        
        void ActiveForProcessorDestroy()
        {
            using (_activeForProcessorSync.Lock(Lifetime.Finalizing))
            {
                _activeForProcessor?.Dispose();
                _activeForProcessor = null;
            }
        }

        /// <summary>
        /// One-shot. The processor is destroyed before the callback fires, so ActiveForObserve must
        /// be called again to re-arm, and may be from the callback.
        /// </summary>
        void OnWasActiveFor()
        {
            ActiveForProcessorDestroy();
            
            _activeForCallback?.Invoke(_activeForObserveDuration);
        }

        class ActiveForProcessor : Disposable
        {
            public ActiveForProcessor(
                IDeliverySubscription<InputLogicalState> stateReceivedSubscription, 
                TimeSpan duration, 
                Action callback)
            {
                _stateReceivedSubscription = stateReceivedSubscription;
                _duration = duration;
                _callback = callback;
            }

            /// <summary>
            /// The handler is removed first, so later state messages no longer reach
            /// OnStateReceived. The semaphore is disposed last because the step before it still
            /// uses it.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    _stateReceivedHandlerToken?.Dispose();
                    
                    using (_sync.Lock())
                    {
                        _cancellationTokenSource?.Dispose();
                        _cancellationTokenSource = null;
                    }
                    
                    _sync.Dispose();
                }
                
                base.Dispose(disposing);
            }

            public async Task Initialize()
            {
                _stateReceivedHandlerToken = await _stateReceivedSubscription.AddHandler(OnStateReceived); 
            }
            
            /// <summary>
            /// Every state message, On or not, first disposes the pending timer, and disposing a
            /// source does not run its registered callback. Only an On state starts a new timer.
            /// Example with a 5 s duration: On at 0 s arms a timer; a repeated On at 3 s restarts
            /// it, so the callback runs at 8 s if nothing else arrives. An Off at 3 s leaves no
            /// timer and no callback.
            /// </summary>
            async Task OnStateReceived(IDeliveryHandlerContext context, InputLogicalState arguments)
            {
                if (IsDisposed) return;
                
                using (var lockAccuiredToken = await _sync.LockAsync(DisposingCancellationToken))
                {
                    if (lockAccuiredToken.IsNotNull())
                    {
                        _cancellationTokenSource?.Dispose();
                        _cancellationTokenSource = null;
                            
                        if (arguments.State == LogicalStateType.On)
                        {
                            _cancellationTokenSource = new CancellationTokenSource(_duration);
                            _cancellationTokenSource.Token.Register(() =>
                            {
                                _callback?.Invoke();
                            });
                        }
                    }
                }
            }
            
            readonly IDeliverySubscription<InputLogicalState> _stateReceivedSubscription;
            readonly TimeSpan _duration;
            readonly Action _callback;
            
            IDisposable _stateReceivedHandlerToken = null;
            CancellationTokenSource _cancellationTokenSource = null;
            readonly SemaphoreSlim _sync = new SemaphoreSlim(1);
        }
    }
}
