/*
 * Talks to devices on a serial line, each addressed by one byte, through a blocking string
 * transport that the factory opens in Connect. Connect must run first: until it stores a
 * transport, each public operation except Dispose logs an error and throws a CoreException.
 * LoadConfiguration first sends the target baud rate out through SetSpeed. It then scans addresses
 * 1 to 254 with a type probe and a state query, and yields each device that answered. Process
 * queries the state of each address it is given. Replies are hex text after a leading marker
 * character; GetData turns them into bytes, and the first and last bytes are cut off before a
 * request object parses the rest.
 */
using dralaria.driver.trezor.module.models;
using dralaria.lib.driver.service;
using dralaria.lib.driver.transport;
using dralaria.lib.driver.utility;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;

using Microsoft.Extensions.Logging;

namespace dralaria.driver.trezor.module.services
{
    public sealed class TrezorApi : ITrezorApi, IDisposable
    {
        private readonly ITransportFactory<IBlockingTransport<string>> _factory;
        private readonly ILogger<TrezorApi> _logger;
        /// <summary>
        /// Counts Dispose calls; only the call that raises it to 1 releases anything, so repeated
        /// or concurrent disposal does nothing more.
        /// </summary>
        private int _disposed;
        /// <summary>
        /// Null until Connect stores a transport; each later Connect disposes the old one and
        /// replaces it.
        /// </summary>
        private IBlockingTransport<string> _transport;
        /// <summary>
        /// One-permit async lock taken by Connect, LoadConfiguration and each query in Process, so
        /// their pushes never overlap on the transport.
        /// </summary>
        private readonly SemaphoreSlim _slim = new(1, 1);

        public TrezorApi(
            ILogger<TrezorApi> logger,
            ITransportFactory<IBlockingTransport<string>> factory)
        {
            _factory = factory;
            _logger = logger;
        }

        public void Dispose()
        {
            if (Interlocked.Increment(ref _disposed) != 1)
                return;
            _slim.Dispose();

            _transport?.Dispose();
        }

        /// <summary>
        /// Skips the marker character at index 0 and reads two hex digits per byte. For "&amp;0A1B"
        /// the length is 5, so two bytes are allocated, and i=1 gives data[0]=0x0A, i=3 gives
        /// data[1]=0x1B. A trailing odd character, such as a carriage return, is ignored.
        /// </summary>
        public static byte[] GetData(string response)
        {
            var data = new byte[(response.Length - 1) / 2];
            for (int i = 1; i < response.Length - 1; i += 2)
            {
                // A pair that is not valid hex leaves its byte at zero instead of failing the
                // whole reply.
                if (byte.TryParse(response[i..(i + 2)], System.Globalization.NumberStyles.HexNumber, null,
                    out byte b))
                    data[i / 2] = b;
            }

            return data;
        }

