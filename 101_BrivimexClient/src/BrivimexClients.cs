/*
 * Gives one entry point for creating clients of the server's services, each aimed at the node
 * given at construction. Every method takes a factory from the injected IServiceProvider and
 * passes it Node, plus a name, id or device signature where the target is one instance among many.
 * Most methods return the factory's task unchanged. CreateMqttQueueClient instead awaits two steps
 * in turn, and CreateLogicalDeviceClientFactory wraps the resolved service without using Node. The
 * only state is the provider and Node, both set once in the constructor and never changed.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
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
    /// Factories are resolved on each call, not in the constructor, so building the collection
    /// never fails over a missing registration; a missing factory shows up only when its method is
    /// called.
    /// </summary>
    internal class BrivimexClients : IBrivimexClients
    {
        /// <summary>
        /// Source of every factory. GetService&lt;T&gt; from
        /// Microsoft.Extensions.DependencyInjection returns null for an unregistered type, so the
        /// following Create call then throws NullReferenceException rather than a resolution error.
        /// </summary>
        private readonly IServiceProvider _services;

        /// <summary>
        /// node defaults to null, and that null is passed on unchanged to every factory; how a
        /// factory treats a null node is decided by the factory.
        /// </summary>
        public BrivimexClients(IServiceProvider services, string node = null)
        {
            _services = services;
            Node = node;
        }

        /// <summary>
        /// Get-only, so it is fixed for the life of the instance; working with another node takes a
        /// new BrivimexClients over the same provider.
        /// </summary>
        public string Node { get; }

        /// <summary>
        /// Typical pattern: resolve the endpoint factory typed by the client interface and return
        /// its task without awaiting, so anything thrown synchronously, such as a null factory,
        /// escapes from this call itself rather than faulting the task.
        /// </summary>
        public Task<IAuthenticatorClient> CreateAuthenticatorClient()
            => _services.GetService<IEndpointFactory<IAuthenticatorClient>>().Create(Node);

        public Task<IMqttBrokerClient> CreateMqttBrokerClient()
            => _services.GetService<IEndpointFactory<IMqttBrokerClient>>().Create(Node);
        
        public Task<IArchivistClient> CreateArchivistClient() 
            => _services.GetService<IEndpointFactory<IArchivistClient>>().Create(Node);

        public Task<ILicenseProviderClient> CreateLicenseProviderClient() 
            => _services.GetService<IEndpointFactory<ILicenseProviderClient>>().Create(Node);

        public Task<ILicenseManagerClient> CreateLicenseManagerClient() 
            => _services.GetService<IEndpointFactory<ILicenseManagerClient>>().Create(Node);

        public Task<ISSDPClient> CreateSSDPClient()
            => _services.GetService<IEndpointFactory<ISSDPClient>>().Create(Node);

        public Task<IMqttQueueManagerClient> CreateMqttQueueManagerClient()
            => _services.GetService<IEndpointFactory<IMqttQueueManagerClient>>().Create(Node);

        /// <summary>
        /// Two steps: first await a client for the queue factory endpoint on Node, then ask that
        /// factory for the queue called name. Because this method is async, even a missing
        /// registration faults the returned task instead of throwing at the call.
        /// </summary>
        public async Task<IMqttQueueClient> CreateMqttQueueClient(string name)
        {
            var factory = await _services.GetService<IEndpointFactory<IMqttQueueClientFactory>>().Create(Node);
            return await factory.Create(name);
        }
        
        public Task<IInformerClient> CreateInformerClient()
            => _services.GetService<IEndpointFactory<IInformerClient>>().Create(Node);

        public Task<IHiveManagerClient> CreateHiveClient()
            => _services.GetService<IEndpointFactory<IHiveManagerClient>>().Create(Node);
        
        /// <summary>
        /// For IEndpointFactory.Create the node comes first and the instance name second. The
        /// scheduler, NC controller and access point factories below take the name or id first and
        /// Node second.
        /// </summary>
        public Task<IHiveNodeClient> CreateHiveNodeClient(string name)
            => _services.GetService<IEndpointFactory<IHiveNodeClient>>().Create(Node, name);

        /// <summary>
        /// Node plays no part here: the resolved factory is wrapped by ToTaskResult so it fits the
        /// task-returning shape of the other methods.
        /// </summary>
        public Task<ILogicalDeviceClientFactory> CreateLogicalDeviceClientFactory()
            => _services.GetService<ILogicalDeviceClientFactory>().ToTaskResult();

        public Task<IDataVaultClient> CreateDataValutClient()
            => _services.GetService<IEndpointFactory<IDataVaultClient>>().Create(Node);

        public Task<IInstallerClient> CreateInstallerClient()
            => _services.GetService<IEndpointFactory<IInstallerClient>>().Create(Node);

        /// <summary>
        /// Uses a dedicated factory interface instead of IEndpointFactory, with Node as its only
        /// argument.
        /// </summary>
        public Task<IPeriodicScheduleManagerClient> CreatePeriodicScheduleManagerClient()
            => _services.GetService<IPeriodicScheduleManagerClientFactory>().Create(Node);
        
        public Task<IPeriodicScheduleClient> CreatePeriodicScheduleClient(string id)
            => _services.GetService<IPeriodicScheduleClientFactory>().Create(id, Node);

        /// <summary>
        /// Same body as CreatePeriodicScheduleClient, so it yields a schedule client for id on
        /// Node. It is not declared in IBrivimexClients, so it can be called only through this
        /// class type.
        /// </summary>
        public Task<IPeriodicScheduleClient> CreatePeriodicScheduleClientFactory(string id)
            => _services.GetService<IPeriodicScheduleClientFactory>().Create(id, Node);

        public Task<ITaskManagerClient> CreateTaskManagerClient()
            => _services.GetService<IEndpointFactory<ITaskManagerClient>>().Create(Node);
        
        public Task<IFileManagerClient> CreateFileManagerClient()
            => _services.GetService<IEndpointFactory<IFileManagerClient>>().Create(Node);
        
        public Task<IScmClient> CreateScmClient()
            => _services.GetService<IEndpointFactory<IScmClient>>().Create(Node);
        
        public Task<INCPortManagerClient> CreateNCPortManagerClient()
            => _services.GetService<IEndpointFactory<INCPortManagerClient>>().Create(Node);
        
        /// <summary>
        /// IEndpointFactory.Create takes a string instance name, so the signature goes through
        /// DeviceSignature's explicit conversion to string before being passed after Node.
        /// </summary>
        public Task<INCPortClient> CreateNCPortClient(DeviceSignature signature)
            => _services.GetService<IEndpointFactory<INCPortClient>>().Create(Node, (string)signature);

        public Task<INCHostClient> CreateNCHostClient()
            => _services.GetService<IEndpointFactory<INCHostClient>>().Create(Node);

        public Task<INCControllerClient> CreateNCControllerClient(string name)
            => _services.GetService<INCControllerClientFactory>().Create(name, Node);
        
        public Task<ICustomAccessPointManagerClient> CreateCustomAccessPointManagerClient() 
            => _services.GetService<ICustomAccessPointManagerClientFactory>().Create(Node);

        public Task<IAccessPointClient> CreateAccessPointClient(string name)
            => _services.GetService<IAccessPointClientFactory>().Create(name, Node);

        public Task<IDtrManagerClient> CreateDtrHostClient() 
            => _services.GetService<IEndpointFactory<IDtrManagerClient>>().Create(Node);

        /// <summary>
        /// The driver clients use extension methods on the provider that return typed factories.
        /// Unlike CreateNCPortClient, these pass the DeviceSignature unconverted, after Node.
        /// </summary>
        public Task<IDtrPREH08Client> CreateDtrPREH08Client(DeviceSignature signature)
            => _services.GetDtrPREH08ClientFactory().Create(Node, signature);
        public Task<IDtrPRP18Client> CreateDtrPRP18Client(DeviceSignature signature)
            => _services.GetDtrPRP18ClientFactory().Create(Node, signature);
        public Task<IDtrPRX18Client> CreateDtrPRX18Client(DeviceSignature signature)
            => _services.GetDtrPRX18ClientFactory().Create(Node, signature);
        
        /// <summary>
        /// The storage clients down to CreateIdentifierServiceClient all use the single-endpoint
        /// pattern with Node as the only argument, each through its own IEndpointFactory
        /// registration.
        /// </summary>
        public Task<IStorageAccessGroupServiceClient> CreateAccessGroupServiceClient()
            => _services.GetService<IEndpointFactory<IStorageAccessGroupServiceClient>>().Create(Node);
        public Task<IStorageAccessPointServiceClient> CreateAccessPointServiceClient()
            => _services.GetService<IEndpointFactory<IStorageAccessPointServiceClient>>().Create(Node);
        public Task<IStorageAccessScheduleServiceClient> CreateAccessScheduleServiceClient()
            => _services.GetService<IEndpointFactory<IStorageAccessScheduleServiceClient>>().Create(Node);
        public Task<IStorageAclProviderServiceClient> CreateAclProviderServiceClient()
            => _services.GetService<IEndpointFactory<IStorageAclProviderServiceClient>>().Create(Node);
        public Task<IStorageDepartmentServiceClient> CreateDepartmentServiceClient()
            => _services.GetService<IEndpointFactory<IStorageDepartmentServiceClient>>().Create(Node);
        public Task<IStorageNodeServiceClient> CreateNodeServiceClient()
            => _services.GetService<IEndpointFactory<IStorageNodeServiceClient>>().Create(Node);
        public Task<IStorageSubjectServiceClient> CreateSubjectServiceClient()
            => _services.GetService<IEndpointFactory<IStorageSubjectServiceClient>>().Create(Node);
        public Task<IStorageTerritoryServiceClient> CreateTerritoryServiceClient()
            => _services.GetService<IEndpointFactory<IStorageTerritoryServiceClient>>().Create(Node);
        public Task<IStorageWorktimeScheduleServiceClient> CreateWorktimeScheduleServiceClient()
            => _services.GetService<IEndpointFactory<IStorageWorktimeScheduleServiceClient>>().Create(Node);
        public Task<IStorageProductionCalendarServiceClient> CreateProductionCalendarServiceClient()
            => _services.GetService<IEndpointFactory<IStorageProductionCalendarServiceClient>>().Create(Node);
        public Task<IStorageOperatorServiceClient> CreateOperatorServiceClient()
            => _services.GetService<IEndpointFactory<IStorageOperatorServiceClient>>().Create(Node);
        public Task<IStorageSystemServiceClient> CreateSystemServiceClient()
            => _services.GetService<IEndpointFactory<IStorageSystemServiceClient>>().Create(Node);
        public Task<IStorageIdentifierServiceClient> CreateIdentifierServiceClient()
            => _services.GetService<IEndpointFactory<IStorageIdentifierServiceClient>>().Create(Node);
        
        /// <summary>
        /// Archive, territories, reports and visitor control clients also follow the
        /// single-endpoint pattern with Node alone.
        /// </summary>
        public Task<IArchiveClient> CreateArchiveClient() 
            => _services.GetService<IEndpointFactory<IArchiveClient>>().Create(Node);

        public Task<ITerritoriesClient> CreateTerritoriesClient() 
            => _services.GetService<IEndpointFactory<ITerritoriesClient>>().Create(Node);

        public Task<IReportsClient> CreateReportsClient() 
            => _services.GetService<IEndpointFactory<IReportsClient>>().Create(Node);

        public Task<IVisitorControlClient> CreateVisitorControlClient() 
            => _services.GetService<IEndpointFactory<IVisitorControlClient>>().Create(Node);
        
        /// <summary>
        /// The notification clients for Telegram, mail and client notify use the same
        /// single-endpoint pattern; each needs its own factory registered in the provider.
        /// </summary>
        public Task<ITelegramClient> CreateTelegramClient() 
            => _services.GetService<IEndpointFactory<ITelegramClient>>().Create(Node);
        
        public Task<IMailerClient> CreateMailerClient() 
            => _services.GetService<IEndpointFactory<IMailerClient>>().Create(Node);
        
        public Task<IClientNotifyClient> CreateClientNotifyClient() 
            => _services.GetService<IEndpointFactory<IClientNotifyClient>>().Create(Node);
    }
}
