/*
 * Builds an IxrarenStatus for a unit from a fresh Guid, the unit's Uid, InternalType and Name, and
 * the nullable active flag as given.
 */
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using System;

namespace dralaria.primitives.@extension
{
    public static class StatusExtension
    {
        public static IUnitStatus CreateStatus(this IUnit unit, bool? isActive)
        {
            return new IxrarenStatus(Guid.NewGuid(), unit.Uid, unit.InternalType, unit.Name, isActive);
        }
    }
}
