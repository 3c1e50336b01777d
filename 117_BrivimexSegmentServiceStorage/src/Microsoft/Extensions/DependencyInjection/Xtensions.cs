/*
 * Registers a set of storage service clients in a Microsoft dependency injection container and
 * offers IServiceProvider shortcuts for reading them back. Each Add method takes the same three
 * steps for one client interface T. It registers a factory class as a singleton
 * IEndpointFactory<T>, registers it again as a singleton IFactory<T>, then registers a transient T
 * whose lambda resolves IFactory<T> and calls Create. Every step is a TryAdd, so registrations
 * already present for the same service type are kept, and calling an Add method twice changes
 * nothing. The Get methods need the matching registration before the provider is built; otherwise
 * GetRequiredService throws InvalidOperationException.
 */
namespace Microsoft.Extensions.DependencyInjection
{
    using System;
    using Microsoft.Extensions.DependencyInjection.Extensions;
    using Brivimex.Segment.Service.Storage;
    using Brivimex.Service;
    using Client = Brivimex.Segment.Service.Storage.Client;
    using StorageManager = Brivimex.Segment.Service.Storage.StorageManager;

    /// <summary>
    /// Stateless static extension class: all state it creates lives inside the container the caller
    /// builds, so the order of Add calls only matters against other registrations of the same
    /// service types.
    /// </summary>
    public static class Xtensions
    {
        /// <summary>
        /// The two singleton lines name the same class but form separate descriptors, so the
        /// container builds one factory instance for
        /// IEndpointFactory&lt;IStorageAccessGroupServiceClient&gt; and another for
        /// IFactory&lt;IStorageAccessGroupServiceClient&gt;; state set on one is not seen through
        /// the other.
        /// </summary>
        public static IServiceCollection AddSegmentStorageAccessGroupServiceClient(this IServiceCollection @this)
        {
            // TryAddSingleton does nothing when a descriptor for this service type already exists,
            // so a replacement factory registered before this call stays in effect.
            @this.TryAddSingleton<IEndpointFactory<IStorageAccessGroupServiceClient>, StorageAccessGroupServiceClientFactory>();
            @this.TryAddSingleton<IFactory<IStorageAccessGroupServiceClient>, StorageAccessGroupServiceClientFactory>();
            // The transient's service type is inferred from what Create returns. The lambda runs
            // on every resolution, so each consumer gets a new client from the one shared factory,
            // and because IFactory is looked up at resolution time, a custom IFactory registered
            // earlier is the one used.
            @this.TryAddTransient((serviceProvider) => serviceProvider
                .GetRequiredService<IFactory<IStorageAccessGroupServiceClient>>().Create());
            // Returning the same collection allows chaining, e.g.
            // services.AddSegmentStorageAccessGroupServiceClient().AddSegmentStorageAccessPointServiceClient().
            return @this;
        }

        /// <summary>
        /// Same three-step pattern for the access point client; its factory singletons are separate
        /// from those of every other client type.
        /// </summary>
        public static IServiceCollection AddSegmentStorageAccessPointServiceClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IEndpointFactory<IStorageAccessPointServiceClient>, StorageAccessPointServiceClientFactory>();
            @this.TryAddSingleton<IFactory<IStorageAccessPointServiceClient>, StorageAccessPointServiceClientFactory>();
            @this.TryAddTransient((serviceProvider) => serviceProvider
                .GetRequiredService<IFactory<IStorageAccessPointServiceClient>>().Create());
            return @this;
        }

