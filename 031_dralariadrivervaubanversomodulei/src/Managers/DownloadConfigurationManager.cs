/*
 * Fetches the controller, door and reader lists from the Vauban server and turns them into a tree
 * of units, each paired with the Uid of its parent. DownloadConfigAsync fills a Server from the
 * root and stops with an empty list if any of the three requests returns a status other than OK or
 * Accepted. It then passes all three tables to CreateControllersUnitsAsync, which builds one unit
 * per controller and calls CreateDoorUnitsAsync for that controller's doors. CreateDoorUnitsAsync
 * in turn calls CreateReaderUnitAsync for each reader. The result is a flat list in depth-first
 * order: the root first, then each controller followed by its doors and their readers.
 */
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using MediatR;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using dralaria.driver.vauban_verso.module.impl.Communication.Responses;
using dralaria.driver.vauban_verso.module.impl.Communication.VaubanEndpoints;
using dralaria.driver.vauban_verso.module.impl.Entities;
using dralaria.driver.vauban_verso.module.impl.Helpers.Interfaces;

namespace dralaria.driver.vauban_verso.module.impl.Managers;

internal class DownloadConfigurationManager : IDownloadConfigurationManager
{
    private readonly ILogger _logger;
    
    private readonly VaubanUnitEndpoints _unitEndpoints;
    private readonly VaubanDoorEndpoints _doorEndpoints;
    private readonly VaubanReaderEndpoints _readerEndpoints;
    
    private readonly IUnitHelper _unitHelper;
    
    public DownloadConfigurationManager(ILogger logger,
                                        VaubanUnitEndpoints unitEndpoints,
                                        VaubanDoorEndpoints doorEndpoints,
                                        VaubanReaderEndpoints readerEndpoints,
                                        IUnitHelper unitHelper)
    {
        _logger = logger;

        _unitEndpoints = unitEndpoints;
        _doorEndpoints = doorEndpoints;
        _readerEndpoints = readerEndpoints;

        _unitHelper = unitHelper;
    }

    /// <summary>
    /// Returns (parent Uid, unit) pairs for each controller whose unit GetUnitAsync builds, each
    /// followed by its doors and readers. A controller whose unit comes back null is skipped
    /// together with all of its doors. An exception stops the loop, but the pairs gathered so far
    /// are still returned.
    /// </summary>
    private async Task<List<(string, IUnit)>> CreateControllersUnitsAsync(IUnit parentServer,
                                                                           Server server,
                                                                           IMediator mediator,
                                                                           List<ControllerEntry> controllerEntryList,
                                                                           List<DoorEntry> doorEntryList,
                                                                           List<ReaderEntry> readerEntryList)
    {
        var result = new List<(string, IUnit)>();

        try
        {
            foreach (var controllerEntry in controllerEntryList)
            {
                var controllerSettings = new Dictionary<string, object>()
                {
                    { "device_name", controllerEntry.Name },
                    { "device_index", controllerEntry.UnitIndex },
                    { "address", controllerEntry.UnitAddress }
                };
                controllerSettings.CreateSettings();

                // The controller's unit index, as text, is the identifier and "VAUBAN_CONTROLLER"
                // the type, with the server root as parent.
                var controllerUnit = await _unitHelper.GetUnitAsync(parentServer, mediator, server,
                                                                    controllerEntry.UnitIndex.ToString(), controllerEntry.Name, controllerSettings,
                                                                    "VAUBAN_CONTROLLER");
                if (controllerUnit == null)
                {
                    continue;
                }

                result.Add((parentServer.Uid, controllerUnit));

                // This is the controller unit just added, used as the parent of its doors.
                var parentControllerUnit = result.Last().Item2;

                // Only the doors whose readers belong to this controller go below it.
                var controllerDoors = doorEntryList.Where(d => readerEntryList.Any(r => r.ReaderIndex == d.ReaderIndex && r.UnitIndex == controllerEntry.UnitIndex)).ToList();
                // For example, if reader 7 is on unit 2 and door 3 uses reader 7, door 3 is passed
                // on only while controller 2 is processed.
                var createdDoors = await CreateDoorUnitsAsync(parentControllerUnit, server, mediator, controllerDoors, readerEntryList);
                result.AddRange(createdDoors);
            }
        }
        catch (Exception e)
        {
            _logger.LogError($"CreateControllersUnits error - {e.Message} || {e.InnerException}");
        }
        
        return result;
    }
    
