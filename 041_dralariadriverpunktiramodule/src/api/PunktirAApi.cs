using System.Globalization;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using System.Threading.Channels;
using System.Xml.Serialization;

using Microsoft.AspNetCore.Cryptography.KeyDerivation;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

using SimpleBase;

using dralaria.driver.punktir_a.module.api.interfaces;
using dralaria.driver.punktir_a.module.consts;
using dralaria.driver.punktir_a.module.models;
using dralaria.driver.punktir_a.module.models.extensions;

using dralaria.lib.driver.transport;

namespace dralaria.driver.punktir_a.module.api;

/// <summary>
///     Реализация API для работы с охранной системой "Пунктир А"
/// </summary>
public class PunktirAApi : IPunktirAApi, IDisposable
{
    /// <summary>
    /// Bounded to 200 pending actions, so AddAction waits instead of growing without limit while
    /// the consumer of GetAction falls behind.
    /// </summary>
    readonly Channel<PunktirAction> _actionBuffer = Channel.CreateBounded<PunktirAction>(capacity: 200);
    readonly HttpClient _client;
    /// <summary>
    /// ISO-8859-1 maps every char to exactly one byte, so the byte count of a signed body equals
    /// its string length.
    /// </summary>
    readonly Encoding _encoder = Encoding.GetEncoding("iso-8859-1");
    readonly string _key;
    readonly ILogger<IPunktirAApi> _logger;
    readonly byte[] _salt;
    readonly ITransport<List<SystemChanged>> _transport;

    bool _isDisposed;

    /// <summary>Конструктов класса </summary>
    /// <param name="client">HTTP клиент для подключения к охранному прибору</param>
    /// <param name="logger">ILogger для логгирования</param>
    /// <param name="transport">Транспорт для получения событий</param>
    /// <param name="key">Ключ для аутентификации</param>
    /// <param name="salt">Секретная строка для безопасного хэширования</param>
    PunktirAApi(HttpClient client,
                ILogger<IPunktirAApi> logger,
                ITransport<List<SystemChanged>> transport,
                string key,
                string salt)
    {
        _client    = client;
        _logger    = logger;
        _transport = transport;
        _key       = key;
        // The salt arrives as Crockford Base32 and may be split by hyphens for readability. The
        // hyphens are stripped before decoding, so "ABCD-EFGH" and "ABCDEFGH" give the same salt
        // bytes.
        _salt      = Base32.Crockford.Decode(salt.Replace("-", "")).ToArray();
    }

    
    /// <summary>
    ///     Фабричный метод для создания объекта <see cref="IPunktirAApi" />
    /// </summary>
    /// <param name="client">HTTP клиент для подключения к охранному прибору</param>
    /// <param name="logger">ILogger для логгирования</param>
    /// <param name="transport">Транспорт для получения событий</param>
    /// <param name="key">Ключ для аутентификации</param>
    /// <param name="salt">Секретная строка для безопасного хэширования</param>
    /// <returns>Новый экземпляр объекта</returns>
    public static IPunktirAApi Construct(HttpClient client,
                                         ILogger<IPunktirAApi> logger,
                                         ITransport<List<SystemChanged>> transport,
                                         string key,
                                         string salt)
    {
        // The constructor is private, so this factory is the only way to create the API from
        // outside the class.
        return new PunktirAApi(client, logger, transport, key, salt);
    }

    /// <summary>
    ///     Фабричный метод для создания <see cref="IDataConverter{T}" /> для входящих сообщений
    /// </summary>
    /// <param name="logger">ILogger для логгирования</param>
    public static IDataConverter<List<SystemChanged>> GetDataConverter(ILogger logger)
    {
        return new DataConverter(logger);
    }

    /// <summary>
    ///     Фабричный метод для создания <see cref="IDataConverter{T}" /> для исходящих сообщений
    /// </summary>
    /// <param name="logger">ILogger для логгирования</param>
    public static IDataConverter<string> GetCommandConverter(ILogger logger)
    {
        return new BaseConverter(logger);
    }

    /// <summary>
    ///     Получение доступного состояний объектов
    /// </summary>
    /// <param name="token">Cигнал отмены</param>
    /// <returns>Состояния объектов</returns>
    public async ValueTask<PunktirAStates> GetStates(CancellationToken token)
    {
        // The response status is not inspected here. The body is read and parsed whatever the
        // device returns.
        using var response = await _client.GetAsync("status.cgi", token);
        var       content  = await response.Content.ReadAsStringAsync(token);
        _logger.LogTrace(Constants.LogID, "Punktir A status: {0}", content);

        return JsonSerializer.Deserialize<PunktirAStates>(content);
    }

