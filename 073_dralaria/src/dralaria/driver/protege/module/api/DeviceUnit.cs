/*
 * Pairs a device name record with its unit type table record.
 */
using GXWCF2;

namespace dralaria.driver.protege.module.api
{
    public class DeviceUnit
    {
        public DeviceName Device { get; set; }
        public DeviceTypeTable UnitType { get; set; }
    }
}
