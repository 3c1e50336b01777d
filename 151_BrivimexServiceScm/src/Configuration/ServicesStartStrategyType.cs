using System.Runtime.Serialization;


namespace Brivimex.Service.Scm.Configuration
{
    /// <summary>
    /// Services hosting strategy type
    /// </summary>
    public enum ServicesStartStrategyType
    {
        /// <summary>
        /// Undefined strategy
        /// </summary>
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        /// <summary>
        /// Parallel run
        /// </summary>
        [EnumMember(Value = "parallel")]
        Parallel = 1,

        /// <summary>
        /// Sequential run
        /// </summary>
        [EnumMember(Value = "sequential")]
        Sequential = 2
    }
}