    /// <summary>
    ///     Получение конфигурации гибридного охранного пульта
    /// </summary>
    /// <param name="localizer">Методы для локализации</param>
    /// <param name="token">Cигнал отмены</param>
    /// <returns>Конфигурация <see cref="InternalConfiguration" /></returns>
    public async ValueTask<InternalConfiguration> GetConfiguration(IStringLocalizer localizer, CancellationToken token)
    {
        // The URL is built by hand from BaseAddress. When BaseAddress is null this becomes the
        // relative "config.cgi".
        var httpResponse =
            await _client.GetAsync(_client.BaseAddress?.ToString() + "config.cgi", token);

        var serializer = new XmlSerializer(typeof(PunktirConfiguration));
        var stream     = await httpResponse.Content.ReadAsStreamAsync(token);
        _logger.LogTrace(Constants.LogID, "Punktir A configuration: {0}", stream);
        
        var xmlResponse = (PunktirConfiguration)serializer.Deserialize(stream);

        // An empty or absent segment list is only logged. The conversion below still runs and
        // returns whatever configuration that yields.
        if (xmlResponse.SecuritySegments == null
         || (xmlResponse.SecuritySegments != null
          && xmlResponse.SecuritySegments.Count == 0))
            _logger.LogWarning(Constants.LogID,
                               "Read configuration is empty. 'SecuritySegments' collection is null or contains no elements.");

        return xmlResponse.ToInternalConfiguration(localizer);
    }

    /// <summary>
    ///     Получение событийных сообщений от гибридного пульта
    /// </summary>
    /// <param name="token">Cигнал отмены</param>
    /// <returns>Перечислитель пучков сообщений</returns>
    public async IAsyncEnumerable<List<SystemChanged>> GetEvents([EnumeratorCancellation] CancellationToken token)
    {
        // The token is checked only after a batch arrives, so a cancel requested mid-receive
        // relies on Receive itself honouring the token.
        do
        {
            yield return await _transport.Receive(token);
        } while(!token.IsCancellationRequested);
    }

    /// <summary>
    ///     Stream команд для передачи на сервер
    /// </summary>
    /// <param name="token">Cигнал отмены</param>
    public IAsyncEnumerable<PunktirAction> GetAction(CancellationToken token)
    {
        // The enumeration ends once Dispose completes the writer and all already queued actions
        // have been read.
        return _actionBuffer.Reader.ReadAllAsync(token);
    }

    /// <summary>
    ///     Добавление команды для дальнейшей передачи её на сервер
    /// </summary>
    /// <param name="action">Действие</param>
    public ValueTask AddAction(PunktirAction action)
    {
        // After Dispose the action is dropped without error, because writing to a completed
        // channel would throw.
        if(!_isDisposed)
            return _actionBuffer.Writer.WriteAsync(action);
        return new ValueTask();
    }

    /// <summary>Постановка на охрану раздела с указанным номером (Secured)</summary>
    /// <param name="command">Команда</param>
    /// <param name="commandStream">Поток для передачи команды и получения ответа</param>
    /// <param name="token">Cигнал отмены</param>
    /// <returns>Код состояния выполнения команды</returns>
    public async ValueTask<HttpStatusCode> ArmSensor(PunktirCommand             command,
                                                     IBlockingTransport<string> commandStream,
                                                     CancellationToken          token)
    {
        // Every command method below does the same thing. It pushes the signed raw HTTP request
        // and waits for the device's reply on the same transport.
        var result = await commandStream.Push(getContent(command), token);

        return getStatusCode(result);
    }

    /// <summary>Постановка на охрану шлейфа с указанным номером</summary>
    /// <param name="command">Команда</param>
    /// <param name="commandStream">Поток для передачи команды и получения ответа</param>
    /// <param name="token">Cигнал отмены</param>
    /// <returns>Код состояния выполнения команды</returns>
    public async ValueTask<HttpStatusCode> ArmSensorLine(PunktirCommand             command,
                                                         IBlockingTransport<string> commandStream,
                                                         CancellationToken          token)
    {
        var result = await commandStream.Push(getContent(command), token);

        return getStatusCode(result);
    }

