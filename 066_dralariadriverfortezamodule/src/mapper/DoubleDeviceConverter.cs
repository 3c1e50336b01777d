/*
 * Converts a DoubleDevice into an IUnit for AutoMapper. It derives a uid from the parent's uid and
 * the FORTEZA_DOUBLE code, packs the device fields into a settings dictionary, and asks the unit
 * factory to build the unit under the FORTEZA_SYSTEM owner.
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

public class DoubleDeviceConverter : ITypeConverter<DoubleDevice, IUnit>
{
    private readonly IUidGenerator<IUnit> _uidGenerator;
    private readonly IFactory _unitFactory;

    public DoubleDeviceConverter(IUidGenerator<IUnit> uidGenerator, IFactory unitFactory)
    {
        _uidGenerator = uidGenerator;
        _unitFactory = unitFactory;
    }

    public IUnit Convert(DoubleDevice source, IUnit destination, ResolutionContext context)
    {
        // A device without a parent has no uid to derive from, so conversion stops here with
        // ArgumentNullException; destination and context are never used.
        if (source.Parent == null)
            throw new ArgumentNullException(nameof(source.Parent));
        var uid = _uidGenerator.CreateId(source.Parent.Uid, FORTEZA_DOUBLE, source.Parent);
        // Add through the IDictionary interface throws on a duplicate key, so each PARAMS key may
        // appear only once.
        IDictionary<string, object> attributes = new ConcurrentDictionary<string, object>();
        attributes.Add(PARAMS.ADDRESS, source.Address);
        attributes.Add(PARAMS.PROD_CODE, source.ProductCode);
        // A null serial becomes an empty string, and a null product type name gives both the
        // attribute and the unit name an empty string.
        attributes.Add(PARAMS.SERIAL, source.Serial ?? string.Empty);
        attributes.Add(PARAMS.TYPE, source.ProductType);
        attributes.Add(PARAMS.TYPE_NAME, source.ProductTypeName ?? string.Empty);
        attributes.Add(PARAMS.LETTER, source.Letter);
        var unit = _unitFactory.CreateUnit(FORTEZA_SYSTEM, uid, source.ProductTypeName ?? string.Empty, FORTEZA_DOUBLE, _unitFactory.CreateSettings(attributes));
        return unit;
    }
}
