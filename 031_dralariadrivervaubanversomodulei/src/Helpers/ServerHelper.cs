/*
 * Builds the Server, Controller, Door and Reader tree from a unit hierarchy and answers lookups on
 * it: the owning server of any device, or the first device of a given type matching a predicate.
 * Every method catches its own exceptions and logs them; the lookups then return null and the
 * mapping returns the partly built server, so callers must handle null lookups.
 */
using dralaria.driver.vauban_verso.module.impl.Entities;
using dralaria.driver.vauban_verso.module.impl.Helpers.Interfaces;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.vauban_verso.module.impl.Helpers
{
    internal class ServerHelper : IServerHelper
    {
        private readonly ILogger _logger;

        public ServerHelper(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Walks Parent links upward and returns the first Server met, which is the device itself
        /// when it is a Server; null input or a chain without a Server gives null.
        /// </summary>
        public Server FindParentServer(DeviceBase device)
        {
            try
            {
                if (device is null)
                    return null;

                while (device is not null)
                {
                    if (device is Server server)
                        return server;

                    device = device.Parent;
                }

                return null;
            }
            catch (Exception e)
            {
                _logger.LogError($"FindParentServer error: {e.Message} || {e.InnerException}");
                return null;
            }
        }

        public DeviceBase FindObject(Server server, string objectType, Func<DeviceBase, bool> predicate)
        {
            try
            {
                // For VAUBAN_SERVER the predicate is ignored and the given server is returned;
                // doors and readers are searched across all controllers in list order, returning
                // the first match; an unrecognized type gives null.
                if (objectType == "VAUBAN_SERVER")
                    return server;

                else if (objectType == "VAUBAN_CONTROLLER")
                    return server.Controllers.FirstOrDefault(predicate);

                else if (objectType == "VAUBAN_DOOR")
                    return server.Controllers.SelectMany(x => x.Doors).FirstOrDefault(predicate);

                else if (objectType == "VAUBAN_READER")
                    return server.Controllers.SelectMany(x => x.Doors).SelectMany(x => x.Readers).FirstOrDefault(predicate);

                return null;
            }
            catch (Exception e)
            {
                _logger.LogError($"FindObject error: {e.Message} || {e.InnerException}");
                return null;
            }
        }

        public Server MapRootToServer(RootNode<VaubanVersoApi> root)
        {
            // Created before the try so a failure part-way still returns the server with the
            // devices added so far.
            var server = new Server(null, "VAUBAN_SERVER");

            try
            {
                server.UpdateObject(root);

                foreach (var controllerUnit in root.GetChildren())
                {
                    // Children of an unexpected type are skipped along with their whole subtree,
                    // so each level only accepts its own device type.
                    if (controllerUnit.InternalType != "VAUBAN_CONTROLLER")
                        continue;

                    // The parent passed to each constructor sets Parent, which FindParentServer
                    // and upward notifications rely on.
                    var controller = new Controller(server, "VAUBAN_CONTROLLER");
                    controller.UpdateObject(controllerUnit);
                    server.Controllers.Add(controller);

                    foreach (var doorUnit in controllerUnit.GetChildren())
                    {
                        if (doorUnit.InternalType != "VAUBAN_DOOR")
                            continue;

                        var door = new Door(controller, "VAUBAN_DOOR");
                        door.UpdateObject(doorUnit);
                        controller.Doors.Add(door);

                        foreach (var readerUnit in doorUnit.GetChildren())
                        {
                            if (readerUnit.InternalType != "VAUBAN_READER")
                                continue;

                            var reader = new Reader(door, "VAUBAN_READER");
                            reader.UpdateObject(readerUnit);
                            door.Readers.Add(reader);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                _logger.LogError($"RecreateExistingStructure error: {e.Message} || {e.InnerException}");
            }

            return server;
        }
    }
}
