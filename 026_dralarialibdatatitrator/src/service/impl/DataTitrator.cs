/*
 * Streams titers to a TCP endpoint as UTF-8 XML over one reused TcpClient. Both Send overloads
 * check disposal, call openConnection when the client is not connected, and then write each
 * titer's CreateXml output. Errors during a send are logged, not thrown.
 */
using System.Net.Sockets;
using System.Text;
using dralaria.lib.data_titrator.model;
using Microsoft.Extensions.Logging;

namespace dralaria.lib.data_titrator.service.impl;

/// <summary>
/// Holds one connection at a time; it opens lazily on Send and is reused by later calls until it
/// drops.
/// </summary>
public class DataTitrator : IDataTitrator
{
   private readonly ILogger<DataTitrator> _logger;
   private          TcpClient _client = new TcpClient();
   private          bool      _disposed = false;

   public DataTitrator(ILogger<DataTitrator> logger)
   {
      _logger = logger;
   }

   #region API

   public async ValueTask Send(string ip, int port, ITiter titer, CancellationToken token)
   {
      if (_disposed)
      {
         throw new ObjectDisposedException("DataTitrator");
      }

      try
      {
         // Connected reflects the last socket operation, so a dropped peer may only show after a
         // write fails. ip and port are used only here: while connected, a call naming another
         // endpoint still writes to the current one.
         if (!_client.Connected)
         {
            await openConnection(ip, port, token);
         }

         NetworkStream stream = _client.GetStream();

         string text = titer.CreateXml();

         byte[] message = Encoding.UTF8.GetBytes(text);

         // No separator or length prefix is added, so consecutive blocks arrive back to back.
         await stream.WriteAsync(message, token);

         _logger.LogTrace("DataTitrator send message");
      }
      catch (Exception e)
      {
         // Every failure, including cancellation and a failed connect, ends here, so callers
         // cannot tell that a send failed.
         _logger.LogError("DataTitrator sending message error: {0}", e);
      }
   }

   public async ValueTask Send(string ip, int port, IEnumerable<ITiter> titers, CancellationToken token)
   {
      if (_disposed)
      {
         throw new ObjectDisposedException("DataTitrator");
      }

      try
      {
         if (!_client.Connected)
         {
            await openConnection(ip, port, token);
         }

         NetworkStream stream = _client.GetStream();

         // A failure stops the loop, and titers already written stay sent. An empty sequence still
         // opens the connection.
         foreach (var titer in titers)
         {
            string text = titer.CreateXml();

            byte[] message = Encoding.UTF8.GetBytes(text);

            await stream.WriteAsync(message, token);
         }

         _logger.LogTrace("DataTitrator send messages");
      }
      catch (Exception e)
      {
         _logger.LogError("DataTitrator sending messages error: {0}", e);
      }
   }

   #endregion

   private async ValueTask openConnection(string ip, int port, CancellationToken token)
   {
      // A TcpClient whose connect attempt failed cannot connect again, so each attempt uses a
      // new one.
      _client.Dispose();
      _client = new TcpClient();
      await _client.ConnectAsync(ip, port, token);

      _logger.LogDebug("DataTitrator connected to {0}:{1}", ip, port);
   }

   private void closeConnection()
   {
      if (_client.Connected)
      {
         _client?.Close();
         _logger.LogDebug("DataTitrator connection closed");
      }
   }

   #region DISPOSE

   public void Dispose()
   {
      if (!_disposed)
      {
         closeConnection();
         _client?.Dispose();
         // Because of this flag, a repeated Dispose does nothing and later Sends throw
         // ObjectDisposedException.
         _disposed = true;
      }
   }

   #endregion
}
