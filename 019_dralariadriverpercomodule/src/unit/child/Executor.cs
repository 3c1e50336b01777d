using dralaria.driver.perco.module.interfaces.resource;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.perco.module.unit.child;

/// <summary>
/// Executor is a lock executor unit. Its readers are found among its child nodes, and each reports
/// a single state group that can raise ALARM.
/// </summary>
public class Executor : ChildDevice, IExecutor, IAccessPoint
{
    /// <summary>
    /// Registers the unit as UnitType.Executor and builds its state container from BindsState and
    /// Alarms, so both lists must be ready before the base constructor runs.
    /// </summary>
    public Executor(string uid, string unitType, string name, ISettings settings) :
        base(uid, unitType, name, primitives.consts.UnitType.Executor, settings, createStatesContainer(uid, BindsState, Alarms))
    { }

    // Сетевой адрес исполнительного устройства
    public override byte Address => (byte)Settings.Get<int>("address");

    // Верификация обязательна для прохода
    public bool IsForcedVerify => Settings.Get<bool>("forced_verify");

    // Тип замка
    public byte TypeLock => Settings.Get<byte>("type_lock");

    // Время удержания в открытом состоянии
    public byte TimeUnlock => Settings.Get<byte>("time_unlock");

    // Режим удержания выхода в состоянии срабатывания
    public byte HeldExecutor => Settings.Get<byte>("held_executor");

    // Состяние контакта замка
    public int StateContact => Settings.Get<int>("state_contact");

    // Состяние двери
    public int StateClosed => Settings.Get<int>("state_closed");
    
    // Состяние выхода для нормального состояния
    public int NormalizeOut => Settings.Get<int>("normal_out");

    // Режим выхода
    public int OutputMode => Settings.Get<int>("out_mode");

    // Мгновенный запрос верификации по превью
    public int UsePreaccess => Settings.Get<int>("preaccess");

    // Использование Anti-Pass
    public int AntiPass => Settings.Get<int>("antipass");

    // Кодирование каналов Wiegand
    public int Direction => Settings.Get<int>("direction");

    // Реакция на пожарную тревгу
    public int FireAlarmReact => Settings.Get<int>("fire_alarm_react");

    // Контрольное время КПП
    public int CommisionTime => Settings.Get<int>("commision_time");

    // Импульсное состояние выхода
    public int ImpulseTime => Settings.Get<int>("impulse_time");


    /// <summary>
    /// Each inner array is one state group. Only the values named in Alarms are treated as alarms.
    /// </summary>
    private static string[][] BindsState => [
        ["UNKNOWN", "ALARM", "NORM"]
    ];

    private static string[] Alarms => [
        "ALARM"
    ];

    /// <summary>
    /// Returns null when the node is missing or is not an IReader, so callers must check for null.
    /// </summary>
    public IReader GetReader(string uid) => GetNode(uid) as IReader;

    /// <summary>
    /// Returns true only when the node exists and is a reader; any other child type gives false.
    /// </summary>
    public bool IsOwnerReader(string uid) => GetReader(uid) is not null;

    public IEnumerable<IReader> GetReaders() => GetChildren().OfType<IReader>();

    /// <summary>
    /// Takes a snapshot of the reader direction and address pairs. If the executor has no reader
    /// children, the array is empty.
    /// </summary>
    public ReaderBinds[] GetReaderBinds() => [.. GetReaders().Select(r =>
        new ReaderBinds {Direction = r.Direction, Number = r.Address}
    )];
}
