/*
 * Handler for panel units. It accepts the shared root, unit and localizer and keeps the panel
 * model. No action is supported yet: every Handle call throws.
 */
namespace dralaria.driver.lpa.module.handlers;

using System;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.lpa.module.api;
using dralaria.driver.lpa.module.consts;
using dralaria.driver.lpa.module.extensions;
using dralaria.driver.lpa.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

public class LpaPanelActionHandler : BaseLpaActionsHandler
{
    readonly LpaPanel _panel;

    public LpaPanelActionHandler(RootNode<ILpaApi> root, LpaPanel panel, IUnit unit, IStringLocalizer localizer)
        :base(root, unit, localizer)
    {
        _panel = panel;
    }

    public override ValueTask<ActionHandleResult> Handle(IAction action, CancellationToken token)
    {
        // The switch has only a discard arm, so any action.Id, including ones that other handlers
        // accept, ends in NotSupportedException.
        return action.Id switch
        {
            _ => throw new NotSupportedException($"ActionId = {action.Id} not supported for LpaServer")
        };
    }
}
