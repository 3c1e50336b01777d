namespace dralaria.driver.perco.module.api.model.v2.journal;

[Flags]
internal enum CommonState : ushort {
    Norm = 0x00,            // Heт нарушений
    JournalFull = 0x01,     // Журнал заполнен
    ErrorDevice = 0x02,     // Ошибка устройств
    ACSAlarm = 0x20,    // Тревога АСУ
    AFAlarm = 0x40,     // Тревога ОПС
    Tamper = 0x100,         // Сработал концевик вскрытия
    StateIP = 0x200,        // "Экономный" режим ИП
}

[Flags]
internal enum HardwareState : byte {
    Norm = 0x00,        // Нет нарушений
    FRAM = 0x01,        // Нарушение интерфейса FRAM
    SPI = 0x04,         // Нарушение интерфейса SPI1
    MRAM = 0x08,        // Нарушение интерфейса MRAM
    RTC = 0x10,         // Нарушение интерфейса часов
    DataFlash = 0x20,   // Нарушение интерфейса DataFlash
}

[Flags]
internal enum ExecuterState : byte {
    /// <summary>
    /// Lock is 0, so it means no bits are set, not a flag of its own.
    /// </summary>
    Lock = 0x00,        // Закрыт
    IsArm = 0x01,       // Охраняется
    Alarm = 0x02,       // Тревога
    Detect = 0x04,      // Обнаружено нарушение
    Unlock = 0x08,      // Открыт
    Forced = 0x10,      // Тревожно - открыт
}

internal enum AlarmGenState {
    Norm = 0,   // Тревога отсутствует
    Alarm = 1,  // Тревога
}

internal enum IOState {
    Norm = 0,   // Входная цепь замкнута
    Active = 1, // Входная цепь разомкнута
}
