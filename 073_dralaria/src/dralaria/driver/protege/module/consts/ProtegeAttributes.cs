namespace dralaria.driver.protege.module.consts
{
    /// <summary>
    /// Setting keys as lowercase string literals; stored values are looked up by these exact
    /// strings, so renaming a value breaks existing settings.
    /// </summary>
    public static class ProtegeParams
    {
        /// <summary>
        /// Client-side address and port, kept apart from the server address in IP_SERVER.
        /// </summary>
        internal const string IP_CLIENT = "ip_client";
        internal const string PORT_CLIENT = "port_client";

        /// <summary> Идентификатор устройства </summary>
        internal const string ID_DEVICE = "id_device";
        /// <summary> Имя устройства </summary>
        internal const string DEVICE_NAME = "device_name";
        /// <summary> Зона </summary>
        internal const string DEVICE_ZONE = "device_zone";

        /// <summary> Адрес сервера </summary>
        internal const string IP_SERVER = "ip_server";
        /// <summary> Имя пользователя для подключения </summary>
        internal const string LOGIN_PROTEGE = "login_protege";
        /// <summary> Пароль пользователя для подключения </summary>
        internal const string PASSWORD_PROTEGE = "password";

        /// <summary> Температура </summary>
        internal const string TEMPERATURE = "temperature";
    }

    /// <summary>
    /// State names are stored as plain strings; comparisons depend on the exact text and case.
    /// </summary>
    public static class ProtegeState
    {
        /// <summary> Отключен от сети </summary>
        internal const string DISCONNECT = "DISCONNECT";
        /// <summary> Подключен к сети </summary>
        internal const string CONNECT = "CONNECT";

        /// <summary>
        /// Used when no other state applies.
        /// </summary>
        internal const string DEFAULT_STATE = "DEFAULT_STATE";
    }

    /// <summary>
    /// Each value equals its own constant name, and the first six match names in DeviceTypeTable;
    /// elevator and module have no numeric code there.
    /// </summary>
    internal static class ProtegeDevicesType
    {
        internal const string PROTEGE_SITE = "PROTEGE_SITE";
        internal const string PROTEGE_CONTROLLER = "PROTEGE_CONTROLLER";
        internal const string PROTEGE_DOOR = "PROTEGE_DOOR";
        internal const string PROTEGE_AREA = "PROTEGE_AREA";
        internal const string PROTEGE_OUTPUT = "PROTEGE_OUTPUT";
        internal const string PROTEGE_INPUT = "PROTEGE_INPUT";
        internal const string PROTEGE_TROUBLE_INPUT = "PROTEGE_TROUBLE_INPUT";
        internal const string PROTEGE_ELEVATOR = "PROTEGE_ELEVATOR";
        internal const string PROTEGE_MODULE = "PROTEGE_MODULE";
    }

    /// <summary>
    /// Action names are plain strings whose value equals the constant name.
    /// </summary>
    internal static class ProtegeAction
    {
        internal const string READ_DEVICE = "READ_DEVICE";

        internal const string BEGIN_READ_CARD = "BEGIN_READ_CARD";
        internal const string END_READ_CARD = "END_READ_CARD";
    }

    /// <summary>
    /// The control type sent with a command, the same number as the unit's type_device (door 1,
    /// area 2, output 3, input 4).
    /// </summary>
    internal enum ProtegeCommand
    {
        OPEN_REQUEST = 1,
        SET_STATE = 2,
        OUTPUT_TIMED = 3,
        INPUT_BYPASS = 4
    }
}
