/*
 * Arguments for packages_query: a query string plus optional Pagination, both kept by
 * EntityQueryByString.
 */
namespace Brivimex.Service.Installer.Commands
{
    [Name(InstallerAPI.Commands.PackagesQuery)]
    public class PackagesQueryArguments : EntityQueryByString
    {
        public PackagesQueryArguments() : base() { }
        public PackagesQueryArguments(string query, Pagination pagination = null) : base(query, pagination) { }
    }
}
