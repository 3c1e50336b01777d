using Newtonsoft.Json;

namespace Brivimex.AccessPoint.Manager.Commands
{
    /// <summary>
    /// The command arguments
    /// </summary>
    /// <remarks>
    /// Command: <see cref="AccessPointManagerBaseAPI.Commands.AccessPointsList"/>.
    /// </remarks>
    [Name(AccessPointManagerBaseAPI.Commands.AccessPointsList)]
    public class AccessPointsListArguments
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsListArguments()
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsListArguments(Pagination pagination)
        {
            // A null pagination is accepted and stored as given, which leaves the command asking
            // for all items, the same as the parameterless constructor.
            Pagination = pagination;
        }

        /// <summary>
        /// The pagination.
        /// </summary>
        /// <value>
        /// Null to retrieve all items. Default is null.
        /// </value>
        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }
    }
}