        /// <summary>
        /// Sends the set-baud command once, with the port running at sendingSpeed, telling the
        /// device to switch to setSpeed. It returns the raw reply, or "&amp;FF" if anything in the
        /// exchange throws.
        /// </summary>
        private async ValueTask<string> setSerialSpeed(int sendingSpeed, int setSpeed, CancellationToken token, int address = 0)
        {
            if (_transport == null)
            {
                _logger.LogError(DriverConstants.LogID, "Service is not ready");
                throw new CoreException("Service is not ready", CoreError.ImportantError);
            }

            BaudRate baudRate = BaudRate.baud_9600;

            // A setSpeed outside these six values keeps the 9600 default, so the device is told to
            // switch to 9600.
            switch (setSpeed)
            {
                case 4800:
                    baudRate = BaudRate.baud_4800; break;
                case 9600:
                    baudRate = BaudRate.baud_9600; break;
                case 19200:
                    baudRate = BaudRate.baud_19200; break;
                case 38400:
                    baudRate = BaudRate.baud_38400; break;
                case 57600:
                    baudRate = BaudRate.baud_57600; break;
                case 115200:
                    baudRate = BaudRate.baud_115200; break;
            }

            var result = string.Empty;

            try
            {
                var setSpeedRequest = new RequestSetBaudRate
                {
                    Address = address,
                    BaudRate = baudRate
                };

                // The port is moved to sendingSpeed first, so the command reaches a device that is
                // still listening at that rate.
                await _transport.SetConfiguration(new Dictionary<string, object>
                {
                    { "BAUD_RATE", sendingSpeed },
                }, token);

                using (var ctsSpeed = CancellationTokenSource.CreateLinkedTokenSource(token))
                {
                    ctsSpeed.CancelAfter(2000);
                    result = await _transport.Push(setSpeedRequest.ToString(), ctsSpeed.Token);

                    // An empty or '?' reply is only logged; it is still returned to the caller.
                    if (string.IsNullOrEmpty(result) || result[0] == '?')
                    {
                        _logger.LogWarning(DriverConstants.LogID, "Set speed on baud rate {0}: {1}", sendingSpeed, result);
                    }
                }

            }
            catch(Exception ex)
            {
                _logger.LogError(DriverConstants.LogID, "Set speed error: {0}", ex.Message);
                // Any exception is turned into "&FF", including one raised by the 2000 ms cancel
                // or by the caller's token, so a failed rate never stops the loop in SetSpeed.
                return "&FF";
            }

            // The 1 s pause runs only after a push that did not throw.
            await Task.Delay(1000, token);
            return result ?? "&FF";
        }

        /// <summary>
        /// Does not take the lock itself; LoadConfiguration calls it while already holding the
        /// lock.
        /// </summary>
        public async ValueTask SetSpeed(int speed, CancellationToken token, int address = 0)
        {
            if (_transport == null)
            {
                _logger.LogError(DriverConstants.LogID, "Service is not ready");
                throw new CoreException("Service is not ready", CoreError.ImportantError);
            }

            var baudRates = new[] { 4800, 9600, 19200, 38400, 57600, 115200 };

            // The device's current rate is unknown, so the command is sent at all six rates. For
            // speed 19200, each attempt tells the device to move to 19200, and each successful
            // push adds a 1 s pause.
            foreach (var baud in baudRates)
            {
                var result = await setSerialSpeed(baud, speed, token, address);
                _logger.LogInformation(DriverConstants.LogID, "Setup serial speed {0}: {1}", baud, result);
            }

            // Afterwards the port runs at the new speed, with 13 as the reply terminator, matching
            // Connect.
            await _transport.SetConfiguration(new Dictionary<string, object>
            {
                { "BAUD_RATE", speed },
                { "TERMINATOR", 13 }
            }, token);
        }

