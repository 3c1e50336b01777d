/*
 * Input for files_query: an EntityQuery over FileFilter, adding no members of its own.
 */
using Brivimex.Service.FileManager.Filters;

namespace Brivimex.Service.FileManager.Commands
{ 
    [Name("files_query")]
    public class FilesQueryArguments : EntityQuery<FileFilter>
    {
    }
}
