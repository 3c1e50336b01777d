using AutoMapper;

using dralaria.boilerplate.client.module;
using dralaria.lib.am.client.module.access_manager;

using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.lib.am.client.module.common
{
    /// <summary>
    /// Represents the base class for all derived clients
    /// </summary>
    public class BaseClient : BaseGrpcClient
    {
        /// <summary>
        /// Gets the Level Client
        /// </summary>
        public LevelClient Levels { get; } = null!;

        /// <summary>
        /// Gets the People client
        /// </summary>
        public PersonClient People { get; } = null!;

        /// <summary>
        /// Gets the Biometric client
        /// </summary>
        public BiometricClient Biometrics { get; } = null!;

        /// <summary>
        /// Gets the Timezone Client
        /// </summary>
        public TimeZoneClient TimeZones { get; } = null!;

        /// <summary>
        /// Gets the Department Client
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public DepartmentClient Departments { get; } = null!;

        /// <summary>
        /// Gets the Photo Client
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public PhotoClient PhotoClient { get; } = null!;

        /// <summary>
        /// Gets the Biometric Client
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public BiometricClient BiometricClient { get; } = null!;

        /// <summary>
        /// Gets the Dynamic Client
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public DynamicClient DynamicClient { get; } = null!;

        /// <summary>
        /// Gets the Health Client
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public HealthClient HealthClient { get; } = null!;

        /// <summary>
        /// Gets the Property Category Client
        /// </summary>
        public PropertyCategoryClient PropertyCategoryClient { get; } = null!;

        /// <summary>
        /// Gets the Property Scheme Client
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public PropertySchemeClient PropertySchemeClient { get; } = null!;

        /// <summary>
        /// Gets the Passage Client
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public PassageClient PassageClient { get; } = null!;

        /// <summary>
        /// Creates the clients on the configured channel, or detached clients when no channel is available
        /// </summary>
        public BaseClient(IOptions<boilerplate.client.module.credentials.Credentials> credential, IStringLocalizerFactory localizerFactory, ILogger<BaseClient> logger, IMapper mapper) : base(credential, logger)
        {
            // Channel comes from the base class. When it is null, no server connection exists, and
            // every wrapper gets a null client.
            if (Channel is not null)
            {
                var levelsClient = new Ixraren.Am.LevelsManagement.LevelsManagementClient(Channel);
                var peopleClient = new Ixraren.Am.PeopleManagement.PeopleManagementClient(Channel);
                var biometricsClient = new Ixraren.Am.BiometricsManagement.BiometricsManagementClient(Channel);
                var timezonesClient = new Ixraren.Am.TimezonesManagement.TimezonesManagementClient(Channel);
                var departmentClient = new Ixraren.Am.DepartmentManagement.DepartmentManagementClient(Channel);
                var photosClient = new Ixraren.Am.PhotosManagement.PhotosManagementClient(Channel);
                // This is a second generated client on the same channel. It backs BiometricClient,
                // while the one above backs Biometrics.
                var biometricClient = new Ixraren.Am.BiometricsManagement.BiometricsManagementClient(Channel);
                var dataUpdatesClient = new Ixraren.Am.Dynamic.DataUpdates.DataUpdatesClient(Channel);
                var passageClient = new Ixraren.Am.Internal.Passage.PassageClient(Channel);
                var healthClient = new Ixraren.Am.Internal.Health.HealthClient(Channel);
                var schemeClient = new Ixraren.Am.PropertiesSchemeManagement.PropertiesSchemeManagementClient(Channel);
                // One category client is shared by the category wrapper and the scheme wrapper.
                var categoryClient = new Ixraren.Am.CategoryManagement.CategoryManagementClient(Channel);

                Levels = new LevelClient(levelsClient);
                People = new PersonClient(peopleClient);
                Biometrics = new BiometricClient(biometricsClient);
                TimeZones = new TimeZoneClient(timezonesClient);
                Departments = new DepartmentClient(departmentClient);
                PhotoClient = new PhotoClient(photosClient);
                BiometricClient = new BiometricClient(biometricClient);
                PropertyCategoryClient = new PropertyCategoryClient(categoryClient, mapper);
                PropertySchemeClient = new PropertySchemeClient(categoryClient, schemeClient, localizerFactory, mapper);
                DynamicClient = new DynamicClient(dataUpdatesClient);
                PassageClient = new PassageClient(passageClient);
                HealthClient = new HealthClient(healthClient);
                // The return skips the detached setup below, so each property is assigned exactly
                // once.
                return;
            }

            // Detached wrappers get a null client. Their calls return empty responses instead of
            // reaching a server.
            Levels = new LevelClient(null);
            People = new PersonClient(null);
            Biometrics = new BiometricClient(null);
            TimeZones = new TimeZoneClient(null);
            Departments = new DepartmentClient(null);
            PhotoClient = new PhotoClient(null);
            BiometricClient = new BiometricClient(null);
            DynamicClient = new DynamicClient(null);
            PassageClient = new PassageClient(null);
            HealthClient = new HealthClient(null);
            PropertyCategoryClient = new PropertyCategoryClient(null, mapper);
            PropertySchemeClient = new PropertySchemeClient(null, null, localizerFactory, mapper);
        }
    }
}
