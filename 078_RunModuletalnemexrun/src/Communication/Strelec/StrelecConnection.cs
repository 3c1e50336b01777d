/*
 * Wraps a TCP or serial IConnection for Strelec packets and runs the request/response exchange
 * with status checking and retry. Over TCP, Connect performs a two-step authorization that derives
 * an AES key and IV from both sides' random bytes and the password. It then switches the shared
 * TCPPacketConverter into encrypted mode. The serial link has no handshake. SendAndRecive is the
 * single path for all traffic, and DeviceConnection calls it for every SPI exchange.
 */
using RunModule.talnemex_run.Communication.Connections;
using System;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Text;

namespace RunModule.talnemex_run.Communication.Strelec
{
    internal class StrelecConnection
    {
        /// <summary>
        /// Selects between the handshake/encryption path and plain serial behaviour in Connect and
        /// Disconnect.
        /// </summary>
        bool _isTcp;
        string _password;
        /// <summary>
        /// Kept alongside _connection so that Connect and Disconnect can switch encryption on the
        /// same converter instance the TCP connection uses; null for serial.
        /// </summary>
        TCPPacketConverter _tcpPacketConverter;
        IConnection<Packet, Packet> _connection;
        RandomNumberGenerator _random;
        internal string ConnectionName => _connection.Name;

        /// <summary>
        /// TCP link with 5000 ms send and receive timeouts; password feeds the key derivation in
        /// Connect.
        /// </summary>
        public StrelecConnection(string address, int port, string password)
        {
            _isTcp = true;
            _password = password;
            _tcpPacketConverter = new TCPPacketConverter();
            _connection = new TCPConnection<Packet, Packet>(_tcpPacketConverter, address, port);
            _connection.ReciveTimeout = 5000;
            _connection.SendTimeout = 5000;
            _random = RandomNumberGenerator.Create();
        }

        /// <summary>
        /// Serial link at 57600 baud, 8 data bits, no parity and one stop bit, with 200 ms
        /// timeouts; no password or encryption.
        /// </summary>
        public StrelecConnection(string port)
        {
            _isTcp = false;
            _password = null;
            _tcpPacketConverter = null;
            _connection = new SerialPortConnection<Packet, Packet>(new SerialPortPacketConverter(), port, 57600, Parity.None, 8, StopBits.One);
            _connection.ReciveTimeout = 200;
            _connection.SendTimeout = 200;
            _random = null;
        }

        public void Connect()
		{
            _connection.Connect();

            // First step: send AUTHORIZATION_1 with a leading 0x01 byte and 4 client random bytes.
            // The answer must hold exactly 5 data bytes.
            if (_isTcp)
            {
                var random_bytes = new byte[4];
                _random.GetBytes(random_bytes);
                var packet = new Packet();
                packet.Command = Protocol.Command.AUTHORIZATION_1;
                packet.Data.Add(0x01);
                packet.Data.AddRange(random_bytes);
                var res = SendAndRecive(packet);
                if (res.Data.Count != 5)
                {
					CSharpRunUtils.Logging.Error("{0} : {1} : {2} : {3}", nameof(StrelecConnection), _connection.Name, "Connect", "AuthorizationNotValidPacket");
					throw new StrelecConnectionException(StrelecConnectionException.Errors.AuthorizationNotValidPacket);
                }

                // Bit 0 of the first answer byte must be set; otherwise NotSupportedEncription is
                // thrown.
                if ((res.Data[0] & 0x0001) != 0x0001)
                {
					CSharpRunUtils.Logging.Error("{0} : {1} : {2} : {3}", nameof(StrelecConnection), _connection.Name, "Connect", "NotSupportedEncription");
					throw new StrelecConnectionException(StrelecConnectionException.Errors.NotSupportedEncription);
                }

                // Bytes 1 to 4 are the server's random bytes. Key and IV are MD5 digests of 16
                // bytes each, built from a label, the server bytes, the client bytes and the
                // password's MD5.
                var server_bytes = res.Data.GetRange(1, 4).ToArray();
                var hash = createHash("key", server_bytes, random_bytes, _password);
                var IV = createHash("iv", server_bytes, random_bytes, _password);
                // Encryption is switched on before the second step, so AUTHORIZATION_2 and every
                // later frame go out encrypted.
                _tcpPacketConverter.BeginEncryption(hash, IV);

                packet = new Packet();
                packet.Command = Protocol.Command.AUTHORIZATION_2;
                // The second step sends the same digest with an empty label. Its reply is checked
                // only through SendAndRecive's status handling.
                packet.Data.AddRange(createHash(string.Empty, server_bytes, random_bytes, _password));
                SendAndRecive(packet);
            }
			CSharpRunUtils.Logging.Info("{0} : {1} : {2} : {3}", nameof(StrelecConnection), _connection.Name, "Connect", "Success");
		}

