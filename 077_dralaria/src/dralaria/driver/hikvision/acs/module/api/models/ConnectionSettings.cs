namespace dralaria.driver.hikvision.acs.module.api.models
{
    /// <summary>
    /// Настройки подключения к устройству.
    /// </summary>
    /// <param name="Ip">IP-адрес устройства.</param>
    /// <param name="Port">Порт устройства.</param>
    /// <param name="Login">Логин для авторизации.</param>
    /// <param name="Password">Пароль для авторизации.</param>
    internal record struct ConnectionSettings(string Ip, ushort Port, string Login, string Password)
    {
        /// <summary>
        /// IP-адрес устройства.
        /// </summary>
        public string Ip { get; set; } = Ip;

        /// <summary>
        /// Порт устройства.
        /// </summary>
        public ushort Port { get; set; } = Port;

        /// <summary>
        /// Логин для авторизации.
        /// </summary>
        public string Login { get; set; } = Login;

        /// <summary>
        /// Пароль для авторизации.
        /// </summary>
        public string Password { get; set; } = Password;
    }
}
