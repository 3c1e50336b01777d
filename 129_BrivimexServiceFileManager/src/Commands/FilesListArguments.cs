/*
 * Input for files_list: a single Pagination value, exchanged under the JSON key pagination.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.FileManager.Commands
{ 
    [Name("files_list")]
    public class FilesListArguments
    {
        #region Public properties

        [JsonProperty("pagination")]
        public Pagination Pagination { get; set; }

        #endregion
    }
}