        public void Disconnect()
		{
            _connection.Disconnect();
            if (_isTcp)
            {
                // Returning the converter to plaintext lets a later Connect start its handshake
                // unencrypted.
                _tcpPacketConverter.EndEncryption();
				CSharpRunUtils.Logging.Info("{0} : {1} : {2} : {3}", nameof(StrelecConnection), _connection.Name, "Disconnect", "Success");
			}
        }

        public Packet SendAndRecive(Packet req)
        {
			CSharpRunUtils.Logging.Verbose("{0} : {1} : {2} : {3} : {4}", nameof(StrelecConnection), _connection.Name, "Send", "Packet", req);

			// Allows up to 5 resends while the status code is 0, so at most 6 sends in total;
			// nonzero codes throw at once.
			var err_count = 5;
            Packet res;
            while (true)
            {
                _connection.Send(req);
                res = _connection.Receive();
                // The reply's command byte doubles as status: bit 7 set means success, otherwise
                // the low seven bits are the error code.
                var resdata = new Utils.DataExecuter(res.Command);
                if (resdata.GetBool(0, 7))
                {
                    break;
                }

                var errCode = resdata.GetByte(0, 6, 7);
                if (errCode != 0 || err_count <= 0)
                {
					CSharpRunUtils.Logging.Error("{0} : {1} : {2} : {3} : {4}", nameof(StrelecConnection), _connection.Name, "Recive", "ProtocolErrors", errCode);
					// The code is cast directly to ProtocolErrors, so 0 becomes InvalidChecksum, 1
					// OverflowBuffer and 2 NoPacketsBuffer; the last two are the codes
					// DeviceConnection retries on.
					throw new StrelecConnectionException(StrelecConnectionException.Errors.ProtocolError, (StrelecConnectionException.ProtocolErrors)errCode);
                }

                err_count--;
            }

			CSharpRunUtils.Logging.Verbose("{0} : {1} : {2} : {3} : {4}", nameof(StrelecConnection), _connection.Name, "Recive", "Packet", res);
			CSharpRunUtils.Logging.Verbose("{0} : {1} : {2} : {3}", nameof(StrelecConnection), _connection.Name, "SendAndRecive", "Success");
			return res;
        }

        /// <summary>
        /// Digest of ASCII(str) + server + client + MD5(ASCII(password)). With the 3-byte label
        /// "key" and 4-byte randoms, the hashed buffer is 3 + 4 + 4 + 16 = 27 bytes.
        /// </summary>
        static byte[] createHash(string str, byte[] server, byte[] client, string password)
        {

            var md5 = new MD5CryptoServiceProvider();
            var strBytes = Encoding.ASCII.GetBytes(str);
            var passwordHash = md5.ComputeHash(Encoding.ASCII.GetBytes(password));
            var hash = new byte[strBytes.Length + server.Length + client.Length + passwordHash.Length];
            var index = 0;
            Array.Copy(strBytes, 0, hash, index, str.Length);
            index += str.Length;
            Array.Copy(server, 0, hash, index, server.Length);
            index += server.Length;
            Array.Copy(client, 0, hash, index, client.Length);
            index += client.Length;
            Array.Copy(passwordHash, 0, hash, index, passwordHash.Length);
            index += passwordHash.Length;
            return md5.ComputeHash(hash);
        }
    }
}
