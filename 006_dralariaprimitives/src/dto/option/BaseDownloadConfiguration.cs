using System;

namespace dralaria.primitives.dto.option
{
    /// <summary>
    /// Overrides defaults to an empty array, so it can be looped without a null check.
    /// </summary>
    public class BaseDownloadConfiguration:DownloadConfiguration
    {
        /// <summary>
        /// List of specific overrides for related nodes, shall match by assembly
        /// </summary>
        public DownloadConfiguration[] Overrides { get; init; } = Array.Empty<DownloadConfiguration>();
    }
}
