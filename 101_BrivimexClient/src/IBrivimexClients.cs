using System.Threading.Tasks;
using Brivimex.AccessPoint;
using Brivimex.Driver.Dtr.PREH08;
using Brivimex.Driver.Dtr.PRP18;
using Brivimex.Driver.Dtr.PRX18;
using Brivimex.LogicalDevice;
using Brivimex.NC;
using Brivimex.Service;
using Brivimex.Service.Archive;
using Brivimex.Service.Archivist.Client;
using Brivimex.Service.Authenticator;
using Brivimex.Service.CustomAccessPointManager;
using Brivimex.Service.DataVault.Client;
using Brivimex.Service.DtrHost;
using Brivimex.Service.FileManager;
using Brivimex.Service.Hive.Manager;
using Brivimex.Service.Hive.Node;
using Brivimex.Service.Informer;
using Brivimex.Service.Installer;
using Brivimex.Service.LicenseManager;
using Brivimex.Service.MqttBroker.Client;
using Brivimex.Service.MqttQueue;
using Brivimex.Service.NCHost.Client;
using Brivimex.Service.NCPort.Client;
using Brivimex.Service.Notification.ClientNotify;
using Brivimex.Service.Notification.Mailer;
using Brivimex.Service.Notification.Telegram;
using Brivimex.Service.Reports;
using Brivimex.Service.Scheduler;
using Brivimex.Service.Scm;
using Brivimex.Service.SSDP.Client;
using Brivimex.Service.TaskManager;
using Brivimex.Service.VisitorControl;
using Brivimex.Segment.Service.Storage;
using Brivimex.Segment.Territories.Client;

namespace Brivimex.Client
{
    /// <summary>
    /// Коллекция клиентов для сервисов на сервере brivimex.
    /// </summary>
    public interface IBrivimexClients
    {
        /// <summary>
        /// Создание клиента <see cref="IAuthenticatorClient" />.
        /// </summary>
        /// <returns>
        /// Клиента для работы с <see cref="Service.Authenticator.Server.Authenticator"/>.
        /// </returns>
        Task<IAuthenticatorClient> CreateAuthenticatorClient();

        /// <summary>
        /// Создание клиента <see cref="IMqttBrokerClient" />.
        /// </summary>
        /// <returns>
        /// Клиента для работы с <see cref="Service.MqttBroker.MqttBroker"/>.
        /// </returns>
        Task<IMqttBrokerClient> CreateMqttBrokerClient();
        
        /// <summary>
        /// Создание клиента <see cref="IArchivistClient" />.
        /// </summary>
        /// <returns>
        /// Клиента для работы с <see cref="Service.Archivist.Archivist"/>.
        /// </returns>
        Task<IArchivistClient> CreateArchivistClient();
        
        /// <summary>
        /// Создание клиента <see cref="ILicenseProviderClient" />.
        /// </summary>
        /// <returns>
        /// Клиента для работы с <see cref="Service.LicenseManager.Server.LicenseProvider"/>.
        /// </returns>
        Task<ILicenseProviderClient> CreateLicenseProviderClient();
        
        /// <summary>
        /// Создание клиента <see cref="ILicenseManagerClient" />.
        /// </summary>
        /// <returns>
        /// Клиента для работы с <see cref="Service.LicenseManager.Server.LicenseManager"/>.
        /// </returns>
        Task<ILicenseManagerClient> CreateLicenseManagerClient();
        
        /// <summary>
        /// Создание клиента <see cref="ISSDPClient" />.
        /// </summary>
        /// <returns>
        /// Клиента для работы с <see cref="Service.SSDP.Server.SSDP"/>.
        /// </returns>
        Task<ISSDPClient> CreateSSDPClient();
        
        /// <summary>
        /// Создание клиента <see cref="IMqttQueueManagerClient" />.
        /// </summary>
        /// <returns>
        /// Клиента для работы с <see cref="Service.MqttQueue.Server.MqttQueueManager"/>.
        /// </returns>
        Task<IMqttQueueManagerClient> CreateMqttQueueManagerClient();
        
        /// <summary>
        /// Создание клиента <see cref="IMqttQueueClient"/> для конкретной очереди на сервере по её имени. 
        /// </summary>
        /// <param name="name">Имя очереди.</param>
        /// <returns>
        /// Возвращает клиента <see cref="IMqttQueueClient"/> для конкретной очереди на сервере,
        /// созданной в <see cref="Service.MqttQueue.Server.MqttQueueManager"/>. 
        /// </returns>
        Task<IMqttQueueClient> CreateMqttQueueClient(string name);
        
        /// <summary>
        /// Создание клиента <see cref="IInformerClient" />.
        /// </summary>
        /// <returns>
        /// Клиента для работы с <see cref="Service.Informer.Server.Informer"/>.
        /// </returns>
        Task<IInformerClient> CreateInformerClient();
        
