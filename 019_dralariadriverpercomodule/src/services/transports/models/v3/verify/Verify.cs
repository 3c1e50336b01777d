using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.verify;

/// <summary>
/// Идентификационный элемент проверки.
/// Серверное сообщение.
/// </summary>
/// <param name="Id">Идентификатор события в базе данных.</param>
/// <param name="Number">
/// Номер считывателя.
/// Номер считывателя составляется из адреса контроллера, к которому он подключен и номера разъема контроллера.
/// </param>
/// <param name="Dir">Предполагаемая область использования кода 1 – локальная, 2 – глобальная.</param>
/// <param name="UserType">
/// Тип пользователя.
/// Для пароля пользователю – person, для права доступа – pass_right .
/// </param>
/// <param name="TimeViolation">Истекший срок действия.</param>
/// <param name="PlaceViolation">
/// Проход по несоответствующему идентификатору.
/// </param>
/// <param name="Request">
/// Требуется запрос пользователя.
/// В системах, где используется подтверждение прохода запросом, контроллер учитывает только данные
/// последней карты. Рекомендуемые действия после подтверждения прохода – очистить поля <b>CARD</b> ,
/// <b>ACM</b> , а также <b>ID_TYPE</b> ,
/// <b>UID</b> – в соответствии с используемыми в системе идентификаторами и их форматами они предназначены
/// для проверки карт и раскладных клавиатур.
/// </param>
/// <param name="Acm">
/// Для карт и раскладных клавиатур – 4-байтовый код карты с обработанной ASCII-кодовой последовательностью.
/// Пример:“00FF0800“.
/// Для остальных идентификаторов – код без обработки ASCII-последовательности, если ее длина &lt; 16 – код
/// дополняется проверочными символами (в виде числа типа char).
/// Пример:
/// При считывании предъявлен PROX_2 с кодом 123456. Код
/// дополнен
/// проверочными символами:
/// 12345678|01000101. В поле ACM_TEXT отправлена 16-ричная последовательность ASCII-кода PROX_2 –
/// “3132333435363738 3031303031303130“.
/// </param>
/// <param name="Card">Карта.</param>
/// <param name="IdType">Тип идентификатора из таблицы типов.</param>
/// <param name="Uid">Уникальный идентификатор.</param>
/// <param name="Device">Идентификатор-устройство.</param>
/// <param name="Reply">Ответ пользователю на экране считывателя.</param>
public record struct Verify(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("number")] int Number,
    [property: JsonPropertyName("dir")] int Dir,
    [property: JsonPropertyName("user_type")] string UserType,
    [property: JsonPropertyName("time_violation")] string TimeViolation,
    [property: JsonPropertyName("place_violation")] string PlaceViolation,
    [property: JsonPropertyName("request")] string Request,
    [property: JsonPropertyName("acm")] string Acm,
    [property: JsonPropertyName("card")] string Card,
    [property: JsonPropertyName("id_type")] string IdType,
    [property: JsonPropertyName("uid")] string Uid,
    [property: JsonPropertyName("device")] string Device,
    [property: JsonPropertyName("reply")] string Reply);
