/*
 * Creates an IUnit for a SingleDevice. It derives a uid from the parent's uid and the
 * FORTEZA_SINGLE code, collects identification, control mode and antimask into settings, and has
 * the factory build the unit under the FORTEZA_SYSTEM owner.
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

namespace dralaria.driver.forteza.module.mapper;

public class SingleDeviceConverter : ITypeConverter<SingleDevice, IUnit>
{
    private readonly IUidGenerator<IUnit> _uidGenerator;
    private readonly IFactory _unitFactory;

    public SingleDeviceConverter(IUidGenerator<IUnit> uidGenerator, IFactory unitFactory)
    {
        _uidGenerator = uidGenerator;
        _unitFactory = unitFactory;
    }

    public IUnit Convert(SingleDevice source, IUnit destination, ResolutionContext context)
    {
        // The uid depends on the parent, so a device without one fails with ArgumentNullException;
        // destination and context are unused.
        if (source.Parent == null)
            throw new ArgumentNullException(nameof(source.Parent));
        var uid = _uidGenerator.CreateId(source.Parent.Uid, FORTEZA_SINGLE, source.Parent);
        // IDictionary.Add on this dictionary throws if a key repeats, so each PARAMS key is added
        // only once.
        IDictionary<string, object> attributes = new ConcurrentDictionary<string, object>();
        attributes.Add(PARAMS.ADDRESS, source.Address);
        attributes.Add(PARAMS.PROD_CODE, source.ProductCode);
        attributes.Add(PARAMS.SERIAL, source.Serial ?? string.Empty);
        attributes.Add(PARAMS.TYPE, source.ProductType);
        attributes.Add(PARAMS.TYPE_NAME, source.ProductTypeName ?? string.Empty);
        attributes.Add(PARAMS.CTRL_MODE, source.ControlMode);
        // A null serial, type name or antimask is stored as an empty string; control mode is
        // copied unchanged.
        attributes.Add(PARAMS.ANTIMASK, source.Antimask ?? string.Empty);
        var unit = _unitFactory.CreateUnit(FORTEZA_SYSTEM, uid, source.ProductTypeName ?? string.Empty, FORTEZA_SINGLE, _unitFactory.CreateSettings(attributes));
        return unit;
    }
}