    /// <summary>Снятие с охраны раздела с указанным номером (Disarmed)</summary>
    /// <param name="command">Команда</param>
    /// <param name="commandStream">Поток для передачи команды и получения ответа</param>
    /// <param name="token">Cигнал отмены</param>
    /// <returns>Код состояния выполнения команды</returns>
    public async ValueTask<HttpStatusCode> DisarmSensor(PunktirCommand             command,
                                                        IBlockingTransport<string> commandStream,
                                                        CancellationToken          token)
    {
        var result = await commandStream.Push(getContent(command), token);

        return getStatusCode(result);
    }

    /// <summary>Снятие с охраны шлейфа с указанным номером</summary>
    /// <param name="command">Команда</param>
    /// <param name="commandStream">Поток для передачи команды и получения ответа</param>
    /// <param name="token">Cигнал отмены</param>
    /// <returns>Код состояния выполнения команды</returns>
    public async ValueTask<HttpStatusCode> DisarmSensorLine(PunktirCommand             command,
                                                            IBlockingTransport<string> commandStream,
                                                            CancellationToken          token)
    {
        var result = await commandStream.Push(getContent(command), token);

        return getStatusCode(result);
    }

    /// <summary>
    ///     Сброс всех разделов в автоматический режим
    /// </summary>
    /// <param name="command">Команда</param>
    /// <param name="commandStream">Поток для передачи команды и получения ответа</param>
    /// <param name="token">Cигнал отмены</param>
    /// <returns>Код состояния выполнения команды</returns>
    public async ValueTask<HttpStatusCode> SetAutoMode(PunktirCommand             command,
                                                       IBlockingTransport<string> commandStream,
                                                       CancellationToken          token)
    {
        var result = await commandStream.Push(getContent(command), token);

        return getStatusCode(result);
    }

    /// <summary>
    ///     Перевод всех разделов в ручной режим
    /// </summary>
    /// <param name="command">Команда</param>
    /// <param name="commandStream">Поток для передачи команды и получения ответа</param>
    /// <param name="token">Cигнал отмены</param>
    /// <returns>Код состояния выполнения команды</returns>
    public async ValueTask<HttpStatusCode> SetManualMode(PunktirCommand             command,
                                                         IBlockingTransport<string> commandStream,
                                                         CancellationToken          token)
    {
        var result = await commandStream.Push(getContent(command), token);

        return getStatusCode(result);
    }

    /// <summary>Постановка на охрану контрольного модуля с указанным адресом</summary>
    /// <param name="command">Команда</param>
    /// <param name="commandStream">Поток для передачи команды и получения ответа</param>
    /// <param name="token">Cигнал отмены</param>
    /// <returns>Код состояния выполнения команды</returns>
    public async ValueTask<HttpStatusCode> ArmIoModule(PunktirCommand             command,
                                                       IBlockingTransport<string> commandStream,
                                                       CancellationToken          token)
    {
        var result = await commandStream.Push(getContent(command), token);

        return getStatusCode(result);
    }

    /// <summary>Групповая постановка на охрану контрольных модулей с заданным адресом</summary>
    /// <param name="command">Команда</param>
    /// <param name="commandStream">Поток для передачи команды и получения ответа</param>
    /// <param name="token">Cигнал отмены</param>
    /// <returns>Код состояния выполнения команды</returns>
    public async ValueTask<HttpStatusCode> ArmGroupOfIoModules(PunktirCommand             command,
                                                               IBlockingTransport<string> commandStream,
                                                               CancellationToken          token)
    {
        var result = await commandStream.Push(getContent(command), token);

        return getStatusCode(result);
    }

    /// <summary>Снятие с охраны контрольного модуля с указанным адресом</summary>
    /// <param name="command">Команда</param>
    /// <param name="commandStream">Поток для передачи команды и получения ответа</param>
    /// <param name="token">Cигнал отмены</param>
    /// <returns>Код состояния выполнения команды</returns>
    public async ValueTask<HttpStatusCode> DisarmIoModule(PunktirCommand             command,
                                                          IBlockingTransport<string> commandStream,
                                                          CancellationToken          token)
    {
        var result = await commandStream.Push(getContent(command), token);

        return getStatusCode(result);
    }

    /// <summary>Групповое снятие с охраны контрольных модулей с заданным адресом</summary>
    /// <param name="command">Команда</param>
    /// <param name="commandStream">Поток для передачи команды и получения ответа</param>
    /// <param name="token">Cигнал отмены</param>
    /// <returns>Код состояния выполнения команды</returns>
    public async ValueTask<HttpStatusCode> DisarmGroupOfIoModules(PunktirCommand             command,
                                                                  IBlockingTransport<string> commandStream,
                                                                  CancellationToken          token)
    {
        var result = await commandStream.Push(getContent(command), token);

        return getStatusCode(result);
    }

