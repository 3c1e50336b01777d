namespace dralaria.driver.hikvision.acs.module.api.models
{
    /// <summary>
    /// Информация о контроллере Hikvision
    /// </summary>
    internal readonly record struct ControllerInfo(string Name, string SdkVersion);
}
