using System.Xml.Serialization;

namespace dralaria.driver.punktir_a.module.models;

/// <summary>
/// Конфигурация опроса Punktir
/// </summary>
[XmlRoot(ElementName = "PunktirConfiguration")]
public class PunktirConfiguration
{
    /// <summary>
    /// Версия конфигурации
    /// </summary>
    [XmlAttribute(AttributeName = "version")]
    public string Version { get; set; }
    
    /// <summary>
    /// Довнешний индекс устройства
    /// </summary>
    [XmlAttribute(AttributeName = "UNIINDEX")]
    public int UniIndex { get; set; }

    /// <summary>
    /// Ключ текущей конфигурации
    /// </summary>
    [XmlAttribute(AttributeName = "ConfigGUID")]
    public string ConfigGuid { get; set; }
    
    /// <summary>
    /// Сегменты безопасности, управляемые punktir_a
    /// </summary>
    [XmlElement(ElementName = "SecuritySegment")]
    public List<SecuritySegment> SecuritySegments { get; set; }
}

/// <summary>
/// Сегмент безопасности
/// </summary>
[XmlRoot(ElementName = "SecuritySegment")]
public class SecuritySegment : CommonData
{
    /// <summary>
    /// Контроллеры, подключенные к сегменту
    /// </summary>
    [XmlElement(ElementName = "Controllers")]
    public Controllers Controllers { get; set; } = new Controllers();

    /// <summary>
    /// Датчики, подключенные к сегменту
    /// </summary>
    [XmlElement(ElementName = "Sensors")]
    public Sensors Sensors { get; set; } = new Sensors();

    /// <summary>
    /// IO модули, подключенные к сегменту
    /// </summary>
    [XmlElement(ElementName = "IOModules")]
    public IOModules IOModules { get; set; } = new IOModules();

    /// <summary>
    /// Сетевые модули, подключенные к сегменту
    /// </summary>
    [XmlElement(ElementName = "SCPModules")]
    public SCPModules SCPModules { get; set; } = new SCPModules();
    
    /// <summary>
    /// Реле модули, подключенные к сегменту
    /// </summary>
    [XmlElement(ElementName = "RelayModules")]
    public RelayModules RelayModules { get; set; } = new RelayModules();
}

/// <summary>
/// Wrapper for the segment's controller list; each Controller element inside becomes one entry, so
/// a missing wrapper or no children leaves Devices null.
/// </summary>
[XmlRoot(ElementName="Controllers")]
public class Controllers : CommonData, ILoopDevice<Controller>
{
    /// <summary>
    /// XmlElement on a list maps repeated Controller children directly, without an extra nesting
    /// element.
    /// </summary>
    [XmlElement(ElementName="Controller")]
    public List<Controller> Devices { get; set; }
}

/// <summary>
/// Wrapper for the segment's sensors; with no Sensor children Devices stays null rather than empty.
/// </summary>
[XmlRoot(ElementName="Sensors")]
public class Sensors : CommonData, ILoopDevice<Sensor>
{
    /// <summary>
    /// Each repeated Sensor child element becomes one list entry.
    /// </summary>
    [XmlElement(ElementName="Sensor")]
    public List<Sensor> Devices { get; set; }
}

/// <summary>
/// Wrapper for the segment's IO modules; Devices is null when no IOModule children are present.
/// </summary>
[XmlRoot(ElementName="IOModules")]
public class IOModules : CommonData, ILoopDevice<IOModule>
{
    /// <summary>
    /// Each repeated IOModule child element becomes one list entry.
    /// </summary>
    [XmlElement(ElementName="IOModule")]
    public List<IOModule> Devices { get; set; }
}

/// <summary>
/// Wrapper for the segment's network modules; Devices is null when no SCPModule children are
/// present.
/// </summary>
[XmlRoot(ElementName="SCPModules")]
public class SCPModules : CommonData, ILoopDevice<SCPModule>
{
    /// <summary>
    /// Each repeated SCPModule child element becomes one list entry.
    /// </summary>
    [XmlElement(ElementName="SCPModule")]
    public List<SCPModule> Devices { get; set; }
}

/// <summary>
/// Wrapper for the segment's relay modules; Devices is null when no RelayModule children are
/// present.
/// </summary>
[XmlRoot(ElementName="RelayModules")]
public class RelayModules : CommonData, ILoopDevice<RelayModule>
{
    /// <summary>
    /// Each repeated RelayModule child element becomes one list entry.
    /// </summary>
    [XmlElement(ElementName="RelayModule")]
    public List<RelayModule> Devices { get; set; }
}

/// <summary>
/// Контроллер
/// </summary>
[XmlRoot(ElementName = "Controller")]
public class Controller : CommonData, IInputOutputUnit
{
    /// <summary>
    /// Номер линии
    /// </summary>
    [XmlAttribute(AttributeName = "LineAddr")]
    public int LineAddr { get; set; }

    /// <summary>
    /// IP адрес
    /// </summary>
    [XmlAttribute(AttributeName = "IPAddr")]
    public string IPAddr { get; set; }

    /// <summary>
    /// Серийный номер
    /// </summary>
    [XmlAttribute(AttributeName = "SerialNo")]
    public int SerialNo { get; set; }

