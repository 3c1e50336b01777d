/*
 * Per-driver context service carrying a context uid and a culture, both set through its Set
 * methods. It finds device controllers by uid, assembly, owner, or vendor and model. It resolves
 * services by type or key and holds account manager and self node names.
 */
using dralaria.primitives.poco.interfaces;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Globalization;

namespace dralaria.primitives.service.interfaces;

public interface IDriverContext : IService
{
    public string ContextUID { get; }
    public CultureInfo Culture { get; }

    public void SetCulture(CultureInfo cultureInfo);
    public void SetContextUID(string uid);
    public void EndContext();

    public IDeviceController? GetDeviceController(string uid);

    public IDeviceController? GetDeviceControllerByAsm(string asmName);
 
    public IDeviceController? GetDeviceControllerByOwner(string serviceOwner);

    /// <summary>
    /// Version defaults to empty, so callers may look up by vendor and model alone.
    /// </summary>
    public IDeviceController? GetDeviceController(string vendor, string model, string version = "");
    
    public IEnumerable<IDeviceController> GetDeviceControllers();

    public T? GetService<T>();
    public T? GetService<T>(string serviceKey);

    public void SetAccountManagerNode(string nodeName);

    public string GetAccountManagerNode();

    public string GetSelfNode();
}
