/*
 * Maps a discovered BACnet device into a unit tree for AutoMapper. The device becomes one unit,
 * and each of its properties becomes a child unit. Uids come from the injected generator, built
 * from the parent's uid. Units and their settings are built by the injected factory, so the
 * mapping keeps no state between calls.
 */
using System.Collections.Concurrent;
using AutoMapper;

using dralaria.driver.bacnet.module.devices;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.service.interfaces;
using dralaria.driver.bacnet.module.consts;

namespace dralaria.driver.axis.module.map;

public class BACnetClientConverter(IUidGenerator<IUnit> uidGenerator, IFactory unitFactory) : ITypeConverter<BACnetPropDevice, IUnit>
{
    private readonly IUidGenerator<IUnit> _uidGenerator = uidGenerator;
    private readonly IFactory _unitFactory = unitFactory;

    public IUnit Convert(BACnetPropDevice source, IUnit destination, ResolutionContext context)
    {
        // The destination is only passed to the uid generator; the returned unit is built new by
        // the factory rather than filled in.
        var uid = _uidGenerator.CreateId(source.ParentUid, "AX_BACNET_DEVICE", destination);
        IDictionary<string, object> settings = new ConcurrentDictionary<string, object>();
        settings.Add(PARAMS.BACnetDevID, source.DeviceID);
        settings.Add(PARAMS.BACnetDevName, source.BacnetDeviceName);

        // The display name falls back to the BACnet address text when the device name is null or
        // empty.
        var unit = _unitFactory.CreateUnit("AX_BACNET_SYSTEM", uid, string.IsNullOrEmpty(source.BacnetDeviceName) ? source.BacnetAddress.ToString() : source.BacnetDeviceName, "AX_BACNET_DEVICE", _unitFactory.CreateSettings(settings));

        foreach (var property in source.Properties)
        {
            var child = CreateProperty(unit, property);
            unit.AddChild(child);
        }

        return unit;
    }

    public IUnit CreateProperty(IUnit deviceUnit, BACnetPropDeviceProperty property)
    {
        // Property uids derive from the device unit's uid, so the device unit must exist before
        // its properties are created.
        var uid = _uidGenerator.CreateId(deviceUnit.Uid, "AX_BACNET_PROPERTY", deviceUnit);
        IDictionary<string, object> settings = new ConcurrentDictionary<string, object>();
        settings.Add(PARAMS.BACnetPropertyId, property.PropertyID);
        settings.Add(PARAMS.BACnetPropertyName, property.PropertyName);
        settings.Add(PARAMS.BACnetPropertyType, (int)property.PropertyType);
        settings.Add(PARAMS.BACnetPropertyApplicationTag, (int)property.PropertyBacnetApplicationTag);
        settings.Add(PARAMS.BACnetPropertyIds, (int)property.BacnetPropertyId);
        settings.Add(PARAMS.BACnetPropertyUniqID, property.PropertyUniqID);


        var unit = _unitFactory.CreateUnit("AX_BACNET_SYSTEM", uid, property.PropertyName, "AX_BACNET_PROPERTY", _unitFactory.CreateSettings(settings));

        return unit;
    }
}
