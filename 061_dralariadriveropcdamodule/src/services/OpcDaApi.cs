/*
 * Gives a session its OPC DA APIs around one unbounded event channel. BaseApi is created once and
 * writes UnitEvents into the channel's writer. Each GetEventApi call builds a new EventApi over
 * the same reader and BaseApi, so all event API instances share one event stream. Dispose releases
 * only BaseApi.
 */
using System;
using System.Threading;
using System.Threading.Channels;

using dralaria.driver.opc.da.module.api.impl;
using dralaria.driver.opc.da.module.api.interfaces;
using dralaria.driver.opc.da.module.api.model;
using dralaria.driver.opc.da.module.api.models;

using AutoMapper;

using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using dralaria.driver.opc.da.module.service;

namespace dralaria.driver.opc.da.module.services;

public class OpcDaApi : IOpcDaApi, IDisposable
{
#region Properties

    private readonly ILogger _logger;
    private readonly IMapper _mapper;
    private readonly IStringLocalizer _localizer;

    private readonly Channel<UnitEvent> _eventChannel;
    private readonly IOptions<OpcDaOptions> _options;

#endregion

#region Api

    public BaseApi BaseApi { get; private set; }

#endregion

#region C-tor

    public OpcDaApi(
      ILoggerFactory lFactory,
      IMapper mapper,
      AxxOpcRcw.ILogger opcCoreLogger,
      IStringLocalizer<OpcDaDriver> localizer,
      IOptions<OpcDaOptions> options
    )
    {
      _logger    = lFactory.CreateLogger<OpcDaApi>();
      _localizer = localizer;
      _options   = options;
      _mapper    = mapper;

      // Unbounded, so BaseApi never waits for space when writing events, however slowly they are
      // read.
      _eventChannel = Channel.CreateUnbounded<UnitEvent>();

      BaseApi = new BaseApi( _eventChannel.Writer, _logger, opcCoreLogger, _options );
    }

#endregion

    public IEventApi GetEventApi( CancellationToken token )
      => new EventApi( _eventChannel.Reader, BaseApi, _logger, _mapper, _localizer );

    /// <summary>
    /// A new GrubberApi is created on each call, and it receives only the logger.
    /// </summary>
    public IGrubberApi GetGrubberApi( CancellationToken token ) => new GrubberApi( _logger );

    public void Dispose() { BaseApi.Dispose(); }
}
