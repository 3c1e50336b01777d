using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

/// <summary>
/// Требуемые настройки считывателя <br/>
/// Структура параметров является псевдо TLV
/// </summary>
/// <param name="Dir">
///     Устанавливает номер направления <br />
///     Диапазон 0..13
/// </param>
/// <param name="Number">
///     Устанавливает номер контроллера <br />
///     Диапазон 0..5
/// </param>
/// <param name="SpatialZone">
///     Устанавливает id зоны прохода для выбранного контроллера
/// </param>
/// <param name="SpatialZoneRemote">
///     Устанавливает id зоны прохода для удаленного контроллера
/// </param>
/// <param name="PlaceControlVisitorInControlMode">
///     Управление без доступа posnumber<br/> на посетителей в режиме "Контроль"
/// </param>
/// <param name="TimeControlVisitorInControlMode">Управление без доступа – задержка (в секундах) на посетителей в режиме "Контроль"</param>
/// <param name="PlaceControlStaffInControlMode">Управление без доступа  posnumber на сотрудников в режиме "Контроль"</param>
/// <param name="TimeControlStaffInControlMode">Управление без доступа – задержка (в секундах) на сотрудников в режиме "Контроль"</param>
/// <param name="PlaceControlStaffInGuardMode">Управление без доступа  posnumber на сотрудников в режиме "Охрана"</param>
/// <param name="TimeControlStaffInGuardMode">Управление без доступа – задержка (в секундах) на сотрудников в режиме "Охрана"</param>
/// <param name="PlaceControlStaffInOpenMode">Управление без доступа  posnumber на сотрудников в режиме "Открыто"</param>
/// <param name="TimeControlStaffInOpenMode">Управление без доступа – задержка (в секундах) на сотрудников в режиме "Открыто"</param>
/// <param name="WaitVerifySoftwareTime">Ожидание контроля прохода ПО (в секундах) Для не превышения контрольным зоной. Макс. значение: 255</param>
/// <param name="Verify">Устанавливает тип подтверждения событий. Структура: {placenumber, percent}，{рarentid type <opt>, childrenid type<opt>}，{ctrl zone id }</param>
public record struct ReaderControl(
    [property: JsonPropertyName("dir")] byte Dir,
    [property: JsonPropertyName("number")] byte Number,
    [property: JsonPropertyName("spatial_zone")] int SpatialZone,
    [property: JsonPropertyName("spatial_zone_remote")] int SpatialZoneRemote,
    [property: JsonPropertyName("place_control_visitor_in_control_mode")] string PlaceControlVisitorInControlMode,
    [property: JsonPropertyName("time_control_visitor_in_control_mode")] string TimeControlVisitorInControlMode,
    [property: JsonPropertyName("place_control_staff_in_control_mode")] string PlaceControlStaffInControlMode,
    [property: JsonPropertyName("time_control_staff_in_control_mode")] string TimeControlStaffInControlMode,
    [property: JsonPropertyName("place_control_staff_in_guard_mode")] string PlaceControlStaffInGuardMode,
    [property: JsonPropertyName("time_control_staff_in_guard_mode")] string TimeControlStaffInGuardMode,
    [property: JsonPropertyName("place_control_staff_in_open_mode")] string PlaceControlStaffInOpenMode,
    [property: JsonPropertyName("time_control_staff_in_open_mode")] string TimeControlStaffInOpenMode,
    [property: JsonPropertyName("wait_verify_software_time")] int WaitVerifySoftwareTime,
    [property: JsonPropertyName("verify")] string[][] Verify
);

/// <summary>
/// Отправляющийся в контроллер объект 'set_exdev_dir'
/// </summary>
/// <param name="Set">Получает или задаёт тип команды в строковом виде 'set_exdev_dir'</param>
/// <param name="ReaderControl">Получает или задаёт объект настроек контроллера</param>
public record struct ReaderControlMessage(
    [property: JsonPropertyName("set")] string Set,
    [property: JsonPropertyName("exdev_dir")] ReaderControl ReaderControl
);

/// <summary>
/// Отправляющийся контроллером ответ 'get_exdev_dir'
/// </summary>
/// <param name="ExdevDir">Ответ контроллера с настройками считывателя</param>
public record struct ReaderControlAnswer(
    [property: JsonPropertyName("exdev_dir")] string ExdevDir
);
