namespace dralaria.driver.peridect_plus.module.consts;

/// <summary>
/// Режимы работы Peridect+
/// </summary>
public enum DeviceMode
{
    /// <summary>
    /// Values are explicit and not in group order. WORKING_COMBI_SLAVE is 11, after the service
    /// modes, so never renumber these by position.
    /// </summary>
    UNDEFINED = 0, //неопределенный режим (инициализация...)
    WORKING_MASTER = 1, //рабочий режим мастер (центральный контроллер)
    WORKING_SLAVE = 2, //рабочий режим слэйв (прибор)
    WORKING_COMBI_MASTER = 3, //рабочий режим с комбинированными датчиками мастер
    WORKING_DEBUG = 4,//режим отладки
    /// <summary>
    /// Values 5 to 10 are the service modes. The working modes are 1 to 4 and 11.
    /// </summary>
    SERVICE_CONFIG = 5, //сервисный режим - конфигурация
    SERVICE_RAW_FILE = 6, //сервисный режим - запись сырых данных в файл
    SERVICE_RAW_PORT_LM1 = 7, //сервисный режим - вывод сырых данных в порт LM1
    SERVICE_RAW_PORT_LM2 = 8, //сервисный режим - вывод сырых данных в порт LM2
    SERVICE_LOG_INPUT = 9, //сервисный режим - запись входов/выходов в порт
    SERVICE_TEST_LOGICAL = 10, //сервисный режим - контроль реакции устройства (с Combi)
    WORKING_COMBI_SLAVE = 11, //рабочий режим с комбинированными датчиками слэйв
    INVALID_LICENCE = 12, //недействительная лицензия 
}
