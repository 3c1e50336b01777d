using dralaria.driver.perco.module.interfaces.resource;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.perco.module.unit.child;

/// <summary>
/// ExternalDevice registers as UnitType.Interface, not as its own type. It reports only UNKNOWN or
/// NORM and never raises an alarm.
/// </summary>
public class ExternalDevice : ChildDevice, IExternalDevice
{
    /// <summary>
    /// The same interface type is used by RemoteController and by Pad's default, so code that needs
    /// to tell them apart must use unitType or the class.
    /// </summary>
    public ExternalDevice(string uid, string unitType, string name, ISettings settings) :
        base(uid, unitType, name, primitives.consts.UnitType.Interface, settings, createStatesContainer(uid, BindsState, Alarms))
    { }

    // Сетевой адрес внешнего устройства
    public override byte Address => (byte)Settings.Get<int>("address");
    
    // Таймаут отработки правила при отсутствующем ответе ОПУ
    public int WaitVerifyTime => Settings.Get<int>("wait_verify_ext_dev_time");

    // Случайное время задержки
    public byte VerifyRandom => Settings.Get<Byte>("verify_ext_dev_random");

    // Нарушение времени посетителя
    public bool IsVerifyTimeViolationVisitor => Settings.Get<bool>("verify_ext_dev_time_violation_visitor");

    // Нарушение местоположения посетителя
    public bool IsVerifyPlaceViolationVisitor => Settings.Get<bool>("verify_ext_dev_place_violation_visitor");

    // Нарушение времени сотрудника
    public bool IsVerifyTimeViolationStaff => Settings.Get<bool>("verify_ext_dev_time_violation_staff");

    // Нарушение местоположения сотрудника
    public bool IsVerifyPlaceViolationStaff => Settings.Get<bool>("verify_ext_dev_place_violation_staff");

    // Пропуск в зону посетитень
    public bool IsVerifyPassVisitor => Settings.Get<bool>("verify_ext_dev_pass_visitor");

    // Пропуск в зону сотрудника
    public bool IsVerifyPassStaff => Settings.Get<bool>("verify_ext_dev_pass_staff");

    // Вход гостя
    public string VerifyVisitorStart => Settings.Get<string>("verify_ext_dev_visitor_start");

    // Нет ответа от ОПУ
    public string VerifyNoResponse => Settings.Get<string>("verify_ext_dev_no_response");


    private static string[][] BindsState => [
        ["UNKNOWN", "NORM"]
    ];

    /// <summary>
    /// An empty alarm list means no state of this unit counts as an alarm.
    /// </summary>
    private static string[] Alarms => [];
}
