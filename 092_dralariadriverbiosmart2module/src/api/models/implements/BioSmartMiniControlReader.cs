/*
 * Control reader for the BioSmart Mini that takes the Mini SDK client and reports
 * ReaderOption.Read as its options.
 */
namespace dralaria.driver.biosmart2.module.api.models.implements;

using boilerplate.data.enumeration;

using dralaria.driver.biosmart2.module.sdk.models;
using dralaria.driver.biosmart2.module.api.models.base_models;


public class BioSmartMiniControlReader : BaseBioSmartControlReader
{
    public override ReaderOption Options
        => ReaderOption.Read;

    public BioSmartMiniControlReader(BioSmartMiniSdkClient sdkClient)
        : base(sdkClient)
    {
    }
}
