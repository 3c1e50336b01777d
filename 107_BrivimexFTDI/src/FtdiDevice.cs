/*
 * Wraps one FTDI device, selected by its 16-byte serial number, behind a handle that is zero
 * whenever the device is closed. Open closes any previous handle, opens by serial, and records the
 * type, ids and description the driver reports; then Initialize applies the line settings and
 * purges both buffers. Close releases the handle and resets those values. Every driver call runs
 * under the static FTD2XX.Sync lock, so calls from all instances are serialized, and line settings
 * take effect only during Open.
 */
using System;
using System.Runtime.InteropServices;
using Brivimex.FTDI.Exceptions;
using Microsoft.Extensions.Logging;
using static Brivimex.FTDI.FTD2XX;
using static Brivimex.FTDI.Exceptions.Xtensions;

namespace Brivimex.FTDI
{
    public class FtdiDevice : Disposable
    {
        private readonly ILogger _logger;
        IntPtr _ftdiHandle = IntPtr.Zero;
        
        public uint Baudrate { get; set; } = 115200;
        public byte DataBits { get; set; } = FT_BITS.FT_BITS_8;
        public byte StopBits { get; set; } = FT_STOP_BITS.FT_STOP_BITS_1;
        public byte Parity { get; set; } = FT_PARITY.FT_PARITY_NONE;
        public ushort FlowControl { get; set; } = FT_FLOW_CONTROL.FT_FLOW_NONE;
        public TimeSpan TimeoutRead { get; set; } = TimeSpan.FromMilliseconds(10);
        public TimeSpan TimeoutWrite { get; set; }
        public ushort VID { get;  private set; }
        public ushort PID { get;  private set; }
        public byte[] SerialNumber { get; private set; }
        public string Description { get; private set; }
        public FT_DEVICE DeviceType { get;  private set; } = FT_DEVICE.FT_DEVICE_UNKNOWN;

        /// <summary>
        /// Copies the serial into a new 16-byte array. A shorter input is padded with zero bytes, a
        /// longer one makes CopyTo throw, and a null one throws before any copy.
        /// </summary>
        public FtdiDevice(byte[] serialNumber, ILogger logger = null)
        {
            SerialNumber = new byte[16];
            serialNumber.CopyTo(SerialNumber, 0);
            _logger = logger;
        }

        /// <summary>
        /// Only closes the handle when disposing is true; otherwise nothing is done.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
        }
        
        public void Open()
        {
            Close();
            
            try
            {
                _logger?.LogTrace("opening FTDI device by serial={serial}", SerialNumber.ToHexString());
                
                lock (Sync)
                {
                    // The driver call gets a clone rather than the SerialNumber array itself. The
                    // local is then overwritten by the serial that FT_GetDeviceInfo reports, which
                    // is only logged and never copied into SerialNumber.
                    var serial = SerialNumber.Clone().As<byte[]>();
                    FT_OpenBySerial(serial, ref _ftdiHandle).ThrowIfError();

                    FT_GetDeviceInfo(_ftdiHandle, out var type, out var vid, out var pid, out serial, out var description).ThrowIfError();
                    _logger?.LogDebug("FTDI device opened vid:{vid} pid:{pid} serial:{serial} description:{description}", vid.ToHexString(true), pid.ToHexString(true), serial.ToHexString(), description);

                    DeviceType = type;
                    VID = vid;
                    PID = pid;
                    Description = description;
                }

                Initialize();
            }
            catch (Exception e) when (e.Is<FtdiDeviceNotFoundException>() || e.Is<FtdiDeviceNotOpenedException>())
            {
                // A device that is absent or cannot be opened is not an error for Open. It returns
                // normally with IsOpen false, and TryOpen and EnsureIsOpen report that as false.
                _ftdiHandle = IntPtr.Zero;
            }
            catch (Exception e)
            {
                _logger?.LogDebug(e,"exception at FtdiDevice.Open()");
                // Any other failure, including one from Initialize, is logged, the handle is
                // released through Close, and the exception is rethrown.
                Close();
                throw;
            }
        }

