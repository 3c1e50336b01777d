using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Security.Dto
{
    /// <summary>
    /// Настройки подсистемы безопасности
    /// </summary>
    public class SecuritySettingsDto
    {
        /// <summary>
        /// Срок действия пароля дней
        /// </summary>
        [JsonProperty(PropertyName = "password_max_validity_days"), JsonRequired]
        public int PasswordMaxValidityDays { get; set; }

        /// <summary>
        /// Минимальное срок действия пароля дней
        /// </summary>
        [JsonProperty(PropertyName = "password_min_validity_days"), JsonRequired]
        public int PasswordMinValidityDays { get; set; }

        /// <summary>
        /// Напоминание о смене пароля дней
        /// </summary>
        [JsonProperty(PropertyName = "password_change_remind"), JsonRequired]
        public int PasswordChangeRemind { get; set; }

        /// <summary>
        /// Минимально допустимая длина пароля
        /// </summary>
        [JsonProperty(PropertyName = "password_min_length"), JsonRequired]
        public int PasswordMinLength { get; set; }
        
        /// <summary>
        /// Требовать числа
        /// </summary>
        [JsonProperty(PropertyName = "password_requires_numbers"), JsonRequired]
        public bool PasswordRequireNumbers { get; set; }
        /// <summary>
        /// Требовать специальные символы
        /// </summary>
        [JsonProperty(PropertyName = "password_requires_special_symbols"), JsonRequired]
        public bool PasswordRequiresSpecialSymbols { get; set; }
        /// <summary>
        /// С учетом регистра
        /// </summary>
        [JsonProperty(PropertyName = "password_requires_upper_lower_case"), JsonRequired]
        public bool PasswordRequiresUpperLowerCase { get; set; }

        /// <summary>
        /// Не должен содержать цифр в начале и в конце
        /// </summary>
        [JsonProperty(PropertyName = "password_requires_no_digit_in_first_and_last_char"), JsonRequired]
        public bool PasswordRequiresNoDigitInFirstAndLastChar { get; set; }

        /// <summary>
        /// Минимальное количество различных символов для нового пароля
        /// </summary>
        [JsonProperty(PropertyName = "new_password_minimum_number_chars_difference"), JsonRequired]
        public int NewPasswordMinimumNumberCharsDifference { get; set; }

        /// <summary>
        /// Количество дней бездействия до блокировки
        /// </summary>
        [JsonProperty(PropertyName = "inactivity_days_before_block"), JsonRequired]
        public int InactivityDaysBeforeBlock { get; set; }

        /// <summary>
        /// Показывать дату последнего входа
        /// </summary>
        [JsonProperty(PropertyName = "last_login_show"), JsonRequired]
        public bool LastLoginShow { get; set; }


        /// <summary>
        /// Показывать дату последнего успешного входа
        /// </summary>
        [JsonProperty(PropertyName = "last_success_login_show"), JsonRequired]
        public bool LastSuccessLoginShow { get; set; }

        /// <summary>
        /// Максимально допустимое количество попыток входа
        /// </summary>
        [JsonProperty(PropertyName = "max_enter_password_attempts_number"), JsonRequired]
        public int MaxEnterPasswordAttemptsNumber { get; set; }

        /// <summary>
        /// Время блокировки мин
        /// </summary>
        [JsonProperty(PropertyName = "account_lockout_minutes"), JsonRequired]
        public int AccountLockoutMinutes { get; set; }

        /// <summary>
        /// Период аутентификации мин
        /// </summary>
        [JsonProperty(PropertyName = "authentication_period_minutes"), JsonRequired]
        public int AuthenticationPeriodMinutes { get; set; }


        /// <summary>
        /// Продолжительность сессии мин
        /// </summary>
        [JsonProperty(PropertyName = "session_live_time_minutes"), JsonRequired]
        public int SessionLiveTimeMinutes { get; set; }

        /// <summary>
        /// Допустимое количество одновременных сессий пользователя
        /// </summary>
        [JsonProperty(PropertyName = "concurrent_sessions_allowed_number"), JsonRequired]
        public int ConcurrentSessionsAllowedNumber { get; set; }

        /// <summary>
        /// Максимальная длина логина
        /// </summary>
        [JsonProperty(PropertyName = "login_max_length"), JsonRequired]
        public int LoginMaxLength { get; set; }

        /// <summary>
        /// Минимальная длина логина
        /// </summary>
        [JsonProperty(PropertyName = "login_min_length"), JsonRequired]
        public int LoginMinLength { get; set; }

        /// <summary>
        /// Первый символ логина должен быть из [a-zA-Z0-9]
        /// </summary>
        [JsonProperty(PropertyName = "login_required_first_letter_latin_or_digit"), JsonRequired]
        public bool LoginRequiredFirstLetterLatinOrDigit { get; set; }
    }
}
