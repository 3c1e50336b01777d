/*
 * AxrbcRegistry stores one device's last processed event and state numbers, keyed by its GUID, in
 * the repository from RubiconModule.GetRubiconRepository(). RubiconRoot is the tree root. On init
 * it parses configuration sections, tracks the ACS dynamic flag and records when inits have
 * passed.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using SharpUtils;
using dralaria.brivirio.module.services;
using DRAREREX.Misc;
using dralaria.driver.rubicon;
using dralaria.driver.rubicon.module;
using dralaria.primitives.poco.interfaces;

namespace RunModule;

class AxrbcRegistry
{
    string _guid;

    public async Task SetLastEventNum(int num)
    { 
      await RubiconModule.GetRubiconRepository().UpdateLastEventNumAsync(_guid, num);
    }

    public async Task<int> GetLastEventNum()
    {
      var device = await RubiconModule.GetRubiconRepository().GetDeviceAsync(_guid);
      // -1 marks a device with no stored record.
      return device == null? -1 : device.LastEventNum;
    }

    public async Task SetLastStateNum(int num)
    {
        await RubiconModule.GetRubiconRepository().UpdateLastStateNumAsync(_guid, num);
    }

    public async Task<int> GetLastStateNum()
    {
        var device = await RubiconModule.GetRubiconRepository().GetDeviceAsync(_guid);
        return device == null ? -1 : device.LastStateNum;
    }

    internal AxrbcRegistry(string guid, string id)
    {
        _guid = guid;
        
        var repo = RubiconModule.GetRubiconRepository();
        // Blocks the calling thread on the async calls, so the device record exists before any
        // getter or setter runs.
        if (repo.GetDeviceAsync(_guid).GetAwaiter().GetResult() == null)
        {
            repo.AddDevices(guid, id).GetAwaiter().GetResult();
        }
    }   
}

class RubiconRoot : RubiconTreeBase
{
    /// <summary>
    /// Static, so every instance shares it; onMessage sets it on INITS_PASSED.
    /// </summary>
    static internal bool InitsPassed { get; set; }
    internal bool ACSDynamicFlag { get; private set; }

    public RubiconRoot(string id, CreateChildDelegate creator = null)
        : base(id, creator)
    {}

    public override void Release()
    {
        FindAllChildren<TreeBase>().ForEach(c => c.Release());
    }

    void sendSysMessage(string message)
    {
        // Wraps the text as param0<...> in a SYSTEM_MESSAGE from AXRBC.
        SendMessage(new DRAREREX.Misc.Msg("AXRBC", DrarerexParams.SourceId, "SYSTEM_MESSAGE", String.Format("param0<{0}>", message), null));
    }

    protected override void onInit(DRAREREX.Misc.Msg message)
    {
        SprParser.Get().ParseSPRConfig(message,
            "time_zones", "access_levels", "accounts", "departments", "holidays", "shiftworks");
        // Requests an init check once the configuration sections are parsed.
        sendMessage("CHECK_INITS", "");

        // True only for the exact string "1"; onSetParams reads it again after a parameter change.
        ACSDynamicFlag = message.GetParam(RubiconParams.ACS_DYNAMIC) == "1";
    }

    protected override void onSetParams(DRAREREX.Misc.Msg oldParams)
    {
        ACSDynamicFlag = DrarerexParams.GetParam(RubiconParams.ACS_DYNAMIC) == "1";
    }

    protected override void onMessage(DRAREREX.Misc.Msg message)
    {
        if (message.Action == "INITS_PASSED")
            InitsPassed = true;
    }
}
