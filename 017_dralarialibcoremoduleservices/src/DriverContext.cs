/*
 * Holds per-context state for device controllers. SetContextUID starts a context: it creates a DI
 * scope and reserves an empty slot for each IUnitFactory, keyed by assembly, owner, brand and
 * model. Lookups by assembly, owner or brand and model find a key, then lazily resolve the
 * controller from the scope and cache it in that slot. GetService also records every controller it
 * resolves. EndContext clears the slots, disposes the scope and resets the UID and node, so a new
 * context can start; the culture can change only while no context is active.
 */
using System.Collections.Concurrent;
using System.ComponentModel.Design;
using System.Globalization;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using dralaria.lib.core;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.lib.core.module.services ;

public class DriverContext : IDriverContext
{
    /// <summary>
    /// A null value means no context is active, and most setters below check this.
    /// </summary>
    public string          ContextUID { get ; private set; }
    public CultureInfo     Culture    => _culture ;
    public string          AsmName    => "dralaria" ;
    public Guid            ServiceUid { get; } = Guid.NewGuid();
    
    
    /// <summary>
    /// An empty string means "not set"; SetAccountManagerNode accepts one assignment per context.
    /// </summary>
    private string _amNodeName = "" ;
    private CultureInfo _culture ;
    private IServiceScope          _scope ;
    
    /// <summary>
    /// A null value marks a slot whose controller has not been resolved yet.
    /// </summary>
    private readonly ConcurrentDictionary<DeviceControllerInfo, IDeviceController> _deviceControllers = [] ;
    
    private readonly IServiceProvider _provider ; 
    private readonly ILogger _logger ;
    
    public DriverContext(ILogger<DriverContext> logger, IServiceProvider provider, IOptions<IxrarenLocalizationOptions> options) {
        _logger     = logger;
        _provider   = provider ;
        _culture    = CultureInfo.GetCultureInfo(options.Value.DefaultCulture) ;
    }

    public IDeviceController GetDeviceController(string uid) {
        // Only the segment before the first '/' is compared, so "dev1/sensor.0" becomes "dev1".
        // Only resolved controllers are searched here, and nothing is lazily resolved.
        var shrunkUid     = uid.Contains('/') ? uid.Substring(0, uid.IndexOf('/')) : uid ;
        var returnedValue = _deviceControllers.Values.FirstOrDefault((s) => s != null && s.Uids.Contains(shrunkUid)) ;
        if (returnedValue != null) { 
            _logger.LogTrace("Getting driver {0}:{1}", returnedValue.AsmName, shrunkUid);
        }
        return returnedValue ;
    }
    
    public IDeviceController GetDeviceControllerByAsm(string asmName) {
        // When nothing matches, the default key with all fields null is passed on. That key
        // usually finds no slot, which yields null.
        var key = _deviceControllers.Keys.FirstOrDefault((DeviceControllerInfo k) => k.Asm == asmName);
        var returnedValue = getDeviceController(key);
        if (returnedValue != null) {
            _logger.LogTrace("Getting driver {0}", returnedValue.AsmName);
        }
        return returnedValue;
    }

    public IDeviceController GetDeviceControllerByOwner(string serviceOwner) {
        var key = _deviceControllers.Keys.FirstOrDefault((DeviceControllerInfo k) => k.ServiceOwner == serviceOwner);
        var returnedValue = getDeviceController(key);
        if (returnedValue != null) {
            _logger.LogTrace("Getting driver {0}", returnedValue.AsmName);
        }
        return returnedValue;
    }

    public IDeviceController GetDeviceController(string vendor, string model, string version) {
        // Matching uses brand and model only; the version argument takes no part.
        var key = _deviceControllers.Keys.FirstOrDefault((DeviceControllerInfo k) => k.Brand == vendor && k.Model == model);
        var returnedValue = getDeviceController(key);
        if (returnedValue != null) {
            _logger.LogTrace("Getting driver {0}", returnedValue.AsmName);
        }
        return returnedValue;
    }

    /// <summary>
    /// OfType drops the unresolved null slots, and ToList returns a snapshot.
    /// </summary>
    public IEnumerable<IDeviceController> GetDeviceControllers() => _deviceControllers.Values.OfType<IDeviceController>().ToList() ;