    /// <summary>Включение реле на контрольном модуле с указанным адресом</summary>
    /// <param name="command">Команда</param>
    /// <param name="commandStream">Поток для передачи команды и получения ответа</param>
    /// <param name="token">Cигнал отмены</param>
    /// <returns>Код состояния выполнения команды</returns>
    public async ValueTask<HttpStatusCode> RelayOn(PunktirCommand             command,
                                                   IBlockingTransport<string> commandStream,
                                                   CancellationToken          token)
    {
        var result = await commandStream.Push(getContent(command), token);

        return getStatusCode(result);
    }

    /// <summary>Групповое включение реле на контрольных модулях с заданным адресом</summary>
    /// <param name="command">Команда</param>
    /// <param name="commandStream">Поток для передачи команды и получения ответа</param>
    /// <param name="token">Cигнал отмены</param>
    /// <returns>Код состояния выполнения команды</returns>
    public async ValueTask<HttpStatusCode> RelayGroupOn(PunktirCommand             command,
                                                        IBlockingTransport<string> commandStream,
                                                        CancellationToken          token)
    {
        var result = await commandStream.Push(getContent(command), token);

        return getStatusCode(result);
    }

    /// <summary>Выключение реле на контрольном модуле с указанным адресом</summary>
    /// <param name="command">Команда</param>
    /// <param name="commandStream">Поток для передачи команды и получения ответа</param>
    /// <param name="token">Cигнал отмены</param>
    /// <returns>Код состояния выполнения команды</returns>
    public async ValueTask<HttpStatusCode> RelayOff(PunktirCommand             command,
                                                    IBlockingTransport<string> commandStream,
                                                    CancellationToken          token)
    {
        var result = await commandStream.Push(getContent(command), token);

        return getStatusCode(result);
    }

    /// <summary>Групповое выключение реле на контрольных модулях с заданным адресом</summary>
    /// <param name="command">Команда</param>
    /// <param name="commandStream">Поток для передачи команды и получения ответа</param>
    /// <param name="token">Cигнал отмены</param>
    /// <returns>Код состояния выполнения команды</returns>
    public async ValueTask<HttpStatusCode> RelayGroupOff(PunktirCommand             command,
                                                         IBlockingTransport<string> commandStream,
                                                         CancellationToken          token)
    {
        var result = await commandStream.Push(getContent(command), token);

        return getStatusCode(result);
    }

    /// <summary>
    ///     Установка дистанционного управления на контрольном модуле с указанным адресом
    /// </summary>
    /// <param name="command">Команда</param>
    /// <param name="commandStream">Поток для передачи команды и получения ответа</param>
    /// <param name="token">Cигнал отмены</param>
    /// <returns>Код состояния выполнения команды</returns>
    public async ValueTask<HttpStatusCode> SetRemoteControl(PunktirCommand             command,
                                                            IBlockingTransport<string> commandStream,
                                                            CancellationToken          token)
    {
        var result = await commandStream.Push(getContent(command), token);

        return getStatusCode(result);
    }

    /// <summary>
    ///     Запуск программируемого выхода iSecure с указанным номером
    /// </summary>
    /// <param name="command">Команда</param>
    /// <param name="commandStream">Поток для передачи команды и получения ответа</param>
    /// <param name="token">Cигнал отмены</param>
    /// <returns>Код состояния выполнения команды</returns>
    /// <remarks>Работает только с установками, использующими выход "ЗК управление Юстас"</remarks>
    public async ValueTask<HttpStatusCode> OutputActivation(PunktirCommand             command,
                                                            IBlockingTransport<string> commandStream,
                                                            CancellationToken          token)
    {
        var result = await commandStream.Push(getContent(command), token);

        return getStatusCode(result);
    }

    

    /// <summary>
    /// Reassembles length-prefixed JSON event frames that can arrive split or concatenated across
    /// transport reads. It keeps partial frames between calls, so one instance must serve exactly
    /// one byte stream.
    /// </summary>
    internal class DataConverter : IDataConverter<List<SystemChanged>>
    {
        readonly ILogger    _logger;
        readonly Encoding   _encoder = Encoding.GetEncoding("iso-8859-1");
        byte[]              _buffer = Array.Empty<byte>();
        byte[]              _header = Array.Empty<byte>();
        int                 _expectedLength;
        int                 _obtainedLength;
        bool                _pending;

