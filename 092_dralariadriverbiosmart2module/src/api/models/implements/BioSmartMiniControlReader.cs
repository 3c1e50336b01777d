namespace dralaria.driver.biosmart2.module.api.models.implements;

using boilerplate.data.enumeration;

using dralaria.driver.biosmart2.module.sdk.models;
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.api.models.sys_params;


/// <summary>
/// Control reader for the BioSmart Mini, with the same PIN and RFID options as the other control
/// readers.
/// </summary>
public class BioSmartMiniControlReader : BaseBioSmartControlReader
{
    public override ReaderOption Options
        => ReaderOption.PIN_E
        | ReaderOption.PIN_S
        | ReaderOption.RFID_E
        | ReaderOption.RFID_S;

    public BioSmartMiniControlReader(BioSmartMiniSdkClient sdkClient)
        : base(sdkClient)
    {
    }
}
