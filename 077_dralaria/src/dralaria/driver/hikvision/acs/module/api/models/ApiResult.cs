namespace dralaria.driver.hikvision.acs.module.api.models
{
    /// <summary>
    /// Результат выполнения операции
    /// </summary>
    internal readonly struct ApiResult
    {
        /// <summary>
        /// Флаг успешного выполнения операции
        /// </summary>
        public readonly bool IsSuccess;

        /// <summary>
        /// Сообщение об ошибке, если операция не успешна
        /// </summary>
        public readonly string Error;

        /// <param name="isSuccess">Флаг успешного выполнения операции</param>
        /// <param name="error">Сообщение об ошибке, если операция не успешна</param>
        private ApiResult(bool isSuccess, string error)
        {
            // Error is an empty string rather than null both on success and on Failure() without a
            // message, so callers can log or compare it without a null check.
            IsSuccess = isSuccess;
            Error = error;
        }

        /// <summary>
        /// Создать успешный результат
        /// </summary>
        /// <returns>Успешный результат без ошибки</returns>
        public static ApiResult Success() => new (true, string.Empty);
        /// <summary>
        /// Создать успешный результат с данными
        /// </summary>
        /// <typeparam name="T">Тип данных</typeparam>
        /// <param name="data">Данные для результата</param>
        /// <returns>Успешный результат с указанными данными</returns>
        public static ApiResult<T> Success<T>(T data) => ApiResult<T>.Success(data);
        /// <summary>
        /// Создать неуспешный результат
        /// </summary>
        /// <returns>Неуспешный результат без сообщения об ошибке</returns>
        public static ApiResult Failure() => new (false, string.Empty);
        /// <summary>
        /// Создать неуспешный результат с сообщением об ошибке
        /// </summary>
        /// <param name="error">Сообщение об ошибке</param>
        /// <returns>Неуспешный результат с указанным сообщением об ошибке</returns>
        public static ApiResult Failure(string error) => new (false, error);  
        /// <summary>
        /// Создать результат на основе другого результата
        /// </summary>
        /// <typeparam name="T">Тип данных исходного результата</typeparam>
        /// <param name="apiResult">Исходный результат</param>
        /// <returns>Новый результат с теми же флагами успеха и ошибки</returns>
        public static ApiResult CreateFrom<T>(ApiResult<T> apiResult) => new (apiResult.IsSuccess, apiResult.Error);
    }

    /// <summary>
    /// Результат выполнения операции с возвращаемым типом
    /// </summary>
    /// <typeparam name="T">Тип возвращаемого значения</typeparam>
    internal readonly struct ApiResult<T>
    {
        /// <summary>
        /// Флаг успешного выполнения операции
        /// </summary>
        public readonly bool IsSuccess;

        /// <summary>
        /// Возвращаемое значение
        /// </summary>
        public readonly T Data;

        /// <summary>
        /// Сообщение об ошибке, если операция не успешна
        /// </summary>
        public readonly string Error;

        /// <param name="isSuccess">Флаг успешного выполнения операции</param>
        /// <param name="data">Возвращаемое значение</param>
        /// <param name="error">Сообщение об ошибке, если операция не успешна</param>
        private ApiResult(bool isSuccess, T data, string error)
        {
            // Data is left at default for every failure, so callers must check IsSuccess before
            // reading it; for reference types Data is null then.
            IsSuccess = isSuccess;
            Data = data;
            Error = error;
        }

        /// <summary>
        /// Создать успешный результат с данными
        /// </summary>
        /// <param name="data">Данные для результата</param>
        /// <returns>Успешный результат с указанными данными</returns>
        public static ApiResult<T> Success(T data) => new (true, data, string.Empty);
        
        /// <summary>
        /// Создать неуспешный результат
        /// </summary>
        /// <returns>Неуспешный результат без данных и сообщения об ошибке</returns>
        public static ApiResult<T> Failure() => new (false, default, string.Empty);
        
        /// <summary>
        /// Создать неуспешный результат с сообщением об ошибке
        /// </summary>
        /// <param name="error">Сообщение об ошибке</param>
        /// <returns>Неуспешный результат с указанным сообщением об ошибке</returns>
        public static ApiResult<T> Failure(string error) => new (false, default, error);
        
        /// <summary>
        /// Создать результат на основе другого результата с новыми данными
        /// </summary>
        /// <param name="apiResult">Исходный результат</param>
        /// <param name="data">Данные для нового результата</param>
        /// <returns>Новый результат с теми же флагами успеха и ошибки, но новыми данными</returns>
        public static ApiResult<T> CreateFrom(ApiResult apiResult, T data = default) => new (apiResult.IsSuccess, data, apiResult.Error);

        /// <summary>
        /// Создать новый результат с новой структурой данных, сохраняя флаг успеха и ошибку
        /// </summary>
        /// <typeparam name="D">Новый тип данных</typeparam>
        /// <param name="data">Новая структура данных</param>
        /// <returns>Новый экземпляр ApiResult с обновленной структурой данных</returns>
        public ApiResult<D> CreateWith<D>(D data)
        {
            // Only the payload changes: IsSuccess and Error are carried over as they are, so a
            // failed result stays failed even if non-default data is passed in.
            return new ApiResult<D>(IsSuccess, data, Error);
        }
    }
}
