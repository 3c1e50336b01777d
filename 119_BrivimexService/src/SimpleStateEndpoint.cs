/*
 * Holds the last state of a local endpoint and publishes it only when a different value is set;
 * setting null clears a state that was published before.
 */
using System;
using Microsoft.Extensions.Logging;
using Brivimex.Bus.Mqtt;

namespace Brivimex.Service
{
    public class SimpleStateEndpoint<TState> : LocalEndpoint where TState : class, IEquatable<TState>
    {
        private TState? _state;

        public SimpleStateEndpoint(IServiceContext context, EndpointSignature signature, ILogger? logger = default) : base(context, signature, default, logger) {; }

        public TState? State
        {
            get => _state;
            set
            {
                // Equality comes from IEquatable, so setting an equal value again or setting null
                // twice sends nothing.
                if (value != null)
                {
                    if (_state?.Equals(value) is not true) StateEmit(value).NoWait(Logger);
                }
                else if (_state != null) StateClear().NoWait(Logger);
                _state = value;
            }
        }
    }
}
