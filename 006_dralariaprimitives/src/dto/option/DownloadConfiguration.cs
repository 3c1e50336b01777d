namespace dralaria.primitives.dto.option
{
    /// <summary>
    /// By default objects are added and updated but never deleted. A partial configuration
    /// therefore leaves objects it does not mention in place.
    /// </summary>
    public class DownloadConfiguration
    {
        /// <summary>
        /// Name of the assembly to be overwritten or added (default is dralaria)
        /// </summary>
        public string Assembly { get; init; } = "dralaria";
        /// <summary>
        /// Enable overwrite of object properties with ones provided 
        /// </summary>
        public bool UpdateSettings { get; init; } = true;
        /// <summary>
        /// Add new missing objects
        /// </summary>
        public bool AddObjects { get; init; } = true;
        /// <summary>
        /// Delete objects missing in the configuration
        /// </summary>
        public bool DeleteObjects { get; init; } = false;
        /// <summary>
        /// Create change sets log file
        /// </summary>
        public bool LogTreeChanges { get; init; } = false;
        /// <summary>
        /// When true, the uniqueness check is skipped. It is off by default.
        /// </summary>
        public bool DisableUniquenessValidation { get; init; } = false;
    }
}
