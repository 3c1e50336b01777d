/*
 * Arguments for packages_list, holding only an optional Pagination under the "pagination" key.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.Installer.Commands
{
    [Name(InstallerAPI.Commands.PackagesList)]
    public class PackagesListArguments
    {
        [JsonProperty("pagination", PropertyName = "pagination")]
        public Pagination Pagination { get; set; }
    }
}
