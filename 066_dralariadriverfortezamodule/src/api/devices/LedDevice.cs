using dralaria.driver.forteza.module.interfaces;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.forteza.module.api.devices;

public class LedDevice : IFortezaDevice, IFortezaDeviceChild
{
    public IUnit Parent { get; set; }
    
    private int _address = -1;
    public int Address { get => _address; set => _address = value; }
    
    private int _productCode = -1;
    public int ProductCode { get => _productCode; set => _productCode = value; }
    
    private int _productType = -1;
    public int ProductType { get => _productType; set => _productType = value; }
    
    private int _brightness = -1;
    public int Brightness { get => _brightness; set => _brightness = value; }
    
    public string? ProductTypeName { get; set; }
    public string? Serial { get; set; }

    /// <summary>
    /// Every key read here must be present in the dictionary, since the indexer throws on a missing
    /// key.
    /// </summary>
    public LedDevice(IUnit root, Dictionary<string, object> @params)
    {
        Parent = root;
        // int.TryParse writes 0 on failure, so an unparsable or null value leaves the address at
        // 0, not the -1 default; a missing key throws KeyNotFoundException.
        int.TryParse(@params["child_address"]?.ToString(), out _address);
        int.TryParse(@params["prod_code"]?.ToString(), out _productCode);
        int.TryParse(@params["prod_type"]?.ToString(), out _productType);
        int.TryParse(@params["brightness"]?.ToString(), out _brightness);
        ProductTypeName = @params["prod_type_name"]?.ToString();
        Serial = @params["serial"]?.ToString();
    }
}