        public bool TryOpen()
        {
            try
            {
                Open();
                // Open can return without an exception and still leave the device closed, so the
                // result comes from IsOpen. Any exception also yields false.
                return IsOpen;
            }
            catch { /*no-op*/ }
            return false;
        }

        /// <summary>
        /// Short-circuits, so a device that is already open is not reopened and its handle and
        /// settings stay as they are.
        /// </summary>
        public bool EnsureIsOpen() => IsOpen || TryOpen();
        
        private void Initialize()
        {
            lock (Sync)
            {
                // Settings are applied in this order from the current property values. A
                // TimeoutRead of 10 ms becomes 10 and the default zero TimeoutWrite becomes 0
                // after ToUShort. The final purge discards anything buffered before configuration.
                FT_SetBaudRate(_ftdiHandle, Baudrate).ThrowIfError();
                FT_SetDataCharacteristics(_ftdiHandle, DataBits, StopBits, Parity).ThrowIfError();
                FT_SetFlowControl(_ftdiHandle, FlowControl, 0, 0).ThrowIfError();
                FT_SetTimeouts(_ftdiHandle, TimeoutRead.TotalMilliseconds.ToUShort(), TimeoutWrite.TotalMilliseconds.ToUShort()).ThrowIfError();
                FT_Purge(_ftdiHandle, FT_PURGE.FT_PURGE_RX | FT_PURGE.FT_PURGE_TX).ThrowIfError();
            }
        }

        public bool IsOpen => _ftdiHandle != IntPtr.Zero;
        public void Close()
        {
            if (!IsOpen)
                return;
            
            try
            {
                // A failing FT_Close is only logged. The fields below are reset either way, so the
                // instance always ends up closed.
                lock (FTD2XX.Sync)
                     FT_Close(_ftdiHandle).ThrowIfError();
            }
            catch (Exception e)
            {
                _logger?.LogError(e, e.Message);
            }
            _logger?.LogDebug("FTDI device closed vid:{vid} pid:{pid} serial:{serial} description:{description}", VID, PID, SerialNumber, Description);

            _ftdiHandle = IntPtr.Zero;
            DeviceType = FT_DEVICE.FT_DEVICE_UNKNOWN;
            VID = 0;
            PID = 0;
            Description = null;
        }

        public void Write(ReadOnlySpan<byte> data)
        {
            // Passes a reference to the span's first byte along with its length. The count of
            // bytes written is discarded; only the status is checked.
            lock (FTD2XX.Sync)
                FT_Write(_ftdiHandle, ref MemoryMarshal.GetReference(data), data.Length.ToUInt(), out _).ThrowIfError();            
        }

        public void PurgeTX()
        {
            lock (FTD2XX.Sync)
                FT_Purge(_ftdiHandle, FT_PURGE.FT_PURGE_TX).ThrowIfError();            
        }

        public bool TryReadByte(out byte @byte)
        {
            lock (FTD2XX.Sync)
            {
                Span<byte> single = stackalloc byte[1];
                FT_Read(_ftdiHandle, ref MemoryMarshal.GetReference(single), 1, out var bytesRead).ThrowIfError();
                @byte = single[0];
                return bytesRead == 1;
            }
        }

        public bool TryReadByteInto(Span<byte> buffer, uint index)
        {
            if (!TryReadByte(out var @byte))
                return false;
            // index is converted to int. An index past the end of the buffer makes the span
            // indexer throw after the byte has already been read from the device.
            buffer[index.ToInt()] = @byte;
            return true;
        }
        
        public bool TryRead(Span<byte> buffer)
        {
            lock (FTD2XX.Sync)
            {
                FT_Read(_ftdiHandle, ref MemoryMarshal.GetReference(buffer), (uint) buffer.Length, out var bytesRead).ThrowIfError();
                // True means at least one byte arrived, not that the buffer is full. With an
                // 8-byte buffer and 3 bytes read it returns true, and since the count is not
                // returned the caller cannot tell how many of the 8 bytes are new.
                return bytesRead != 0;
            }
        }
        
        public void PurgeRX()
        {
            lock (FTD2XX.Sync)
                FT_Purge(_ftdiHandle, FT_PURGE.FT_PURGE_RX).ThrowIfError();       
        }
    }
}
