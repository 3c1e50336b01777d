/*
 * Declares helpers over a FusionRoot: finding a device by object type and predicate, finding the
 * FusionRoot above a device, and mapping an IUnit root onto a FusionRoot with a bool result.
 */
using dralaria.driver.dea_security_fusion.module.impl.Entities;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.dea_security_fusion.module.impl.Helpers.Interfaces
{
    using MediatR;
    using System;
    using dralaria.driver.dea_security_fusion.module.impl;
    using dralaria.driver.dea_security_fusion.module.impl.Services;

    public interface IFusionRootHelper
    {
        DeviceBase FindObject(FusionRoot root, string objectType, Func<DeviceBase, bool> predicate);
        FusionRoot FindParentFusionRoot(DeviceBase device);
        bool MapRootNodeToFusionRoot(FusionRoot fusionRoot, IUnit root);
    }
}
