/*
 * Runs the panel's request/response exchange over one TCP connection to a fixed address and port.
 * Connect must succeed before commands are sent, and Disconnect drops the socket and clears the
 * connected flag. Each command is written and answered by a single read, then parsed against the
 * command it answers. The exchange is retried up to the base class's repetition limit, and
 * failures become null rather than exceptions.
 */
namespace dralaria.driver.satel2.module.api.transport;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

//****************************************************************************
internal class IpTransport : Transport
{
    private bool _connected = false;
    private TcpClient _client;
    private NetworkStream _networkStream;
    private IPAddress _ip;
    private int _portTcp;

    //------------------------------------------------------------------
    internal IpTransport(IPAddress ip, int port, int maxRepetition, ILogger logger) : base(maxRepetition, logger)
    {
        _ip = ip;
        _portTcp = port;
    }

    internal override bool Connected
    {
        get
        {
            return _connected;
        }
    }

    //------------------------------------------------------------------
    internal override async Task Connect(CancellationToken token)
    {
        if (_connected) return;

        // A fresh client is made on each connect, since Disconnect closes and drops the old one.
        // Its 256-byte receive buffer also caps each answer read below.
        _client = new TcpClient();
        _client.ReceiveBufferSize = 256;
        _client.SendTimeout = 3000;
        _client.ReceiveTimeout = 6000;

        try
        {
            await _client.ConnectAsync(_ip, _portTcp, token);
            _networkStream = _client.GetStream();
            _connected = true;
        }
        catch (Exception ex)
        {
            // Closes any half-opened client. A failed connect is only logged and returns normally,
            // so callers must check Connected.
            Disconnect();
            _logger.LogError("Failed to create tcp connection {0}", ex.Message);
            _connected = false;
        }
    }

    //------------------------------------------------------------------
    internal override void Disconnect()
    {
        try
        {
            if (_networkStream != null)
            {
                _networkStream.Close();
                _networkStream = null;
            }
            if (_client != null)
            {
                _client.Close();
                _client = null;
            }
        }
        catch (Exception e)
        {
            _logger.LogError("Failed to close network connection {0}", e.Message);
        }
        // This is cleared even if closing threw, so a later Connect starts over.
        _connected = false;
    }

    //------------------------------------------------------------------
    protected override async Task<SatelPacket> tryDoCommand(SatelPacket packet, CancellationToken token)
    {
        // Makes up to _MaxRepetition attempts; the log shows the number of the next attempt.
        for (int i = 1; i <= _MaxRepetition; i++)
        {
            var result = await tryDoCommandLogic(packet, token);
            if (result != null) return result;
            _logger.LogDebug("[TCP] Try do command again. Try {0}", i + 1);
        }

        return await Task.FromResult<SatelPacket>(null);
    }


    private async Task<SatelPacket> tryDoCommandLogic(SatelPacket packet, CancellationToken token)
    {
        try
        {
            await Task.Delay(10, token);
            var data = packet.GetRawData();

            _logger.LogDebug("out: {0}", Proto.Inst.PrintBytesList(data.ToList()));
            await _networkStream.WriteAsync(data, 0, data.Length, token);

            var buffer = new byte[_client.ReceiveBufferSize];
            // One read is taken as the whole answer. A read of zero bytes means the peer closed
            // the connection, and the attempt yields null.
            if (await _networkStream.ReadAsync(buffer, 0, buffer.Length, token) != 0)
            {
                // Trailing zero bytes of the buffer are cut off. An all-zero buffer gives index -1
                // and an empty answer.
                var i = Array.FindLastIndex(buffer, b => b != 0);
                var rawAnswer = new List<byte>();
                rawAnswer.AddRange(buffer.Take(i + 1));

                // The parser is given the expected answer width and the command byte that was
                // sent, and only an Ok result is returned.
                var result = SatelPacket.TryParse(rawAnswer, out SatelPacket answer, packet.Answer32, (byte)packet.Command);
                _logger.LogDebug("in:  {0}", Proto.Inst.PrintBytesList(rawAnswer));
                if (result == ParseResult.Ok)
                {
                    return answer;
                }
                _logger.LogDebug("SATEL2 IPtransport ParseResult: {0}, Answer: {1}", result, answer);

            }
        }
        catch (Exception ex)
        {
            // Any exception is logged and becomes null so the retry loop moves on. This includes
            // use before a connection exists and cancellation.
            _logger.LogInformation("Failed to execute command {0}", ex.Message);
        }

        return await Task.FromResult<SatelPacket>(null);
    }
}
