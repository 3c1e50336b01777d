using dralaria.boilerplate.data.model;
using dralaria.driver.perco.module.interfaces.resource;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.perco.module.unit.child;

/// <summary>
/// Reader settings come from three sources: its own Settings, the acm_settings section and the
/// verification_settings section.
/// </summary>
public class Reader : ChildDevice, IIndicationMask, IReader, IEquatable<AccessPoint>, IVerifyConfig
{
    /// <summary>
    /// Registered as UnitType.Reader. It has three independent state groups, and only BREAK counts
    /// as an alarm.
    /// </summary>
    public Reader(string uid, string unitType, string name, ISettings settings) :
        base(uid, unitType, name, primitives.consts.UnitType.Reader, settings, createStatesContainer(uid, BindsState, Alarms))
    { }

    // Сетевой адрес считывателя
    public override byte Address => Settings.Get<byte>("address",0);

    // Направление для аксессуара
    public byte Direction => Settings.Get<byte>("direction", 0);

    // Сетевой адрес алко-тестера ?
    public byte AlcobaryerAddress => Settings.Get<byte>("alcobaryer_address", 0);

    /// <summary>
    /// A value of 0 means the setting is absent.
    /// </summary>
    public byte ExternalDeviceAddress => Settings.Get<byte>("external_device_address", 0);

    public byte RemoteControllerAddress => Settings.Get<byte>("remote_controller_address", 0);

    // Использовать индикацию
    public bool NeedIndication => Settings.Get<bool>("ind_use", false);

    //Маска открытого режима
    public ushort MaskOpenMode => Settings.Get<ushort>("ind_open", 0);

    // Маскак контрольного режима
    public int MaskControlMode => Settings.Get<int>("ind_cntrl", 0);

    // Маска закрытого режима
    public ushort MaskClosedMode => Settings.Get<ushort>("ind_closed", 0);

    // Маска дежурного режима
    public ushort MaskGuardMode => Settings.Get<ushort>("ind_guard", 0);

    //Управление в контроле. Доступ только для посетителя
    public string PlaceControlVisitorInControlMode => _acmSettings.Get<string>("place_control_visitor_in_control_mode");
    public string TimeControlVisitorInControlMode => _acmSettings.Get<string>("time_control_visitor_in_control_mode");

    //Управление в контроле. Доступ только для находящихся внутри
    public string PlaceControlStaffInControlMode => _acmSettings.Get<string>("place_control_staff_in_control_mode");
    public string TimeControlStaffInControlMode => _acmSettings.Get<string>("time_control_staff_in_control_mode");

    //Управление в дежурном. Доступ внутри/снаружи.
    public string PlaceControlStaffInGuardMode => _acmSettings.Get<string>("place_control_staff_in_guard_mode");
    public string TimeControlStaffInGuardMode => _acmSettings.Get<string>("time_control_staff_in_guard_mode");

    //Управление в открыто.Доступ только для находящихся внутри
    public string PlaceControlStaffInOpenMode => _acmSettings.Get<string>("place_control_staff_in_open_mode");
    public string TimeControlStaffInOpenMode => _acmSettings.Get<string>("time_control_staff_in_open_mode");

    // Верефикация через операторскую панель
    public bool IsVerify => _verificationSettings.Get<bool>("is_verify", false);

    // Таймаут ответа, с
    public int VerifyTimeout => _verificationSettings.Get<int>("verify_timeout", 10) * 1000;

    // Верификация при компенсации даты и времени
    public byte VerifyAcm => _verificationSettings.Get<byte>("verify_acm", 0);
    
    // Верификация в случае бесконечного пропуска
    public byte VerifyUserType => _verificationSettings.Get<byte>("verify_user_type", 0);

    // Верификация в случае запроса по превью
    public byte VerifyRequest => _verificationSettings.Get<byte>("verify_request", 0);
    
    // Верификация при нарушении местоположения
    public byte VerifyViolation => _verificationSettings.Get<byte>("verify_violation", 0);
     
    // Число разрешенных попыток
    byte IReader.BanControl => Settings.Get<Byte>("ban_control", 0);
    /// <summary>
    /// Explicit interface members are visible only through IReader. Each one defaults to 0 when its
    /// key is absent.
    /// </summary>
    byte IReader.ApbControl => Settings.Get<Byte>("apb_control", 0);
    byte IReader.ApbOpen => Settings.Get<Byte>("apb_open", 0);
    byte IReader.ApbProtection => Settings.Get<Byte>("apb_protection", 0);
    byte IReader.TimeControlControl => Settings.Get<Byte>("time_control_control", 0);
    byte IReader.TimeControlOpen => Settings.Get<Byte>("time_control_open", 0);
    byte IReader.TimeControlProtectrion => Settings.Get<Byte>("time_control_protection", 0);
    byte IReader.RuleNum => Settings.Get<byte>("rule_num", 0);
    /// <summary>
    /// Reads the same "verify_type" key as IVerifyConfig.VerifyType, so both interfaces always see
    /// the same value.
    /// </summary>
    byte IReader.VerifyType => Settings.Get<byte>("verify_type", 0);

