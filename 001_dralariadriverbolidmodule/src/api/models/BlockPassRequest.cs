namespace dralaria.driver.bolid.module.api.models;

/// <summary>
/// Запрос на блокирование кода прохода
/// </summary>
public record BlockPassRequest : RequestWithToken
{
    /// <summary>
    /// Номер кода прохода
    /// </summary>
    public required string CardNo { get; set; }

    /// <summary>
    /// Блокирование
    /// </summary>
    public bool Blocked { get; set; }

    /// <summary>
    /// Тип кода прохода (<see cref="PassType"/>)
    /// </summary>
    public int CodeType { get; set; }
}
