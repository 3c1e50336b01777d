/*
 * Holds the storage service settings read from JSON: the database connection string, logging
 * switches, whether pending migrations run at start, and the operators cache lifetime.
 */
using System;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage
{
    public class StorageServiceConfiguration
    {
        [JsonProperty(PropertyName = "db_connection_string")]
        public string DatabaseConnectionString { get; set; }

        [JsonProperty(PropertyName = "db_logging_enabled")]
        public bool DatabaseLoggingEnabled { get; set; }

        [JsonProperty(PropertyName = "db_sensitive_data_logging")]
        public bool DatabaseSensitiveDataLogging { get; set; }

        /// <summary>
        /// This defaults to true, and OperatorsCacheExpiration defaults to eight hours, whenever
        /// the JSON omits the key.
        /// </summary>
        [JsonProperty(PropertyName = "db_should_apply_pending_migrations_on_start")]
        public bool DatabaseShouldApplyPendingMigrationsOnStart { get; set; } = true;

        [JsonProperty(PropertyName = "operators_cache_expiration")]
        public TimeSpan OperatorsCacheExpiration { get; set; } = TimeSpan.FromHours(8);
    }
}
