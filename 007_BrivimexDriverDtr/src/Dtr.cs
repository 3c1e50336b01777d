/*
 * Wraps an FTDI device, raising Opened and Closed only on real state changes, and reads
 * start/end-delimited frames byte by byte into a 256-byte buffer that every TryReadFrame result
 * points into.
 */
using Brivimex.FTDI;
using Microsoft.Extensions.Logging;
using Brivimex.LogicalDevice;
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Dynamic;
using System.Threading;

namespace Brivimex.Driver.Dtr;

public class Dtr : Disposable
{
	public const int RX_BUFFER_SIZE = 256;
	public const int TX_BUFFER_SIZE = 256;
	
	public Action Opened;
	public Action Closed;

	public Dtr(byte[] serialNumber, ILogger logger = null)
	{
		FtdiDevice = new FtdiDevice(serialNumber, logger);
		_logger = logger;
	}

	protected override void Dispose(Boolean disposing)
	{
		if (disposing) FtdiDevice.Dispose();
	}

	protected readonly ILogger _logger;
	protected readonly Byte[] _rxBuffer = new Byte[RX_BUFFER_SIZE];
	protected readonly Byte[] _txBuffer = new Byte[TX_BUFFER_SIZE];

	public FtdiDevice FtdiDevice { get; }
	public Boolean IsOpen => FtdiDevice.IsOpen;
	public Boolean EnsureIsOpen()
	{
		if (IsOpen) return true;
		var ok = FtdiDevice.TryOpen();
		if (ok) Opened?.Invoke();
		return ok;
	}
	public void Close()
	{
		if (IsOpen)
		{
			FtdiDevice.Close();
			Closed?.Invoke();
		}
	}

	/// <summary>
	/// Before frameStart, bytes land in slot 0 and are overwritten; after it they accumulate, with
	/// the end byte left at rxCount, so 02 41 42 03 gives rxCount 3 and a 4-byte span.
	/// </summary>
	public Boolean TryReadFrame(out Span<Byte> buffer, Byte frameStart, Byte frameEnd)
	{
		var foundStart = false;
		var rxCount = 0U;

		do
		{
			var retry = false;
			// Each byte gets up to three read attempts; if all three fail, reading stops and the
			// frame ends there.
			for (var i = 0; retry.IsFalse() && (i < 3); i++, Thread.Sleep(10))
				retry = FtdiDevice.TryReadByteInto(_rxBuffer, rxCount);
			if (retry.IsFalse()) break;

			if (foundStart)
			{
				if (_rxBuffer[rxCount] != frameEnd) rxCount++;
				else break;
			}
			else if (_rxBuffer[rxCount] == frameStart)
			{
				foundStart = true;
				rxCount++;
			}

			if (rxCount == RX_BUFFER_SIZE) break;
		} while (true);

		// Checking rxCount against the buffer size first short-circuits the index when 256 bytes
		// came without an end byte.
		var ok = rxCount > 0 && rxCount < RX_BUFFER_SIZE && _rxBuffer[0] == frameStart && _rxBuffer[rxCount] == frameEnd;
		buffer = ok ? _rxBuffer.AsSpan(0, (rxCount.ToInt() + 1)) : Span<Byte>.Empty;
		return ok;
	}
}
