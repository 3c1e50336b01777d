using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

/// <summary>
/// ID‑группы праздников повышенной готовности. Данная команда используется в случае,
/// когда ID в ExDevDir равен 255, а не выбранному контроллеру указана другая группа праздников.
/// </summary>
/// <param name="Id">Номер дня в списке праздников.</param>
/// <param name="Moment">Дата установки режима PROHIBITED_HOLIDAY выбранного контроллера.</param>
/// <param name="DayType">
/// Дата установки режимов FREE_ACCESS_HOLIDAY и FORBIDDEN_ACCESS_HOLIDAY выбранного контроллера.<br/>
/// 1 – ожидать день недели из ContrlDayType<br/>
/// 2 – ожидать воскр.день и субботу<br/>
/// 3 – ожидать субботу, если 7 день<br/>
/// 4 – ожидать воскресный день<br/>
/// 5 – ожидать субботу, если воскр.день
/// </param>
public record struct Holiday(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("moment")] int Moment,
    [property: JsonPropertyName("day_type")] int DayType
);

/// <summary>
/// Отправляющийся пакет данных с настройками ID‑группы праздников
/// </summary>
/// <param name="Set">Получает или задаёт тип команды в строковом виде 'set exdev holiday'</param>
/// <param name="Holiday">Объект контроллера, передаваемый в теле ответа сервера</param>
public record struct HolidayMessage(
    [property: JsonPropertyName("set")] string Set,
    [property: JsonPropertyName("holiday")] Holiday Holiday
);

/// <summary>
/// Обертка для получаемого <see cref="Holiday"/> объекта.
/// </summary>
/// <param name="Holiday">Обертка для класса, содержащая дату праздников</param>
public record struct HOlidayAnswer(
    [property: JsonPropertyName("holiday")] string Holiday
);

/// <summary>
/// Объект, отправляемый сервером в ответном сообщении
/// </summary>
/// <param name="Answer">Обертка для полученного праздника</param>
/// <param name="Holiday">Полученный объект праздника</param>
public record struct HolidayResult(
    [property: JsonPropertyName("answer")] HOlidayAnswer Answer,
    [property: JsonPropertyName("holiday")] Holiday Holiday
);