        /// <summary>
        /// Создание клиента <see cref="IHiveManagerClient" />.
        /// </summary>
        /// <returns>
        /// Клиента для работы с <see cref="Service.Hive.Manager.Server.HiveManager"/>.
        /// </returns>
        Task<IHiveManagerClient> CreateHiveClient();
        
        /// <summary>
        /// Создание клиента <see cref="IHiveNodeClient" />.
        /// </summary>
        /// <param name="name">Имя ноды.</param>
        /// <returns>
        /// Клиента для работы с <see cref="Service.Hive.Node.Server.HiveNode"/>.
        /// </returns>
        Task<IHiveNodeClient> CreateHiveNodeClient(string name);

        /// <summary>
        /// Returns a factory, not a client. The factory is resolved locally and is not bound to the
        /// node, so it is the caller's job to choose the device.
        /// </summary>
        Task<ILogicalDeviceClientFactory> CreateLogicalDeviceClientFactory();
        
        /// <summary>
        /// Создание клиента <see cref="IDataVaultClient" />.
        /// </summary>
        /// <returns>
        /// Клиента для работы с <see cref="Service.DataVault.Server.DataVault"/>.
        /// </returns>
        Task<IDataVaultClient> CreateDataValutClient();

        /// <summary>
        /// Создание клиента <see cref="IInstallerClient"/>.
        /// </summary>
        /// <returns>
        /// Клиента для работы с <see cref="Service.Installer.Server.Installer"/>.
        /// </returns>
        Task<IInstallerClient> CreateInstallerClient();
        
        /// <summary>
        /// Создание клиента фабрики <see cref="IPeriodicScheduleManagerClient"/>.
        /// </summary>
        /// <returns>
        /// Клиента для работы с фабрикой периодического расписания в
        /// <see cref="Service.Scheduler.Server.PeriodicScheduleManager"/>.
        /// </returns>
        Task<IPeriodicScheduleManagerClient> CreatePeriodicScheduleManagerClient();
        
        /// <summary>
        /// Создание клиента <see cref="IPeriodicScheduleClient" /> с идентификатором <paramref name="id"/> на сервере.
        /// </summary>
        /// <param name="id">Идентификатор.</param>
        /// <returns>
        /// Клиента для работы с <see cref="Service.Scheduler.Server.PeriodicSchedule"/>
        /// на сервере.
        /// </returns>
        Task<IPeriodicScheduleClient> CreatePeriodicScheduleClient(string id);
        
        /// <summary>
        /// Создание клиента <see cref="ITaskManagerClient" />.
        /// </summary>
        /// <returns>
        /// Клиента для работы с <see cref="Service.TaskManager.Server.TaskManager"/>.
        /// </returns>
        Task<ITaskManagerClient> CreateTaskManagerClient();
        
        /// <summary>
        /// Создание клиента <see cref="IFileManagerClient" />.
        /// </summary>
        /// <returns>
        /// Клиента для работы с <see cref="Service.FileManager.Server.FileManager"/>.
        /// </returns>
        Task<IFileManagerClient> CreateFileManagerClient();
        
        /// <summary>
        /// Создание клиента <see cref="IScmClient" />.
        /// </summary>
        /// <returns>
        /// Клиента для работы с <see cref="Service.Scm.Server.Scm"/>.
        /// </returns>
        Task<IScmClient> CreateScmClient();
        
        /// <summary>
        /// Создание клиента <see cref="INCPortManagerClient" />.
        /// </summary>
        /// <returns>
        /// Клиента для работы с <see cref="Service.NCPort.Server.NCPortManager"/>.
        /// </returns>
        Task<INCPortManagerClient> CreateNCPortManagerClient();
        
        /// <summary>
        /// Создание клиента <see cref="INCPortClient" /> с сигнатурой устройства <paramref name="signature"/> на сервере.
        /// </summary>
        /// <param name="signature">Сигнатура устройства.</param>
        /// <returns>
        /// Клиента для работы с <see cref="Service.NCPort.Server.NCPort"/>
        /// с сигнатурой устройства <paramref name="signature"/> на сервере.
        /// </returns>
        Task<INCPortClient> CreateNCPortClient(DeviceSignature signature);

        /// <summary>
        /// Создание клиента <see cref="INCHostClient" />.
        /// </summary>
        /// <returns>
        /// Клиента для работы с <see cref="Service.NCHost.Server.NCHost"/>.
        /// </returns>
        Task<INCHostClient> CreateNCHostClient();

        /// <summary>
        /// Создание клиента <see cref="INCControllerClient"/>
        /// с именем порта <paramref name="name"/> на сервере.
        /// </summary>
        /// <param name="name">Имя порта.</param>
        /// <returns>
        /// Клиента для работы с <see cref="NC.NCController"/>
        /// с именем порта <paramref name="name"/> на сервере.
        /// </returns>
        Task<INCControllerClient> CreateNCControllerClient(string name);

        /// <summary>
        /// Создание клиента фабрики <see cref="ICustomAccessPointManagerClient"/>.
        /// </summary>
        /// <returns>
        /// Клиента для работы с фабрикой <see cref="Service.CustomAccessPointManager.Server.CustomAccessPointManager"/>
        /// на сервере.
        /// </returns>
        Task<ICustomAccessPointManagerClient> CreateCustomAccessPointManagerClient();

