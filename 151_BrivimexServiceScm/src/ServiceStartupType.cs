using System.Runtime.Serialization;


namespace Brivimex.Service.Scm
{
    /// <summary>
    /// Service startup type
    /// </summary>
    public enum ServiceStartupType
    {
        /// <summary>
        /// Undefined if package for the service has to be resolved
        /// </summary>
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        /// <summary>
        /// Disabled
        /// </summary>
        [EnumMember(Value = "disabled")]
        Disabled,

        /// <summary>
        /// Manual
        /// </summary>
        [EnumMember(Value = "manual")]
        Manual,

        /// <summary>
        /// Automatic
        /// </summary>
        [EnumMember(Value = "auto")]
        Automatic
    }
}
