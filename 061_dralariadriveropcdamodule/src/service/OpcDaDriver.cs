/*
 * Runs an OPC DA driver on the generic Driver base, turning unit-tree events into calls on a
 * per-root ISession. Every hook first calls getSession. It reuses root.DeviceLogic while that
 * session is not disposed, and otherwise builds a new one from the service provider and passes it
 * to root.SetupApi. Added and removed servers, groups and items become Subscribe and Unsubscribe
 * calls on the session's BaseApi. A changed root address restarts the session, and a changed group
 * update rate resubscribes that group. DownloadConfiguration pulls a configuration through the
 * grubber API and streams it back as (uid, unit) pairs.
 */
using AutoMapper;

using dralaria.driver.opc.da.module.api.impl;
using dralaria.driver.opc.da.module.api.interfaces;
using dralaria.driver.opc.da.module.api.model;
using dralaria.driver.opc.da.module.api.models;
using dralaria.driver.opc.da.module.extensions;
using dralaria.driver.opc.da.module.interfaces;
using dralaria.driver.opc.da.module.models;
using dralaria.driver.opc.da.module.units;
using dralaria.driver.opc.da.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;

using MediatR;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.opc.da.module.service;

public class OpcDaDriver : Driver<ISession>
{
#region Properties

    public override string Brand      => "OPC";
    public override string Model      => "DA";
    public override string Version    => "1.0.0";
    public override string AsmName    => "dralaria.driver.opc.da";
    public override string ServiceOwner => "DRALARIA_OPC_DA";

    private readonly IFactory          _factory;
    private readonly IMapper           _mapper;
    private readonly IServiceProvider  _serviceProvider;
    private readonly ILogger<OpcDaDriver> _logger;
    private readonly IOptions<OpcDaOptions> _options;

#endregion

#region C-tor

    public OpcDaDriver(
      ILogger<OpcDaDriver> logger,
      IMediator mediator,
      IFactory factory,
      IMapper mapper,
      IServiceProvider serviceProvider,
      IStringLocalizer<OpcDaDriver> stringLocalizer,
      IOptions<OpcDaOptions> options
    ) : base( logger, mediator, stringLocalizer )
    {
      _factory = factory;
      _mapper = mapper;
      _serviceProvider = serviceProvider;
      _logger  = logger;
      _options = options;
    }

#endregion

    protected override async IAsyncEnumerable<( string , IUnit )> DownloadConfiguration(
      RootNode<ISession> root,
      IUnit              unit,
      [ System.Runtime.CompilerServices.EnumeratorCancellation ]
      CancellationToken  token
    )
    {
      // Only the address part of the deconstructed connection settings is used here.
      var ( ip_address, creds ) = root.GetConnectionSettigs();

      var session = await getSession( root, token );

      var response = session.Api.GetGrubberApi( token ).DownloadConfiguration(
        ip_address
      );

      // A null response or a null Result ends the sequence with nothing yielded, not even the
      // root.
      if ( response is null || response.Result is null ) yield break;

      // The with expression builds a copy carrying the requested unit's uid as BaseUid, so
      // response.Result itself is not modified.
      var userInput = response.Result with { BaseUid = unit.Uid };

      // The root is yielded first, keyed by an empty string, ahead of every mapped pair.
      yield return ( string.Empty, root );

      // AutoMapper expands the configuration into (node, parent) pairs, and each pair is yielded
      // keyed by the node's uid.
      foreach ( var (node, parent) in _mapper.Map<IEnumerable<( IUnit, IUnit )>>( userInput ) )
      {
        yield return ( node.Uid, parent );
      }
    }

    /// <summary>
    /// Every action request on this driver fails with NotSupportedException.
    /// </summary>
    protected override Task<IMessage> PerformAction(
      RootNode<ISession> root,
      IUnit              unit,
      IAction            action,
      CancellationToken  token
    ) { throw new NotSupportedException(); }

    protected override async ValueTask PostInitialize(
      RootNode<ISession> root,
      CancellationToken  token
    )
    {
      // Init states are written to the data bus before any session is obtained or started.
      await root.SetInitStates( root.DataBus, Localizer, token );

      var session = await getSession( root, token );

      // The finally block disposes the session whether Start completes or throws, so the session
      // lasts only as long as Start runs.
      try
      {
        await session.Start( root, root.DataBus, token );
      }
      finally
      {
        session?.Dispose();
      }
    }

    private async Task<ISession> setupSession(
      RootNode<ISession> root,
      CancellationToken  token
    )
    {
      // A null result means no ISession is registered, and CoreException is thrown before any
      // setup is attempted.
      var session = _serviceProvider.GetService<ISession>();

      if ( session == null )
        throw new CoreException( "Session is not created" );

      if ( Localizer == null )
        throw new CoreException( "Localizer for lang isn't existed" );

      // The session is handed to root.SetupApi before it is returned to getSession.
      await root.SetupApi( session );

      return session;
    }