        /// <summary>
        /// Создание клиента <see cref="IAccessPointClient" />.
        /// </summary>
        /// <param name="name">Имя точки доступа.</param>
        /// <returns>
        /// Клиента для работы с <see cref="Service.CustomAccessPointManager.Server.CustomAccessPoint"/>.
        /// </returns>
        Task<IAccessPointClient> CreateAccessPointClient(string name);

        /// <summary>
        /// Создание клиента <see cref="IDtrManagerClient"/>.
        /// </summary>
        /// <returns>
        /// Клиента для работы с <see cref="Service.DtrHost.Server.DtrManager"/>
        /// </returns>
        Task<IDtrManagerClient> CreateDtrHostClient();

        /// <summary>
        /// Создание клиента <see cref="IDtrPREH08Client"/> с именем устройства <paramref name="signature"/>
        /// на сервере.
        /// </summary>
        /// <param name="signature">Имя устройства.</param>
        /// <returns>
        /// Клиент Brivimex.Driver.Dtr.PREH08 для удаленного взаимодействия.
        /// </returns>
        Task<IDtrPREH08Client> CreateDtrPREH08Client(DeviceSignature signature);
        
        /// <summary>
        /// Создание клиента <see cref="IDtrPRP18Client"/> с именем устройства <paramref name="signature"/>
        /// на сервере.
        /// </summary>
        /// <param name="signature">Имя устройства.</param>
        /// <returns>
        /// Клиент Brivimex.Driver.Dtr.PRP18 для удаленного взаимодействия.
        /// </returns>
        Task<IDtrPRP18Client> CreateDtrPRP18Client(DeviceSignature signature);
        
        /// <summary>
        /// Создание клиента <see cref="IDtrPRX18Client"/> с именем устройства <paramref name="signature"/>
        /// на сервере.
        /// </summary>
        /// <param name="signature">Имя устройства.</param>
        /// <returns>
        /// Клиент Brivimex.Driver.Dtr.PRX18 для удаленного взаимодействия.
        /// </returns>
        Task<IDtrPRX18Client> CreateDtrPRX18Client(DeviceSignature signature);
        /// <summary>
        /// The storage segment clients: each call returns a new client for one storage service on
        /// the node that was given to the collection.
        /// </summary>
        Task<IStorageAccessGroupServiceClient> CreateAccessGroupServiceClient();
        Task<IStorageAccessPointServiceClient> CreateAccessPointServiceClient();
        Task<IStorageAccessScheduleServiceClient> CreateAccessScheduleServiceClient();
        Task<IStorageAclProviderServiceClient> CreateAclProviderServiceClient();
        Task<IStorageDepartmentServiceClient> CreateDepartmentServiceClient();
        Task<IStorageNodeServiceClient> CreateNodeServiceClient();
        Task<IStorageSubjectServiceClient> CreateSubjectServiceClient();
        Task<IStorageTerritoryServiceClient> CreateTerritoryServiceClient();
        Task<IStorageWorktimeScheduleServiceClient> CreateWorktimeScheduleServiceClient();
        Task<IStorageProductionCalendarServiceClient> CreateProductionCalendarServiceClient();
        Task<IStorageOperatorServiceClient> CreateOperatorServiceClient();
        Task<IStorageSystemServiceClient> CreateSystemServiceClient();
        Task<IStorageIdentifierServiceClient> CreateIdentifierServiceClient();
        /// <summary>
        /// Client for the archive service, created on the collection's node without any further
        /// parameters.
        /// </summary>
        Task<IArchiveClient> CreateArchiveClient();
        /// <summary>
        /// Client for the territories segment, bound to the collection's node like the storage
        /// clients above.
        /// </summary>
        Task<ITerritoriesClient> CreateTerritoriesClient();

        /// <summary>
        /// Создание клиента <see cref="IReportsClient" />.
        /// </summary>
        /// <returns>
        /// Клиента для работы с <see cref="Service.Reports.Server.Reports"/>.
        /// </returns>
        Task<IReportsClient> CreateReportsClient();

        /// <summary>
        /// Создание клиента <see cref="IVisitorControlClient" />.
        /// </summary>
        /// <returns>
        /// Клиента для работы с <see cref="Service.VisitorControl.Server.VisitorControl"/>.
        /// </returns>
        Task<IVisitorControlClient> CreateVisitorControlClient();
        /// <summary>
        /// The notification clients (Telegram, mail and client notify) are each created
        /// independently of one another on the collection's node.
        /// </summary>
        Task<ITelegramClient> CreateTelegramClient();
        Task<IMailerClient> CreateMailerClient();
        /// <summary>
        /// Client for pushing notifications to connected clients, created in the same way as the
        /// other notification channels.
        /// </summary>
        Task<IClientNotifyClient> CreateClientNotifyClient();
    }
}
