/*
 * Access point unit built from settings: token, name, entity type and entity, the enabled flag,
 * direction and the linked door UUID. Each setting has a default that applies when its key is
 * absent.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.axis.module.devices.childs
{
    public class AccessPointUnit : IxrarenUnit
    {
        public string AxisToken { get; set; } = string.Empty;
        public string AxisName { get; set; } = string.Empty;
        public string EntityType { get; set; } = string.Empty;
        public string Entity { get; set; } = string.Empty;
        public bool Enabled { get; set; } = true;
        public string Direction { get; set; } = string.Empty;
        public string DoorDeviceUUID { get; set; } = string.Empty;

        public AccessPointUnit(string uid, string internalType, string name, UnitType type, ISettings settings) :
        base(uid, internalType, name, type, settings)
        {
            AxisToken = settings.Get<string>("token", "");
            AxisName = settings.Get<string>("axis_name", "");
            // An empty axis_name, including the empty default for a missing key, falls back to the
            // constructor's name. That name then overwrites Name at the end of the constructor.
            if (AxisName == "")
            {
                AxisName = name;
            }

            EntityType = settings.Get<string>("entitytype", "");
            Entity = settings.Get<string>("entity", "");
            Enabled = settings.Get<bool>("enabled", true);
            // Direction defaults to "in" when the key is absent; the value is not checked here.
            Direction = settings.Get<string>("direction", "in");
            DoorDeviceUUID = settings.Get<string>("doordeviceuuid", "");

            Name = AxisName;
        }
    }
}