        public DataConverter(ILogger logger)
        {
            _logger = logger;
        }

        public List<SystemChanged> Map(byte[] data)
        {
            _logger.LogTrace(Constants.LogID, "Punktir A state change message: {str_data}",
                _encoder.GetString(data));
            
            var result = new List<SystemChanged>();

            // One call may carry several whole frames, a frame tail plus new frames, or only part
            // of a header. The loop consumes data until nothing is left or a header is still
            // incomplete.
            while(data.Length != 0)
            {
                // A pending buffer made entirely of 0xFF bytes is treated as having no frame in
                // progress, so the next bytes are read as a new length prefix.
                if(isBufferEmptyOrInvalid())
                {
                    if(!hasLengthPrefix(ref data))
                        break;

                    setExpectedLength(ref data);

                    if(hasCompleteMessage(data))
                    {
                        processCompleteMessage(ref data, result);
                    }
                    else
                    {
                        bufferIncompleteMessage(ref data);
                    }
                }
                else
                {
                    if(hasRemainingData(data))
                    {
                        processRemainingData(ref data, result);
                    }
                    else
                    {
                        bufferRemainingData(ref data);
                    }
                }
            }

            return result;
        }

        bool isBufferEmptyOrInvalid()
        {
            // Both branches mean no partial frame is being collected.
            return (_buffer.Length == 0 && !_pending) || (_buffer.Length != 0 && _buffer.All(x => x == 0xFF));
        }

        bool hasLengthPrefix(ref byte[] data)
        {
            // Header bytes left over from the previous call are joined with the new data before
            // the 4-byte check.
            if(_header.Length != 0)
            {
                data    = [.._header, ..data];
                _header = Array.Empty<byte>();
            }

            if(data.Length >= 4)
                return true;

            // With fewer than 4 bytes the length cannot be known yet. The bytes are kept for the
            // next call and the loop ends.
            _header = data;
            data    = Array.Empty<byte>();
            return false;
        }

        void setExpectedLength(ref byte[] data)
        {
            // The prefix is a big-endian 32-bit length read through its hex text. For example,
            // bytes 00 00 01 2C become "0000012C", which is 300.
            var lengthHex = BitConverter.ToString(data[..4]).Replace("-", "");
            var length    = int.Parse(lengthHex, NumberStyles.HexNumber);
            // A prefix with the top bit set, for example 80 00 00 00, parses as a negative int.
            // All frame state is reset before throwing, so the next call starts clean.
            if(length < 0)
            {
                _expectedLength = 0;
                _obtainedLength = 0;
                _buffer         = Array.Empty<byte>();
                _pending        = false;
                throw new InvalidDataException($"Invalid Punktir A message length: {lengthHex}");
            }

            _expectedLength = length;
            // Only the 4 prefix bytes are removed here. The payload follows directly.
            data = data[4..];
        }

        bool hasCompleteMessage(byte[] data)
        {
            return data.Length >= _expectedLength;
        }

        void processCompleteMessage(ref byte[] data, List<SystemChanged> result)
        {
            // A complete frame is deserialized at once. Any bytes after it stay in data for the
            // next loop pass.
            result.Add(JsonSerializer.Deserialize<SystemChanged>(_encoder.GetString(data[.._expectedLength])));
            data = data[_expectedLength..];
        }

        void bufferIncompleteMessage(ref byte[] data)
        {
            // The tail of a frame is stored with its byte count. Later reads must supply
            // _expectedLength minus this count.
            _obtainedLength = data.Length;
            _buffer      = data;
            _pending     = true;
            data        = Array.Empty<byte>();
        }

        bool hasRemainingData(byte[] data)
        {
            // For example, if 300 bytes are expected and 120 have been obtained, 180 more are
            // needed to finish the frame.
            var remainingLength = _expectedLength - _obtainedLength;
            return data.Length >= remainingLength;
        }

        void processRemainingData(ref byte[] data, List<SystemChanged> result)
        {
            var remainingLength = _expectedLength - _obtainedLength;
            // Only the missing bytes are appended. The rest of data may already be the start of
            // the next frame.
            _buffer = [.._buffer, ..data[..remainingLength]];

            result.Add(JsonSerializer.Deserialize<SystemChanged>(_encoder.GetString(_buffer)));

            // Clearing the buffer makes the next pass read a fresh length prefix.
            _buffer = Array.Empty<byte>();
            _pending = false;
            data   = data[remainingLength..];
        }

