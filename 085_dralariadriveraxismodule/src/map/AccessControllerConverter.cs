/*
 * Turns an Axis access controller response into a tree of units: the controller at the root, its
 * doors below it, each door's access points below the door, and each access point's id points at
 * the leaves. Convert builds the controller unit, then calls CreateDoor for each door. It attaches
 * to that door the access points whose Entity equals the door's token, using CreateAccessPoint,
 * which in turn attaches id points through CreateIdPoint. Every unit gets an id from the
 * generator, seeded with its parent's Uid and a type string, and a settings bag with the Axis
 * token and name plus fields specific to its type.
 */
using System;
using System.Linq;

using AutoMapper;
using dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessControllerServiceData;
using dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessPointListData;
using dralaria.driver.axis.module.api.requests.DoorControlService.GetDoorListData;
using dralaria.driver.axis.module.api.requests.IdpointService.GetIdpointListData;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
namespace dralaria.driver.axis.module.map
{
    public class AccessControllerConverter : ITypeConverter<AccessController, IUnit>
    {
        /// <summary>
        /// Produces unit ids from a parent Uid, a type string and the parent unit.
        /// </summary>
        private readonly IUidGenerator<IUnit> _uidGenerator;
        private readonly IFactory _unitFactory;

        public AccessControllerConverter(IUidGenerator<IUnit> uidGenerator, IFactory unitFactory)
        {
            _uidGenerator = uidGenerator;
            _unitFactory = unitFactory;
        }

        /// <summary>
        /// The destination argument is ignored, so a new unit tree is returned on every call. The
        /// parent must be set because the controller id is derived from it.
        /// </summary>
        public IUnit Convert(AccessController source, IUnit destination, ResolutionContext context)
        {
            if (source.Parent == null)
                throw new ArgumentNullException("source.Parent");

            var id=_uidGenerator.CreateId(source.Parent.Uid, "AX_AXIS_CONTROLLER", source.Parent);

            var dralaria_stg= _unitFactory.CreateSettings<object>(new System.Collections.Concurrent.ConcurrentDictionary<string, object>(){
                ["token"] = source.Token,
                ["axis_name"] = source.Name,
            });
            var controllerUnit = _unitFactory.CreateUnit(
                serviceOwner: "AXIS_SYSTEM",
                uid: id,
                name: source.Name,
                type: "AX_AXIS_CONTROLLER",
                @params: dralaria_stg);

            foreach (var door in source.Doors)
            {
                var doorUnit = CreateDoor(controllerUnit, door);
                // Access points are linked to doors only when their Entity equals the door token.
                // An access point whose Entity matches no door is left out of the tree. One that
                // matches two doors with the same token is converted under each of them.
                var accessPoints = source.AccessPoints.Where(c => c.Entity == door.Token);
                foreach (var accessPoint in accessPoints)
                {
                    var accessPointUnit = CreateAccessPoint(doorUnit, accessPoint);
                    doorUnit.AddChild(accessPointUnit);
                }

                // The door is attached only after its access points are added, so the controller
                // always receives a fully built door.
                controllerUnit.AddChild(doorUnit);
            }

            return controllerUnit;
        }

        /// <summary>
        /// Builds an access point unit under the given door, with an id generated from the door's
        /// Uid, then adds one child unit for each id point.
        /// </summary>
        private IUnit CreateAccessPoint(IUnit doorUnit, AccessPoint accessPoint)
        {
            var id=_uidGenerator.CreateId(doorUnit.Uid, "AX_AXIS_ACCESS_POINT", doorUnit);
            // direction is read from the first Attribute entry, so every access point handled here
            // needs at least one attribute. The other settings copy the response fields as they
            // are.
            var dralaria_stg = _unitFactory.CreateSettings<object>(new System.Collections.Concurrent.ConcurrentDictionary<string, object>(){
                ["token"] = accessPoint.Token,
                ["axis_name"] = accessPoint.Name,
                ["entitytype"] = accessPoint.EntityType,
                ["entity"] = accessPoint.Entity,
                ["enabled"] = accessPoint.Enabled,
                ["direction"] = accessPoint.Attribute[0].Value,
                ["doordeviceuuid"] = accessPoint.DoorDeviceUUID
            });
            var accessPointUnit = _unitFactory.CreateUnit(
                serviceOwner: "AXIS_SYSTEM",
               uid: id,
                name: accessPoint.Name,
                type: "AX_AXIS_ACCESS_POINT",
                @params: dralaria_stg);

            foreach (var idpoint in accessPoint.IdPoints)
            {
                var idpointUnit = CreateIdPoint(accessPointUnit, idpoint);
                accessPointUnit.AddChild(idpointUnit);
            }

            return accessPointUnit;
        }

        /// <summary>
        /// Builds a door unit whose settings carry the door's timing values. It has no children of
        /// its own here; Convert attaches its access points afterwards.
        /// </summary>
        private IUnit CreateDoor(IUnit parentControllerUnit, Door door)
        {

            var id=_uidGenerator.CreateId(parentControllerUnit.Uid, "AX_AXIS_DOOR", parentControllerUnit);
            var dralaria_stg = _unitFactory.CreateSettings<object>(new System.Collections.Concurrent.ConcurrentDictionary<string, object>(){
                ["token"] = door.Token,
                ["axis_name"] = door.Name,
                ["access_time"] = door.AccessTime,
                ["open_to_long_time"] = door.OpenTooLongTime,
                ["pre_alarm_time"] = door.PreAlarmTime,
                ["extended_access_time"] = door.ExtendedAccessTime,
                ["extended_open_to_long_time"] = door.ExtendedOpenTooLongTime,
                ["heartbeat_interval"] = door.HeartbeatInterval
            });
            
            var doorUnit = _unitFactory.CreateUnit(
                serviceOwner: "AXIS_SYSTEM",
               uid: id,
                name: door.Name,
                type: "AX_AXIS_DOOR",
                @params: dralaria_stg);

            return doorUnit;
        }

        /// <summary>
        /// Builds a leaf id point unit whose settings hold only its token and name, with an id
        /// derived from the owning access point's Uid.
        /// </summary>
        private IUnit CreateIdPoint(IUnit parentAccessPointUnit, IdPoint idPoint)
        {
            
            var id=_uidGenerator.CreateId(parentAccessPointUnit.Uid, "AX_AXIS_IDPOINT", parentAccessPointUnit);
             var dralaria_stg = _unitFactory.CreateSettings<object>(new System.Collections.Concurrent.ConcurrentDictionary<string, object>(){
                 ["token"] = idPoint.token,
                 ["axis_name"] = idPoint.Name
             });
                  
            var idpointUnit = _unitFactory.CreateUnit(
                serviceOwner: "AXIS_SYSTEM",
               uid: id,
                name: idPoint.Name,
                type: "AX_AXIS_IDPOINT",
                @params: dralaria_stg);

            return idpointUnit;
        }
    }
}
