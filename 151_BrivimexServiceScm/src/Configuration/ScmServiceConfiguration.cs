using Newtonsoft.Json;
using System;


namespace Brivimex.Service.Scm.Configuration
{
    /// <summary>
    /// ResourceReportingParameters
    /// </summary>
    public class ResourceReportingParameters
    {
        /// <summary>
        /// reporting interval
        /// </summary>
        [JsonProperty(PropertyName = "interval")]
        public TimeSpan Interval { get; set; } = TimeSpan.FromSeconds(3);

        /// <summary>
        /// sampling duration
        /// </summary>
        [JsonProperty(PropertyName = "sampling_duration")]
        public TimeSpan SamplingDuration { get; set; } = TimeSpan.FromMilliseconds(500);
    }

    /// <summary>
    /// ResourcesReportingParameters
    /// </summary>
    public class ResourcesReportingParameters
    {
        /// <summary>
        /// CPU
        /// </summary>
        [JsonProperty(PropertyName = "cpu")]
        public ResourceReportingParameters Cpu { get; set; }

        /// <summary>
        /// Memory
        /// </summary>
        [JsonProperty(PropertyName = "memory")]
        public ResourceReportingParameters Memory { get; set; }
    }

    /// <summary>
    /// Service manager configuration
    /// </summary>
    public class ScmServiceConfiguration
    {
        /// <summary>
        /// Resources reporting parameters
        /// </summary>
        [JsonProperty(PropertyName = "resources_reporting")]
        public ResourcesReportingParameters ResourcesReporting { get; set; }

        /// <summary>
        /// services start strategy
        /// </summary>
        [JsonProperty(PropertyName = "services_start_strategy")]
        public ServicesStartStrategyType ServicesStartStrategy { get; set; } = ServicesStartStrategyType.Sequential;

        /// <summary>
        /// Process normal exit timeout
        /// </summary>
        [JsonProperty(PropertyName = "process_normal_exit_timeout")]
        public TimeSpan ProcessNormalExitTimeout { get; set; } = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Indicates whether autostarted application should be keep alive if it exit. false by default.
        /// </summary>
        [JsonProperty(PropertyName = "keep_autostarted_services_alive")]
        public bool KeepAutostartedServicesAlive { get; set; } = false;
    }
}
