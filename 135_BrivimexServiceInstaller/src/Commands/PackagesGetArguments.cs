/*
 * Carries the package names a packages_get request asks for, using the EntityNames base for a
 * single name, a list or none.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Installer.Commands
{
    [Name(InstallerAPI.Commands.PackagesGet)]
    public class PackagesGetArguments : EntityNames
    {
        public PackagesGetArguments() : base() { }
        public PackagesGetArguments(string name) : base(name) { }
        public PackagesGetArguments(IEnumerable<string> names) : base(names) { }
    }
}
