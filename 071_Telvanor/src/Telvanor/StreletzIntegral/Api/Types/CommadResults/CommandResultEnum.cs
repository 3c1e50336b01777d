namespace Telvanor.StreletzIntegral.Api.Types.CommadResults
{
    /// <summary>
    /// Success is zero, so a default value reads as success.
    /// </summary>
    public enum CommandResultEnum
    {
        /// <summary>
        /// Успех
        /// </summary>
        Success = 0,

        /// <summary>
        /// Ошибка
        /// </summary>
        Error = 1,
    }
}
