using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Brivimex.API.Metadata
{
    /// <summary>
    ///     Types of API metadata items.
    /// </summary>
    public enum ApiMetadataType
    {
        /// <summary>
        ///     Undefined item type.
        /// </summary>
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        /// <summary>
        ///     Command item type.
        /// </summary>
        [EnumMember(Value = "command")]
        Command = 1,

        /// <summary>
        ///     Event item type.
        /// </summary>
        [EnumMember(Value = "event")]
        Event = 2,

        /// <summary>
        ///     State item type.
        /// </summary>
        [EnumMember(Value = "state")]
        State = 3
    }

    /// <summary>
    ///     API endpoint metadata.
    /// </summary>
    public interface IApiEndpointMetadata
    {
        /// <summary>
        ///     CamelCase name of API.
        /// </summary>
        string Name { get; }

        /// <summary>
        ///     Full name of API.
        /// </summary>
        string SymbolName { get; }

        /// <summary>
        ///     Signature of API.
        /// </summary>
        EndpointSignature Signature { get; }

        /// <summary>
        ///     Localized title of API.
        /// </summary>
        LocalizedString Title { get; }

        /// <summary>
        ///     Localized description of API.
        /// </summary>
        LocalizedString? Description { get; }

        /// <summary>
        ///     Collection of commands.
        /// </summary>
        IApiMetadataItems Commands { get; }

        /// <summary>
        ///     Collection of events.
        /// </summary>
        IApiMetadataItems Events { get; }

        /// <summary>
        ///     Collection of states.
        /// </summary>
        IApiMetadataItems States { get; }
    }

    /// <summary>
    ///     API metadata items.
    /// </summary>
    public interface IApiMetadataItems
        : IReadOnlyDictionary<string, ApiMetadataItem>
    {
        /// <summary>
        ///     Metadata items type.
        /// </summary>
        ApiMetadataType MetadataType { get; }
    }
}
