/*
 * Turns the raw BRIVIMEX_* settings into the values the service runs with, and each resolver
 * applies its own fallback, such as the machine name, the entry assembly name, the process
 * version, "0" or "en". Paths for the MQTT configuration, the certificates and the data are made
 * absolute against the working directory, which defaults to the executing assembly's folder, so
 * these resolvers all depend on WorkingDirectoryGet. Certificates are read from disk on every
 * call. DigestGet puts the configured and resolved values side by side in a snapshot that can be
 * serialized.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Json.Serialization;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using Brivimex.Hive;

namespace Brivimex.Service
{
    /// <summary>
    /// Raw configured values use the BRIVIMEX_* names; each ...Get method resolves one to an
    /// effective value with a default.
    /// </summary>
    public class ServiceParameters
    {

        /// <summary>
        /// Version of the current process, captured in the constructor; NodeVersionGet returns it
        /// when no parsable node version is configured.
        /// </summary>
        private readonly Version _version;

        /// <summary>Name of the node.</summary>
        public string? BRIVIMEX_NODE_NAME { get; set; }

        /// <summary>Id of the node.</summary>
        public string? BRIVIMEX_NODE_ID { get; set; }

        /// <summary>Serial number of the node.</summary>
        public string? BRIVIMEX_NODE_SERIAL_NUMBER { get; set; }

        /// <summary>Type of the node.</summary>
        public string? BRIVIMEX_NODE_TYPE { get; set; }

        /// <summary>Version of the node.</summary>
        public string? BRIVIMEX_NODE_VERSION { get; set; }

        /// <summary>Categories for the node.</summary>
        public List<string>? BRIVIMEX_NODE_CATEGORIES { get; set; }

        /// <summary>Model name of the node.</summary>
        public string? BRIVIMEX_NODE_MODEL_NAME { get; set; }

        /// <summary>Model description of the node.</summary>
        public string? BRIVIMEX_NODE_MODEL_DESCRIPTION { get; set; }

        /// <summary>Model url of the node.</summary>
        public string? BRIVIMEX_NODE_MODEL_URL { get; set; }

        /// <summary>Manufactured date of the node.</summary>
        public string? BRIVIMEX_NODE_MANUFACTURED { get; set; }

        /// <summary>Path of the MQTT configuration.</summary>
        public string? BRIVIMEX_MQTT_CONFIGURATION_PATH { get; set; }

        /// <summary>Path of the certificate authority certificate.</summary>
        public string? BRIVIMEX_CA_CERTIFICATE_PATH { get; set; }

        /// <summary>Password of the certificate authority certificate.</summary>
        public string? BRIVIMEX_CA_CERTIFICATE_PASSWORD { get; set; }

        /// <summary>Path of the server certificate.</summary>
        public string? BRIVIMEX_SERVER_CERTIFICATE_PATH { get; set; }

        /// <summary>Password of the server certificate.</summary>
        public string? BRIVIMEX_SERVER_CERTIFICATE_PASSWORD { get; set; }

        /// <summary>Name of the service.</summary>
        public string? BRIVIMEX_SERVICE_NAME { get; set; }

        /// <summary>Instance id of the service.</summary>
        public string? BRIVIMEX_SERVICE_INSTANCE_ID { get; set; }

        /// <summary>Operational folder of the service.</summary>
        public string? BRIVIMEX_WORKING_DIRECTORY { get; set; }

        /// <summary>Data folder of the service.</summary>
        public string? BRIVIMEX_DATA_DIRECTORY { get; set; }

        /// <summary>Locale of the service.</summary>
        public string? BRIVIMEX_LOCALE { get; set; }

        public Digest DigestGet()
        {
            // Settings that have a resolver are reported as configured/resolved pairs; the
            // version, categories, model fields, manufactured date and both passwords are copied
            // as configured.
            return new()
            {
                BRIVIMEX_NODE_NAME = new ConfiguredAndResolvedValue { Configured = BRIVIMEX_NODE_NAME, Resolved = NodeNameGet() },
                BRIVIMEX_NODE_ID = new ConfiguredAndResolvedValue { Configured = BRIVIMEX_NODE_ID, Resolved = NodeIDGet().ToString() },
                BRIVIMEX_NODE_SERIAL_NUMBER = new ConfiguredAndResolvedValue { Configured = BRIVIMEX_NODE_SERIAL_NUMBER, Resolved = NodeSerialNumberGet() },
                BRIVIMEX_NODE_TYPE = new ConfiguredAndResolvedValue { Configured = BRIVIMEX_NODE_TYPE, Resolved = NodeTypeGet() },
                BRIVIMEX_NODE_VERSION = BRIVIMEX_NODE_VERSION,
                BRIVIMEX_NODE_CATEGORIES = BRIVIMEX_NODE_CATEGORIES,
                BRIVIMEX_NODE_MODEL_NAME = BRIVIMEX_NODE_MODEL_NAME,
                BRIVIMEX_NODE_MODEL_DESCRIPTION = BRIVIMEX_NODE_MODEL_DESCRIPTION,
                BRIVIMEX_NODE_MODEL_URL = BRIVIMEX_NODE_MODEL_URL,
                BRIVIMEX_NODE_MANUFACTURED = BRIVIMEX_NODE_MANUFACTURED,
                BRIVIMEX_MQTT_CONFIGURATION_PATH = new ConfiguredAndResolvedValue { Configured = BRIVIMEX_MQTT_CONFIGURATION_PATH, Resolved = MqttConfigurationPathGet() },
                BRIVIMEX_CA_CERTIFICATE_PATH = new ConfiguredAndResolvedValue { Configured = BRIVIMEX_CA_CERTIFICATE_PATH, Resolved = CaCertificatePathGet() },
                BRIVIMEX_CA_CERTIFICATE_PASSWORD = BRIVIMEX_CA_CERTIFICATE_PASSWORD,
                BRIVIMEX_SERVER_CERTIFICATE_PATH = new ConfiguredAndResolvedValue { Configured = BRIVIMEX_SERVER_CERTIFICATE_PATH, Resolved = ServerCertificatePathGet() },
                BRIVIMEX_SERVER_CERTIFICATE_PASSWORD = BRIVIMEX_SERVER_CERTIFICATE_PASSWORD,
                BRIVIMEX_SERVICE_NAME = new ConfiguredAndResolvedValue { Configured = BRIVIMEX_SERVICE_NAME, Resolved = ServiceNameGet() },
                BRIVIMEX_SERVICE_INSTANCE_ID = new ConfiguredAndResolvedValue { Configured = BRIVIMEX_SERVICE_INSTANCE_ID, Resolved = InstanceIDGet() },
                BRIVIMEX_WORKING_DIRECTORY = new ConfiguredAndResolvedValue { Configured = BRIVIMEX_WORKING_DIRECTORY, Resolved = WorkingDirectoryGet() },
                BRIVIMEX_DATA_DIRECTORY = new ConfiguredAndResolvedValue { Configured = BRIVIMEX_DATA_DIRECTORY, Resolved = DataDirectoryGet() },
                BRIVIMEX_LOCALE = new ConfiguredAndResolvedValue { Configured = BRIVIMEX_LOCALE, Resolved = LocaleGet() },
            };
        }

        public ServiceParameters()
        {
            // The process version is read once and is the fallback when BRIVIMEX_NODE_VERSION does
            // not parse.
            using var process = Process.GetCurrentProcess();
            _version = process.VersionGet();
        }

        /// <summary>
        /// Only null falls back to the machine name; an empty or blank configured name is kept as
        /// given.
        /// </summary>
        public string NodeNameGet() => BRIVIMEX_NODE_NAME ?? Environment.MachineName;

        /// <summary>
        /// Blank or unparsable ids resolve to Guid.Empty, which DigestGet reports as
        /// 00000000-0000-0000-0000-000000000000.
        /// </summary>
        public Guid NodeIDGet() => BRIVIMEX_NODE_ID.IsNotNullOrWhitespace() && Guid.TryParse(BRIVIMEX_NODE_ID, out var result) ? result : Guid.Empty;

        /// <summary>
        /// A missing serial number becomes the string "0"; an empty string is kept.
        /// </summary>
        public string NodeSerialNumberGet() => BRIVIMEX_NODE_SERIAL_NUMBER ?? 0.ToString();

        /// <summary>
        /// NodeModelNameGet also falls back to this value.
        /// </summary>
        public string NodeTypeGet() => BRIVIMEX_NODE_TYPE ?? NodeType.Server.ToSerializationString();

        /// <summary>
        /// Version.TryParse fails on null and on text like "abc", so both return the process
        /// version, while "1.2" parses to 1.2.
        /// </summary>
        public Version? NodeVersionGet() => Version.TryParse(BRIVIMEX_NODE_VERSION, out var result) ? result : _version;

        public LocalizedCategoriesSet NodeCategoriesGet()
        {

            // A null or empty list gives an empty set and never creates a builder.
            if (BRIVIMEX_NODE_CATEGORIES.IsNullOrEmpty()) return new();

            var builder = LocalizedCategoriesSet.Builder;

            foreach (var item in BRIVIMEX_NODE_CATEGORIES)
            {
                // Only quoted items and objects are parsed as JSON; anything else is added as a
                // plain category name.
                if ((item.StartsWith("\"") && item.EndsWith("\"")) || (item.StartsWith("{") && item.EndsWith("}")))
                {
                    // For the list ["\"Sensors\"", "Pumps"], the first item parses to the string
                    // Sensors and the second is added unchanged as Pumps; "\"Pumps" has only one
                    // quote, so it is also added unchanged.
                    var token = item.FromJson();
                    switch (token.Type)
                    {
                        case Newtonsoft.Json.Linq.JTokenType.String:
                            // The parsed string value is added, without its quotes.
                            builder.With(token.ToObject<string>()!);
                            break;
                        case Newtonsoft.Json.Linq.JTokenType.Object:
                            // An object that does not convert to NameLocalizedTitle is skipped
                            // without error, so the rest of the list is still built.
                            if (token.TryFromJson(out NameLocalizedTitle category)) builder.With(category);
                            break;
                    }
                }
                else builder.With(item);
            }

            return builder.Build();

        }

        /// <summary>
        /// With no model name set, this value follows BRIVIMEX_NODE_TYPE through NodeTypeGet.
        /// </summary>
        public string NodeModelNameGet() => BRIVIMEX_NODE_MODEL_NAME ?? NodeTypeGet();

        /// <summary>
        /// Text that parses as LocalizedString JSON is used as parsed; any other text goes through
        /// the implicit conversion to LocalizedString.
        /// </summary>
        public LocalizedString? NodeModelDescriptionGet() => BRIVIMEX_NODE_MODEL_DESCRIPTION.TryFromJson(out LocalizedString result) ? result : BRIVIMEX_NODE_MODEL_DESCRIPTION;

        public string? NodeModelUrlGet() => BRIVIMEX_NODE_MODEL_URL;

        /// <summary>
        /// Blank or unparsable text gives null, not a default date.
        /// </summary>
        public DateTimeOffset? NodeManufacturedGet() => BRIVIMEX_NODE_MANUFACTURED.IsNotNullOrWhitespace() && BRIVIMEX_NODE_MANUFACTURED.TryToDateTimeOffset(out var result) ? result! : default(DateTimeOffset?);

        /// <summary>
        /// A missing instance id becomes "0", and that value ends up in the service signature.
        /// </summary>
        public string InstanceIDGet() => BRIVIMEX_SERVICE_INSTANCE_ID ?? 0.ToString();

        /// <summary>
        /// Node name "edge1", service name "Gateway" and no instance id give node edge1, namespace
        /// svc, and name Gateway with instance 0.
        /// </summary>
        public EndpointSignature SignatureGet() => new(NodeNameGet(), "svc", new NameInstance(ServiceNameGet(), InstanceIDGet()));

        /// <summary>
        /// Relative paths are resolved against the working directory, so changing
        /// BRIVIMEX_WORKING_DIRECTORY moves them too.
        /// </summary>
        public string? MqttConfigurationPathGet() => BRIVIMEX_MQTT_CONFIGURATION_PATH.IsNotNullOrWhitespace() ? BRIVIMEX_MQTT_CONFIGURATION_PATH.EnsureAbsolutePath(WorkingDirectoryGet()) : null;

        #region Ca certificate.

        /// <summary>
        /// A blank path gives null, so no CA certificate is loaded; a relative path is made
        /// absolute against the working directory.
        /// </summary>
        public string? CaCertificatePathGet() => BRIVIMEX_CA_CERTIFICATE_PATH.IsNotNullOrWhitespace() ? BRIVIMEX_CA_CERTIFICATE_PATH.EnsureAbsolutePath(WorkingDirectoryGet()) : null;

        public string? CaCertificatePasswordGet() => BRIVIMEX_CA_CERTIFICATE_PASSWORD;

        /// <summary>
        /// The path is resolved twice and the file is read on every call; File.ReadAllBytes throws
        /// when the resolved file does not exist.
        /// </summary>
        public byte[]? CaCertificateBytesGet() => CaCertificatePathGet().IsNotNullOrWhitespace() ? File.ReadAllBytes(CaCertificatePathGet()!) : default;

        public X509Certificate2? CaCertificateGet()
        {
            var bytes = CaCertificateBytesGet();
            // No path or an empty file gives null; the password is passed only when it is not
            // blank, and otherwise the certificate is loaded without one.
            return bytes.IsNotNullOrEmpty() ? CaCertificatePasswordGet().IsNotNullOrWhitespace() ? new X509Certificate2(bytes, CaCertificatePasswordGet()) : new X509Certificate2(bytes) : default;
        }

        #endregion

        #region Server certificate.

        /// <summary>
        /// Resolved the same way as the CA path, against the same working directory.
        /// </summary>
        public string? ServerCertificatePathGet() => BRIVIMEX_SERVER_CERTIFICATE_PATH.IsNotNullOrWhitespace() ? BRIVIMEX_SERVER_CERTIFICATE_PATH.EnsureAbsolutePath(WorkingDirectoryGet()) : null;

        public string? ServerCertificatePasswordGet() => BRIVIMEX_SERVER_CERTIFICATE_PASSWORD;

        public byte[]? ServerCertificateBytesGet() => ServerCertificatePathGet().IsNotNullOrWhitespace() ? File.ReadAllBytes(ServerCertificatePathGet()!) : default;

        public X509Certificate2? ServerCertificateGet()
        {
            var bytes = ServerCertificateBytesGet();
            // Follows the same rules as CaCertificateGet: null when there are no bytes, and the
            // password only when it is not blank.
            return bytes.IsNotNullOrEmpty() ? ServerCertificatePasswordGet().IsNotNullOrWhitespace() ? new X509Certificate2(bytes, ServerCertificatePasswordGet()) : new X509Certificate2(bytes) : default;
        }

        #endregion

        /// <summary>
        /// Only null falls back to the entry assembly's name.
        /// </summary>
        public string ServiceNameGet() => BRIVIMEX_SERVICE_NAME ?? Assembly.GetEntryAssembly()!.GetName().Name!;

        /// <summary>
        /// A missing or empty value gives the executing assembly's folder and a rooted path is used
        /// as is, while a relative one is joined to that folder, so "run" with the assembly in
        /// /opt/app gives /opt/app/run.
        /// </summary>
        public string WorkingDirectoryGet() => BRIVIMEX_WORKING_DIRECTORY.IsNotNullOrEmpty() ? Path.IsPathRooted(BRIVIMEX_WORKING_DIRECTORY) ? BRIVIMEX_WORKING_DIRECTORY : Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)!, BRIVIMEX_WORKING_DIRECTORY) : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)!;

        /// <summary>
        /// A blank value falls back to the working directory itself; a relative one resolves
        /// beneath it.
        /// </summary>
        public string DataDirectoryGet() => BRIVIMEX_DATA_DIRECTORY.IsNotNullOrWhitespace() ? BRIVIMEX_DATA_DIRECTORY.EnsureAbsolutePath(WorkingDirectoryGet()) : WorkingDirectoryGet();

        /// <summary>
        /// Both subfolders move with the data directory.
        /// </summary>
        public string PackagesDirectoryGet() => Path.Combine(DataDirectoryGet(), "packages");

        public string ServicesDirectoryGet() => Path.Combine(DataDirectoryGet(), "services");

        public string LocaleGet() => BRIVIMEX_LOCALE.IsNotNullOrWhitespace() ? BRIVIMEX_LOCALE! : "en";

        /// <summary>
        /// CultureInfo.GetCultureInfo throws CultureNotFoundException for an unknown name, so a bad
        /// locale fails here and not in LocaleGet.
        /// </summary>
        public CultureInfo? CultureGet() => CultureInfo.GetCultureInfo(LocaleGet());

        /// <summary>
        /// Serialized with lowercase configured and resolved keys, giving both values for each
        /// setting.
        /// </summary>
        public class ConfiguredAndResolvedValue
        {
            [JsonProperty(PropertyName = "configured")]
            public string? Configured { get; set; }

            [JsonProperty(PropertyName = "resolved")]
            public string? Resolved { get; set; }
        }

        /// <summary>
        /// Property names match the setting names, and each paired entry starts as an empty object
        /// rather than null.
        /// </summary>
        public class Digest
        {
            public ConfiguredAndResolvedValue BRIVIMEX_NODE_NAME { get; set; } = new();

            public ConfiguredAndResolvedValue BRIVIMEX_NODE_ID { get; set; } = new();

            public ConfiguredAndResolvedValue BRIVIMEX_NODE_SERIAL_NUMBER { get; set; } = new();

            public ConfiguredAndResolvedValue BRIVIMEX_NODE_TYPE { get; set; } = new();

            public string? BRIVIMEX_NODE_VERSION { get; set; }

            public List<string>? BRIVIMEX_NODE_CATEGORIES { get; set; }

            public string? BRIVIMEX_NODE_MODEL_NAME { get; set; }

            public string? BRIVIMEX_NODE_MODEL_DESCRIPTION { get; set; }

            public string? BRIVIMEX_NODE_MODEL_URL { get; set; }

            public string? BRIVIMEX_NODE_MANUFACTURED { get; set; }

            public ConfiguredAndResolvedValue BRIVIMEX_MQTT_CONFIGURATION_PATH { get; set; } = new();

            public ConfiguredAndResolvedValue BRIVIMEX_CA_CERTIFICATE_PATH { get; set; } = new();

            public string? BRIVIMEX_CA_CERTIFICATE_PASSWORD { get; set; }

            public ConfiguredAndResolvedValue BRIVIMEX_SERVER_CERTIFICATE_PATH { get; set; } = new();

            public string? BRIVIMEX_SERVER_CERTIFICATE_PASSWORD { get; set; }

            public ConfiguredAndResolvedValue BRIVIMEX_SERVICE_NAME { get; set; } = new();

            public ConfiguredAndResolvedValue BRIVIMEX_SERVICE_INSTANCE_ID { get; set; } = new();

            public ConfiguredAndResolvedValue BRIVIMEX_WORKING_DIRECTORY { get; set; } = new();

            public ConfiguredAndResolvedValue BRIVIMEX_DATA_DIRECTORY { get; set; } = new();

            public ConfiguredAndResolvedValue BRIVIMEX_LOCALE { get; set; } = new();

        }
    }
}
