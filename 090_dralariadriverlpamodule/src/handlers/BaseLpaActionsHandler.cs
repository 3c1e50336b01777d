/*
 * Common base for the LPA action handlers. The constructor takes the API from the root node's
 * DeviceLogic. Each subclass routes an IAction by its Id to the matching API call. It returns the
 * unit's event in an ActionHandleResult.
 */
namespace dralaria.driver.lpa.module.handlers;

using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.lpa.module.api;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;

public abstract class BaseLpaActionsHandler
{
    protected readonly RootNode<ILpaApi> _root;
    protected readonly ILpaApi _api;
    protected readonly IUnit _unit;
    protected readonly IStringLocalizer _localizer;

    public BaseLpaActionsHandler(RootNode<ILpaApi> root, IUnit unit, IStringLocalizer localizer)
    {
        _root = root;
        // A root whose DeviceLogic is still null fails here with a NotInitialized CoreException,
        // so no handler can exist without an API.
        _api = root.DeviceLogic
            ?? throw new CoreException("Services aren't initialized", CoreError.NotInitialized, null);
        _unit = unit;
        _localizer = localizer;
    }

    /// <summary>
    /// Implementations throw NotSupportedException for action ids they don't recognise.
    /// </summary>
    public abstract ValueTask<ActionHandleResult> Handle(IAction action, CancellationToken token);
}
