/*
 * Response of the backup command, carrying the resulting file as a FileDto that must be present in
 * JSON.
 */
using Brivimex.Service.FileManager.Dto;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.StorageManager.Commands
{
	[Name( StorageManagerAPI.Commands.Backup )]
	public class BackupResponse
	{
		[JsonProperty(PropertyName = "file"), JsonRequired] public FileDto File { get; set; }
	}
}
