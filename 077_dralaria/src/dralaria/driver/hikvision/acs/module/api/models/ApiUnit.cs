using System.Collections.Generic;

namespace dralaria.driver.hikvision.acs.module.api.models
{
    /// <summary>
    /// Элемент описания API устройства.
    /// </summary>
    /// <param name="Name">Имя элемента.</param>
    /// <param name="Type">Тип элемента.</param>
    /// <param name="Properties">Свойства элемента.</param>
    /// <param name="Children">Дочерние элементы.</param>
    internal readonly record struct ApiUnit(
        string Name,
        string Type,
        IReadOnlyDictionary<string, object> Properties,
        IReadOnlyCollection<ApiUnit> Children);
}