        public async IAsyncEnumerable<ResponseSensorTypeWithChannels> LoadConfiguration(string port, int speed, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
        {
            if (_transport == null)
            {
                _logger.LogError(DriverConstants.LogID, "[Download configuration] Service is not ready");
                throw new CoreException("Service is not ready", CoreError.ImportantError);
            }

            // The permit is held for the whole enumeration, including while the consumer handles
            // each yielded item. It is released only when the enumerator is disposed.
            await _slim.WaitAsync(token);
            using var defer = Defer.Make(() => _slim.Release());

            await SetSpeed(speed, token);

            // Covers addresses 1 through 254. The loop stops before 0xFF, so the byte counter
            // never wraps to 0.
            for (byte address = 1; address < 0xFF; address++)
            {
                token.ThrowIfCancellationRequested();

                var requestSensorType = new RequestSensorType(address);

                using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);

                // Each type probe gets 500 ms, so an absent address costs at most half a second of
                // the scan; a probe whose time runs out while the transport is still writing or
                // reading gets no answer either, instead of ending the scan.
                cts.CancelAfter(500);
                string result;
                try { result = await _transport.Push(requestSensorType.ToString(), cts.Token); }
                catch (OperationCanceledException) when (!token.IsCancellationRequested) { result = string.Empty; }

                if (string.IsNullOrEmpty(result) || result[0] == '?')
                {
                    _logger.LogWarning(DriverConstants.LogID, "Address has error {i}: {result}", address,  result ?? "null");
                    continue;
                }

                // The reply must hold at least the marker and one hex byte, and that first byte
                // must read "64"; anything else is treated as no device.
                if(result.Length < 3 || result.Substring(1,2) != "64")
                {
                    _logger.LogWarning(DriverConstants.LogID, "Address has error {i}: {result}", address,  result ?? "null");
                    continue;
                }

                var data = GetData(result);

                // Cuts off the first and last bytes of the decoded reply and parses only the
                // middle.
                var sensorTypeResponse = requestSensorType.GetResponse(data[1..^1]);
                _logger.LogTrace(DriverConstants.LogID, "LoadConfiguration result: Address={0} Type={1} ChannelCount={2}", sensorTypeResponse.Address, sensorTypeResponse.SensorType, sensorTypeResponse.ChannelsCountAndEnables.Length);

                // Every channel starts enabled, so a failed state query still yields the device
                // with all channels on.
                for (int j = 0; j < sensorTypeResponse.ChannelsCountAndEnables.Length; j++)
                    sensorTypeResponse.ChannelsCountAndEnables[j] = true;

                var request = new RequestState(address);

                using var ctsState = CancellationTokenSource.CreateLinkedTokenSource(token);

                // The state query gets 2000 ms. A timeout that is not the caller's own
                // cancellation becomes an empty reply, which falls into the all-enabled path
                // below.
                ctsState.CancelAfter(2000);
                string resultState;
                try { resultState = await _transport.Push(request.ToString(), ctsState.Token); }
                catch (OperationCanceledException) when (!token.IsCancellationRequested) { resultState = string.Empty; }

                if (string.IsNullOrEmpty(resultState) || resultState[0] == '?')
                {
                    _logger.LogWarning(DriverConstants.LogID, "LoadConfiguration result Address : Can't get channels enables states info, fill all enabled");
                    yield return sensorTypeResponse;
                    continue;
                }

                var dataState = GetData(resultState);
                // With fewer than two bytes, the slice below would have nothing to parse.
                if (dataState.Length < 2)
                {
                    _logger.LogWarning(DriverConstants.LogID, "LoadConfiguration result Address : dataState.Length < 2, fill all enabled");
                    yield return sensorTypeResponse;
                    continue;
                }

                var response = request.GetResponse(dataState[1..^1]);
                for (int i = 0; i < response.States.Span.Length; i++)
                {
                    var addr = response.States.Span[i].Address;
                    // States whose channel address falls outside the type reply's channel array
                    // are ignored. A state with the Disabled flag turns its channel off.
                    if (addr >= 0 && addr < sensorTypeResponse.ChannelsCountAndEnables.Length)
                        sensorTypeResponse.ChannelsCountAndEnables[addr] = !response.States.Span[i].State.HasFlag(State.Disabled);
                }
               yield return sensorTypeResponse;
            }
        }

        public async ValueTask Connect(string port, int speed, CancellationToken token)
        {
            _logger.LogInformation(DriverConstants.LogID, "Begin connection: {port} : {speed}", port, speed);
            // Waits for any running scan or Process query, so the transport is not replaced while
            // a push is in progress.
            await _slim.WaitAsync(token);
            using var defer = Defer.Make(() => _slim.Release());

            _transport?.Dispose();
            // The old transport is disposed before the new port is opened.
            _transport = await _factory.ConnectSerialPort(port, speed, new TrezorConverter(), token);

            await _transport.SetConfiguration(new Dictionary<string, object>
            {
                { "BAUD_RATE", speed },
                { "TERMINATOR", 13 }
            }, token);
        }

