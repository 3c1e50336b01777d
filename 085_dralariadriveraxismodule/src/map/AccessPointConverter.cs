/*
 * Maps a single access point response to a standalone access point unit, with no parent Uid and no
 * id point children.
 */
using System;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using AutoMapper;
using dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessPointListData;

namespace dralaria.driver.axis.module.map
{
    public class AccessPointConverter: ITypeConverter<AccessPoint, IUnit>
    {
        private readonly IUidGenerator<IUnit> _uidGenerator;
        private readonly IFactory _unitFactory;

        public AccessPointConverter(IUidGenerator<IUnit> uidGenerator, IFactory unitFactory)
        {
            _uidGenerator = uidGenerator;
            _unitFactory = unitFactory;
        }

        public IUnit Convert(AccessPoint source, IUnit destination, ResolutionContext context)
        {
           
            // No parent Uid is given here, and the AutoMapper destination is passed as the third
            // argument in place of a parent unit.
            var id=_uidGenerator.CreateId("", "AX_AXIS_ACCESS_POINT", destination);

            // direction is always set to "in" here instead of being read from the access point's
            // attributes. The other settings keys match the nested path in the controller
            // converter.
            var dralaria_stg = _unitFactory.CreateSettings<object>(new System.Collections.Concurrent.ConcurrentDictionary<string, object>(){
                ["token"] = source.Token,
                ["axis_name"] = source.Name,
                ["entitytype"] = source.EntityType,
                ["entity"] = source.Entity,
                ["enabled"] = source.Enabled,
                ["direction"] = "in",
                ["doordeviceuuid"] = source.DoorDeviceUUID
            });
            var accessPointUnit = _unitFactory.CreateUnit(
                serviceOwner: "AXIS_SYSTEM",
               uid: id,
                name: source.Name,
                type: "AX_AXIS_ACCESS_POINT",
                @params: dralaria_stg);

            return accessPointUnit;
        }
    }
}