        void bufferRemainingData(ref byte[] data)
        {
            _buffer = [.._buffer, ..data];
            // The count grows with each read until hasRemainingData sees enough bytes to finish
            // the frame.
            _obtainedLength += data.Length;
            data = Array.Empty<byte>();
        }

        public byte[] Map(List<SystemChanged> data)
        {
            // Events are only received, so encoding them back to bytes is not supported.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Passes command text through as ISO-8859-1 bytes in both directions, matching the charset
    /// declared in the request header.
    /// </summary>
    class BaseConverter(ILogger logger) : IDataConverter<string>
    {
        readonly Encoding _encoder = Encoding.GetEncoding("iso-8859-1");

        public byte[] Map(string data)
        {
            logger.LogTrace(Constants.LogID, "Punktir A command: {0}", data);
            
            return _encoder.GetBytes(data);
        }

        public string Map(byte[] data)
        {
            logger.LogTrace(Constants.LogID, "Punktir A command: {0}", _encoder.GetString(data));
            
            return _encoder.GetString(data);
        }
    }

    /// <summary>
    /// Builds a complete raw HTTP/1.1 POST. It is signed over the timestamp, the method, the path
    /// and the exact body sent, so changing any of these after signing breaks the digest.
    /// </summary>
    string getContent<T>(T command, string action = "/actions.cgi")
    {
        // Properties holding their default value are left out of the body. The signature covers
        // the body exactly as serialized here.
        var jsonOptions = new JsonSerializerOptions
            { DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault };
        var content = JsonSerializer.Serialize(command, jsonOptions);

        // The timestamp uses UTC with second precision. The same string is sent in X-Created, so
        // the receiver can recompute the digest from the header and the body.
        var created           = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
        var digestCalculation = new StringBuilder();
        // The digest input is a plain concatenation with no separators, in this order: timestamp,
        // "POST", path, body. Reordering these changes the signature.
        digestCalculation.Append(created)
            .Append("POST")
            .Append(action)
            .Append(content);
        var digest = calculateDigest(digestCalculation.ToString());

        // Content-Length counts chars, which equals bytes only because the body is sent as
        // ISO-8859-1.
        return $"POST {action} HTTP/1.1\r\n" +
               $"Host:{_client.BaseAddress.Authority}\r\n" +
               $"Content-Type: text/plain; charset=iso-8859-1\r\nX-Created: {created}\r\nX-Digest-Auth: {digest}\r\n" +
               $"Content-Length: {content.Length}\r\n" +
               "\r\n" + content;
    }

    /// <summary>
    /// A 202 code in the reply's status line counts as accepted. Every other reply, including other
    /// 2xx codes, is reported as BadRequest.
    /// </summary>
    static HttpStatusCode getStatusCode(string result)
    {
        var match = Regex.Match(result, @"^HTTP/\d(\.\d)? 202\b");
        return match.Success ? HttpStatusCode.Accepted : HttpStatusCode.BadRequest;
    }

    string calculateDigest(string data)
    {
        var encoded = _encoder.GetBytes(data);
        // PBKDF2 with HMAC-SHA1, 8192 iterations and a 20-byte output derives the signing key from
        // the key and the salt. It runs again on every command.
        var key     = KeyDerivation.Pbkdf2(_key, _salt, KeyDerivationPrf.HMACSHA1, 8192, 20);
        // HMAC-SHA1 writes 20 bytes, so only the first bytesWritten bytes of this buffer are used.
        var buffer  = new byte[512];
        _ = System.Security.Cryptography.HMACSHA1.TryHashData(key, encoded, buffer, out var bytesWritten);
        // 20 bytes become a 40-character lowercase hex digest.
        return Base16.LowerCase.Encode(buffer.AsSpan(0, bytesWritten));
    }

    public void Dispose()
    {
        // The flag makes repeated Dispose calls no-ops and makes AddAction stop writing.
        if (!_isDisposed)
        {
            _isDisposed = true;

            // Completing the writer ends GetAction readers once the queue is drained.
            _actionBuffer.Writer.Complete();
            // The HttpClient passed to Construct is disposed here, so the caller must not reuse it
            // after this.
            _client.Dispose();
            _transport.Disconnect(CancellationToken.None);
            _transport.Dispose();
        }
    }
}
