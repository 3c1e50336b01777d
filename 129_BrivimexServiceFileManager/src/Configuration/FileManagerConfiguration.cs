/*
 * Service settings read by Json.NET from snake_case keys: the upload directory and size quotas,
 * HTTP/HTTPS ports and certificate, static directories, two recurrence schedules, and log-file
 * polling and retention. Properties marked Required.Always (uploading, host, directory) make
 * deserialization throw when the key is absent or null. Every other property keeps its
 * initializer, or the type default, when its key is missing.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

using System.Json.Serialization;
using System.Json.Serialization.ISO8601;
using Brivimex.Scheduler;

namespace Brivimex.Service.FileManager.Configuration
{
    public class FileManagerConfiguration
    {
        [JsonProperty(PropertyName = "uploading", Required = Required.Always)]
        public UploadingOptions Uploading { get; set; }


        [JsonProperty(PropertyName = "static_directories")]
        public HashSet<String> StaticDirectories { get; set; }


        [JsonProperty(PropertyName = "host", Required = Required.Always)]
        public HostOptions Host { get; set; }


        /// <summary>
        /// When the key is missing, the recurrence rule FREQ=MINUTELY;INTERVAL=1 fires once every
        /// minute.
        /// </summary>
        [JsonProperty(PropertyName = "delete_expired_schedule")]
        public RecurrenceRule DeleteExpiredSchedule { get; set; } = new RecurrenceRule { Rule = "FREQ=MINUTELY;INTERVAL=1" };


        /// <summary>
        /// The default rule fires once a day, at hour 0.
        /// </summary>
        [JsonProperty(PropertyName = "delete_incomplete_schedule")]
        public RecurrenceRule DeleteIncompleteSchedule { get; set; } = new RecurrenceRule { Rule = "FREQ=DAILY;INTERVAL=1;BYHOUR=0" };


        /// <summary>
        /// Read and written as an ISO 8601 duration through the converter, so the 30-second default
        /// corresponds to PT30S.
        /// </summary>
        [JsonProperty(PropertyName = "log_files_poll_changes_interval")]
        [JsonConverter(typeof(TimeSpanISO8601JsonConverter))]
        public TimeSpan LogFilesPollChangesInterval { get; set; } = TimeSpan.FromSeconds(30);


        /// <summary>
        /// Uses the same ISO 8601 duration format, with a default of 30 days.
        /// </summary>
        [JsonProperty(PropertyName = "log_files_ttl")]
        [JsonConverter(typeof(TimeSpanISO8601JsonConverter))]
        public TimeSpan LogFilesTTL { get; set; } = TimeSpan.FromDays(30);
    }

    public class HostOptions
    {
        [JsonProperty(PropertyName = "port_http")]
        public Int32 PortHttp { get; set; }


        [JsonProperty(PropertyName = "port_https")]
        public Int32 PortHttps { get; set; }


        [JsonProperty(PropertyName = "certificate_path")]
        public String CertificatePath { get; set; }


        [JsonProperty(PropertyName = "certificate_password")]
        public String CertificatePassword { get; set; }
    }

    public class UploadingOptions
    {
        [JsonProperty(PropertyName = "directory", Required = Required.Always)]
        public String Directory { get; set; }


        [JsonProperty(PropertyName = "size_quota_total")]
        public Int64 SizeQuotaTotal { get; set; }


        [JsonProperty(PropertyName = "size_quota_per_file")]
        public Int64 SizeQuotaPerFile { get; set; }
    }
}