    /// <summary>
    /// Groups door entries by DoorIndex, because one door may appear once per reader. Only the
    /// first entry of a group supplies the door's name and index and is checked for a matching
    /// reader. The door unit is parented to the controller, and the readers of all entries in the
    /// group are parented to that door.
    /// </summary>
    private async Task<List<(string, IUnit)>> CreateDoorUnitsAsync(IUnit parentControllerUnit,
                                                                   Server server,
                                                                   IMediator mediator,
                                                                   List<DoorEntry> doorEntryList,
                                                                   List<ReaderEntry> readerEntryList)
    {
        var result = new List<(string, IUnit)>();

        try
        {
            var groupedDoorEntries = doorEntryList.GroupBy(x => x.DoorIndex);

            foreach (var doorGroup in groupedDoorEntries)
            {
                var door = doorGroup.FirstOrDefault();

                if (door != null)
                {
                    // If the first entry's reader is not in the list, the whole group is skipped,
                    // including the readers named by its other entries.
                    var reader = readerEntryList.FirstOrDefault(r => r.ReaderIndex == door.ReaderIndex);

                    if (reader != null)
                    {
                        var doorSettings = new Dictionary<string, object>()
                        {
                            { "device_name", door.Name },
                            { "device_index", door.DoorIndex }
                        };

                        doorSettings.CreateSettings();

                        var doorUnit = await _unitHelper.GetUnitAsync(parentControllerUnit, mediator, server,
                                                                      door.DoorIndex.ToString(), door.Name, doorSettings,
                                                                      "VAUBAN_DOOR");

                        if (doorUnit != null)
                        {
                            // The door is recorded before its readers, which keeps the parent
                            // ahead of its children in the list.
                            result.Add((parentControllerUnit.Uid, doorUnit));
                            
                            // Each entry in the group whose reader is built adds one reader under the same door unit.
                            foreach (var doorEntry in doorGroup)
                            {
                                // The reader is looked up by ReaderIndex alone, within the full
                                // reader list passed in.
                                var createdReader = await CreateReaderUnitAsync(doorUnit, server, mediator, readerEntryList, doorEntry.ReaderIndex);
                                // A missing reader or a failed build comes back as ("", null) and
                                // is left out.
                                if (createdReader.Item2 != null)
                                {
                                    result.Add(createdReader);
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            _logger.LogError($"CreateDoorAndReaderUnits error - {e.Message} || {e.InnerException}");
        }

        return result;
    }
    
    /// <summary>
    /// Builds the reader unit for one reader index under the given door and returns it with the
    /// door's Uid. A missing reader, a null unit or an exception all return ("", null), which
    /// callers detect by the null unit.
    /// </summary>
    private async Task<(string, IUnit)> CreateReaderUnitAsync(IUnit parentDoorUnit,
                                                               Server server,
                                                               IMediator mediator,
                                                               List<ReaderEntry> readerEntryList,
                                                               int readerIndex)
    {
        try
        {
           var reader = readerEntryList.FirstOrDefault(x => x.ReaderIndex == readerIndex);

            if (reader == null)
            {
                return ("", null);
            }
                            
            var readerSettings = new Dictionary<string, object>()
            {
                { "device_name", reader.Name },
                { "device_index", reader.ReaderIndex }
            };
            readerSettings.CreateSettings();

            var readerUnit = await _unitHelper.GetUnitAsync(parentDoorUnit, mediator, server,
                                                            reader.ReaderIndex.ToString(), reader.Name, readerSettings,
                                                            "VAUBAN_READER");
            if (readerUnit == null)
            {
                return ("", null);
            }

            return (parentDoorUnit.Uid, readerUnit);
        }
        catch (Exception e)
        {
            _logger.LogError($"CreateReaderUnit error - {e.Message} || {e.InnerException}");
            return ("", null);
        }
    }

    /// <summary>
    /// A successful run always holds at least the root entry, so an empty list means a request
    /// failed or an exception was thrown.
    /// </summary>
    public async Task<List<(string, IUnit)>> DownloadConfigAsync(RootNode<VaubanVersoApi> root, IMediator mediator)
    {
        try
        {
            var communicationServer = new Server(null, "VAUBAN_SERVER");
            // The Server is filled from root before any endpoint call uses it.
            communicationServer.UpdateObject(root);
            
            var getControllerResult = await _unitEndpoints.GetUnitListAsync(communicationServer);
            // Accepted counts as success alongside OK, and any other status ends the download
            // before the next request is sent.
            if (getControllerResult.Status != HttpStatusCode.OK && getControllerResult.Status != HttpStatusCode.Accepted)
            {
                return new List<(string, IUnit)>();
            }

            var getDoorsResult = await _doorEndpoints.GetDoorListAsync(communicationServer);
            if (getDoorsResult.Status != HttpStatusCode.OK && getDoorsResult.Status != HttpStatusCode.Accepted)
            {
                return new List<(string, IUnit)>();
            }
            
            var getReadersResult = await _readerEndpoints.GerReaderListAsync(communicationServer);
            if (getReadersResult.Status != HttpStatusCode.OK && getReadersResult.Status != HttpStatusCode.Accepted)
            {
                return new List<(string, IUnit)>();
            }

            // The root serves both as the parent unit of the controllers and as the first entry of
            // the result.
            var createdControllers = await CreateControllersUnitsAsync(root, communicationServer, mediator, getControllerResult.Response.Table, getDoorsResult.Response.Table, getReadersResult.Response.Table);

            // The root gets an empty parent id because it has no parent in the tree.
            var result = new List<(string, IUnit)> { ("", root) };
            result.AddRange(createdControllers);

            return result;
        }
        catch (Exception e)
        {
            _logger.LogError($"DownloadConfig error - {e.Message} || {e.InnerException}");
        }

        return new List<(string, IUnit)>();
    }
}
