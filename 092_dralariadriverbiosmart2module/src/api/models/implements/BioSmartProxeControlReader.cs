/*
 * Control reader for the BioSmart Proxe that takes the Proxe SDK client and reports
 * ReaderOption.Read as its options.
 */
namespace dralaria.driver.biosmart2.module.api.models.implements;

using boilerplate.data.enumeration;

using dralaria.driver.biosmart2.module.sdk.models;
using dralaria.driver.biosmart2.module.api.models.base_models;


public class BioSmartProxeControlReader : BaseBioSmartControlReader
{
    public override ReaderOption Options
        => ReaderOption.Read;

    public BioSmartProxeControlReader(BioSmartProxeSdkClient sdkClient)
        : base(sdkClient)
    {
    }
}
