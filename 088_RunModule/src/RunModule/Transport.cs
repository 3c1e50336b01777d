using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;

namespace RunModule
{
    /// <summary>
    /// Абстракция  устройства ввода /вывода, класс по управлению mideDex
    /// </summary>
    internal class Transport : IDisposable
    {
        /// <summary>
        /// Буфер для приема
        /// </summary>
        private const int BUFFER_ZIZE = 260;
        /// <summary>
        /// пакет для получения
        /// </summary>
        private byte[] _buffer;
        /// <summary>
        /// Поток для подключения
        /// </summary>
        private Thread _connect;
        /// <summary>
        /// IP А
        /// </summary>
        private volatile string _ip;
        /// <summary>
        /// Признак закрытия подключения
        /// </summary>
        private volatile bool _isDisposed;
        /// <summary>
        /// Порт
        /// </summary>
        private volatile int _port;
        /// <summary>
        /// Рабочий сокет
        /// </summary>
        private Socket _workSocket;

        /// <summary>
        /// Конструктор
        /// </summary>
        internal Transport()
        {
            // Receive buffer is fixed at 260 bytes; a longer reply is cut short and later bytes
            // overwrite the start.
            _buffer = new byte[BUFFER_ZIZE];
            _ip = string.Empty;
        }

        /// <summary>
        /// Закрытие подключения
        /// </summary>
        public void Dispose()
        {
            _isDisposed = true;
            if (_workSocket != null)
            {
                _workSocket.Dispose();
            }
        }

        /// <summary>
        /// Закрытие подключения
        /// </summary>
        internal void Close()
        {
            // Close and Dispose are the same; after either, the reconnect loop stops on its next
            // pass.
            Dispose();
        }

        /// <summary>
        /// Подключение к устройству
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        internal void Connect(string ip, int port)
        {
            _port = port;
            _ip = ip;
            reconnect();
        }

        /// <summary>
        /// Передача и получение пакета
        /// </summary>
        /// <param name="sendCommand"></param>
        /// <param name="reciveCommand"></param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        internal bool TrySendAndRecive(Packet sendCommand, out Packet reciveCommand)
        {
            try
            {
                // When the socket is not connected the call fails at once and no reconnect is
                // attempted.
                if (_workSocket != null && _workSocket.Connected)
                {
                    _workSocket.Send(sendCommand.toArrayByte(), SocketFlags.None);
                    // периодически читали пакет
                    do
                    {
                        // Every read writes from offset 0, so when more data is waiting only the
                        // last chunk read is parsed.
                        _workSocket.Receive(_buffer, _buffer.Length, SocketFlags.None);
                    }
                    while (_workSocket.Available > 0);
                    // The reply is parsed from the shared buffer, so it must be taken before the
                    // next exchange.
                    reciveCommand = new Packet(_buffer);
                    return true;
                }
            }
            catch (Exception e)
            {
                // Any failure, including a parse error, is logged and reported as false with a
                // null reply.
                Trace.WriteLine($"MideDex: SendAndRecive: {e.Message}");
            }
            reciveCommand = null;
            return false;
        }

        /// <summary>
        /// Переподключение с помощью потока
        /// </summary>
        private void reconnect()
        {
            // At most one connect thread runs; a call while one is alive just updates the address
            // it will use.
            if (_connect == null || !_connect.IsAlive)
            {
                // Background thread so it never keeps the process alive.
                _connect = new Thread(start)
                {
                    IsBackground = true
                };
                _connect.Start();
            }
        }
        /// <summary>
        /// Подключение
        /// </summary>
        private void start()
        {
            while (!_isDisposed)
            {
                try
                {
                    // A previous socket is shut down and dropped before a fresh one is made.
                    if (_workSocket != null)
                    {
                        _workSocket.Shutdown(SocketShutdown.Both);
                        _workSocket.Dispose();
                        _workSocket = null;
                    }
                    _workSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    _workSocket.Connect(IPAddress.Parse(_ip), _port);
                }
                // A refused connection, a malformed address and a port out of range are retried
                // alike, so a corrected address is taken up by the next attempt.
                catch (Exception e)
                {
                    _workSocket = null;
                    Trace.WriteLine($"MideDex: start: {e.Message}");
                    // Retries every 100 ms until connected or disposed.
                    Thread.Sleep(100); //останавливаем поток на 100 мсек
                    continue;
                }
                break;
            }
        }
    }
}