    protected override async Task ChildIsAdded(
      RootNode<ISession> root,
      IUnit              parent,
      IUnit              addedChild,
      CancellationToken  token
    )
    {
      var session = await getSession( root, token );
      var baseApi = session.Api.BaseApi;

      switch ( addedChild )
      {
        //добавить сервер
        case IServer server:
          {
            // A failed server subscription is only logged as a warning, and no exception reaches
            // the caller.
            var result_subScribe = await baseApi.Subscribe(
              root.GetConnectionSettigs(),
              server,
              token
            );

            if ( !result_subScribe )
            {
              _logger.Warning(
                "Cannot subscribe {0} server",
                server.ServerName
              );
            }
            break;
          }

        //добавить группу
        case IGroup _group:
          {
            // The owning server is the first root child whose subtree contains this group. First
            // throws if no child does, and the cast throws if that child is not an IServer.
            var result_subscribe = await baseApi.Subscribe(
              (IServer)root.GetChildren().First( isNodeExist ),
              _group,
              token
            );

            if ( !result_subscribe )
            {
              _logger.Warning(
                "Cannot subscribe {0} group",
                _group.GroupId
              );
            }

            bool isNodeExist( IUnit x )
            {
              // The group is matched by reference, so an equal but different instance is not
              // found.
              var node = x.GetNode( x1 => x1 == _group );
              return node is null ? false : true;
            }

            break;
          }

        //добавить итем
        case IItem _item:
          {
            // The parent is cast to IGroup and the cast throws for any other parent type. Item
            // state is refreshed only after a successful subscription.
            var result_subscribe = await baseApi.Subscribe(
              (IGroup)parent,
              _item,
              token
            );

            if ( result_subscribe )
              await baseApi.UpdateItemState( _item, token );
            else
              _logger.Warning(
                "Cannot subscribe {0} item",
                _item.ItemId
              );

            break;
          }
      }
    }

    protected override async Task ChildIsRemoved(
      RootNode<ISession> root,
      IUnit              removedChild,
      CancellationToken  token
    )
    {
      var session = await getSession( root, token );
      var baseApi = session.Api.BaseApi;

      // A removed unit that is not a server, group or item is ignored.
      switch ( removedChild )
      {
        case IServer server:
          await baseApi.Unsubscribe( server, token );
          break;

        case IGroup group:
          await baseApi.Unsubscribe( group, token );
          break;

        case IItem item:
          await baseApi.Unsubscribe( item, token );
          break;        
      }
    }

    protected override async Task UpdateSettings(
      RootNode<ISession> RootNode,
      IUnit              node,
      ISettings          settings,
      IDictionary<string, ( object , object )> changes,
      CancellationToken  token
    )
    {
      // A session is fetched, or created, even when the node matches no case below.
      var session = await getSession( RootNode, token );
      var baseApi = session.Api.BaseApi;

      switch ( node )
      {
        case RootNode<ISession> root:
          {
            if ( changes.Changed( "ip_address" ) )
            {
              // The running task is cancelled and the old session disposed before the restart, so
              // the new session does not overlap the old one.
              root.CancelTask();
              session.Dispose();
              // The restart is not awaited and runs on the root's token source. A continuation
              // that fires only on fault logs the error, so restart failures never reach this
              // caller.
              _ = PostInitialize( root, root.TokenSource.Token ).AsTask().ContinueWith(
                t => _logger.LogError( t.Exception, "Session restart failed" ),
                TaskContinuationOptions.OnlyOnFaulted
              );
            }

            break;
          }

        // This case matches the concrete Group class, so other IGroup implementations skip the
        // rate handling.
        case Group group:
          {
            if ( changes.Changed( "update_rate" ) )
            {
              // The server is found anywhere under the root by comparing its Clsid with the
              // group's ServerDa.Info.Clsid. The first match wins.
              var parent =
              RootNode.GetNode(
                x => x is IServer
                  && ( group.ServerDa.Info.Clsid == ( ( ( IServer )x ).Clsid ) )
              )
              as IServer;

              if ( parent != null )
              {
                // Unsubscribing before subscribing again applies the new settings. If no server
                // matches, the subscription is left unchanged.
                await baseApi.Unsubscribe( group, token );
                await baseApi.Subscribe( parent, group, token );
              }
            }

            break;
          }
      }
    }

    private async Task<ISession> getSession(
      RootNode<ISession> root, 
      CancellationToken token
    )
    {
      // A missing or disposed session falls through to setupSession, and a live one is reused.
      var session = root.DeviceLogic;

      if ( session is not null && !session.IsDisposed )
        return session;
      else
        return await setupSession( root, token );
    }     
}
