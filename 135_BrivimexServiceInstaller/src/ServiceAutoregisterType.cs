using System.Runtime.Serialization;

namespace Brivimex.Service.Installer
{
    /// <summary>
    /// Startup type under which a package registers itself as a service; Undefined leaves the
    /// package unregistered.
    /// </summary>
    public enum ServiceAutoregisterType
    {
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        [EnumMember(Value = "disabled")]
        Disabled,

        [EnumMember(Value = "manual")]
        Manual,

        [EnumMember(Value = "auto")]
        Automatic
    }
}
