namespace dralaria.driver.snmp.module.consts;

// Перечисление VariableAccess описывает возможные типы доступа к SNMP-переменным, которые используются для определения прав доступа к данным в SNMP-сети.
public enum VariableAccess {
    /// <summary>
    /// Zero is the default, used when the access type was never set.
    /// </summary>
    Unknown      = 0,
    NotAccessible = 1,  // Доступ к переменной запрещен
    Read          = 2,  // Доступ к переменной только для чтения
    ReadWrite     = 3,  // Доступ к переменной на чтение/запись
}
