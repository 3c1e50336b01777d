/*
 * Creates units through the mediator and searches a unit tree by Uid. ConstructUnitAsync sends two
 * requests in sequence. The first, built from the parent unit, its Uid and the internal type,
 * returns a string id. The second uses that id, together with the owner, type, name and settings,
 * to obtain the new IUnit. Both methods log any exception and return null, so callers must check
 * the result.
 */
using dralaria.driver.dea_security_fusion.module.impl.Helpers.Interfaces;
using dralaria.lib.driver.services.impl.mediator;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;
using MediatR;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace dralaria.driver.dea_security_fusion.module.impl.Helpers
{
    public class UnitHelper : IUnitHelper
    {
        private readonly ILogger _logger;

        public UnitHelper(ILogger logger, 
            IFusionRootHelper deviceBaseHelper,
            ICustomNameHelper customNameHelper)
        {
            _logger = logger;
        }

        /// <summary>
        /// Creates new unit as a child of passed parent node
        /// </summary>
        /// <param name="parentNode">parentNode</param>
        /// <param name="unitInternalType">Driver type specifided in -drv.yaml as 'cls_name'</param>
        /// <param name="unitName">Name assigned to a unit</param>
        /// <param name="unitSettings">Settings assigned to a unit</param>
        /// <param name="mediator">mediator representing ServiceHost application</param>
        /// <param name="serviceOwner">serviceOwner</param>
        /// <returns>IUnit child node object</returns>
        public async ValueTask<IUnit> ConstructUnitAsync(IUnit parentNode, string unitInternalType, string unitName, IDictionary<string, object> unitSettings, IMediator mediator, string serviceOwner)
        {
            try
            {
                // The settings dictionary goes through CreateSettings before sending, and that
                // same instance is passed on in the second request.
                unitSettings.CreateSettings();
                var prefixedChildId = await mediator.Send(new GenericRequest<IUnit, string, string, string>
                {
                    item1 = parentNode,
                    item2 = parentNode.Uid,
                    item3 = unitInternalType
                });

                // Depends on the id produced above, so the two sends cannot be reordered or run in
                // parallel.
                var unit = await mediator.Send(new GenericRequest<string, string, string, string, IDictionary<string, object>, IUnit>
                {
                    item1 = serviceOwner,
                    item2 = unitInternalType,
                    item3 = prefixedChildId,
                    item4 = unitName,
                    item5 = unitSettings
                });

                return unit;
            }
            catch (Exception ex)
            {
                _logger.LogError($"ConstructUnit error - {ex.Message} || {ex.InnerException}");
                return null;
            }
        }

        public IUnit FindUnitById(IUnit rootUnit, string unitToFindId)
        {
            try
            {
                // The search is depth-first with each parent checked before its children, so with
                // duplicate ids the earliest matching unit reached is returned.
                if (rootUnit.Uid == unitToFindId)
                {
                    return rootUnit;
                }

                var unitChildren = rootUnit.GetChildren();

                foreach (var childUnit in unitChildren)
                {
                    // Each recursive call has its own try, so an exception in one child's subtree
                    // is logged and yields null for that subtree, and the loop moves on to the
                    // next sibling.
                    var unit = FindUnitById(childUnit, unitToFindId);

                    if (unit != null)
                    {
                        return unit;
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                _logger.LogError($"RecreateExistingStructure error: {ex.Message} || {ex.InnerException}");
                return null;
            }
        }
    }
}
