using dralaria.lib.driver.utility;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.biosmart.module.units;

/// <include file='units.xml' path='Unit/Class[@class="PalmJet"]/*' />
internal class PalmJet : IxrarenUnit
{
    #region Properties

    /// <include file='units.xml' path='Unit/Property[@name="IP"]/*' />
    public string IP => Settings.Get<string>("param_pj_ip", "127.0.0.1");

    /// <include file='units.xml' path='Unit/Property[@name="serial"]/*' />
    public string Serial => Settings.Get<string>("param_pj_serial", "");

    /// <include file='units.xml' path='Unit/Property[@name="firmware"]/*' />
    public string Firmware => Settings.Get<string>("param_pj_firmware", "");

    /// <include file='units.xml' path='Unit/Property[@name="AccessMode"]/*' />
    public int AccessMode => Settings.Get<int>("param_pj_access_mode", 0);

    /// <include file='units.xml' path='Unit/Property[@name="TempSensorEnable"]/*' />
    public bool TempSensorEnable => Settings.Get<bool>("param_pj_temp_enable", false);

    /// <include file='units.xml' path='Unit/Property[@name="TempMin"]/*' />
    public double TempMin => Settings.Get("param_pj_temp_min", 34.0);

    /// <include file='units.xml' path='Unit/Property[@name="TempMax"]/*' />
    public double TempMax => Settings.Get("param_pj_temp_max", 38.0);

    /// <include file='units.xml' path='Unit/Property[@name="TempCompensation"]/*' />
    public double TempCompensation => Settings.Get("param_pj_temp_compensation", 0.0);

    /// <include file='units.xml' path='Unit/Property[@name="MeasureTryCount"]/*' />
    public int MeasureTryCount => Settings.Get("param_pj_measure_try_count", 5);

    /// <include file='units.xml' path='Unit/Property[@name="AccessOnFail"]/*' />
    public bool AccessOnFail => Settings.Get("param_pj_access_on_fail", false);

    /// <include file='units.xml' path='Unit/Property[@name="PassDirection"]/*' />
    public int PassDirection => Settings.Get<int>("param_pj_direction", 0);

    #endregion Properties

    /// <summary>
    /// Adds no state of its own. The uid, internal type, name, unit type and settings pass
    /// unchanged to the IxrarenUnit base constructor, which supplies the Settings that the
    /// properties read.
    /// </summary>
    internal PalmJet(string uid, string internalType, string name, UnitType type, ISettings @params) : base(uid, internalType, name, type, @params) { }
}
