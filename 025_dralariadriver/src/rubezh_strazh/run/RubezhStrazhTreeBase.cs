/*
 * Common base for the driver's tree nodes. The generic layer keeps a typed State snapshot and
 * republishes the node's state whenever that snapshot is set or cleared. The non-generic layer
 * handles messages in a fixed order: base handling, then alert and warn reset actions, then the
 * subclass's async handler run synchronously. It then reports success with SYS_INFO and turns any
 * failure into one formatted exception. Alert and warn are latched flags that stay set until a
 * reset. UpdateState builds a sorted state list from evaluateState and sends it only when it
 * changed or is forced. Client, Token and SPR all come from the Root node.
 */
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;
using SharpUtils;

namespace dralaria.driver.rubezh_strazh.run;


using api;
using dralaria.driver.rubezh_strazh.module.run;

internal abstract class RubezhStrazhTreeBase<TState> : RubezhStrazhTreeBase
{
    /// <summary>
    /// Holds default until the first SetState and again after ResetState, so subclasses null-check
    /// it before use.
    /// </summary>
    protected TState State { get; private set; } = default!;

    internal RubezhStrazhTreeBase(string id, CreateChildDelegate creator, ILogger log)
        : base(id, creator, log) { }

    internal RubezhStrazhTreeBase(Msg prms, ILogger log)
        : base(prms, log) { }

    internal void SetState(TState state)
    {
        State = state;
        UpdateState();
    }

    /// <summary>
    /// Forced, so clearing the snapshot always republishes even when the computed list is
    /// unchanged.
    /// </summary>
    internal sealed override void ResetState()
    {
        State = default!;
        UpdateState(true);
    }
}

internal abstract class RubezhStrazhTreeBase : TreeBase
{
    internal abstract void ResetState();

    public bool HasAlert { get; private set; }

    public bool HasWarn { get; private set; }

    /// <summary>
    /// The last list sent. evaluateState output is never empty after DefaultIfEmpty, so the first
    /// UpdateState always differs from this and sends.
    /// </summary>
    private string[] _state = [];

    protected override void onMessage(Msg message)
    {
        // Looks up a display title under "act_" plus the lowercased action, falling back to the
        // raw action name.
        var actTitle = Properties.Resources.ResourceManager.GetString("act_" + message.Action.ToLower()) ?? message.Action;

        try
        {
            base.onMessage(message);

            switch (message.Action)
            {
                case "RESET_ALERT":
                    if (!ResetAlert())
                        throw new(Properties.Resources.ErrorNoAlert);
                    break;

                case "RESET_WARN":
                    if (!ResetWarn())
                        throw new(Properties.Resources.ErrorNoWarn);
                    break;

                case "RESET_ALL_ALERTS":
                    bool resetAlert = ResetAlert();

                    // Uses |= rather than a short-circuit, so every node returned is reset. The
                    // error is raised only when no node at all had an alert.
                    FindAllChildren<RubezhStrazhTreeBase>(true)
                        .ForEach(c => resetAlert |= c.ResetAlert());

                    if (!resetAlert)
                        throw new(Properties.Resources.ErrorNoAlert);
                    break;

                case "RESET_ALL_WARNS":
                    bool resetWarn = ResetWarn();

                    FindAllChildren<RubezhStrazhTreeBase>(true)
                        .ForEach(c => resetWarn |= c.ResetWarn());

                    if (!resetWarn)
                        throw new(Properties.Resources.ErrorNoWarn);
                    break;
            }

            // Blocks on the subclass handler. Its exceptions land in the catch below, like those
            // of the reset cases.
            onMessageAsync(message, Token).GetAwaiter().GetResult();

            SendMessage("SYS_INFO", string.Format(Properties.Resources.CmdDoneFmt, actTitle));
        }
        catch (Exception e)
        {
            // Every failure is replaced by a new exception whose text combines the action title
            // and the original message only.
            throw new(string.Format(Properties.Resources.CmdFailedFmt, actTitle, e.Message));
        }
    }

    protected virtual ValueTask onMessageAsync(Msg message, CancellationToken token)
        => ValueTask.CompletedTask;

    /// <summary>
    /// Sends a single state without touching _state, so the next UpdateState still compares against
    /// the last full list.
    /// </summary>
    internal void SendStateMessage(string state)
        => SendMessage(
            CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, [ state ]));

    internal void SetAlert()
    {
        // Latched: while set, repeat calls send nothing.
        if (HasAlert) return;

        HasAlert = true;
        UpdateState();
    }

    internal void SetWarn()
    {
        if (HasWarn) return;

        HasWarn = true;
        UpdateState();
    }

    internal bool ResetAlert()
    {
        // Returns false when there is nothing to reset, which onMessage turns into ErrorNoAlert. A
        // successful reset forces a republish.
        if (!HasAlert) return false;

        HasAlert = false;
        UpdateState(true);

        return true;
    }

    internal bool ResetWarn()
    {
        if (!HasWarn) return false;

        HasWarn = false;
        UpdateState(true);

        return true;
    }

    internal bool UpdateState(bool force = false)
    {
        // Sorting makes the comparison independent of yield order, and an empty result becomes the
        // single entry UNKNOWN. For example, yields of WARN then CONNECTED give [CONNECTED, WARN];
        // no yields give [UNKNOWN].
        var state = evaluateState()
            .OrderBy(s => s)
            .DefaultIfEmpty("UNKNOWN")
            .ToArray();

        // Returns true only when a message was sent.
        if (force || !_state.SequenceEqual(state))
        {
            _state = state;
            SendMessage(
                CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, state));
            return true;
        }

        return false;
    }

    protected virtual IEnumerable<string> evaluateState()
    {
        if (HasAlert)
            yield return "ALERT";

        if (HasWarn)
            yield return "WARN";
    }

    internal RubezhStrazhTreeBase(string id, CreateChildDelegate creator, ILogger log)
        : base(id, creator, addService: true) => Log = log;

    internal RubezhStrazhTreeBase(Msg prms, ILogger log)
        : base(prms) => Log = log;

    /// <summary>
    /// The node itself if it is the Root, otherwise the Root returned by GetParent.
    /// </summary>
    protected Root Root => this as Root ?? GetParent<Root>();

    protected api.RubezhClient Client => Root.Client;

    protected CancellationToken Token => Root.Token;

    protected dralaria.brivirio.module.services.SprParser SPR => Root.SPR;

    protected ILogger Log { get; }

    /// <summary>
    /// The node's own uuid from its creation parameters, used for its API calls.
    /// </summary>
    internal string UUID => DrarerexParams.GetParam("uuid");
}
