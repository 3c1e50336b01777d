/*
 * Turns a LianaDevice into a Liana unit with four zone children. The main unit gets its uid from
 * the parent and carries the device fields as settings. Each zone then gets its own uid derived
 * from the main unit's uid, a localized name, and a settings dictionary holding only its line
 * address. The zones are attached with AddChild before the unit is returned, so callers receive
 * the full five-node subtree.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using AutoMapper;
using dralaria.driver.forteza.module.api.devices.liana;
using dralaria.driver.forteza.module.consts;
using dralaria.driver.forteza.module.services;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using static dralaria.driver.forteza.module.consts.Objects;
using static dralaria.driver.forteza.module.consts.PARAMS;

namespace dralaria.driver.forteza.module.mapper;

public class LianaDeviceConverter : ITypeConverter<LianaDevice, IUnit>
{
    private readonly IUidGenerator<IUnit> _uidGenerator;
    private readonly IFactory _unitFactory;
    /// <summary>
    /// Supplies the zone display names; the keys liana_zone_1 to liana_zone_4 are looked up in the
    /// FortezaDriver resources.
    /// </summary>
    private readonly IStringLocalizer<FortezaDriver> _stringLocalizer;

    public LianaDeviceConverter(IUidGenerator<IUnit> uidGenerator, IFactory unitFactory, IStringLocalizer<FortezaDriver> stringLocalizer)
    {
        _uidGenerator = uidGenerator;
        _unitFactory = unitFactory;
        _stringLocalizer = stringLocalizer;
    }

    public IUnit Convert(LianaDevice source, IUnit destination, ResolutionContext context)
    {
        // The parent uid seeds the main unit's uid, so a missing parent throws
        // ArgumentNullException before anything is built.
        if (source.Parent == null)
            throw new ArgumentNullException(nameof(source.Parent));
        IDictionary<string, object> attributes = new ConcurrentDictionary<string, object>();
        attributes.Add(PARAMS.ADDRESS, source.Address);
        attributes.Add(PARAMS.PROD_CODE, source.ProductCode);
        // Serial, product type name and hardware version are stored as they are, without an
        // empty-string substitute.
        attributes.Add(PARAMS.SERIAL, source.Serial);
        attributes.Add(PARAMS.TYPE, source.ProductType);
        attributes.Add(PARAMS.TYPE_NAME, source.ProductTypeName);
        attributes.Add(PARAMS.H_VERSION, source.HVersion);
        attributes.Add(PARAMS.PULSE_PERIOD, source.PulsePeriod);
        attributes.Add(PARAMS.SENSIVITY, source.Sensivity);
        IUnit unit;
        var uid = _uidGenerator.CreateId(source.Parent.Uid, FORTEZA_LIANA, source.Parent);
        // The main unit must exist before the zones, because each zone uid is derived from
        // unit.Uid and from the unit itself.
        unit = _unitFactory.CreateUnit(FORTEZA_SYSTEM, uid, source.ProductTypeName, FORTEZA_LIANA, _unitFactory.CreateSettings(attributes));
        var zone1Uid = _uidGenerator.CreateId(unit.Uid, FORTEZA_LIANA_ZONE_1, unit);
        IDictionary<string, object> zone1Attributes = new ConcurrentDictionary<string, object>();
        zone1Attributes.Add(LINE_ADDRESS, 1);
        // The localized value converts implicitly to string for the name. For example, zone 1 gets
        // a uid from unit.Uid and AX_FORTEZA_LIANA_ZONE_1, line_address 1, and the name found
        // under liana_zone_1.
        unit.AddChild(_unitFactory.CreateUnit(FORTEZA_SYSTEM, zone1Uid, _stringLocalizer["liana_zone_1"], FORTEZA_LIANA_ZONE_1, _unitFactory.CreateSettings(zone1Attributes)));
        var zone2Uid = _uidGenerator.CreateId(unit.Uid, FORTEZA_LIANA_ZONE_2, unit);
        IDictionary<string, object> zone2Attributes = new ConcurrentDictionary<string, object>();
        zone2Attributes.Add(LINE_ADDRESS, 2);
        unit.AddChild(_unitFactory.CreateUnit(FORTEZA_SYSTEM, zone2Uid, _stringLocalizer["liana_zone_2"], FORTEZA_LIANA_ZONE_2, _unitFactory.CreateSettings(zone2Attributes)));
        var zone3Uid = _uidGenerator.CreateId(unit.Uid, FORTEZA_LIANA_ZONE_3, unit);
        IDictionary<string, object> zone3Attributes = new ConcurrentDictionary<string, object>();
        zone3Attributes.Add(LINE_ADDRESS, 3);
        unit.AddChild(_unitFactory.CreateUnit(FORTEZA_SYSTEM, zone3Uid, _stringLocalizer["liana_zone_3"], FORTEZA_LIANA_ZONE_3, _unitFactory.CreateSettings(zone3Attributes)));
        var zone4Uid = _uidGenerator.CreateId(unit.Uid, FORTEZA_LIANA_ZONE_4, unit);
        IDictionary<string, object> zone4Attributes = new ConcurrentDictionary<string, object>();
        zone4Attributes.Add(LINE_ADDRESS, 4);
        unit.AddChild(_unitFactory.CreateUnit(FORTEZA_SYSTEM, zone4Uid, _stringLocalizer["liana_zone_4"], FORTEZA_LIANA_ZONE_4, _unitFactory.CreateSettings(zone4Attributes)));
        return unit;
    }
}
