/*
 * Maps a SensorDevice to an IUnit under the FORTEZA_SYSTEM owner. It stores the device's
 * identification, hardware version, pulse period and sensitivity as settings, and derives the
 * unit's uid from the parent's uid and the FORTEZA_SENSOR code.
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

public class SensorDeviceConverter : ITypeConverter<SensorDevice, IUnit>
{
    private readonly IUidGenerator<IUnit> _uidGenerator;
    private readonly IFactory _unitFactory;

    public SensorDeviceConverter(IUidGenerator<IUnit> uidGenerator, IFactory unitFactory)
    {
        _uidGenerator = uidGenerator;
        _unitFactory = unitFactory;
    }

    public IUnit Convert(SensorDevice source, IUnit destination, ResolutionContext context)
    {
        // Without a parent no uid can be derived, so the method throws ArgumentNullException;
        // destination and context are not read.
        if (source.Parent == null)
            throw new ArgumentNullException(nameof(source.Parent));
        IDictionary<string, object> attributes = new ConcurrentDictionary<string, object>();
        attributes.Add(PARAMS.ADDRESS, source.Address);
        attributes.Add(PARAMS.PROD_CODE, source.ProductCode);
        // A null serial, type name or hardware version is stored as an empty string, so these
        // three settings always hold a string.
        attributes.Add(PARAMS.SERIAL, source.Serial ?? string.Empty);
        attributes.Add(PARAMS.TYPE, source.ProductType);
        attributes.Add(PARAMS.TYPE_NAME, source.ProductTypeName ?? string.Empty);
        attributes.Add(PARAMS.H_VERSION, source.HVersion ?? string.Empty);
        // Pulse period and sensitivity are copied unchanged, with no range check in this
        // converter.
        attributes.Add(PARAMS.PULSE_PERIOD, source.PulsePeriod);
        attributes.Add(PARAMS.SENSIVITY, source.Sensivity);
        IUnit unit;
        var uid = _uidGenerator.CreateId(source.Parent.Uid, FORTEZA_SENSOR, source.Parent);
        unit = _unitFactory.CreateUnit(FORTEZA_SYSTEM, uid, source.ProductTypeName, FORTEZA_SENSOR, _unitFactory.CreateSettings(attributes));
        return unit;
    }
}
