/*
 * Intermediate base for controller devices that adds no members and passes both construction
 * paths, SDK client or stored unit, straight to BaseBioSmartObject.
 */
using dralaria.driver.biosmart2.module.dsdk;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.biosmart2.module.api.models
{
    using sdk.models.base_models;
    
    public abstract class BaseBioSmartController : BaseBioSmartObject
    {
        public BaseBioSmartController(BaseBioSmartSdkClient sdkClient, uint? serialNumberOfParent) : base(sdkClient, serialNumberOfParent) { }
        
        public BaseBioSmartController(IUnit unit) : base(unit) { }
    }
}
