/*
 * Top node of the driver tree. It records when inits have passed, which gates Device.Restart. It
 * fills in the server id with the machine name when that is blank, and builds create messages for
 * new numbered devices.
 */
namespace Dorreza.run.TreeObjects;

using DRAREREX.Misc;
using SharpUtils;

internal class Root : TreeBase
{
    public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Root;
    /// <summary>
    /// Set both by onInit and by the ACT_INITS_PASSED message.
    /// </summary>
    internal bool InitsPassed { get; private set; }
    internal string ServerId => DrarerexParams.GetParam(Consts.PRM_SERVER_ID);

    internal Root(string id, CreateChildDelegate creator) : base(id, creator, true)
    {
    }

    protected override void onInit(Msg message)
    {
        base.onInit(message);
        InitsPassed = true;
        reInit();
    }

    protected override void onSetParams(Msg oldParams)
    {
        base.onSetParams(oldParams);
        reInit();
    }

    protected override void onMessage(Msg message)
    {
        if (message.Action == Consts.ACT_INITS_PASSED)
        {
            InitsPassed = true;
            // Starts devices whose Restart returned early before inits passed.
            FindAllChildren<Device>().ForEach(d => d.Restart());
        }
    }

    public override void Release()
    {
        FindAllChildren<Device>().ForEach(d => d.Release());
        base.Release();
    }

    private void reInit()
    {
        // Devices read ServerId when opening their channel, so a blank setting falls back to the
        // machine name.
        if (string.IsNullOrWhiteSpace(ServerId))
        {
            UpdateObject(new()
            {
                [AP.ServerId] = Environment.MachineName
            });
        }
    }

    internal List<Msg> CreateDevice(int count, string name)
    {
        var childrenMsgs = new List<Msg>();
        var parentCoreId = DrarerexParams.Get<string>("objid", string.Empty);
        // Takes the highest numeric last segment of the existing device ids; non-numeric segments
        // count as 0, and having no devices gives 0.
        var max = FindAllChildren<Device>().Select(d => d.CoreId.Split('.').Last()).Select(s => int.TryParse(s, out int r) ? r : 0).DefaultIfEmpty(0).Max();
        // E.g. children root.1, root.3 and root.x give max 3, so count 2 creates root.4 and
        // root.5, each with a 10-second timeout.
        for (int i = 1; i <= count; i++)
        {
            var sequence = max + i;
            // New monitors take the address and port the root's settings give for them.
            childrenMsgs.Add(CoreMessageHelper.GetCreateObjectMessage(Consts.OBJ_DEVICE, $"{parentCoreId}.{sequence}", parentCoreId, new()
                {
                    ["name"] = name ?? "",
                    [Consts.PRM_IP_ADDRESS] = DrarerexParams.GetParam(Consts.PRM_IP_ADDRESS),
                    [Consts.PRM_IP_PORT] = DrarerexParams.Get<string>(Consts.PRM_IP_PORT, "32000"),
                    [Consts.PRM_TIMEOUT] = "10"
                }));
        }
        return childrenMsgs;
    }

    public void SetDefaultState<T>(T node) where T : TreeBase
    {
        var stateMsg = CoreMessageHelper.GetSetStateMessage(node.CoreType, node.CoreId, new[] { Consts.DEFAULT_STATE });
        SendMessage(stateMsg);
    }
}
