using dralaria.driver.perco.module.interfaces.resource;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.perco.module.unit.child;

/// <summary>
/// RemoteController uses the rc-prefixed keys. Apart from that, its settings mirror ExternalDevice
/// without the no-response option.
/// </summary>
public class RemoteController : ChildDevice, IRemoteController
{
    public RemoteController(string uid, string unitType, string name, ISettings settings) :
        base(uid, unitType, name, primitives.consts.UnitType.Interface, settings, createStatesContainer(uid, BindsState, Alarms))
    { }

    // Сетевой адрес пульта ДУ
    public override byte Address => (byte)Settings.Get<int>("address");

    // Таймаут отработки правила при отсутствующем ответе ОПУ
    public int WaitVerifyTime => Settings.Get<int>("wait_verify_rc_time");

    // Случайное время задержки
    public byte VerifyRandom => Settings.Get<byte>("verify_rc_random");

    // Нарушение времени посетителя
    public bool IsVerifyTimeViolationVisitor => Settings.Get<bool>("verify_rc_time_violation_visitor");

    // Нарушение местоположения посетителя
    public bool IsVerifyPlaceViolationVisitor => Settings.Get<bool>("verify_rc_place_violation_visitor");

    // Нарушение времени сотрудника
    public bool IsVerifyTimeViolationStaff => Settings.Get<bool>("verify_rc_time_violation_staff");

    // Нарушение местоположения сотрудника
    public bool IsVerifyPlaceViolationStaff => Settings.Get<bool>("verify_rc_place_violation_staff");

    // Пропуск в зону посетитень
    public bool IsVerifyPassVisitor => Settings.Get<bool>("verify_rc_pass_visitor");

    // Пропуск в зону сотрудника
    public bool IsVerifyPassStaff => Settings.Get<bool>("verify_rc_pass_staff");

    // Вход гостя
    public string VerifyVisitorStart => Settings.Get<string>("verify_rc_visitor_start");


    private static string[][] BindsState => [
        ["UNKNOWN", "NORM"]
    ];

    /// <summary>
    /// An empty alarm list means the remote controller raises no alarms.
    /// </summary>
    private static string[] Alarms => [];
}