        /// <summary>
        /// Registers the access schedule client; resolving IStorageAccessScheduleServiceClient
        /// twice calls Create twice on the one IFactory singleton.
        /// </summary>
        public static IServiceCollection AddSegmentStorageAccessScheduleServiceClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IEndpointFactory<IStorageAccessScheduleServiceClient>, StorageAccessScheduleServiceClientFactory>();
            @this.TryAddSingleton<IFactory<IStorageAccessScheduleServiceClient>, StorageAccessScheduleServiceClientFactory>();
            @this.TryAddTransient((serviceProvider) => serviceProvider
                .GetRequiredService<IFactory<IStorageAccessScheduleServiceClient>>().Create());
            return @this;
        }

        /// <summary>
        /// Registers the ACL provider client the same way; a prior IEndpointFactory registration
        /// for this type keeps the StorageAclProviderServiceClientFactory line from taking effect.
        /// </summary>
        public static IServiceCollection AddSegmentStorageAclProviderServiceClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IEndpointFactory<IStorageAclProviderServiceClient>, StorageAclProviderServiceClientFactory>();
            @this.TryAddSingleton<IFactory<IStorageAclProviderServiceClient>, StorageAclProviderServiceClientFactory>();
            @this.TryAddTransient((serviceProvider) => serviceProvider
                .GetRequiredService<IFactory<IStorageAclProviderServiceClient>>().Create());
            return @this;
        }

        /// <summary>
        /// Registers the department client through its factory, with the client itself transient.
        /// </summary>
        public static IServiceCollection AddSegmentStorageDepartmentServiceClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IEndpointFactory<IStorageDepartmentServiceClient>, StorageDepartmentServiceClientFactory>();
            @this.TryAddSingleton<IFactory<IStorageDepartmentServiceClient>, StorageDepartmentServiceClientFactory>();
            @this.TryAddTransient((serviceProvider) => serviceProvider
                .GetRequiredService<IFactory<IStorageDepartmentServiceClient>>().Create());
            return @this;
        }

        /// <summary>
        /// Registers the logical device client; this class reads it back only through
        /// GetStorageLogicalDeviceClient, and its factories are reached with GetRequiredService
        /// directly.
        /// </summary>
        public static IServiceCollection AddSegmentStorageLogicalDeviceServiceClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IEndpointFactory<IStorageLogicalDeviceServiceClient>, StorageLogicalDeviceServiceClientFactory>();
            @this.TryAddSingleton<IFactory<IStorageLogicalDeviceServiceClient>, StorageLogicalDeviceServiceClientFactory>();
            @this.TryAddTransient((serviceProvider) => serviceProvider
                .GetRequiredService<IFactory<IStorageLogicalDeviceServiceClient>>().Create());
            return @this;
        }

        /// <summary>
        /// Registers the device client; as with the logical device client, only the client has a
        /// Get shortcut below.
        /// </summary>
        public static IServiceCollection AddSegmentStorageDeviceServiceClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IEndpointFactory<IStorageDeviceServiceClient>, StorageDeviceServiceClientFactory>();
            @this.TryAddSingleton<IFactory<IStorageDeviceServiceClient>, StorageDeviceServiceClientFactory>();
            @this.TryAddTransient((serviceProvider) => serviceProvider
                .GetRequiredService<IFactory<IStorageDeviceServiceClient>>().Create());
            return @this;
        }

        /// <summary>
        /// Registers the node client under the usual factory-plus-transient scheme.
        /// </summary>
        public static IServiceCollection AddSegmentStorageNodeServiceClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IEndpointFactory<IStorageNodeServiceClient>, StorageNodeServiceClientFactory>();
            @this.TryAddSingleton<IFactory<IStorageNodeServiceClient>, StorageNodeServiceClientFactory>();
            @this.TryAddTransient((serviceProvider) => serviceProvider
                .GetRequiredService<IFactory<IStorageNodeServiceClient>>().Create());
            return @this;
        }

        /// <summary>
        /// Registers the subject client; the subject type client has its own separate Add method
        /// further down.
        /// </summary>
        public static IServiceCollection AddSegmentStorageSubjectServiceClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IEndpointFactory<IStorageSubjectServiceClient>, StorageSubjectServiceClientFactory>();
            @this.TryAddSingleton<IFactory<IStorageSubjectServiceClient>, StorageSubjectServiceClientFactory>();
            @this.TryAddTransient((serviceProvider) => serviceProvider
                .GetRequiredService<IFactory<IStorageSubjectServiceClient>>().Create());
            return @this;
        }

        /// <summary>
        /// Registers the territory client, each resolution yielding a fresh instance from the
        /// singleton factory.
        /// </summary>
        public static IServiceCollection AddSegmentStorageTerritoryServiceClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IEndpointFactory<IStorageTerritoryServiceClient>, StorageTerritoryServiceClientFactory>();
            @this.TryAddSingleton<IFactory<IStorageTerritoryServiceClient>, StorageTerritoryServiceClientFactory>();
            @this.TryAddTransient((serviceProvider) => serviceProvider
                .GetRequiredService<IFactory<IStorageTerritoryServiceClient>>().Create());
            return @this;
        }

        /// <summary>
        /// The factory class comes through the Client namespace alias, and the service interface
        /// registered is IStorageWorktimeScheduleServiceClient, which the
        /// GetStorageWorktimeSchedule methods below read back.
        /// </summary>
        public static IServiceCollection AddSegmentStorageWorktimeServiceClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IEndpointFactory<IStorageWorktimeScheduleServiceClient>, Client.StorageWorktimeScheduleServiceClientFactory>();
            @this.TryAddSingleton<IFactory<IStorageWorktimeScheduleServiceClient>, Client.StorageWorktimeScheduleServiceClientFactory>();
            @this.TryAddTransient((serviceProvider) => serviceProvider
                .GetRequiredService<IFactory<IStorageWorktimeScheduleServiceClient>>().Create());
            return @this;
        }

        /// <summary>
        /// Registers the worktime modification client; its client and factories are resolved
        /// through GetRequiredService directly, since this class defines no Get method for them.
        /// </summary>
        public static IServiceCollection AddSegmentStorageWorktimeModificationServiceClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IEndpointFactory<IStorageWorktimeModificationServiceClient>, StorageWorktimeModificationServiceClientFactory>();
            @this.TryAddSingleton<IFactory<IStorageWorktimeModificationServiceClient>, StorageWorktimeModificationServiceClientFactory>();
            @this.TryAddTransient((serviceProvider) => serviceProvider
                .GetRequiredService<IFactory<IStorageWorktimeModificationServiceClient>>().Create());
            return @this;
        }

        /// <summary>
        /// Registers the production calendar client with the same singleton factory and transient
        /// client layout.
        /// </summary>
        public static IServiceCollection AddSegmentStorageProductionCalendarServiceClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IEndpointFactory<IStorageProductionCalendarServiceClient>, StorageProductionCalendarServiceClientFactory>();
            @this.TryAddSingleton<IFactory<IStorageProductionCalendarServiceClient>, StorageProductionCalendarServiceClientFactory>();
            @this.TryAddTransient((serviceProvider) => serviceProvider
                .GetRequiredService<IFactory<IStorageProductionCalendarServiceClient>>().Create());
            return @this;
        }

        /// <summary>
        /// Registers the operator client; the operator group client uses a distinct interface and
        /// is added separately.
        /// </summary>
        public static IServiceCollection AddSegmentStorageOperatorServiceClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IEndpointFactory<IStorageOperatorServiceClient>, StorageOperatorServiceClientFactory>();
            @this.TryAddSingleton<IFactory<IStorageOperatorServiceClient>, StorageOperatorServiceClientFactory>();
            @this.TryAddTransient((serviceProvider) => serviceProvider
                .GetRequiredService<IFactory<IStorageOperatorServiceClient>>().Create());
            return @this;
        }

        /// <summary>
        /// Registers the operator group client under its own factory class.
        /// </summary>
        public static IServiceCollection AddSegmentStorageOperatorGroupServiceClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IEndpointFactory<IStorageOperatorGroupServiceClient>, StorageOperatorGroupServiceClientFactory>();
            @this.TryAddSingleton<IFactory<IStorageOperatorGroupServiceClient>, StorageOperatorGroupServiceClientFactory>();
            @this.TryAddTransient((serviceProvider) => serviceProvider
                .GetRequiredService<IFactory<IStorageOperatorGroupServiceClient>>().Create());
            return @this;
        }

        /// <summary>
        /// Registers the system client via its factory class.
        /// </summary>
        public static IServiceCollection AddSegmentStorageSystemServiceClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IEndpointFactory<IStorageSystemServiceClient>, StorageSystemServiceClientFactory>();
            @this.TryAddSingleton<IFactory<IStorageSystemServiceClient>, StorageSystemServiceClientFactory>();
            @this.TryAddTransient((serviceProvider) => serviceProvider
                .GetRequiredService<IFactory<IStorageSystemServiceClient>>().Create());
            return @this;
        }

        /// <summary>
        /// Registers the identifier client following the same pattern.
        /// </summary>
        public static IServiceCollection AddSegmentStorageIdentifierServiceClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IEndpointFactory<IStorageIdentifierServiceClient>, StorageIdentifierServiceClientFactory>();
            @this.TryAddSingleton<IFactory<IStorageIdentifierServiceClient>, StorageIdentifierServiceClientFactory>();
            @this.TryAddTransient((serviceProvider) => serviceProvider
                .GetRequiredService<IFactory<IStorageIdentifierServiceClient>>().Create());
            return @this;
        }

        /// <summary>
        /// Types here come through the StorageManager namespace alias, so the registered keys are
        /// StorageManager.IStorageManagerClient and its factory interfaces.
        /// </summary>
        public static IServiceCollection AddStorageManagerClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IEndpointFactory<StorageManager.IStorageManagerClient>, StorageManager.StorageManagerClientFactory>();
            @this.TryAddSingleton<IFactory<StorageManager.IStorageManagerClient>, StorageManager.StorageManagerClientFactory>();
            @this.TryAddTransient((serviceProvider) => serviceProvider
                .GetRequiredService<IFactory<StorageManager.IStorageManagerClient>>().Create());
            return @this;
        }

        /// <summary>
        /// Same pattern for the custom fields client; its only Get shortcut below returns the
        /// client itself.
        /// </summary>
        public static IServiceCollection AddStorageCustomFieldsServiceClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IEndpointFactory<IStorageCustomFieldsServiceClient>, StorageCustomFieldsServiceClientFactory>();
            @this.TryAddSingleton<IFactory<IStorageCustomFieldsServiceClient>, StorageCustomFieldsServiceClientFactory>();
            @this.TryAddTransient((serviceProvider) => serviceProvider
                .GetRequiredService<IFactory<IStorageCustomFieldsServiceClient>>().Create());
            return @this;
        }

        /// <summary>
        /// Registers the subject type client; the last Add method, after which the Get shortcuts
        /// begin.
        /// </summary>
        public static IServiceCollection AddSegmentStorageSubjectTypeServiceClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IEndpointFactory<IStorageSubjectTypeServiceClient>, StorageSubjectTypeServiceClientFactory>();
            @this.TryAddSingleton<IFactory<IStorageSubjectTypeServiceClient>, StorageSubjectTypeServiceClientFactory>();
            @this.TryAddTransient((serviceProvider) => serviceProvider
                .GetRequiredService<IFactory<IStorageSubjectTypeServiceClient>>().Create());
            return @this;
        }

        /// <summary>
        /// Returns the singleton registered as IEndpointFactory; it is a separate instance from the
        /// one GetStorageAccessGroupClientFactory returns, even though both have the same class.
        /// </summary>
        public static IEndpointFactory<IStorageAccessGroupServiceClient> GetStorageAccessGroupClientEndpointFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IEndpointFactory<IStorageAccessGroupServiceClient>>();

        /// <summary>
        /// Returns the same IFactory instance on every call within one root provider.
        /// </summary>
        public static IFactory<IStorageAccessGroupServiceClient> GetStorageAccessGroupClientFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IFactory<IStorageAccessGroupServiceClient>>();

        /// <summary>
        /// Each call runs the transient lambda, so two calls give two clients built by the same
        /// factory.
        /// </summary>
        public static IStorageAccessGroupServiceClient GetStorageAccessGroupClient (this IServiceProvider @this)
            => @this.GetRequiredService<IStorageAccessGroupServiceClient>();

        /// <summary>
        /// Throws InvalidOperationException unless AddSegmentStorageAccessPointServiceClient or an
        /// equivalent registration ran first.
        /// </summary>
        public static IEndpointFactory<IStorageAccessPointServiceClient> GetStorageAccessPointClientEndpointFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IEndpointFactory<IStorageAccessPointServiceClient>>();

        /// <summary>
        /// Resolves the access point IFactory singleton, the one the transient lambda calls Create
        /// on.
        /// </summary>
        public static IFactory<IStorageAccessPointServiceClient> GetStorageAccessPointClientFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IFactory<IStorageAccessPointServiceClient>>();

        /// <summary>
        /// Returns a new access point client on each call.
        /// </summary>
        public static IStorageAccessPointServiceClient GetStorageAccessPointClient (this IServiceProvider @this)
            => @this.GetRequiredService<IStorageAccessPointServiceClient>();

        /// <summary>
        /// Endpoint factory singleton for the access schedule client.
        /// </summary>
        public static IEndpointFactory<IStorageAccessScheduleServiceClient> GetStorageAccessScheduleClientEndpointFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IEndpointFactory<IStorageAccessScheduleServiceClient>>();

        /// <summary>
        /// IFactory singleton shared by all access schedule client resolutions.
        /// </summary>
        public static IFactory<IStorageAccessScheduleServiceClient> GetStorageAccessScheduleClientFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IFactory<IStorageAccessScheduleServiceClient>>();

        /// <summary>
        /// New access schedule client per call, created by the factory above.
        /// </summary>
        public static IStorageAccessScheduleServiceClient GetStorageAccessScheduleClient (this IServiceProvider @this)
            => @this.GetRequiredService<IStorageAccessScheduleServiceClient>();

    /// <summary>
    /// Endpoint factory singleton for the ACL provider client.
    /// </summary>
    public static IEndpointFactory<IStorageAclProviderServiceClient> GetStorageAclProviderClientEndpointFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IEndpointFactory<IStorageAclProviderServiceClient>>();

        /// <summary>
        /// IFactory singleton for the ACL provider client.
        /// </summary>
        public static IFactory<IStorageAclProviderServiceClient> GetStorageAclProviderClientFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IFactory<IStorageAclProviderServiceClient>>();

        /// <summary>
        /// New ACL provider client per call.
        /// </summary>
        public static IStorageAclProviderServiceClient GetStorageAclProviderClient (this IServiceProvider @this)
            => @this.GetRequiredService<IStorageAclProviderServiceClient>();


        /// <summary>
        /// Endpoint factory singleton for the department client.
        /// </summary>
        public static IEndpointFactory<IStorageDepartmentServiceClient> GetStorageDepartmentClientEndpointFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IEndpointFactory<IStorageDepartmentServiceClient>>();

        /// <summary>
        /// IFactory singleton for the department client.
        /// </summary>
        public static IFactory<IStorageDepartmentServiceClient> GetStorageDepartmentClientFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IFactory<IStorageDepartmentServiceClient>>();

        /// <summary>
        /// New department client per call.
        /// </summary>
        public static IStorageDepartmentServiceClient GetStorageDepartmentClient (this IServiceProvider @this)
            => @this.GetRequiredService<IStorageDepartmentServiceClient>();
        /// <summary>
        /// Endpoint factory singleton for the node client; requires
        /// AddSegmentStorageNodeServiceClient or an equivalent registration.
        /// </summary>
        public static IEndpointFactory<IStorageNodeServiceClient> GetStorageNodeClientEndpointFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IEndpointFactory<IStorageNodeServiceClient>>();

        /// <summary>
        /// IFactory singleton for the node client.
        /// </summary>
        public static IFactory<IStorageNodeServiceClient> GetStorageNodeClientFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IFactory<IStorageNodeServiceClient>>();

        /// <summary>
        /// New node client per call.
        /// </summary>
        public static IStorageNodeServiceClient GetStorageNodeClient (this IServiceProvider @this)
            => @this.GetRequiredService<IStorageNodeServiceClient>();

        /// <summary>
        /// Endpoint factory singleton for the subject client.
        /// </summary>
        public static IEndpointFactory<IStorageSubjectServiceClient> GetStorageSubjectClientEndpointFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IEndpointFactory<IStorageSubjectServiceClient>>();

        /// <summary>
        /// IFactory singleton for the subject client.
        /// </summary>
        public static IFactory<IStorageSubjectServiceClient> GetStorageSubjectClientFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IFactory<IStorageSubjectServiceClient>>();

        /// <summary>
        /// New subject client per call.
        /// </summary>
        public static IStorageSubjectServiceClient GetStorageSubjectClient (this IServiceProvider @this)
            => @this.GetRequiredService<IStorageSubjectServiceClient>();

        /// <summary>
        /// Endpoint factory singleton for the territory client.
        /// </summary>
        public static IEndpointFactory<IStorageTerritoryServiceClient> GetStorageTerritoryClientEndpointFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IEndpointFactory<IStorageTerritoryServiceClient>>();

        /// <summary>
        /// IFactory singleton for the territory client.
        /// </summary>
        public static IFactory<IStorageTerritoryServiceClient> GetStorageTerritoryClientFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IFactory<IStorageTerritoryServiceClient>>();

        /// <summary>
        /// New territory client per call.
        /// </summary>
        public static IStorageTerritoryServiceClient GetStorageTerritoryClient (this IServiceProvider @this)
            => @this.GetRequiredService<IStorageTerritoryServiceClient>();

        /// <summary>
        /// Reads what AddSegmentStorageWorktimeServiceClient registered, since that method
        /// registers the worktime schedule interfaces.
        /// </summary>
        public static IEndpointFactory<IStorageWorktimeScheduleServiceClient> GetStorageWorktimeScheduleClientEndpointFactory(this IServiceProvider @this)
            => @this.GetRequiredService<IEndpointFactory<IStorageWorktimeScheduleServiceClient>>();

        /// <summary>
        /// IFactory singleton for the worktime schedule client.
        /// </summary>
        public static IFactory<IStorageWorktimeScheduleServiceClient> GetStorageWorktimeScheduleClientFactory(this IServiceProvider @this)
            => @this.GetRequiredService<IFactory<IStorageWorktimeScheduleServiceClient>>();

        /// <summary>
        /// New worktime schedule client per call.
        /// </summary>
        public static IStorageWorktimeScheduleServiceClient GetStorageWorktimeScheduleClient(this IServiceProvider @this)
            => @this.GetRequiredService<IStorageWorktimeScheduleServiceClient>();

        /// <summary>
        /// Endpoint factory singleton for the production calendar client.
        /// </summary>
        public static IEndpointFactory<IStorageProductionCalendarServiceClient> GetStorageProductionCalendarClientEndpointFactory(this IServiceProvider @this)
            => @this.GetRequiredService<IEndpointFactory<IStorageProductionCalendarServiceClient>>();

        /// <summary>
        /// IFactory singleton for the production calendar client.
        /// </summary>
        public static IFactory<IStorageProductionCalendarServiceClient> GetStorageProductionCalendarClientFactory(this IServiceProvider @this)
            => @this.GetRequiredService<IFactory<IStorageProductionCalendarServiceClient>>();

        /// <summary>
        /// New production calendar client per call.
        /// </summary>
        public static IStorageProductionCalendarServiceClient GetStorageProductionCalendarClient(this IServiceProvider @this)
            => @this.GetRequiredService<IStorageProductionCalendarServiceClient>();
            
        /// <summary>
        /// Endpoint factory singleton for the system client.
        /// </summary>
        public static IEndpointFactory<IStorageSystemServiceClient> GetStorageSystemClientEndpointFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IEndpointFactory<IStorageSystemServiceClient>>();

        /// <summary>
        /// IFactory singleton for the system client.
        /// </summary>
        public static IFactory<IStorageSystemServiceClient> GetStorageSystemClientFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IFactory<IStorageSystemServiceClient>>();

        /// <summary>
        /// New system client per call.
        /// </summary>
        public static IStorageSystemServiceClient GetStorageSystemClient (this IServiceProvider @this)
            => @this.GetRequiredService<IStorageSystemServiceClient>();

        /// <summary>
        /// Endpoint factory singleton for the operator client.
        /// </summary>
        public static IEndpointFactory<IStorageOperatorServiceClient> GetStorageOperatorClientEndpointFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IEndpointFactory<IStorageOperatorServiceClient>>();

        /// <summary>
        /// IFactory singleton for the operator client.
        /// </summary>
        public static IFactory<IStorageOperatorServiceClient> GetStorageOperatorClientFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IFactory<IStorageOperatorServiceClient>>();

        /// <summary>
        /// New operator client per call.
        /// </summary>
        public static IStorageOperatorServiceClient GetStorageOperatorClient (this IServiceProvider @this)
            => @this.GetRequiredService<IStorageOperatorServiceClient>();

        /// <summary>
        /// Endpoint factory singleton for the operator group client.
        /// </summary>
        public static IEndpointFactory<IStorageOperatorGroupServiceClient> GetStorageOperatorGroupClientEndpointFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IEndpointFactory<IStorageOperatorGroupServiceClient>>();

        /// <summary>
        /// IFactory singleton for the operator group client.
        /// </summary>
        public static IFactory<IStorageOperatorGroupServiceClient> GetStorageOperatorGroupClientFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IFactory<IStorageOperatorGroupServiceClient>>();

        /// <summary>
        /// New operator group client per call.
        /// </summary>
        public static IStorageOperatorGroupServiceClient GetStorageOperatorGroupClient (this IServiceProvider @this)
            => @this.GetRequiredService<IStorageOperatorGroupServiceClient>();

        /// <summary>
        /// Endpoint factory singleton for the identifier client.
        /// </summary>
        public static IEndpointFactory<IStorageIdentifierServiceClient> GetStorageIdentifierClientEndpointFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IEndpointFactory<IStorageIdentifierServiceClient>>();

        /// <summary>
        /// IFactory singleton for the identifier client.
        /// </summary>
        public static IFactory<IStorageIdentifierServiceClient> GetStorageIdentifierClientFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IFactory<IStorageIdentifierServiceClient>>();

        /// <summary>
        /// New identifier client per call.
        /// </summary>
        public static IStorageIdentifierServiceClient GetStorageIdentifierClient (this IServiceProvider @this)
            => @this.GetRequiredService<IStorageIdentifierServiceClient>();

        /// <summary>
        /// Endpoint factory singleton for the storage manager client, keyed by the StorageManager
        /// alias types.
        /// </summary>
        public static IEndpointFactory<StorageManager.IStorageManagerClient> GetStorageManagerClientEndpointFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IEndpointFactory<StorageManager.IStorageManagerClient>>();

        /// <summary>
        /// IFactory singleton for the storage manager client.
        /// </summary>
        public static IFactory<StorageManager.IStorageManagerClient> GetStorageManagerClientFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IFactory<StorageManager.IStorageManagerClient>>();

        /// <summary>
        /// New storage manager client per call; needs AddStorageManagerClient or an equivalent
        /// registration.
        /// </summary>
        public static StorageManager.IStorageManagerClient GetStorageManagerClient (this IServiceProvider @this)
            => @this.GetRequiredService<StorageManager.IStorageManagerClient>();

        /// <summary>
        /// Resolves a new device client; its factories are reached with GetRequiredService
        /// directly.
        /// </summary>
        public static IStorageDeviceServiceClient GetStorageDeviceClient (this IServiceProvider @this)
            => @this.GetRequiredService<IStorageDeviceServiceClient>();

        /// <summary>
        /// Resolves a new logical device client from AddSegmentStorageLogicalDeviceServiceClient's
        /// registration.
        /// </summary>
        public static IStorageLogicalDeviceServiceClient GetStorageLogicalDeviceClient (this IServiceProvider @this)
            => @this.GetRequiredService<IStorageLogicalDeviceServiceClient>();

        /// <summary>
        /// Resolves a new custom fields client; needs AddStorageCustomFieldsServiceClient first.
        /// </summary>
        public static IStorageCustomFieldsServiceClient GetStorageCustomFieldsClient (this IServiceProvider @this)
            => @this.GetRequiredService<IStorageCustomFieldsServiceClient>();

        /// <summary>
        /// Endpoint factory singleton for the subject type client.
        /// </summary>
        public static IEndpointFactory<IStorageSubjectTypeServiceClient> GetStorageSubjectTypeClientEndpointFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IEndpointFactory<IStorageSubjectTypeServiceClient>>();

        /// <summary>
        /// IFactory singleton for the subject type client.
        /// </summary>
        public static IFactory<IStorageSubjectTypeServiceClient> GetStorageSubjectTypeClientFactory (this IServiceProvider @this)
            => @this.GetRequiredService<IFactory<IStorageSubjectTypeServiceClient>>();

        /// <summary>
        /// New subject type client per call, built by that factory's Create.
        /// </summary>
        public static IStorageSubjectTypeServiceClient GetStorageSubjectTypeClient (this IServiceProvider @this)
            => @this.GetRequiredService<IStorageSubjectTypeServiceClient>();
    }
}
