/*
 * A tree node that gives every instance a StrelecStateMachine over itself and sends messages
 * through the base tree, either as given or as set-state messages built from its core type and id.
 */
using dralaria.primitives.consts;
using CSharpRunUtils.IntellectTree;
using DRAREREX.Misc;
using SharpUtils;

namespace RunModule.talnemex_run;

internal class StrelecTreeBase : TreeBase
{
    #region Public members

    public override UnitType Type { get; }

    #endregion Public members

    #region .ctors

    /// <summary>
    /// Type keeps its default here, because only the Msg constructor assigns it.
    /// </summary>
    internal StrelecTreeBase(string id, CreateChildDelegate creator)
                    : base(id, creator, true, false)
    {
        ListCurrentStates = new Manager.StrelecStateMachine(this);
    }

    internal StrelecTreeBase(Msg prms, UnitType unitType)
        : base(prms, unitType)
    {
        Type = unitType;
        ListCurrentStates = new Manager.StrelecStateMachine(this);
    }

    #endregion .ctors

    #region Private members

    internal void SendMessageDirect(Msg message)
    {
        SendMessage(message);
    }

    protected void sendStates(ObjectState state)
    {
        // A null state throws before any message is built or sent.
        if (state == null) throw new ArgumentNullException(nameof(state));
        var message = CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, state.ToArray());
        this.SendMessage(message);
    }

    #endregion Private members
}
