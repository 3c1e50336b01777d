/*
 * Builds an IUnit for a LedDevice. The uid comes from the parent's uid and the FORTEZA_LED code,
 * the device fields go into a settings dictionary, and the factory creates the unit with
 * FORTEZA_SYSTEM as owner and the product type name as its display name.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using AutoMapper;
using dralaria.driver.forteza.module.api.devices;
using dralaria.driver.forteza.module.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.service.interfaces;
using static dralaria.driver.forteza.module.consts.Objects;
using static dralaria.driver.forteza.module.consts.PARAMS;

namespace dralaria.driver.forteza.module.mapper;

public class LedDeviceConverter : ITypeConverter<LedDevice, IUnit>
{
    private readonly IUidGenerator<IUnit> _uidGenerator;
    private readonly IFactory _unitFactory;

    public LedDeviceConverter(IUidGenerator<IUnit> uidGenerator, IFactory unitFactory)
    {
        _uidGenerator = uidGenerator;
        _unitFactory = unitFactory;
    }

    public IUnit Convert(LedDevice source, IUnit destination, ResolutionContext context)
    {
        // The parent is required because the uid is derived from it; a missing parent throws
        // ArgumentNullException, while destination and context are ignored.
        if (source.Parent == null)
            throw new ArgumentNullException(nameof(source.Parent));
        var uid = _uidGenerator.CreateId(source.Parent.Uid, FORTEZA_LED, source.Parent);
        IDictionary<string, object> attributes = new ConcurrentDictionary<string, object>();
        attributes.Add(PARAMS.ADDRESS, source.Address);
        attributes.Add(PARAMS.PROD_CODE, source.ProductCode);
        attributes.Add(PARAMS.SERIAL, source.Serial ?? string.Empty);
        attributes.Add(PARAMS.TYPE, source.ProductType);
        attributes.Add(PARAMS.TYPE_NAME, source.ProductTypeName ?? string.Empty);
        // Brightness is stored as the device reports it, alongside address, product code and type;
        // serial and type name fall back to empty strings when null.
        attributes.Add(PARAMS.BRIGHTNESS, source.Brightness);
        var unit = _unitFactory.CreateUnit(FORTEZA_SYSTEM, uid, source.ProductTypeName ?? string.Empty, FORTEZA_LED, _unitFactory.CreateSettings(attributes));
        return unit;
    }
}
