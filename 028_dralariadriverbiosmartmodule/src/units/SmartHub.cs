using dralaria.lib.driver.utility;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.biosmart.module.units;

/// <include file='units.xml' path='Unit/Class[@class="SmartHub"]/*' />
internal class SmartHub : IxrarenUnit
{
    #region Properties

    /// <include file='units.xml' path='Unit/Property[@name="IP"]/*' />
    public string IP => Settings.Get("param_sh_ip", "192.168.1.1");

    /// <include file='units.xml' path='Unit/Property[@name="Port"]/*' />
    public uint Port => Settings.Get<uint>("param_sh_port", 8081);

    /// <include file='units.xml' path='Unit/Property[@name="Login"]/*' />
    public string Login => Settings.Get<string>("param_sh_login", "");

    /// <include file='units.xml' path='Unit/Property[@name="Password"]/*' />
    public string Password => Settings.Get<string>("param_sh_password", "");

    /// <include file='units.xml' path='Unit/Property[@name="NeedSearch"]/*' />
    public bool NeedSearch => Settings.Get<bool>("param_sh_need_search", false);

    /// <include file='units.xml' path='Unit/Property[@name="SaveImages"]/*' />
    public bool SaveImages => Settings.Get<bool>("param_sh_save_images", false);

    /// <include file='units.xml' path='Unit/Property[@name="TemplateQuality"]/*' />
    public int TemplateQuality => Settings.Get<int>("param_sh_quality", 65);

    /// <include file='units.xml' path='Unit/Property[@name="AntispoofingIsOn"]/*' />
    public bool AntispoofingIsOn => Settings.Get<bool>("param_sh_antispoofing_enable", false);

    /// <include file='units.xml' path='Unit/Property[@name="DelayAfterSuccess"]/*' />
    public int DelayAfterSuccess => Settings.Get<int>("param_sh_delay_success", 1500);

    /// <include file='units.xml' path='Unit/Property[@name="DelayAfterFail"]/*' />
    public int DelayAfterFail => Settings.Get<int>("param_sh_delay_failed", 500);

    #endregion Properties

    /// <summary>
    /// Keeps no fields of its own. All five arguments go straight to the IxrarenUnit base
    /// constructor, so the getters above depend entirely on the settings passed in here.
    /// </summary>
    internal SmartHub(string uid, string internalType, string name, UnitType type, ISettings @params) : base(uid, internalType, name, type, @params) { }
}
