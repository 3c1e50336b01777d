/*
 * Setting keys read from unit settings. RunAsync reads SERVER_ENABLED with a default of 1, so a
 * missing key leaves the server enabled. Each value is a lowercase snake_case key string.
 */
namespace dralaria.driver.bacnet_server.module.consts
{
    public static class DriverProperties
    {
        public const string ADDRESS = "address";
        public const string TIMEOUT = "apdu_timeout";
        public const string PORT = "port";
        public const string SERVER_ENABLED = "server_enabled";
        public const string DEVICE_COUNT = "device_count";
        public const string BINARY_INPUT_COUNT = "binary_input_count";
        public const string DEVICE_ID = "device_id";
        public const string DEVICE_NAME = "device_name";
        public const string BINARY_INPUT_ID = "binary_input_id";
        public const string BINARY_INPUT_NAME = "binary_input_name";
        public const string BINARY_INPUT_STATE = "binary_input_state";
    }
}
