using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Hosting;
using Brivimex.Service;
using Brivimex.Segment.Service.Storage;

namespace Brivimex.Client
{
    /// <summary>
    /// Упаковка конфигураций сервисов клиента из библиотеки.
    /// </summary>
    /// <remarks>
    /// Класс предназначен, когда в сервис подрузается клиент, который, в свою очередь, состоит
    /// из более одного клиента. Конфигурация сервисов всех клиентов имеет название <see cref="ServicesConfiguration"/>,
    /// и для уникализации, необходимо добавить namespace, для использования.
    /// </remarks>
    public class ServicesConfiguration : IServicesConfiguration
    {
        /// <summary>
        /// Registers the factories that <see cref="BrivimexClients"/> resolves, each through its part's
        /// own registration; the storage segment's registrations name clients that stay out of the
        /// build, so its factories are registered here one by one.
        /// </summary>
        public void Configure(HostBuilderContext hostContext, IServiceCollection services)
        {
            services
                .AddAuthenticatorClient()
                .AddArchiveClient()
                .AddSsdpClient()
                .AddMqttQueueClient()
                .AddInformerClient()
                .AddLogicalDeviceClients()
                .AddTaskManagerClient()
                .AddFileManagerClient()
                .AddNCHostClient()
                .AddNCControllerClient()
                .AddAccessPointClient()
                .AddDtrManagerClient()
                .AddReportsClient()
                .AddVisitorControlClient()
                .AddTelegramClient()
                .AddMailerClient()
                .AddClientNotifyClient();

            services.TryAddSingleton<IEndpointFactory<IStorageAccessGroupServiceClient>, StorageAccessGroupServiceClientFactory>();
            services.TryAddSingleton<IEndpointFactory<IStorageAccessPointServiceClient>, StorageAccessPointServiceClientFactory>();
            services.TryAddSingleton<IEndpointFactory<IStorageAccessScheduleServiceClient>, StorageAccessScheduleServiceClientFactory>();
            services.TryAddSingleton<IEndpointFactory<IStorageAclProviderServiceClient>, StorageAclProviderServiceClientFactory>();
            services.TryAddSingleton<IEndpointFactory<IStorageDepartmentServiceClient>, StorageDepartmentServiceClientFactory>();
            services.TryAddSingleton<IEndpointFactory<IStorageNodeServiceClient>, StorageNodeServiceClientFactory>();
            services.TryAddSingleton<IEndpointFactory<IStorageSubjectServiceClient>, StorageSubjectServiceClientFactory>();
            services.TryAddSingleton<IEndpointFactory<IStorageTerritoryServiceClient>, StorageTerritoryServiceClientFactory>();
            services.TryAddSingleton<IEndpointFactory<IStorageWorktimeScheduleServiceClient>, Brivimex.Segment.Service.Storage.Client.StorageWorktimeScheduleServiceClientFactory>();
            services.TryAddSingleton<IEndpointFactory<IStorageProductionCalendarServiceClient>, StorageProductionCalendarServiceClientFactory>();
            services.TryAddSingleton<IEndpointFactory<IStorageOperatorServiceClient>, StorageOperatorServiceClientFactory>();
            services.TryAddSingleton<IEndpointFactory<IStorageIdentifierServiceClient>, StorageIdentifierServiceClientFactory>();
        }
    }
}
