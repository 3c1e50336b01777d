/*
 * Models one access point from the access control service's point list, with JSON-mapped fields
 * and nested attribute and id point device records. Members marked JsonIgnore attach a door and id
 * points, and expose a flat settings dictionary rebuilt from the current field values on every
 * read. Two helpers check whether the point's entity equals a device token and whether any linked
 * id point device carries a given id point token.
 */
namespace dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessPointListData;

using dralaria.driver.axis.module.api.requests.DoorControlService.GetDoorListData;
using dralaria.driver.axis.module.api.requests.IdpointService.GetIdpointListData;
using System.Collections.Concurrent;
using System.Text.Json.Serialization;

public record AccessPoint
{
    [JsonPropertyName("token")]
    public string Token { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public string AreaFrom { get; set; } = string.Empty;
    public string AreaTo { get; set; } = string.Empty;
    public string EntityType { get; set; } = string.Empty;
    public string Entity { get; set; } = string.Empty;
    public bool Enabled { get; set; } = false;
    public string DoorDeviceUUID { get; set; } = string.Empty;
    public List<IdPointDevice>? IdPointDevice { get; set; } = new List<IdPointDevice>();
    public List<string>? AuthenticationProfile { get; set; } = new List<string>();
    public List<Attribute>? Attribute { get; set; } = new List<Attribute>();
    public List<object>? ActionArgument { get; set; } = new List<object>();
    public string Action { get; set; } = string.Empty;

    [JsonIgnore]
    public IDictionary<string, object> Settings { 
        get {
            // Each read clears and refills the one backing dictionary, so its values mirror the
            // current properties, and any reference kept from an earlier read, or passed to the
            // setter, is overwritten by the next read.
            _settings.Clear();

            _settings.Add("token",Token );
            _settings.Add("axis_name",Name );
            _settings.Add("entitytype",EntityType );
            _settings.Add("entity",Entity );
            _settings.Add("enabled",Enabled );
            _settings.Add("doordeviceuuid",DoorDeviceUUID );
            // Only the first attribute's Value becomes "direction"; with a null or empty list the
            // key is left out.
            if(this.Attribute != null && this.Attribute.Count > 0)
            {
                _settings.Add("direction",this.Attribute[0].Value );
            }
            return _settings;
        }
        set
        {
            _settings = value;
        }
    }
    private IDictionary<string, object> _settings = new ConcurrentDictionary<string, object>();


    [JsonIgnore]
    public Door Door { get; set; } = new Door();

    [JsonIgnore]
    public List<IdPoint> IdPoints { get; set; } = new List<IdPoint>();

    public bool DoorExistEntity(string deviceToken)
    {

        // This is an exact, case-sensitive string comparison, so an empty Entity matches only an
        // empty token.
        if (Entity == deviceToken)
            return true;
        return false;
    }

    public bool IdpointIsOwner(string idPointToken)
    {
    
        // True when at least one linked id point device has exactly this IdPoint value; an empty
        // list gives false.
        return this.IdPointDevice.Any(c=>c.IdPoint == idPointToken);
    }
}

public record Attribute
{
    public string type { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string Value { get; set; } = string.Empty;
}
public record IdPointDevice
{
    public string IdPoint { get; set; } = string.Empty;
    public string DeviceUUID { get; set; } = string.Empty;
}
