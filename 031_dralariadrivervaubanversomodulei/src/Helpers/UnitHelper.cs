/*
 * Creates units for devices through two MediatR requests and searches a unit tree by id.
 * GetUnitAsync chooses the unit's name, either freshly formatted or kept from an existing device
 * with the same index, and ConstructUnitAsync first obtains a uid and then builds the unit with
 * it. Failures are logged and turned into null results.
 */
using dralaria.driver.vauban_verso.module.impl.Helpers.Interfaces;
using dralaria.driver.vauban_verso.module.impl.Entities;
using dralaria.lib.driver.services.impl.mediator;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;
using MediatR;

namespace dralaria.driver.vauban_verso.module.impl.Helpers
{
    internal class UnitHelper : IUnitHelper
    {
        private readonly ILogger _logger;
        private readonly IServerHelper _serverHelper;
        private readonly ICustomNameHelper _customNameHelper;

        public UnitHelper(ILogger logger, IServerHelper serverHelper, ICustomNameHelper customNameHelper)
        {
            _logger = logger;
            _serverHelper = serverHelper;
            _customNameHelper = customNameHelper;
        }

        private async ValueTask<IUnit> ConstructUnitAsync(
            string parentUid,
            string internalType,
            string name,
            IDictionary<string, object> settings,
            IUnit parentNode,
            IMediator mediator,
            string serviceOwner)
        {
            try
            {
                // MediatR dispatches by request type, so this request and the next, with different
                // generic arguments, reach different handlers; the uid from this first one is
                // needed by the second.
                var uid = await mediator.Send(new GenericRequest<IUnit, string, string, string>()
                {
                    item1 = parentNode,
                    item2 = parentUid,
                    item3 = internalType
                });

                return await mediator.Send(new GenericRequest<string, string, string, string, IDictionary<string, object>, IUnit>()
                {
                    item1 = serviceOwner,
                    item2 = internalType,
                    item3 = uid,
                    item4 = name,
                    item5 = settings
                });
            }
            catch (Exception e)
            {
                _logger.LogError($"ConstructUnit error - {e.Message} || {e.InnerException}");
                return null;
            }
        }

        /// <summary>
        /// Depth-first search that checks a node before its children and returns the first match; a
        /// null root or any thrown error ends in a logged null.
        /// </summary>
        public IUnit FindUnitById(IUnit rootUnit, string unitId)
        {
            try
            {
                if (rootUnit.Uid == unitId)
                    return rootUnit;

                foreach (var child in rootUnit.GetChildren())
                {
                    var result = FindUnitById(child, unitId);

                    if (result is not null)
                        return result;
                }

                return null;
            }
            catch (Exception e)
            {
                _logger.LogError($"RecreateExistingStructure error: {e.Message} || {e.InnerException}");
                return null;
            }
        }

        public async Task<IUnit> GetUnitAsync(IUnit parentUnit, IMediator mediator, Server server, 
            string deviceIndex, string deviceName, Dictionary<string, object> settings, string objectType)
        {
            try
            {
                var customName = _customNameHelper.CreateCustomName(deviceIndex, deviceName, objectType, server.CustomNamesFormat);

                // With UpdateNames off, a device of this type already in the server tree whose
                // DeviceIndex equals the given index keeps its current name instead of the
                // formatted one; for VAUBAN_SERVER FindObject ignores the predicate, so the
                // server's existing name is kept.
                if (!server.UpdateNames)
                {
                    var device = _serverHelper.FindObject(server, objectType, x => x.DeviceIndex == deviceIndex);

                    if (device is not null)
                        customName = device.ObvetixOneName;
                }

                // The server's Type, VAUBAN_SERVER unless constructed otherwise, is passed as the
                // owner.
                return await ConstructUnitAsync(parentUnit.Uid, objectType, customName, settings, parentUnit, mediator, server.Type);
            }
            catch (Exception e)
            {
                _logger.LogError($"GetUnitAsync error - {e.Message} || {e.InnerException}");
                return null;
            }
        }
    }
}
