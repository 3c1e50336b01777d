using System.Runtime.Serialization;

namespace Brivimex.Service.Installer
{
    /// <summary>
    /// Kind of a package, as its package_info.json names it.
    /// </summary>
    public enum PackageType
    {
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        /// <summary>
        /// A service of the bus, which the service manager registers and starts.
        /// </summary>
        [EnumMember(Value = "service")]
        Service,

        /// <summary>
        /// A program that is started but not registered as a service.
        /// </summary>
        [EnumMember(Value = "application")]
        Application
    }
}
