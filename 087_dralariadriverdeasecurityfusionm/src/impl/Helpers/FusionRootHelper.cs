/*
 * Walks and rebuilds the in-memory device tree under a FusionRoot. FindParentFusionRoot climbs
 * Parent links, and FindObject searches one level of the tree chosen by a type tag.
 * MapRootNodeToFusionRoot turns a unit tree into controllers with their inputs and lines, fetching
 * an update service per object to copy unit data onto it. Failures inside each method's try are
 * logged and give null or false.
 */
using dralaria.driver.dea_security_fusion.module.impl.Entities;
using dralaria.driver.dea_security_fusion.module.impl.Enums;
using dralaria.driver.dea_security_fusion.module.impl.Factories;
using dralaria.driver.dea_security_fusion.module.impl.Helpers.Interfaces;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;

namespace dralaria.driver.dea_security_fusion.module.impl.Helpers
{
    public class FusionRootHelper : IFusionRootHelper
    {
        private readonly ILogger _logger;
        private readonly IServiceFactory _serviceFactory;

        public FusionRootHelper(ILogger logger, IServiceFactory serviceFactory)
        {
            _logger = logger;
            _serviceFactory = serviceFactory;
        }

        public FusionRoot FindParentFusionRoot(DeviceBase device)
        {
            try
            {
                if (device == null)
                {
                    return null;
                }

                // The walk starts at the device itself, so a FusionRoot passed in is returned as
                // is, and null means no ancestor is a FusionRoot.
                for (var currentDevice = device; currentDevice != null; currentDevice = currentDevice.Parent)
                {
                    if (currentDevice is FusionRoot fusionRoot)
                    {
                        return fusionRoot;
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                _logger.LogError($"FindParentServer error: {ex.Message} || {ex.InnerException}");
                return null;
            }
        }

        /// <summary>
        /// Checks for object of given type with predicate in given root
        /// </summary>
        /// <param name="root">Root to start search from</param>
        /// <param name="objectType">Type to search for (Root/Controller/Input/Line)</param>
        /// <param name="predicate">Search predicate</param>
        /// <returns>Found DeviceBase object if such exists</returns>
        public DeviceBase FindObject(FusionRoot root, string objectType, Func<DeviceBase, bool> predicate)
        {
            try
            {
                // The root tag ignores the predicate and returns root itself. Inputs and lines are
                // searched across all controllers, flattened in controller order, so the first
                // match in the earliest controller wins. An unknown tag gives null.
                if (objectType == nameof(ObjectTypesEnum.DEA_SECURITY_FUSION_ROOT))
                {
                    return root;
                }

                if (objectType == nameof(ObjectTypesEnum.DEA_SECURITY_FUSION_CONTROLLER))
                {
                    return root.Controllers.FirstOrDefault(predicate);
                }
                else if (objectType == nameof(ObjectTypesEnum.DEA_SECURITY_FUSION_INPUT))
                {
                    return root.Controllers.SelectMany(x => x.Inputs).FirstOrDefault(predicate);
                }
                else if (objectType == nameof(ObjectTypesEnum.DEA_SECURITY_FUSION_LINE))
                {
                    return root.Controllers.SelectMany(x => x.Lines).FirstOrDefault(predicate);
                }

                return null;
            }
            catch (Exception ex)
            {
                _logger.LogError($"FindObject error: {ex.Message} || {ex.InnerException}");
                return null;
            }
        }

        /// <summary>
        /// Rebuilds controllers with their inputs and lines from the unit tree under root. Children
        /// of other internal types are skipped. Returns false when the rebuild failed
        /// part way and left a partial structure.
        /// </summary>
        public bool MapRootNodeToFusionRoot(FusionRoot fusionRoot, IUnit root)
        {
            // Resolved outside the try, so a missing update service registration throws to the
            // caller instead of returning false.
            var updaterRoot = _serviceFactory.GetUpdateService(fusionRoot);

            try
            {
                updaterRoot.UpdateObject(fusionRoot, root);

                foreach (var unit in root.GetChildren())
                {
                    // Only controller children of the root are read, and only their line and input
                    // children. Other types and deeper levels are skipped, and new controllers are
                    // appended to whatever Controllers already holds.
                    if (unit.InternalType == nameof(ObjectTypesEnum.DEA_SECURITY_FUSION_CONTROLLER))
                    {
                        var controller = new Controller(fusionRoot);
                        var updaterController = _serviceFactory.GetUpdateService(controller);
                        // The controller is added to the root before its children are built, and
                        // its own UpdateObject runs only after all its lines and inputs are
                        // attached.
                        fusionRoot.Controllers.Add(controller);

                        foreach (var unitChild in unit.GetChildren())
                        {
                            if (unitChild.InternalType == nameof(ObjectTypesEnum.DEA_SECURITY_FUSION_LINE))
                            {
                                // Lines and inputs get the controller as Parent, so their upward
                                // notifications pass through it to the root.
                                var linefield = new Line(controller);
                                _serviceFactory.GetUpdateService(linefield).UpdateObject(linefield, unitChild);
                                controller.Lines.Add(linefield);
                            }
                            else if (unitChild.InternalType == nameof(ObjectTypesEnum.DEA_SECURITY_FUSION_INPUT))
                            {
                                var sensor = new Input(controller);
                                _serviceFactory.GetUpdateService(sensor).UpdateObject(sensor, unitChild);
                                controller.Inputs.Add(sensor);
                            }
                        }

                        updaterController.UpdateObject(controller, unit);
                    }
                }

                // State is reloaded only once the whole tree has been built.
                fusionRoot.ReloadState();
            }
            catch (Exception ex)
            {
                _logger.LogError($"RecreateExistingStructure error: {ex.Message} || {ex.InnerException}");
                return false;
            }

            return true;
        }

    }
}
