/*
 * Talks to the panel over a serial port. Connect opens COM<portNum> at 19200 baud, 8 data bits, no
 * parity and one stop bit. Each command writes one framed packet, then polls the port every 10 ms
 * until the collected bytes parse as a valid answer or 6 seconds pass. A failed attempt is
 * repeated up to _MaxRepetition times, and the base class disconnects when all of them fail.
 */
using System.IO.Ports;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.satel2.module.api.transport;

using static Proto;
using static ParseResult;

internal class RsTransport : Transport
{
    private readonly byte                 _portNum;
    private          SerialPort?          _port;
    private          bool                 _connected;
    private          ManualResetEvent     _reset = new(false);

    internal RsTransport(byte portNum, int maxRepetition, ILogger logger): base(maxRepetition, logger) => _portNum = portNum;

    internal override bool Connected => _connected;

    internal override Task Connect(CancellationToken token)
    {
        if (_connected)
        {
            return Task.CompletedTask;
        }

        // The port name is built from the number, e.g. portNum 3 gives "COM3". An open failure is
        // swallowed and only leaves Connected false.
        _port = new(@"COM" + _portNum, 19200, Parity.None, 8, StopBits.One);
        try
        {
            _port.Open();
            _connected = true;
        }
        catch (Exception)
        {
            _connected = false;
        }

        return Task.CompletedTask;
    }

    internal override void Disconnect()
    {
        if (_port != null)
        {
            _port.Close();
            _port = null;
        }
        _connected = false;
    }

    /// <summary>
    /// Makes up to _MaxRepetition attempts. It returns null once all attempts are used up.
    /// </summary>
    protected override async Task<SatelPacket?> tryDoCommand(SatelPacket packet, CancellationToken token)
    {
        // Attempts are numbered from 1. With _MaxRepetition at zero or less, no attempt is made
        // and null is returned.
        for (int c = 1; c <= _MaxRepetition; c++)
        {
            if (tryDoCommandLogic(packet, out var answer))
            {
                return answer;
            }
            _logger.LogDebug("[RS] Try do command again. Try {0}", c + 1);
        }
        return await Task.FromResult<SatelPacket>(null);
    }

    private bool tryDoCommandLogic(SatelPacket packet, out SatelPacket? answer)
    {
        answer = null;
        try
        {
            var newRaw = packet.GetRawData();
            _port.Write(newRaw, 0, newRaw.Length);
            var rawAnswer = new List<byte>();
            var tStart = Environment.TickCount;
            // Elapsed time comes from unchecked int subtraction, so it stays correct when
            // Environment.TickCount wraps around.
            while (Environment.TickCount - tStart < 6000) // цикл до прихода ответа или до 6 сек
            {
                Thread.Sleep(10);
                var rawRead = _port!.BytesToRead;
                var buffer = new byte[rawRead];
                var answerLen = _port.Read(buffer, 0, rawRead);
                if (answerLen != 0)
                {
                    rawAnswer.AddRange(buffer.Take(answerLen));
                    // The whole collected buffer is parsed again each time because the answer may
                    // arrive in pieces. An incomplete frame fails a framing or length check, and
                    // waiting continues.
                    var parseResult = SatelPacket.TryParse(rawAnswer, out answer, packet.Answer32, (byte)packet.Command);
                    if (parseResult == ParseResult.Ok)
                    {
                        return true;
                    }
                    _logger.LogDebug("SATEL2 RStransport ParseResult: {0}, Answer: {1}", parseResult, answer);
                }
            }

            // Reached only after 6 seconds without a frame that parses as Ok. Any exception,
            // including one from a null or closed port, is logged below, and both cases report a
            // failed attempt.
            _logger.LogDebug("Failed to execute command!");
        } catch (Exception ex)
        {
            _logger.LogError("Exception executing command. Msg: {0}", ex.Message);
        }
        return false;
    }
}
