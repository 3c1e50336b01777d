using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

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
        /// own registration.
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
                .AddClientNotifyClient()
                .AddSegmentStorageAccessGroupServiceClient()
                .AddSegmentStorageAccessPointServiceClient()
                .AddSegmentStorageAccessScheduleServiceClient()
                .AddSegmentStorageAclProviderServiceClient()
                .AddSegmentStorageDepartmentServiceClient()
                .AddSegmentStorageNodeServiceClient()
                .AddSegmentStorageSubjectServiceClient()
                .AddSegmentStorageTerritoryServiceClient()
                .AddSegmentStorageWorktimeServiceClient()
                .AddSegmentStorageProductionCalendarServiceClient()
                .AddSegmentStorageOperatorServiceClient()
                .AddSegmentStorageSystemServiceClient()
                .AddSegmentStorageIdentifierServiceClient();
        }
    }
}