    /// <summary>
    /// Read from the Master attribute; XmlSerializer accepts only "true", "false", "1" or "0" and
    /// throws on other text, and leaves false when the attribute is absent.
    /// </summary>
    [XmlAttribute(AttributeName = "Master")] public bool Master { get; set; }
    
    /// <summary>
    /// Дискретные входы
    /// </summary>
    [XmlElement(ElementName = "Input")] 
    public List<Input> Inputs { get; set; }

    /// <summary>
    /// Дискретные выходы
    /// </summary>
    [XmlElement(ElementName = "Output")]
    public List<Output> Outputs { get; set; }
}

/// <summary>
/// Дискретный вход
/// </summary>
[XmlRoot(ElementName = "Input")]
public class Input : CommonData
{
    /// <summary>
    /// Defaults to an empty string, so an input without a LoopType attribute never has a null loop
    /// type.
    /// </summary>
    [XmlAttribute (AttributeName = "LoopType")]
    public string LoopType { get; set; } = "";
}

/// <summary>
/// Дискретный выход
/// </summary>
[XmlRoot(ElementName = "Output")]
public class Output : CommonData
{
}

/// <summary>
/// Датчик
/// </summary>
[XmlRoot(ElementName="Sensor")]
public class Sensor : CommonData
{
    /// <summary>
    /// Серийный номер
    /// </summary>
    [XmlAttribute(AttributeName="SerialNo")]
    public int SerialNo { get; set; }
}

/// <summary>
/// IO модуль
/// </summary>
[XmlRoot(ElementName="IOModule")]
public class IOModule : CommonData, IInputOutputUnit
{
    /// <summary>
    /// Серийный номер
    /// </summary>
    [XmlAttribute(AttributeName = "SerialNo")]
    public int SerialNo { get; set; }

    /// <summary>
    /// Нумерация: внутренняя нумерация на segment - 1
    /// </summary>
    [XmlElement(ElementName = "Input")]
    public List<Input> Inputs { get; set; }

    /// <summary>
    /// Дискретные выходы
    /// </summary>
    [XmlElement(ElementName = "Output")]
    public List<Output> Outputs { get; set; }
}

/// <summary>
/// SCP модуль
/// </summary>
[XmlRoot(ElementName="SCPModule")]
public class SCPModule : CommonData
{
    /// <summary>
    /// An absent SerialNo attribute leaves zero, so zero cannot tell a missing serial from a real
    /// one.
    /// </summary>
    [XmlAttribute(AttributeName = "SerialNo")]
    public int SerialNo { get; set; }
}

/// <summary>
/// Has no XmlRoot of its own; inside a segment the element name comes from the RelayModule element
/// mapping in RelayModules.
/// </summary>
public class RelayModule : CommonData, IInputOutputUnit
{

    /// <summary>
    /// Zero when the attribute is absent.
    /// </summary>
    [XmlAttribute(AttributeName = "SerialNo")]
    public int SerialNo { get; set; }

    /// <summary>
    /// Number of the line the relay module is attached to, as with controllers.
    /// </summary>
    [XmlAttribute(AttributeName = "LineAddr")]
    public int LineAddr { get; set; }

    /// <summary>
    /// Kept as text, so the address format is not checked while reading the configuration.
    /// </summary>
    [XmlAttribute(AttributeName = "IPAddr")]
    public string IPAddr { get; set; }
    
    /// <summary>
    /// Number of relays declared for the module; zero when the attribute is absent.
    /// </summary>
    [XmlAttribute(AttributeName = "RelayCount")]
    public int RelayCount { get; set; }

    /// <summary>
    /// Нумерация: внутренняя нумерация на segment - 1
    /// </summary>
    [XmlElement(ElementName = "Input")]
    public List<Input> Inputs { get; set; }

    /// <summary>
    /// Дискретные выходы
    /// </summary>
    [XmlElement(ElementName = "Output")]
    public List<Output> Outputs { get; set; }
}

/// <summary>
/// Общие данные для всех девайсов
/// </summary>
public abstract class CommonData
{
    /// <summary>
    /// Тип элемента: 2 - Controller, 3 - Sensor, 4 - SCPModule, 5 - IOModule, 6 - RelayModule, 7 - Input, 8 - Output
    /// </summary>
    [XmlAttribute(AttributeName = "ItemType")]
    public int ItemType { get; set; }

    /// <summary>
    /// Порядок следования элемента в списке элементов
    /// </summary>
    [XmlAttribute(AttributeName = "ItemKey")]
    public int ItemKey { get; set; }

    /// <summary>
    /// Тип родительского элемента может быть следующим: 1 - SecuritySegment, 7 - Input, 8 - Output
    /// </summary>
    [XmlAttribute(AttributeName = "ParentItemKey")]
    public int ParentItemKey { get; set; }

    /// <summary>
    /// Имя
    /// </summary>
    [XmlAttribute(AttributeName = "Name")]
    public string Name { get; set; }

    /// <summary>
    /// Уникальный адрес устройства
    /// </summary>
    [XmlAttribute(AttributeName = "Addr")]
    public long Addr { get; set; }
}
