/*
 * Event payload naming the created backup file as a FileDto; the file key is required in JSON.
 */
using Brivimex.Service.FileManager.Dto;
using Newtonsoft.Json;


namespace Brivimex.Segment.Service.Storage.StorageManager.Events
{
	[Name( StorageManagerAPI.Events.BackupCreated )]
	public class BackupCreatedEvent
	{
		[JsonProperty(PropertyName = "file"), JsonRequired] public FileDto File { get; set; }
	}
}