        public async IAsyncEnumerable<ResponseState> Process(IAsyncEnumerable<byte> requests, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
        {
            if (_transport == null)
            {
                _logger.LogError(DriverConstants.LogID, "Service is not ready");
                throw new CoreException("Service is not ready", CoreError.ImportantError);
            }

            // The address stream is read by hand so that the lock can be taken around each single
            // query, not around the whole loop.
            await using var enumerator = requests.GetAsyncEnumerator();

            while (await enumerator.MoveNextAsync())
            {
                var address = enumerator.Current;

                token.ThrowIfCancellationRequested();

                var request = new RequestState(address);

                await _slim.WaitAsync(token);

                using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
                // Each query gets 2000 ms. A timeout that is not the caller's cancellation yields
                // an empty reply instead of an exception.
                cts.CancelAfter(2000);

                string result;
                // The permit is returned when this block exits. On the error path the placeholder
                // is yielded inside the block, so the permit is returned only when the consumer
                // asks for the next item.
                using (var defer = Defer.Make(() => _slim.Release()))
                {
                    try { result = await _transport.Push(request.ToString(), cts.Token); }
                    catch (OperationCanceledException) when (!token.IsCancellationRequested) { result = string.Empty; }

                    if (string.IsNullOrEmpty(result) || result[0] == '?')
                    {
                        _logger.LogError(DriverConstants.LogID, "Address has error {address} : {result}", address, result ?? "null");
                        // A failed address still yields a ResponseState with null data, so the
                        // consumer sees one result for it.
                        yield return new ResponseState(address, null);
                        continue;
                    }
                }

                var data = GetData(result);
                // A reply too short to slice is logged and skipped, and nothing is yielded for
                // that address.
                if (data.Length < 2)
                {
                    _logger.LogError(DriverConstants.LogID, "Length wrong {address} : {result}", address, result ?? "null");
                    continue;
                }

                yield return request.GetResponse(data[1..^1]);
            }
        }

        /// <summary>
        /// Finds the rate a device at this address answers on by trying each of the six rates with
        /// a state query. Over the first rate that answers, it tells the device to switch to the
        /// port's configured rate, then restores that rate on the transport.
        /// </summary>
        private async ValueTask anyBaudRatePush(IBlockingTransport<string> transport, byte address, CancellationToken token)
        {
            // If the stored rate cannot be parsed, currentBaudRate stays 0; the switch below then
            // picks 9600 for the command, and 0 is written back to the port at the end.
            int.TryParse((await transport.GetConfiguration(token))["BAUD_RATE"].ToString(), out var currentBaudRate);

            var request = new RequestState(address);

            var baudRates = new[] { 4800, 9600, 19200, 38400, 57600, 115200 };

            foreach (var baud in baudRates)
            {
                await transport.SetConfiguration(new Dictionary<string, object>
                {
                    { "BAUD_RATE", baud },
                }, token);

                using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);

                // Each probe gets 500 ms; an empty or '?' reply moves on to the next rate.
                cts.CancelAfter(500);
                var result = await transport.Push(request.ToString(), cts.Token);

                if (string.IsNullOrEmpty(result) || result[0] == '?')
                {
                    continue;
                }

                BaudRate baudRate = BaudRate.baud_9600;

                switch (currentBaudRate)
                {
                    case 4800:
                        baudRate = BaudRate.baud_4800; break;
                    case 9600:
                        baudRate = BaudRate.baud_9600; break;
                    case 19200:
                        baudRate = BaudRate.baud_19200; break;
                    case 38400:
                        baudRate = BaudRate.baud_38400; break;
                    case 57600:
                        baudRate = BaudRate.baud_57600; break;
                    case 115200:
                        baudRate = BaudRate.baud_115200; break;
                }

                var setSpeedRequest = new RequestSetBaudRate
                {
                    Address = address,
                    BaudRate = baudRate
                };

                using (var ctsSpeed = CancellationTokenSource.CreateLinkedTokenSource(token))
                {
                    ctsSpeed.CancelAfter(1000);
                    // Uses the overload that takes 0x64 as an extra argument, with a 1000 ms
                    // limit, then pauses 1 s before leaving the loop.
                    await transport.Push(setSpeedRequest.ToString(), 0x64, ctsSpeed.Token);

                    await Task.Delay(1000, token);
                    break;
                }
            }

            // Runs whether or not any rate answered, so the port always ends at the rate it had
            // before.
            await transport.SetConfiguration(new Dictionary<string, object>
            {
                { "BAUD_RATE", currentBaudRate }
            }, token);
        }
    }
}
