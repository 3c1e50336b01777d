/*
 * Declares the storage manager API contract through attributes on constants: its name and
 * /system/storage path, a localized title and description from the StorageManagerAPITitle and
 * StorageManagerAPIDescription resources, one backup command returning BackupResponse and one
 * backup_created event. BackupResponse and BackupCreatedEvent take their Name attributes from
 * these constants.
 */
using Newtonsoft.Json;
using Brivimex.API;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Segment.Service.Storage.StorageManager.Commands;
using Brivimex.Segment.Service.Storage.StorageManager.Events;
using Brivimex.Service.FileManager.Dto;
using System.ComponentModel;

namespace Brivimex.Segment.Service.Storage.StorageManager
{
	[ApiEndpoint( Name, SignatureBase ), Title, Description]
	public abstract class StorageManagerAPI
	{
		public const string Name = "storage_manager";

		public const string SignatureBase = "/system/storage";
		public static readonly EndpointSignature Signature = SignatureBase;

		public class TitleAttribute : TitleLocalizedAttribute
		{
			public TitleAttribute() : base( typeof( Resources.StorageManagerAPITitle ) ) { }
		}
		public class DescriptionAttribute : DescriptionLocalizedAttribute
		{
			public DescriptionAttribute() : base( typeof( Resources.StorageManagerAPIDescription ) ) { }
		}

		[ApiCommands]
		public abstract class Commands
		{
			[ApiReturn( typeof( BackupResponse ) ), Title, Description]
			public const string Backup = "backup";
		}

		[ApiEvents]
		public static class Events
		{
			/// <summary>
			/// Tagged with both the System and the Maintenance category, unlike the security
			/// events, which carry only System.
			/// </summary>
			[ApiReturn( typeof( BackupCreatedEvent ) ), EventCategory( EventCategoryType.System ), EventCategory( EventCategoryType.Maintenance ), EventIsVerbalized, Title, Description]
			public const string BackupCreated = "backup_created";
		}
	}
}
