namespace dralaria.driver.forteza.module.consts;

/// <summary>
/// Описание параметров 
/// </summary>
public class PARAMS
{
    /// <summary>
    /// ID для логгера, используемый как источник события
    /// </summary>
    internal const int LoggerID = 150;
    
    /// <summary>
    /// Параметр COM-порт
    /// </summary>
    internal const string COM_PORT = "com_port";
    /// <summary>
    /// Параметр Скорость обмена
    /// </summary>
    internal const string BAUD_RATE = "baudrate";
    /// <summary>
    /// Параметр Аддрес подключенного устройства
    /// </summary>
    internal const string ADDRESS = @"child_address";
    /// <summary>
    /// Код товара
    /// </summary>
    internal const string PROD_CODE = @"prod_code";
    /// <summary>
    /// Серийный номер
    /// </summary>
    internal const string SERIAL = @"serial";
    /// <summary>
    /// Тип товара
    /// </summary>
    internal const string TYPE = @"prod_type";
    /// <summary>
    /// Название товара
    /// </summary>
    internal const string TYPE_NAME = @"prod_type_name";
    /// <summary>
    /// Период опроса в мс
    /// </summary>
    internal const string PULSE_PERIOD = @"pulse_period";
    /// <summary>
    /// Версия платы
    /// </summary>
    internal const string H_VERSION = @"h_version";
    /// <summary>
    /// Параметр чувствительности
    /// </summary>
    internal const string SENSIVITY = @"sensivity";
    /// <summary>
    /// Параметр литера
    /// </summary>
    internal const string LETTER = @"letter";
    /// <summary>
    /// Параметр яркость
    /// </summary>
    internal const string BRIGHTNESS = @"brightness";
    /// <summary>
    /// Параметр Версия ПО
    /// </summary>
    internal const string SW_VER = @"sw_ver";
    /// <summary>
    /// Параметр Датчик устройства
    /// </summary>
    internal const string ANTIMASK = @"antimask";
    /// <summary>
    /// Параметр Режим управления
    /// </summary>
    internal const string CTRL_MODE = @"ctrl_mode";
    /// <summary>
    /// Аддрес линии
    /// </summary>
    internal const string LINE_ADDRESS = "line_address";
}
