/*
 * Client for the informer service's catalog entries: each method sends one named command through
 * the RemoteEndpoint base and turns the reply into an MqttResult. Single-item methods wrap their
 * argument in a one-element array and reuse the bulk command. The client also exposes entry-change
 * events and a per-culture set of well-known catalog caches, which send their requests through
 * this same client. InformerClientFactory builds clients and awaits Initialize before returning
 * them.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex;
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Service.Informer;
using Brivimex.Service.Informer.Client.WellKnown; using Brivimex.Service.Informer.Commands;
using Brivimex.Service.Informer.Events;using System; using System.Collections.Generic; using System.Globalization; using System.Linq; using System.Text; using System.Threading.Tasks;

namespace Brivimex.Service.Informer
{
    internal class InformerClient : RemoteEndpoint, IInformerClient
    {
        /// <summary>
        /// The base is built with the informer API signature for node and the "informer" name
        /// before the body runs.
        /// </summary>
        public InformerClient(IServiceContext context, string node = default, ILogger<InformerClient> logger = default)
            : base(context, InformerAPI.Signature.WithNode(node), "informer", logger)
        {
            EntriesModified = Events.CreateTypedSubscription<EntriesModifiedEvent>();
            WellKnown = new WellKnownEntriesList(this, context.ServiceProvider.GetService<ILoggerFactory>()); // *** after the signature is initialized *** 
        }

        public IDeliverySubscription<EntriesModifiedEvent> EntriesModified { get; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing WellKnown on dispose means any later access gets null, and its caches
                // can no longer be reached through this client.
                WellKnown = null;
            }

            base.Dispose(disposing);
        }

        public override IApiEndpointMetadata API => ApiMetadata.FromType<InformerAPI>();



        public IWellKnownEntriesList WellKnown { get; private set; }


        #region Commands

        public Task<MqttResult<EntriesListResponse>> EntriesList(RequestParameters parameters = default) =>
          Command("entries_list", parameters).AsMqttResult<EntriesListResponse>();


        /// <summary>
        /// Sends the bulk get with a single name and keeps only the first returned item, so the
        /// result is null when Items is null or empty.
        /// </summary>
        public Task<MqttResult<CatalogEntry>> EntryGet(string name, CultureInfo cultureInfo = default, RequestParameters parameters = default) =>
            Command(BuildCommand(new EntriesGetArguments(new[] { name })).WithLocale(cultureInfo), parameters)
                .AsMqttResult<CatalogEntry>(delivery => delivery.GetPayload<EntriesGetResponse>().Items?.FirstOrDefault());

        public Task<MqttResult<EntriesGetResponse>> EntriesGet(IEnumerable<string> names, CultureInfo cultureInfo = default, RequestParameters parameters = default) =>
            Command(BuildCommand(new EntriesGetArguments(names)).WithLocale(cultureInfo), parameters)
                .AsMqttResult<EntriesGetResponse>();


        /// <summary>
        /// Unlike the get commands, no locale is attached.
        /// </summary>
        public Task<MqttResult<EntriesQueryResponse>> EntriesQuery(string query, Pagination pagination = default, RequestParameters parameters = default) =>
            Command(new EntriesQueryArguments(query, pagination), parameters)
                .AsMqttResult<EntriesQueryResponse>();


        public Task<MqttResult<EntriesSetResponse>> EntrySet(CatalogEntry item, RequestParameters parameters = default) =>
           EntriesSet(new[] { item }, parameters);


        public Task<MqttResult<EntriesSetResponse>> EntriesSet(IEnumerable<CatalogEntry> items, RequestParameters parameters = default) =>
            Command(new EntriesSetArguments(items), parameters)
                .AsMqttResult<EntriesSetResponse>();


        public Task<MqttResult<EntriesDeleteResponse>> EntryDelete(CatalogEntryInfo itemInfo, RequestParameters parameters = default) =>
           EntriesDelete(new[] { itemInfo }, parameters);


        public Task<MqttResult<EntriesDeleteResponse>> EntriesDelete(IEnumerable<CatalogEntryInfo> itemInfos, RequestParameters parameters = default) =>
            Command(new EntriesDeleteArguments(itemInfos), parameters)
                .AsMqttResult<EntriesDeleteResponse>();
        #endregion
    }

    /// <summary>
    /// Builds ready-to-use clients for both factory interfaces; each Create runs Initialize before
    /// returning the client.
    /// </summary>
    internal class InformerClientFactory : IEndpointFactory<IInformerClient>, IFactory<IInformerClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;

        public InformerClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        /// <summary>
        /// Targets the given node and returns only after Initialize completes; the logger is null
        /// when none is registered, since GetService returns null for a missing service.
        /// </summary>
        public async Task<IInformerClient> Create(string node, string name = default, string details = default)
        {
            var result = new InformerClient(_context, node, _serviceProvider.GetService<ILogger<InformerClient>>());
            await result.Initialize();
            return result;
        }

        public IInformerClient Create()
        {
            // Uses the node from the hosting service's own signature.
            var result = new InformerClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<InformerClient>>());
            // Blocks the calling thread until Initialize finishes, because this overload is
            // synchronous; the transient IInformerClient registration calls it.
            result.Initialize().GetAwaiter().GetResult();
            return result;
        }
    }
}
