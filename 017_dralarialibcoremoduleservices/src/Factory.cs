/*
 * Creates data buses and units. Unit creation picks the first IUnitFactory whose ServiceOwner
 * matches and forwards the uid, type, name and settings to it. It throws when no factory matches.
 * The overload without a name passes an empty string.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using dralaria.lib.core;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace dralaria.lib.core.module.services ;

public class Factory : IFactory {
    private readonly ILogger<Factory> _logger;
    private readonly IEnumerable<IUnitFactory> _unitFactories;
    private readonly IConfiguration _config ;
    public string ServiceOwner => "dralaria.services";
    public string AsmName => "dralaria";
    public Guid   ServiceUid { get; } = Guid.NewGuid();

    public Factory(ILogger<Factory> logger, IEnumerable<IUnitFactory> unitFactories, IConfiguration config) {
        _logger = logger;
        _unitFactories = unitFactories;
        _config        = config ;
    }
    
    /// <summary>
    /// Each call builds a new, separate channel, so writers and the reader must share one returned
    /// instance.
    /// </summary>
    public IDataBus<T> CreateDataBus<T>() => new IxrarenBus<T>(_config) ;

    public IUnit CreateUnit(string serviceOwner, string uid, string type, ISettings @params) {
        // When several factories share an owner, the first one in registration order wins.
        var factory = _unitFactories.FirstOrDefault((x) => x.ServiceOwner == serviceOwner);
        if (factory == null) {
            throw new Exception() ;
        }
        return factory.CreateUnit(uid, type, "", @params) ;
    }

    public IUnit CreateUnit(string serviceOwner, string uid, string name, string type, ISettings @params) {
        var factory = _unitFactories.FirstOrDefault((x) => x.ServiceOwner == serviceOwner);
        if (factory == null) {
            throw new Exception() ;
        }        
        return factory.CreateUnit(uid, type, name, @params) ;
    }
}
