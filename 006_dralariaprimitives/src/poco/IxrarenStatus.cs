using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using System;
using System.Collections.Concurrent;

namespace dralaria.primitives.poco
{
    /// <summary>
    /// Класс, реализующий интерфейс статуса элемента.
    /// </summary>
    /// <param name="ModelUID">UID модели</param>
    /// <param name="Uid">UID элемента</param>
    /// <param name="InternalType">Internal Type элемента</param>
    /// <param name="DisplayName">Отображаемое имя элемента</param>
    /// <param name="IsActive">Состояние: активен ли</param>
    internal record IxrarenStatus(Guid ModelUID, string Uid, string InternalType, string DisplayName, bool? IsActive) : IUnitStatus
    {

    }
}
