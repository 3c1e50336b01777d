/*
 * Control reader for the BioSmart 4 that takes the BioSmart 4 SDK client and reports
 * ReaderOption.Read as its options.
 */
namespace dralaria.driver.biosmart2.module.api.models.implements;

using boilerplate.data.enumeration;

using dralaria.driver.biosmart2.module.sdk.models;
using dralaria.driver.biosmart2.module.api.models.base_models;


public class BioSmart4ControlReader : BaseBioSmartControlReader
{
    public override ReaderOption Options
        => ReaderOption.Read;

    public BioSmart4ControlReader(BioSmart4SdkClient sdkClient)
        : base(sdkClient)
    {
    }
}
