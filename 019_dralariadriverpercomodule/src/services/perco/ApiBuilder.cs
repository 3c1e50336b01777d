/*
 * Builds the API objects that work over a given PercoTransport. One factory builds the 2.5
 * protocol classes and the other builds the v3 classes. Each Create method returns a new instance
 * wired to the caller's transport and a typed logger from the shared ILoggerFactory, and neither
 * factory keeps per-transport state. The v3 factory also injects options, the repository, a
 * localizer and caller-supplied guids. Both factories build the same v3 ConfigApi.
 */
using Microsoft.Extensions.Logging;

using dralaria.boilerplate.data.service;
using dralaria.driver.perco.module.services.api.api_v2_5;
using dralaria.driver.perco.module.services.api.api_v3;
using dralaria.driver.perco.module.services.api.interfaces;
using dralaria.driver.perco.module.services.repository;
using dralaria.driver.perco.module.services.transports;
using dralaria.lib.driver.service;
using dralaria.lib.driver.transport;

using System;
using System.Text;

namespace dralaria.driver.perco.module.services.perco;

internal class ApiFactoryV2_5
{
    private readonly ILoggerFactory _loggerFactory;

    private readonly ITransportFactory<ITransport<string>> _transportFactory;

    public ApiFactoryV2_5(ILoggerFactory loggerFactory, ITransportFactory<ITransport<string>> transportFactory)
    {
        _loggerFactory = loggerFactory;
        _transportFactory = transportFactory;
    }

    internal IGrubberApi CreateGrubberApi(PercoTransport transport)
    {
        // GrubberV2_5 takes only a logger and the transport, while the v3 Grubber also needs
        // options, the address and a localizer.
        return new GrubberV2_5(_loggerFactory.CreateLogger<Grubber>(), transport);
    }

    internal IConfigApi CreateConfigApi(PercoTransport transport)
    {
        return new dralaria.driver.perco.module.services.api.api_v3.ConfigApi(_loggerFactory.CreateLogger<dralaria.driver.perco.module.services.api.api_v3.ConfigApi>(), transport);
    }

    internal IEventApi CreateEventApi(PercoTransport transport)
    {
        return new EventApiV25(_loggerFactory.CreateLogger<PersonApi>(), transport);
    }

    internal ICommandApi CreateCommandApi(PercoTransport transport)
    {
        return new CommandApiv2_5(_loggerFactory.CreateLogger<CommandApi>(), transport);
    }

    internal IStateApi CreateStateApi(PercoTransport transport)
    {
        return new dralaria.driver.perco.module.services.api.api_v2_5.StateApi(_loggerFactory.CreateLogger<CommandApi>(), transport);
    }

    /// <summary>
    /// The 2.5 factory offers no person or verification API, so these two calls always throw
    /// NotSupportedException and callers must handle that.
    /// </summary>
    internal IPersonApi CreatePersonApi(PercoTransport transport)
    {
        throw new NotSupportedException();
    }

    internal IVerifyApi CreateVerifyApi(PercoTransport transport)
    {
        throw new NotSupportedException();
    }


    /// <summary>
    /// Converts between bytes and text as UTF-8 in both directions, so "é" maps to the bytes 0xC3
    /// 0xA9 and back. Invalid byte sequences decode to replacement characters rather than throwing.
    /// </summary>
    private class DataConverter : IDataConverter<string>
    {
        public string Map(byte[] data)
        {
            return Encoding.UTF8.GetString(data);
        }

        public byte[] Map(string data)
        {
            return Encoding.UTF8.GetBytes(data);
        }
    }
}

internal class ApiFactoryV3
{
    private readonly ILoggerFactory _loggerFactory;

    private readonly IPercoRepository _percoRepository;
    private readonly IDataProvider<dralaria.boilerplate.data.model.Person> _personProvider;
    private readonly IVerificationLogic _verificationLogic;
    private readonly Microsoft.Extensions.Localization.IStringLocalizer _localizer;
    private readonly PercoOptions _options;

    public ApiFactoryV3(ILoggerFactory loggerFactory,
                        Microsoft.Extensions.Options.IOptions<PercoOptions> options,
                        IPercoRepository percoRepository,
                        IDataProvider<dralaria.boilerplate.data.model.Person> personProvider,
                         IVerificationLogic verificationLogic,
                         Microsoft.Extensions.Localization.IStringLocalizer<ApiFactoryV3> localizer)
    {
        _loggerFactory = loggerFactory;
        // Options are read once here, and the stored value is handed to each Grubber and EventApi
        // created later.
        _options = options.Value;
        _percoRepository = percoRepository;
        _personProvider = personProvider;
        _verificationLogic = verificationLogic;
        // Kept as the non-generic localizer interface and only passed on to the Grubber.
        _localizer = localizer;
    }

    public IGrubberApi CreateGrubberApi(PercoTransport transport)
    {
        // The device address is read from the transport and passed alongside it, so it must
        // already be set on the transport.
        return new Grubber(_loggerFactory.CreateLogger<Grubber>(), _options, transport, transport.Address, _localizer);
    }

    public IStateApi CreateStateApi<T>(PercoTransport transport, Func<string, T> modelFactory)
    {
        throw new NotSupportedException();
    }

    public IConfigApi CreateConfigApi(PercoTransport transport)
    {
        return new dralaria.driver.perco.module.services.api.api_v3.ConfigApi(_loggerFactory.CreateLogger<dralaria.driver.perco.module.services.api.api_v3.ConfigApi>(), transport);
    }

    /// <summary>
    /// The guid and the shared repository are passed through unchanged, so two calls with the same
    /// guid yield two separate EventApi instances.
    /// </summary>
    public IEventApi CreateEventApi(PercoTransport transport, Guid guid)
    {
        return new EventApi(_loggerFactory.CreateLogger<PersonApi>(), _options, transport, guid, _percoRepository);
    }

    public ICommandApi CreateCommandApi(PercoTransport transport)
    {
        return new CommandApi(_loggerFactory.CreateLogger<CommandApi>(), transport);
    }

    public IStateApi CreateStateApi(PercoTransport transport)
    {
        return new dralaria.driver.perco.module.services.api.api_v3.StateApi(_loggerFactory.CreateLogger<CommandApi>(), transport);
    }

    public IPersonApi CreatePersonApi(PercoTransport transport, Guid guid)
    {
        return new PersonApi(_loggerFactory.CreateLogger<PersonApi>(), transport, guid, _percoRepository);
    }

    public IVerifyApi CreateVerifyApi(PercoTransport percoTransport)
    {
        return new VerifyApi(_loggerFactory.CreateLogger<PersonApi>(), percoTransport);
    }

}
