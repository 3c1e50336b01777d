/*
 * Checks and normalizes queue names using file-name rules.
 */
using Files = System.IO.Files;


namespace Brivimex.Service.MqttQueue {
    public static class MqttQueueName {

        /// <summary>
        /// Rejects null, empty or whitespace input before the file-name check runs.
        /// </summary>
        public static bool IsValid(string value) => (value.IsNotNullOrWhitespace() && Files.IsValidFileName(value));

        public static string EnsureIsValid(string value) => Files.EnsureValidFileName(value);

        public static string MakeObjectACLUpdatesQueueName(EndpointSignature signature) => $"acl_updates_{EnsureIsValid((string)signature)}";
    }
}
