namespace dralaria.driver.streletz.module.use_cases;

/// <summary>
/// Определяет интерфейс для прецедентов, обрабатывающих запросы асинхронно с возвратом ответа.
/// </summary>
/// <typeparam name="TRequest">Тип запроса для обработки.</typeparam>
/// <typeparam name="TResponse">Тип ответа, возвращаемого после обработки запроса.</typeparam>
/// <remarks>Методы этого интерфейса выполняют бизнес-логику для работы и могут быть расширены или сопоставлены в бизнес-логические процессы уровня приложения.</remarks>
public interface IUseCase<in TRequest, TResponse>
{
    /// <summary>
    /// TRequest is contravariant, so a use case for a base request type can stand in where a
    /// derived request type is expected. TResponse is invariant.
    /// </summary>
    Task<TResponse> ExecuteAsync(TRequest request, CancellationToken token);
}

/// <summary>
/// Определяет интерфейс для выполнения задач асинхронным образом, обрабатывая запрос с возможностью отмены.
/// </summary>
/// <typeparam name="TRequest">Тип объекта запроса, обрабатываемого экземпляром прецедента.</typeparam>
/// <remarks>этот интерфейс предназначен для прецедентов, для реализации отличных от драйверов, адаптера, устройства и прочее,
/// работающих в режиме маршрутизированного обмена данными в синхронизированном режиме, при этом события приходят от внешних адаптеров (в большей части)</remarks>
public interface IUseCase<in TRequest>
{
    /// <summary>
    /// This form returns no result, so the finished task is the only signal of completion.
    /// </summary>
    Task ExecuteAsync(TRequest request,  CancellationToken token);
}
