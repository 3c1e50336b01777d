using dralaria.driver.integral.module.api;
using dralaria.driver.integral.module.consts;
using dralaria.driver.integral.module.services;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using AutoMapper;
using Microsoft.Extensions.Options;

namespace dralaria.driver.integral.module.map;

/// <summary>
/// The controller's device list as its root with a child for each device whose class the section's
/// ClassDevices names; a child's settings are its address, model, serial, activity and class.
/// </summary>
public class SsoiConfigConverter(IOptions<IntegralOptions> options) : ITypeConverter<SsoiTree, IUnit>
{
    public IUnit Convert(SsoiTree source, IUnit destination, ResolutionContext context)
    {
        var root = new IxrarenUnit(source.Uid, source.DeviceType, source.DeviceType, UnitType.Root, new Dictionary<string, object>(source.Settings));

        foreach (var child in source.Childs)
        {
            var internalType = options.Value.ClassDevices.FirstOrDefault(x => x.Value == child.DeviceClass).Key;
            if (internalType == null)
                continue;

            root.AddChild(new IxrarenUnit(child.Address, internalType, $"{child.Model} {child.Serial}".Trim(), UnitType.DEVICE, new Dictionary<string, object>
            {
                [PARAMS.Address] = child.Address,
                [PARAMS.Model] = child.Model,
                [PARAMS.Serial] = child.Serial,
                [PARAMS.Active] = child.Active,
                [PARAMS.DeviceClass] = child.DeviceClass
            }));
        }

        return root;
    }
}
