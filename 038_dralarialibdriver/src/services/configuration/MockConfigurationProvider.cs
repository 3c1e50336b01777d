/*
 * Builds a mock unit tree from a JSON device description instead of talking to real hardware.
 * getDevice reads the description through CombineAxcnfgAsync from an "iv" folder under the
 * application base directory, then deserializes it. DownloadConfiguration copies the root's
 * properties and states into the given root and yields it with an empty parent id. It then walks
 * the description depth-first, constructs each child unit through the mediator, and yields it
 * paired with its parent's Uid. PostInitialize starts a background task that rereads the
 * description after a delay, reapplies states across the unit tree, and writes each unit's states
 * to the data bus.
 */
using dralaria.boilerplate.common.localization;
using dralaria.boilerplate.common.@extension;
using dralaria.primitives;
using dralaria.lib.driver.extension;
using dralaria.lib.driver.module.consts;
using dralaria.primitives.@extension;
using dralaria.primitives.dto.meta;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using MediatR;
using Unit = dralaria.primitives.dto.meta.Unit;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.lib.driver.services.configuration;

public class MockConfigurationProvider : IConfigurationProvider
{
    private readonly ILogger _logger;
    private readonly IMediator _mediator;
    private readonly string _asmName;
    private readonly string _serviceOwner;
    private readonly string _brand;
    private readonly string _model;
    private readonly JsonSerializerOptions _jsonOptions;

    public MockConfigurationProvider(
        ILogger logger,
        IMediator mediator,
        IStringLocalizer localizer,
        string asmName,
        string serviceOwner,
        string brand,
        string model)
    {
        _logger = logger;
        _mediator = mediator;
        _asmName = asmName;
        _serviceOwner = serviceOwner;
        _brand = brand;
        _model = model;
        
        // Property names match regardless of case, and the converter built from the injected
        // localizer takes part in every deserialization done by getDevice.
        _jsonOptions = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
        _jsonOptions.Converters.Add(new JsonStringLocalizer(localizer));
    }

    public ValueTask PostInitialize(IUnit root, IDataBus<IIxrarenModel> dataBus, CancellationToken token)
    {
        _logger.LogInformation(LibDriver.LogID, "Running in MOCK mode for {Brand} {Model}", _brand, _model);
        // The task is discarded, so PostInitialize completes at once and state initialization runs
        // later on the thread pool; the same token can cancel its start and its delay.
        _ = Task.Run(() => initializeMockStatesAsync(root, dataBus, token), token);
        return ValueTask.CompletedTask;
    }

    public async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(
        IUnit root,
        IUnit unit,
        [EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogInformation(LibDriver.LogID, "Generating MOCK configuration for {Brand} {Model}", _brand, _model);

        var device = await getDevice(token);
        
        foreach (var param in device.Root.Properties)
        {
            // Root-level properties go into the existing root's settings; no new unit is created
            // for the root.
            root.Settings.Set<object>(param.Id, param.ToValue());
        }

        foreach (var state in device.Root.States)
        {
            root.ListCurrentStates.Update(root.CreateState(state.Id, state.Name, true));
        }

        // The root is yielded first with an empty parent id, so every parent reaches the consumer
        // before its children.
        yield return ("", root);

        await foreach (var item in generateMockUnitsFromMeta(root, device.Root, token))
        {
            yield return item;
        }
    }

    public async ValueTask<MetaDevice> GetTree(CancellationToken token)
    {
        _logger.LogDebug(LibDriver.LogID, "Load node description {Brand} {Model}", _brand, _model);
        return await getDevice(token);
    }

    private async Task<MetaDevice> getDevice(CancellationToken token)
    {
        string meta = await Path.Combine(AppContext.BaseDirectory, "iv").CombineAxcnfgAsync(_asmName, token);
        // A description that deserializes to null becomes a CoreException rather than a null
        // device.
        return JsonSerializer.Deserialize<MetaDevice>(meta, _jsonOptions) ?? throw new CoreException("Device isn't created or deserialized to null");
    }

    private async IAsyncEnumerable<(string, IUnit)> generateMockUnitsFromMeta(
        IUnit currentRoot,
        Unit metaUnit,
        [EnumeratorCancellation] CancellationToken token)
    {
        // Leaf descriptions without a Units list end the recursion here.
        if (metaUnit.Units == null) yield break;
        
        foreach (var childMetaUnit in metaUnit.Units)
        {
            // Cancellation is checked between siblings and ends the sequence quietly instead of
            // throwing.
            if (token.IsCancellationRequested) yield break;
            
            var childUnit = await generateMockUnit(currentRoot, childMetaUnit, token);
            // Pre-order output: root R with children A (which has child A1) and B yields (R.Uid,
            // A), (A.Uid, A1), then (R.Uid, B).
            yield return (currentRoot.Uid, childUnit);
            
            await foreach (var item in generateMockUnitsFromMeta(childUnit, childMetaUnit, token))
            {
                yield return item;
            }
        }
    }

    private async Task<IUnit> generateMockUnit(IUnit root, Unit metaUnit, CancellationToken token)
    {
        var dict = new Dictionary<string, object>();
        if (metaUnit.Properties != null)
        {
            foreach (var prop in metaUnit.Properties)
            {
                // A property Id that appears twice keeps only the value seen last.
                dict[prop.Id] = prop.ToValue();
            }
        }
        
        // The new unit gets the parent's Uid as its parent id, and the parent unit itself is
        // passed as well.
        var unit = await _mediator.ConstructUnit(_serviceOwner, root.Uid,
            metaUnit.InternalType, metaUnit.DisplayName,
            new IxrarenSettings<object>(dict), root);

        foreach (var s in metaUnit.States)
        {
            unit.ListCurrentStates.Update(unit.CreateState(s.Id, s.Name, true));
        }

        return unit;
    }

    private async Task initializeMockStatesAsync(IUnit root, IDataBus<IIxrarenModel> dataBus, CancellationToken token)
    {
        // Waits two seconds before loading states; a cancelled token makes the delay throw inside
        // the background task.
        await Task.Delay(2000, token);
        var device = await getDevice(token);
        await applyGenericMockStatesAsync(dataBus, root, device.Root, token);
        _logger.LogInformation(LibDriver.LogID, "MOCK initial states applied successfully for {Brand} {Model}", _brand, _model);
    }

    private async Task applyGenericMockStatesAsync(IDataBus<IIxrarenModel>? dataBus, IUnit currentUnit, Unit metaUnit, CancellationToken token)
    {
        if (token.IsCancellationRequested) return;

        foreach (var s in metaUnit.States)
        {
            currentUnit.ListCurrentStates.Update(currentUnit.CreateState(s.Id, s.Name, true));
        }

        if (dataBus != null)
        {
            // The whole state list is written before descending, so a parent's states reach the
            // bus before its children's.
            await dataBus.Write(currentUnit.ListCurrentStates, token);
        }

        foreach (IUnit child in currentUnit.GetChildren())
        {
            // Children are matched to descriptions by InternalType and the first match wins. Two
            // sibling descriptions of the same type therefore both apply the first one's states
            // and sub-units.
            var childMeta = metaUnit.Units.FirstOrDefault(u => u.InternalType == child.InternalType);
            await applyGenericMockStatesAsync(dataBus, child, childMeta, token);
        }
    }
}