    public void SetContextUID(string uid) {
        if (ContextUID == null) {
            _logger.LogInformation("Context is started {uid}", uid);
            ContextUID = uid;
            _scope = _provider.CreateScope();
            // Factories are read from the new scope, and a missing registration is treated as an
            // empty list.
            var factories = _scope.ServiceProvider.GetService<IEnumerable<IUnitFactory>>() ?? Array.Empty<IUnitFactory>() ;
            foreach (var factory in factories) {
                var key = new DeviceControllerInfo(factory.AsmName, factory.ServiceOwner, factory.Brand, factory.Model) ;
                // Two factories with the same four identity values raise DuplicateKey.
                if (!_deviceControllers.TryAdd(key, null))
                {
                    throw new CoreException("Key already exists", CoreError.DuplicateKey);
                }
            }
            return ;
        }
        throw new CoreException("Service already setup", CoreError.ServiceAlreadySetup) ;
    }

    public void SetAccountManagerNode(string node) {
        // This needs an active context and no node assigned earlier in it.
        if (ContextUID != null && string.IsNullOrEmpty(_amNodeName)) 
        { 
            _amNodeName = node ;
            return ;
        }
        throw new CoreException("Node already setup", CoreError.ServiceAlreadySetup) ;
    }

    public string GetAccountManagerNode() {
        if (ContextUID != null) {
            return _amNodeName ;
        }
        return "";
    }

    /// <summary>
    /// The node name comes from the NGP_NODE_NAME environment variable. The method throws if no
    /// context is active or the variable is unset.
    /// </summary>
    public string GetSelfNode() {
        if (ContextUID != null) {
            var nodeName = Environment.GetEnvironmentVariable("NGP_NODE_NAME");
            if (nodeName != null)
                return nodeName; 
        }
        throw new CoreException("Node already setup", CoreError.ServiceAlreadySetup) ;   
    }

    public void EndContext() {
        _logger.LogInformation("Context is finished {ContextUID}", ContextUID);
        // The slots are cleared before the scope is disposed, so no lookup can hand out a
        // controller from the disposed scope.
        _deviceControllers.Clear() ;
        ContextUID = null ;
        _scope?.Dispose();
        _amNodeName = "" ;
    }

    public void SetCulture(CultureInfo cultureInfo) {
        // The culture can be changed only before SetContextUID or after EndContext.
        if (ContextUID == null) {
            _culture = cultureInfo;
            _logger.LogInformation("Resource is setup for {cultureInfo}", cultureInfo);
            return ;
        }
        throw new CoreException("Service already setup", CoreError.ServiceAlreadySetup) ;
    }

    public T GetService<T>() => GetService<T>(string.Empty) ;
    
    public T GetService<T>(string serviceKey) {
        if (_scope == null) {
            throw new CoreException("Scope is not created", CoreError.ScopeNotInitialized);
        }
        // An empty key resolves an unkeyed service; any other key uses keyed resolution.
        var service = string.IsNullOrEmpty(serviceKey) ? _scope.ServiceProvider.GetService<T>() : _scope.ServiceProvider.GetKeyedService<T>(serviceKey);
        if (service == null) {
            throw new CoreException("Service not found", CoreError.DuplicateKey);
        }
        // AddOrUpdate replaces any slot with the same identity, which also fills a slot that
        // SetContextUID reserved as null.
        if (service is IDeviceController deviceController) {
            _deviceControllers.AddOrUpdate(DeviceControllerInfo.GetFrom(deviceController), deviceController, (k, s) => deviceController);
        }
        else if (service is IEnumerable<IDeviceController> devices) {
            foreach (var device in devices) {
                _deviceControllers.AddOrUpdate(DeviceControllerInfo.GetFrom(device), device, (_ , _) => device);
            }
        } 
        return service ;
    }
    
    /// <summary>
    /// Value equality over the four strings makes this usable as the dictionary key.
    /// </summary>
    record struct DeviceControllerInfo(string Asm, string ServiceOwner, string Brand, string Model) {
        public static DeviceControllerInfo GetFrom(IDeviceController device)
        {
            return new DeviceControllerInfo(device.AsmName, device.ServiceOwner, device.Brand, device.Model);
        }
    }

    IDeviceController? getDeviceController(DeviceControllerInfo serviceInfo) {
        if (_scope == null) {
            throw new CoreException("Scope is not created", CoreError.ScopeNotInitialized);
        }
        if (!_deviceControllers.TryGetValue(serviceInfo, out var device)) {
            return null;
        }
        if (device == null) {
            // The controller is resolved first as a keyed service by assembly name, then from the
            // full controller list. That list goes through GetService, which also registers every
            // controller in it. If neither finds one, null is stored back and the slot stays
            // unresolved.
            device = _scope.ServiceProvider.GetKeyedService<IDeviceController>(serviceInfo.Asm)
                     ?? GetService<IEnumerable<IDeviceController>>().FirstOrDefault(dc => dc.AsmName == serviceInfo.Asm);
            _deviceControllers[serviceInfo] = device;
        }

        return device;
    }
}
