/*
 * Keeps one TCP session to a panel endpoint. Outgoing packets get a CRC and are serialized to
 * UTF-8, encrypted once a nonzero key is set, then escaped. Incoming bytes collect in a 1024-byte
 * buffer until an STX…ETX frame is found, which is unescaped, decrypted if flagged, deserialized
 * and CRC-checked. Connect, write and read failures fault Alive before rethrowing, and Dispose
 * completes it normally. OpenAsync must succeed before reads or writes can use the stream.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using System.Threading.Tasks;

using dralaria.driver.risco.module.protocol;



namespace dralaria.driver.risco.module.logic; //networking-communication.tcp-connection--------------------------------------------------


// A single session with the control panel
// dependency: writes protocol packet to TCP/IP stream including encryption via 'Packet' and 'PacketEncryptor'
internal class Connection: IDisposable {
    private static Encoding TextEncoding = Encoding.UTF8;
    private const int UNKNOWN = -1;
    private TcpClient _client;
    private TaskCompletionSource<int> _liveTask;
    internal bool IsAlive => !_liveTask.Task.IsCompleted;
    internal Task Alive => _liveTask.Task;
    private bool _isDisposed = false;
    private byte[] _buffer;
    /// <summary>
    /// _dataEnd counts valid buffered bytes and _position is the scan cursor; frame bounds stay
    /// UNKNOWN until found and persist across calls, so a partial frame resumes scanning.
    /// </summary>
    private int _dataEnd;
    private int _position;
    private int _packetStart;
    private int _packetEnd;

    internal ushort EncryptionKey { get; private set; }
    internal IPEndPoint EndPoint { get; private set; }

    internal Connection(IPEndPoint endPoint) {
        if (endPoint == null)
            throw new ArgumentNullException(nameof(endPoint));
        this._client = new TcpClient();
        this._liveTask = new TaskCompletionSource<int>();
        this._buffer = new byte[1024];
        this.EndPoint = endPoint;
        this.reset();
    }

    /// <summary>
    /// A key of zero turns off both encryption on write and decryption on read.
    /// </summary>
    internal void EncryptPacketsWith(ushort encryptionKey) => this.EncryptionKey = encryptionKey;

    internal async ValueTask OpenAsync(CancellationToken token) {
        try {
            await this._client.ConnectAsync(this.EndPoint, token);
        }
        catch (Exception ex) {
            this._liveTask.TrySetException(ex);
            throw;
        }
    }

    internal async Task WriteAsync(Packet packet) {
        packet.Encoded = this.EncryptionKey > 0;
        packet.CalculateCRC();
        string text = packet.Serialize();
        byte[] buffer = TextEncoding.GetBytes(text);
        // Encryption runs before escaping, so escaping covers the encrypted bytes.
        if (packet.Encoded)
            PacketEncryptor.Encode(this.EncryptionKey, buffer);
        buffer = PacketEncryptor.EscapeSpecial(buffer, 0, buffer.Length);

        try {
            await this._client.GetStream().WriteAsync(buffer, 0, buffer.Length);
        }
        catch (Exception ex) {
            this._liveTask.TrySetException(ex);
            throw;
        }
    }

    internal async Task<Packet> ReadAsync() {
        string packetText;
        if (!this.tryExtractPacket(out packetText)) {
            // Unconsumed bytes from the start of a partial packet, or else from the current scan
            // position, are moved to the front so the buffer has room to read more.
            this.reset();
            do {
                try {
                    // A full buffer with no complete frame cannot grow, so the session is faulted
                    // instead of looping.
                    if (this._dataEnd == this._buffer.Length)
                        throw new InternalBufferOverflowException();
                    int read = await this._client.GetStream().ReadAsync(this._buffer, this._dataEnd, this._buffer.Length - this._dataEnd);
                    // Zero bytes read means the peer closed the stream.
                    if (read == 0)
                        throw new EndOfStreamException();
                    this._dataEnd += read;
                }
                catch (Exception ex) {
                    this._liveTask.TrySetException(ex);
                    throw;
                }
            } while (!this.tryExtractPacket(out packetText));
        }
        Packet packet = Packet.Deserialize(packetText);
        packet.CheckCRC();
        return packet;
    }

    private bool tryExtractPacket(out string packetText) {
        packetText = null;
        while (this._packetStart == UNKNOWN) {
            if (this._buffer[this._position] == Packet.STX) {
                this._packetStart = this._position++;
                break;
            }
            else if (this._position < this._dataEnd - 1)
                this._position++;
            else
                return false;
        }
        while (this._packetEnd == UNKNOWN) {
            // An ETX preceded by DLE is escaped payload, not the frame end.
            if (this._buffer[this._position] == Packet.ETX && this._buffer[this._position - 1] != Packet.DLE) {
                // The end is exclusive: STX at 3 and ETX at 9 gives a 7-byte frame.
                this._packetEnd = ++this._position;
                break;
            }
            else if (this._position < this._dataEnd - 1)
                this._position++;
            else
                return false;
        }
        try {
            byte[] packetBytes = PacketEncryptor.UnescapeSpecial(this._buffer, this._packetStart, this._packetEnd - this._packetStart);
            // Message type 0x11: encrypted message
            if (packetBytes[1] == Packet.ENCRYPTED && this.EncryptionKey != 0)
                PacketEncryptor.Decode(this.EncryptionKey, packetBytes);
            packetText = TextEncoding.GetString(packetBytes);
        }
        finally {
            // Markers are cleared even if unescaping or decoding throws, and _position is already
            // past this frame, so the next scan starts after it.
            this._packetStart = this._packetEnd = UNKNOWN;
        }
        return true;
    }

    private void reset() {
        // Compacts unread data: with _packetStart 5 and _dataEnd 12, bytes 5–11 move to 0–6 and
        // _dataEnd becomes 7; scanning then restarts at 0, on that STX.
        int destIndex = 0;
        if (this._packetStart != UNKNOWN)
            this._position = this._packetStart;
        while (this._position < this._dataEnd) {
            this._buffer[destIndex++] = this._buffer[this._position++];
        }
        this._dataEnd = destIndex;
        this._position = 0;
        this._packetStart = this._packetEnd = UNKNOWN;
    }

    private void dispose(bool disposing) {
        if (!this._isDisposed) {
            this._isDisposed = true;
            if (disposing) {
                // TrySetResult leaves Alive faulted if a failure already completed it.
                this._liveTask.TrySetResult(0);
                this._client?.Dispose();
            }
        }
    }

    public void Dispose() {
        this.dispose(true);
        GC.SuppressFinalize(this);
    }
}
