namespace dralaria.driver.streletz.module.consts;

/// <summary>
/// Определяет различные типы, используемые внутри драйвера, которые соответствуют сущностям или концепциям в системе.
/// </summary>
/// <remarks>Этот класс организует ряд констант, каждая из которых представляет
/// определённую сущность или концепцию в системе. Типы охватывают телекоммуникационную инфраструктуру системы,
/// управление пользователями, устройствами и интеграцию с различными системами, такими как RROP, радиоустройства и BSL240.</remarks>
public static class DriverTypes
{
    // Сущности телекоммуникационной инфраструктуры
    internal const string AX_STRELETZ = "AX_STRELETZ";
    /// <summary>
    /// Every type string starts with AX_STRELETZ, and AX_STRELETZ on its own is the bare root.
    /// These constants are internal, so they are visible only inside this assembly even though the
    /// class is public.
    /// </summary>
    internal const string SEGMENT = "AX_STRELETZ_SEGMENT";
    /// <summary>
    /// The constant name and the value differ here: the string says ZONE_GROUP, not GROUP_PART. The
    /// same holds for GLOBAL_GROUP_PART.
    /// </summary>
    internal const string LOCAL_GROUP_PART = "AX_STRELETZ_LOCAL_ZONE_GROUP";
    internal const string LOCAL_USER_GROUP = "AX_STRELETZ_LOCAL_USER_GROUP";

    // Сущности интеграции RROP
    internal const string RROP_I_KSG = "AX_STRELETZ_RROP_I";
    internal const string RROP_RADIO = "AX_STRELETZ_RROP_RADIO";
    internal const string RROP_PARTITION = "AX_STRELETZ_RROP_PARTITION";
    internal const string RROP_RADIO_RELAY = "AX_STRELETZ_RROP_RADIO_RELAY";
    internal const string RROP_RADIO_INPUT = "AX_STRELETZ_RROP_RADIO_INPUT";

    // Сущности интеграции радиоустройств
    internal const string RADIO_DEVICE = "AX_STRELETZ_RADIO_DEVICE";
    internal const string IO_RADIO_DEVICE = "AX_STRELETZ_IO_RADIO_DEVICE";
    internal const string IO_RADIO_DEVICE_INPUT = "AX_STRELETZ_IO_RADIO_DEVICE_INPUT";

    // Сущности интеграции БСЛ240
    internal const string BSL240_I = "AX_STRELETZ_BSL240_I";
    internal const string BSL240_I_DEVICE = "AX_STRELETZ_BSL240_I_DEVICE";
    internal const string BSL240_I_PARTITION = "AX_STRELETZ_BSL240_I_PARTITION";

    // Сущности интеграции оборудования
    internal const string IO_DEVICE = "AX_STRELETZ_IO_DEVICE";
    internal const string IO_DEVICE_PARTITION = "AX_STRELETZ_IO_DEVICE_PARTITION";
    internal const string IO_DEVICE_RELAY = "AX_STRELETZ_IO_DEVICE_RELAY";
    internal const string IO_DEVICE_INPUT = "AX_STRELETZ_IO_DEVICE_INPUT";

    // Прямые сущности
    internal const string DEVICE = "AX_STRELETZ_DEVICE";
    internal const string PARTITION = "AX_STRELETZ_PARTITION";
    internal const string GROUP_OUTPUTS = "AX_STRELETZ_GROUP_OUTPUTS";

    // Сущности регистрации пользователей в арбитре
    internal const string LOCAL_USER = "AX_STRELETZ_LOCAL_USER";
    internal const string GLOBAL_GROUP_PART = "AX_STRELETZ_GLOBAL_ZONE_GROUP";
    /// <summary>
    /// The value names a system user group although the constant is called USER, so match by the
    /// string.
    /// </summary>
    internal const string USER = "AX_STRELETZ_SYSTEM_USER_GROUP";

    // Сущности для интеграции новых танталов, которые выдаются БСЛ и Арбитрам
    internal const string BRACELETE = "AX_STRELETZ_BRACELETE";              //GUEST
    internal const string RR_I_PRO = "AX_STRELETZ_RR_I_PRO";                //KSG, USG, BKSG
}
