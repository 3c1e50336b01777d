/*
 * Sends JSON requests to an Integral device's HTTP /extension endpoint and maps the replies into
 * SsoiTree objects. DownloadDeviceTree and EnableStates follow the same steps. Each waits up to
 * fifteen 200 ms steps for a non-empty session ident. It builds the body by appending that ident
 * and a closing quote and brace to a constant prefix, then posts it through OnvifHttpClient.
 * Finally it stamps the target address and port onto the reply, both as properties and in its
 * Settings dictionary. PingAndGetLocalIP opens a TCP connection to learn which local IPv4 address
 * reaches a host, and SsoiTree holds the parsed device list and response status.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

using dralaria.driver.integral.module.consts;
using dralaria.driver.integral.module.devices;
using dralaria.driver.integral.module.interfaces;

using dralaria.lib.onvif.Implements;

using Microsoft.Extensions.Logging;

namespace dralaria.driver.integral.module.api
{
    public static class SsoiApi
    {
        /// <summary>
        /// Prefix of the GetDevicesList body; it ends inside the open ident string, so callers must
        /// append the session id and a closing quote and brace to get valid JSON.
        /// </summary>
        public const string GET_DEVICE =                    @"{ ""request"": ""GetDevicesList"", ""ident"": """;
        /// <summary>
        /// Same open-ended pattern as GET_DEVICE, asking the device to turn on three rule sets of
        /// its extended interface; EnableStates closes it with the session id.
        /// </summary>
        public const string ENABLE_EXTENDET_INTERFACE =     @"{ ""request"": ""EnableExtendedInterface"", ""rules"": [ ""UntraceableTechnicalSystems"", ""ObjectPassport"", ""MaintenanceAndRepair""], ""ident"": """;

        /// <summary>
        /// Returns success with the parsed tree, or a failure result with code -1 when the client
        /// yields null. Exceptions are not caught here and reach the caller, while the finally
        /// block disposes the client on every path.
        /// </summary>
        public static async Task<ApiResult<SsoiTree>> DownloadDeviceTree(this IntegralDevice integralDevice, ILogger logger, CancellationToken token = default(CancellationToken))
        {
            logger.LogTrace(PARAMS.LoggerID, "DownloadDeviceTree2() started");

            var client = new OnvifHttpClient(new System.Net.NetworkCredential());
            try
            {
                // Polls SessionID up to 15 times, 200 ms apart, so the wait lasts at most about 3
                // s; the loop breaks as soon as the id is non-empty.
                for (int i = 0; i < 15; i++)
                {
                    if( integralDevice.SessionID == string.Empty)
                    {
                        logger.LogTrace(PARAMS.LoggerID, "DownloadDeviceTree2() integralDevice.SessionID == string.Empty");
                        await Task.Delay(200);
                        continue;
                    }

                    logger.LogTrace(PARAMS.LoggerID, "DownloadDeviceTree2() integralDevice.SessionID == " + integralDevice.SessionID);
                    break;
                }

                logger.LogTrace(PARAMS.LoggerID, "DownloadDeviceTree2() request={ \"request\": \"GetDevicesList\", \"ident\": \"" + integralDevice.SessionID + "\"}");
                // The body is the constant prefix, the session id and a closing quote and brace,
                // giving one complete JSON object posted to the device's /extension path.
                var result = await client.PostJsonRequestAsync<SsoiTree>( GET_DEVICE + integralDevice.SessionID + "\"}", token, new Uri($"http://{integralDevice.Address.ToString()}:{integralDevice.Port}/extension"));
                if (result == null)
                {
                    logger.LogError(PARAMS.LoggerID, "DownloadDeviceTree2() Get configuration error: result is null");
                    return new ApiResult<SsoiTree>(false, "Get configuration error", -1, null);
                }

                logger.LogTrace(PARAMS.LoggerID, "DownloadDeviceTree2() result=" + System.Text.Json.JsonSerializer.Serialize(result));

                // Address and Port are JsonIgnore, so they come from the device here rather than
                // from the reply.
                result.Address = integralDevice.Address.ToString();
                result.Port = integralDevice.Port;
                // Settings is replaced with a fresh dictionary, so IDictionary.Add, which throws
                // on an existing key, cannot hit a duplicate for these two entries.
                result.Settings = new ConcurrentDictionary<string, object>();
                result.Settings.Add("address", integralDevice.Address.ToString());
                result.Settings.Add("port", integralDevice.Port);

                logger.LogTrace(PARAMS.LoggerID, "DownloadDeviceTree2() ended");

                return new ApiResult<SsoiTree>(true, "", 0, result);
            }
            finally
            {
                client.Dispose();
            }
        }

        /// <summary>
        /// Constructing TcpClient with a host and port connects synchronously. The socket's local
        /// endpoint then shows which local address the operating system picked for that route, and
        /// a failed connection surfaces as an exception from the constructor.
        /// </summary>
        public static string PingAndGetLocalIP(string address, int port, ILogger logger, CancellationToken token)
        {
            logger.LogTrace(PARAMS.LoggerID, "Create TcpClient with: Address {0} Port {1}", address, port);
            using var client = new TcpClient(address, port);

            var localEndpoint = client?.Client.LocalEndPoint;
            logger.LogTrace(PARAMS.LoggerID, "LocalEndpoint: {0}", ((System.Net.IPEndPoint)localEndpoint).Address.MapToIPv4().ToString());

            if (localEndpoint != null)
            {
                // MapToIPv4 turns an IPv4-mapped IPv6 address into plain dotted form before it is
                // returned as a string.
                return ((System.Net.IPEndPoint)localEndpoint).Address.MapToIPv4().ToString().Split(":", StringSplitOptions.RemoveEmptyEntries)[0];
            }

            return string.Empty;
        }

        /// <summary>
        /// Extension overload that forwards the device's address, port and current SessionID to the
        /// static overload and returns its result unchanged.
        /// </summary>
        public static async Task<ApiResult<object>> EnableStates(this IntegralDevice device, ILogger logger, CancellationToken token = default(CancellationToken))
        {
            return await EnableStates(device.Address, device.Port, device.SessionID, logger, token);
        }

        /// <summary>
        /// Succeeds only when a reply parses and its response field equals "ok" in any letter case;
        /// otherwise it returns failure code -1. Any exception is logged, then rethrown wrapped in
        /// a new Exception with the original as InnerException, and "ended" is logged in finally on
        /// every path.
        /// </summary>
        public static async Task<ApiResult<object>> EnableStates(IPAddress ip, int port, string uniqueSessionID, ILogger logger, CancellationToken token = default(CancellationToken))
        {

            try
            {
                logger.LogTrace(PARAMS.LoggerID, "EnableStates() started");

                using (var client = new OnvifHttpClient(new System.Net.NetworkCredential()))
                {
                    for (int i = 0; i < 15; i++)
                    {
                        if (uniqueSessionID == string.Empty)
                        {
                            logger.LogTrace(PARAMS.LoggerID, "EnableStates() integralDevice.SessionID == string.Empty");
                            await Task.Delay(200);
                            continue;
                        }

                        logger.LogTrace(PARAMS.LoggerID, "EnableStates() integralDevice.SessionID == " + uniqueSessionID);
                        break;
                    }

                    logger.LogTrace(PARAMS.LoggerID, "EnableStates() request={ \"request\": \"EnableExtendedInterface\", \"rules\": [ \"UntraceableTechnicalSystems\", \"ObjectPassport\", \"MaintenanceAndRepair\"], \"ident\": \"" + uniqueSessionID + "\"}");

                    var uri = new Uri($"http://{ip.ToString()}:{port}/extension");

                    var result = await client.PostJsonRequestAsync<SsoiTree>(ENABLE_EXTENDET_INTERFACE + uniqueSessionID + "\"}", token, uri);
                    // The null test runs first so Response is never read on a null reply; ToLower
                    // makes "OK" and "ok" both count as success.
                    if (result == null || result.Response.ToLower() != "ok")
                    {
                        logger.LogError(PARAMS.LoggerID, result == null ? "EnableStates() error result null" : "EnableStates() error result {0}", result?.Response.ToLower());
                        return new ApiResult<object>(false, "Enable extended interface error", -1, null);
                    }

                    logger.LogTrace(PARAMS.LoggerID, "EnableStates() result={0}", System.Text.Json.JsonSerializer.Serialize(result));

                    result.Address = ip.ToString();
                    result.Port = port;
                    result.Settings = new ConcurrentDictionary<string, object>();
                    result.Settings.Add("address", ip.ToString());
                    result.Settings.Add("port", port);

                    return new ApiResult<object>(true, "", 0, result);
                }
            }
            catch(Exception ex)
            {
                logger.LogError(PARAMS.LoggerID, "EnableStates() exception {0}\r\n{1}", ex.Message, ex.StackTrace);
                throw new Exception($"EnableStates() exception " + ex.Message, ex);
            }
            finally
            {
                logger.LogTrace(PARAMS.LoggerID, "EnableStates() ended");
            }
        }
    }

    /// <summary>
    /// Reply shape shared by both requests. Only Childs and Response are read from JSON; Address,
    /// Port, Uid and Settings are filled by the caller after parsing.
    /// </summary>
    public class SsoiTree
    {
        [JsonPropertyName("data")]
        public List<SsoiTreeChild> Childs { set; get; } = new List<SsoiTreeChild>();

        [JsonPropertyName("response")]
        public string Response { set; get; } = string.Empty;

        [JsonIgnore]
        public string Address { set; get; } = string.Empty;

        [JsonIgnore]
        public int Port { set; get; }

        [JsonIgnore]
        public string Uid { set; get; } = string.Empty;

        /// <summary>
        /// Constant value with no setter, so every SsoiTree reports the same device type.
        /// </summary>
        [JsonIgnore]
        public string DeviceType
        {
            get
            {
                return "INTEGRAL_CONTROLLER";
            }
        }

        [JsonIgnore]
        public IDictionary<string, object> Settings { set; get; } = new ConcurrentDictionary<string, object>();
    }

    /// <summary>
    /// One entry of the "data" array. DeviceClass, Address, Model and Serial are init-only and
    /// fixed once deserialization or initialization sets them, while Active stays settable.
    /// </summary>
    public class SsoiTreeChild : ISsoiChild
    {
        [JsonPropertyName("active")]
        public bool Active { set; get; } = false;

        [JsonPropertyName("deviceClass")]
        public int DeviceClass { init; get; } = 0;

        /// <summary>
        /// Mapped from the JSON key "ip", not "address".
        /// </summary>
        [JsonPropertyName("ip")]
        public string Address { init; get; } = string.Empty;

        [JsonPropertyName("model")]
        public string Model { init; get; } = string.Empty;

        [JsonPropertyName("serial")]
        public string Serial { init; get; } = string.Empty;
    }
}
