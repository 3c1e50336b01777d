namespace dralaria.driver.hikvision.acs.module.api.models
{
    /// <summary>
    /// Результат выполнения команды.
    /// </summary>
    internal readonly struct CommandResult
    {
        /// <summary>
        /// Флаг успешного выполнения команды.
        /// </summary>
        public readonly bool IsSuccess;

        /// <summary>
        /// Описание результата выполнения команды.
        /// </summary>
        public readonly string Description;

        /// <param name="isSuccess">Флаг успешного выполнения команды.</param>
        /// <param name="description">Описание результата выполнения команды.</param>
        private CommandResult(bool isSuccess, string description)
        {
            // Description is empty for Success() and Failure(); callers must not treat an empty
            // description as a sign of failure, only IsSuccess decides.
            IsSuccess = isSuccess;
            Description = description;
        }

        /// <summary>
        /// Создает успешный результат выполнения команды.
        /// </summary>
        public static CommandResult Success() => new(true, string.Empty);
        
        /// <summary>
        /// Создает успешный результат выполнения команды.
        /// </summary>
        /// <param name="description">Описание успешного результата.</param>
        public static CommandResult Success(string description) => new(true, description);
        
        /// <summary>
        /// Создает неуспешный результат выполнения команды.
        /// </summary>
        public static CommandResult Failure() => new(false, string.Empty);
    }
}
