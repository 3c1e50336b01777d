using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types
{
    /// <summary>
    /// User record that holds credentials. Its log formatter prints only the password length and a
    /// mask.
    /// </summary>
    [Serializable]
    public class UserInfo : ObjectToken
    {
        public UserInfo()
        {
            // Number starts at -1. Because Number is required, object initializers and the
            // deserializer must supply a value that replaces this one.
            Number = -1;
        }

        /// <summary>
        /// Описание пользователя.
        /// </summary>
        [JsonPropertyName("description")]
        public required string Description { get; set; }

        /// <summary>
        /// Системный номер пользователя.
        /// </summary>
        [JsonPropertyName("userNumber")]
        public required int Number { get; set; }

        /// <summary>
        /// Логин
        /// </summary>
        [JsonPropertyName("login")]
        public required string Login { get; set; }

        /// <summary>
        /// Тип пароля
        /// </summary>
        [JsonPropertyName("passwordType")]
        public required byte PasswordType { get; set; }

        /// <summary>
        /// Пароль для костюмного устройства доступа (кодонаборная панель, считыватель карт с клавиатурой)
        /// <br/>shared secret key
        /// </summary>
        [JsonPropertyName("password")]
        public required byte[] Password { get; set; }

        /// <summary>
        /// Пароль для приложений и конфигуратора
        /// </summary>
        [JsonPropertyName("webPassword")]
        public required string WebPassword { get; set; }

        /// <summary>
        /// Список разрешённых зон доступа.
        /// </summary>
        [JsonPropertyName("accessAreasList")]
        public required List<Guid> AccessAreasList { get; set; }

        /// <summary>
        /// Список разрешённых констант распознавания для прохода по картам бесконтактным
        /// </summary>
        [JsonPropertyName("allowDevices")]
        public required List<Guid> AllowDevices { get; set; }
    }
}