    // Маска входов управления
    byte IReader.MaskInput => Settings.Get<byte>("mask_input_unlock", 0);

    // Маска активных выходов
    byte IReader.ActOutput => Settings.Get<byte>("act_output_unlock", 0);

    // Маска нормальных выходов
    byte IReader.NormOutput => Settings.Get<byte>("norm_output_unlock", 0);

    // Маска активных выходов для карт посетителя
    byte IReader.ActOutputVisitor => Settings.Get<byte>("act_out_present_visitor_card", 0);

    // Маска активных выходов для карт пользователя
    byte IReader.ActOutputUser => Settings.Get<byte>("act_out_present_permanent_card", 0);

    // Маска времени удержания входов управления
    byte IReader.TimeMaskInput => Settings.Get<byte>("time_mask_input_unlock", 0);

    // Маска времени удержания активных выходов
    byte IReader.TimeActOutput => Settings.Get<byte>("time_act_out_unlock", 0);

    // Маска времени удержания нормальных выходов
    byte IReader.TimeNormOutput => Settings.Get<byte>("time_norm_out_unlock", 0);

    // Маска времени удержания активных выходов для карт посетителя
    byte IReader.TimeActOutputVisitor => Settings.Get<byte>("time_act_out_present_visitor_card", 0);

    // Маска времени удержания активных выходов для карт пользователя
    byte IReader.TimeActOutputUser => Settings.Get<byte>("time_act_out_present_permanent_card", 0);

    // Маска входов управления в импульсном режиме
    byte IReader.TimeCharMaskInput => Settings.Get<byte>("time_char_mask_unlock", 0);

    // Маска  активных выходов в импульсном режиме
    byte IReader.TimeCharActOutput => Settings.Get<byte>("time_char_act_out_unlock", 0);

    // Маска нормальных выходов в импульсном режиме
    byte IReader.TimeCharNormOutput => Settings.Get<byte>("time_char_norm_out_unlock", 0);

    // Маска активных выходов для карт посетителей в импульсном режиме
    byte IReader.TimeCharActOutputVisitor => Settings.Get<byte>("time_char_act_out_present_visitor_card", 0);

    byte IReader.TimeCharActOutputUser => Settings.Get<byte>("time_char_act_out_present_permanent_card", 0);

    /// <summary>
    /// Any read of these members through IReader throws NotSupportedException.
    /// </summary>
    ushort IReader.RegionIn => throw new NotSupportedException();

    ushort IReader.RegionOut => throw new NotSupportedException();


    /// <summary>
    /// Through IVerifyConfig this value is a byte taken from "access_request_using". It is separate
    /// from the public bool IsVerify.
    /// </summary>
    byte IVerifyConfig.IsVerify => Settings.Get<Byte>("access_request_using", 0);
    int IVerifyConfig.VerifyMask => Settings.Get<int>("verify_mask", 0);
    byte IVerifyConfig.VerifyType => Settings.Get<Byte>("verify_type", 0);

    // Время удержания для верификации
    public byte VerifyTime => Settings.Get<Byte>("request_time", 0);
    
    // Верификация в ручную
    private bool _verifyManual => Settings.Get<bool>("verify_eng", false);

    // Доступ только после положительных ответов от сервера доступа
    private bool _accessOnApprove => Settings.Get<bool>("access_on_approve", false);

    // Настройки для режимов управления
    private ISettings _acmSettings => Settings.Get<ISettings>("acm_settings", new IxrarenSettings<object>());

    // Настройки верификации
    private ISettings _verificationSettings => Settings.Get<ISettings>("verification_settings", new IxrarenSettings<object>());

    /// <summary>
    /// The groups are: activity, lock state including BREAK, and access mode.
    /// </summary>
    private static string[][] BindsState => [
       ["ACTIVE", "NORMAL"],
       ["LOCK", "UNLOCK","BREAK"],
       ["CONTROL", "OPEN", "CLOSE","GUARD"]
    ];

    private static string[] Alarms => [
       "BREAK"
    ];

    /// <summary>
    /// A reader equals an AccessPoint when their Uid values match. Null is never equal.
    /// </summary>
    public bool Equals(AccessPoint other)
    {
        if (other is null)
            return false;
        return other.Uid == Uid;
    }
}
