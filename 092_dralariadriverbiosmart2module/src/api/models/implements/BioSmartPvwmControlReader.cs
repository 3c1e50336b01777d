/*
 * Control reader that Create returns for a BioSmartPvwmSdkClient; it advertises Read and Palm, and
 * all scanning logic comes from the base class.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.sdk.models.base_models;

namespace dralaria.driver.biosmart2.module.api.models.implements;

public class BioSmartPvwmControlReader : BaseBioSmartControlReader
{
    public override ReaderOption Options => ReaderOption.Read|ReaderOption.Palm;

    public BioSmartPvwmControlReader(BaseBioSmartSdkClient sdkClient) : base(sdkClient)
    {
    }
}
