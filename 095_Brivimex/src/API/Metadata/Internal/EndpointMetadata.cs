/*
 * Wraps a ReflectedEndpointMetadata that is built on first access to any property; every member
 * then delegates to that one instance.
 */
using System;
using System.Threading;

namespace Brivimex.API.Metadata.Internal
{
    internal class EndpointMetadata<T> : IApiEndpointMetadata
    {
        private readonly Lazy<IApiEndpointMetadata> _reflected;
        public EndpointMetadata(Type apiEndpointType)
        {
            // With PublicationOnly, racing first accesses may each build an instance but all see
            // one result. A factory exception is not cached, so a later access retries.
            _reflected = new Lazy<IApiEndpointMetadata>(() => new ReflectedEndpointMetadata(apiEndpointType), LazyThreadSafetyMode.PublicationOnly);
        }

        public string             Name        => _reflected.Value.Name;
        public string             SymbolName  => _reflected.Value.SymbolName;
        public EndpointSignature  Signature   => _reflected.Value.Signature;
        public LocalizedString    Title       => _reflected.Value.Title;
        public LocalizedString    Description => _reflected.Value.Description;
        public IApiMetadataItems  Commands    => _reflected.Value.Commands;
        public IApiMetadataItems  Events      => _reflected.Value.Events;
        public IApiMetadataItems  States      => _reflected.Value.States;
    }
}
