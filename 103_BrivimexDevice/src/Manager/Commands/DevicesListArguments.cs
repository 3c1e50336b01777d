using Newtonsoft.Json;

namespace Brivimex.Device.Manager.Commands
{
    using API;

    /// <summary>
    /// Device(s) list arguments.
    /// </summary>
    [Name("devices_list")]
    public class DevicesListArguments
	{
        #region Constructors

        /// <summary>
        /// Internal Only constructor.
        /// </summary>
        public DevicesListArguments() { }
        
        /// <summary>
        /// Constructs an instance with the specified paging arguments.
        /// </summary>
        /// <param name = "pagination" > The pagination.</param >
        public DevicesListArguments(Pagination pagination)
        {
            // Null is accepted and stored as given, which leaves the request with the same shape
            // as one built by the parameterless constructor.
            Pagination = pagination;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Pagination (page).
        /// </summary>
        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }

        #endregion
    }

}
