/*
 * Turns a Cortex transport's event stream into API events and sends output and arming commands
 * through the same transport. StartListeningAsync builds the transport from the factory, stores it
 * in _transport, and maps each transport event to a Cortex event as the caller enumerates.
 * SetOutput, SetArm, Dispose and DisposeAsync all use that stored transport, so commands only
 * reach a transport once listening has started.
 */
using dralaria.driver.cortex.module.api.extensions;
using dralaria.driver.cortex.module.api.models;
using dralaria.driver.cortex.module.transport;
using dralaria.driver.cortex.module.transport.models;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;

namespace dralaria.driver.cortex.module.api;

internal class CortexService(ILogger<CortexService> logger, Func<CortexTransportInfo, ICortexTransport> transportFactory, ILogger<CortexTransport> transportLogger) : ICortexApi, IDisposable
{
   private readonly ILogger<CortexService> _logger = logger ?? throw new ArgumentNullException(nameof(logger));
   private ICortexTransport _transport;
   private readonly Func<CortexTransportInfo, ICortexTransport> _transportFactory = transportFactory ?? throw new ArgumentNullException();
   private ILogger<CortexTransport> _transportLogger = transportLogger;
   /// <summary>
   /// As an async iterator, none of this body runs, and no transport is created, until the caller
   /// first calls MoveNextAsync. Each enumeration builds a new transport and overwrites _transport.
   /// </summary>
   public async IAsyncEnumerable<ICortexEvent> StartListeningAsync(string ip, int port, int commandTimeout, [EnumeratorCancellation] CancellationToken token)
   {
      _transport = _transportFactory(new CortexTransportInfo(ip, port, commandTimeout, _transportLogger));
      _logger.LogInformation("Starting transport server...");
      IAsyncEnumerator<ITransportEvent>? transportEnumerator = _transport.StartServerAsync(token).GetAsyncEnumerator();

      try
      {
         while (await transportEnumerator.MoveNextAsync())
         {
            switch (transportEnumerator.Current)
            {
               case TransportConnected connected:
               {
                  yield return new CortexConnected(connected.to);
                  break;
               }
               case TransportDisconnected:
               {
                  yield return new CortexDisconnected();
                  break;
               }
               case TransportEvent response:
               {
                  yield return response.ParseEvent();
                  break;
               }
               // Transport events of any other type are dropped without yielding anything.
               default:
               {
                  break;
               }
            }
         }
      }
      finally
      {
         if (transportEnumerator != null)
            await transportEnumerator.DisposeAsync();
      }
   }
   public void Dispose()
   {
      _transport?.Dispose();
   }
   /// <summary>
   /// Uses asynchronous disposal when the transport supports it, and disposes synchronously
   /// otherwise.
   /// </summary>
   public async ValueTask DisposeAsync()
   {
      if (_transport is IAsyncDisposable asyncDisposable)
         await asyncDisposable.DisposeAsync();
      else
         _transport?.Dispose();
   }

   public async ValueTask<CommandResponse> SetOutput(int obj, int output, bool value, CancellationToken token)
   {
      if (output < 1 || output > 2)
         return CommandResponse.WrongOutputNumber;

      // Each output takes two command codes: output 1 gives 1 for on and 2 for off, and output 2
      // gives 3 for on and 4 for off.
      int state = (output * 2) + (value ? -1 : 0);
      return await _transport.SendCommandAsync(obj, state.ToString(), token);
   }

   public async ValueTask<CommandResponse> SetArm(int obj, ArmState value, string code, CancellationToken token)
   {
      // The command text is the numeric arm state, a dot, then the code, e.g. a state value of 2
      // with code 55 gives "2.55".
      string action = $"{(int) value}.{code}";
      return await _transport.SendCommandAsync(obj, action, token);
   }
}
