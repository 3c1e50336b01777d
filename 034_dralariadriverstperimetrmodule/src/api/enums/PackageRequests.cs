namespace dralaria.driver.st_perimetr.module.api.enums;

/// <summary>
/// Command codes sent in request packets, each with the high bit set. 0x800D is absent, so the
/// values are not contiguous.
/// </summary>
internal enum PackageRequests : ushort
{
    CMD_GET_ID = 0x8001, // Получение ID изделия 
    CMD_SET_FULL_ACCESS = 0x8002, //Задать пароль полного доступа
    CMD_SET_PASSWORD = 0x8003, //Задать пароль обычного доступа
    CMD_GET_DATETIME = 0x8004, //Получение текущих даты и времени
    CMD_SET_DATETIME = 0x8005, //Установка даты и времени
    CMD_GET_STATUS = 0x8006, //Получение состояния изделия
    CMD_GET_STATUS_ARCHIVE = 0x8007, //Получение архива состояний
    CMD_GET_MES_ARCHIVE = 0x8008, //Опрос архива информационных сообщений
    CMD_GET_PICTURE = 0x8009, //Получение изображения с установленного фотоустройства
    CMD_PROTECT_ON_OFF = 0x800A, //Включение-выключение ПУИ в заданном управляющем реж.
    CMD_PARREAD = 0x800B, //Опрос параметров
    CMD_PARWRITE = 0x800C, //Запись параметров
    CMD_CLEAR_ALARM = 0x800E, //Сброс сигнализаций
}
