/*
 * Extension methods that let a host builder register segment-storage service clients in one
 * chained call. Each method queues a callback with ConfigureServices, and that callback runs the
 * matching IServiceCollection extension later, when the host is built, not at the moment of the
 * call. Callbacks run in the order the methods were called.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Microsoft.Extensions.Hosting
{
	/// <summary>
	/// Declaring the class in Microsoft.Extensions.Hosting puts these extensions in scope wherever
	/// that namespace is already imported, with no extra using directive.
	/// </summary>
	public static class Xtensions
	{
		/// <summary>
		/// Returns the builder from ConfigureServices so calls can be chained. Calling a method
		/// twice queues two callbacks, so the service-collection extension runs twice; the effect
		/// of that depends on how that extension registers its services.
		/// </summary>
		public static IHostBuilder AddSegmentStorageAccessGroupServiceClient(this IHostBuilder @this)
			=> @this.ConfigureServices(serviceCollection
				=> serviceCollection.AddSegmentStorageAccessGroupServiceClient());


		public static IHostBuilder AddSegmentStorageAccessPointServiceClient(this IHostBuilder @this)
			=> @this.ConfigureServices(serviceCollection
				=> serviceCollection.AddSegmentStorageAccessPointServiceClient());


		public static IHostBuilder AddSegmentStorageAccessScheduleServiceClient(this IHostBuilder @this)
			=> @this.ConfigureServices(serviceCollection
				=> serviceCollection.AddSegmentStorageAccessScheduleServiceClient());


		public static IHostBuilder AddSegmentStorageAclProviderServiceClient(this IHostBuilder @this)
			=> @this.ConfigureServices(serviceCollection
				=> serviceCollection.AddSegmentStorageAclProviderServiceClient());


		public static IHostBuilder AddSegmentStorageDepartmentServiceClient(this IHostBuilder @this)
			=> @this.ConfigureServices(serviceCollection
				=> serviceCollection.AddSegmentStorageDepartmentServiceClient());


		public static IHostBuilder AddSegmentStorageNodeServiceClient(this IHostBuilder @this)
			=> @this.ConfigureServices(serviceCollection
				=> serviceCollection.AddSegmentStorageNodeServiceClient());


		public static IHostBuilder AddSegmentStorageSubjectServiceClient(this IHostBuilder @this)
			=> @this.ConfigureServices(serviceCollection
				=> serviceCollection.AddSegmentStorageSubjectServiceClient());


		public static IHostBuilder AddSegmentStorageTerritoryServiceClient(this IHostBuilder @this)
			=> @this.ConfigureServices(serviceCollection
				=> serviceCollection.AddSegmentStorageTerritoryServiceClient());


		/// <summary>
		/// The public name includes "Schedule", but the callback calls
		/// AddSegmentStorageWorktimeServiceClient. Search for that name when tracing what gets
		/// registered.
		/// </summary>
		public static IHostBuilder AddSegmentStorageWorktimeScheduleServiceClient(this IHostBuilder @this)
			=> @this.ConfigureServices(serviceCollection
				=> serviceCollection.AddSegmentStorageWorktimeServiceClient());


		public static IHostBuilder AddSegmentStorageProductionCalendarServiceClient(this IHostBuilder @this)
			=> @this.ConfigureServices(serviceCollection
				=> serviceCollection.AddSegmentStorageProductionCalendarServiceClient());


		public static IHostBuilder AddSegmentStorageSystemServiceClient(this IHostBuilder @this)
			=> @this.ConfigureServices(serviceCollection
				=> serviceCollection.AddSegmentStorageSystemServiceClient());


		public static IHostBuilder AddSegmentStorageIdentifierServiceClient(this IHostBuilder @this)
			=> @this.ConfigureServices(serviceCollection
				=> serviceCollection.AddSegmentStorageIdentifierServiceClient());


		public static IHostBuilder AddSegmentStorageDeviceServiceClient(this IHostBuilder @this)
			=> @this.ConfigureServices(serviceCollection
				=> serviceCollection.AddSegmentStorageDeviceServiceClient());


		public static IHostBuilder AddSegmentStorageLogicalDeviceServiceClient(this IHostBuilder @this)
			=> @this.ConfigureServices(serviceCollection
				=> serviceCollection.AddSegmentStorageLogicalDeviceServiceClient());


		/// <summary>
		/// The callback calls AddStorageCustomFieldsServiceClient, whose name has no "Segment"
		/// prefix, unlike the method wrapping it.
		/// </summary>
		public static IHostBuilder AddSegmentStorageCustomFieldsServiceClient(this IHostBuilder @this)
			=> @this.ConfigureServices(serviceCollection
				=> serviceCollection.AddStorageCustomFieldsServiceClient());


		/// <summary>
		/// Like the other methods, this one only defers registration and does not check whether the
		/// client is already registered.
		/// </summary>
		public static IHostBuilder AddSegmentStorageSubjectTypeServiceClient(this IHostBuilder @this)
			=> @this.ConfigureServices(serviceCollection
				=> serviceCollection.AddSegmentStorageSubjectTypeServiceClient());
	}
}
