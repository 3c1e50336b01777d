namespace dralaria.driver.elsys.module.api.api_models;

/// <summary>
/// Параметры аппаратного устройства. Объект используется для получения параметров состояния аппаратного устройства
/// </summary>
/// <param name="ValueName">Название параметра</param>
/// <param name="Value">Значение параметра</param>
internal record struct HWValue(string ValueName, int Value);
