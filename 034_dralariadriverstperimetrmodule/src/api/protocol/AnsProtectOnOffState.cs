namespace dralaria.driver.st_perimetr.module.api.protocol;

/// <summary>
/// Reply to the protect on/off command; values follow the wire order 0–2.
/// </summary>
internal enum AnsProtectOnOffState : byte
{
    PROTECT_OFF, //0 – ПУИ выключен
    PROTECT_ON, //1 – ПУИ включен
    NO_LOOP //2 – Защищаемый шлейф не обнаружен
}
