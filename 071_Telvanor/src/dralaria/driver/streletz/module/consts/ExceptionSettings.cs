namespace dralaria.driver.streletz.module.consts;

/// <summary>
/// Представляет настройки, указывающие на различные состояния исключений, отслеживаемых драйвером.
/// </summary>
/// <remarks>Это перечисление определяет состояния исключений:
/// None - означает отсутствие ожидающих исключений, Begin - указывает на начало обработки исключения,
/// Middle - показывает середину обработки исключения, End - указывает на конец обработки исключения.
/// Состояния отслеживаются внутренними флагами драйвера.</remarks>
public enum ExceptionSettings
{
    /// <summary>
    /// No explicit numbers are given, so None is 0, Begin 1, Middle 2 and End 3. Reordering the
    /// members changes these values.
    /// </summary>
    None,   // Ничего не ожидается
    Begin,  // Начало обработки исключения драйвером
    Middle, // Середина обработки исключения драйвером
    End     // Конец обработки исключения драйвером
}
