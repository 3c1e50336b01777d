namespace dralaria.driver.biosmart2.module.api.models.implements;

using boilerplate.data.enumeration;

using dralaria.driver.biosmart2.module.sdk.models;
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.api.models.sys_params;


/// <summary>
/// Control reader for the ProxE, with the same PIN and RFID options.
/// </summary>
public class BioSmartProxeControlReader : BaseBioSmartControlReader
{
    public override ReaderOption Options
        => ReaderOption.PIN_E
        | ReaderOption.PIN_S
        | ReaderOption.RFID_E
        | ReaderOption.RFID_S;

    public BioSmartProxeControlReader(BioSmartProxeSdkClient sdkClient)
        : base(sdkClient)
    {
    }
}
