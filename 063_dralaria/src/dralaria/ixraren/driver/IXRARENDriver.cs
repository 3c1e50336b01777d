/*
 * Starts an ASP.NET Core host that serves HTTP/2 (gRPC) on an address taken from command-line
 * arguments. Main prepares the data folder, reads credentials from standard input (falling back to
 * environment variables), starts the host built by CreateHostBuilder, and keeps it running until
 * the input stream is drained, then cancels and waits for shutdown. CreateHostBuilder layers JSON
 * configuration files, builds Kestrel listeners from the parsed arguments, sets the log level from
 * the environment and passes the credentials in as options. Startup binds option sections,
 * registers module services and builds a pipeline where a path gate runs before endpoints and
 * metrics exist only in development.
 */
using dralaria.ixraren.driver.module.grpc;
using dralaria.ixraren.driver.module.models.options;
using dralaria.ixraren.driver.module.utility;
using dralaria.ixraren.driver.module.services.pipelines.dynamic_pipeline;
using dralaria.boilerplate.client.module.credentials;
using dralaria.common.module.services;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Prometheus;
using System.Text.RegularExpressions;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using dralaria.ixraren.driver.module.containers;
using dralaria.boilerplate.client.module.extensions;
using dralaria.lib.core.module.services;

namespace dralaria.ixraren.driver;

public static class Program
{
    /// <summary>
    /// Name of the environment variable that getLogLevel maps to a minimum log level.
    /// </summary>
    public const string LEVEL = "NGP_LOG_LEVEL";

    private static async Task<int> Main(string[] args)
    {
        System.Diagnostics.Trace.WriteLine($"Current directory: {Directory.GetCurrentDirectory()}");
        System.Diagnostics.Trace.WriteLine($"Current time: {DateTime.Now}");
        // Lets SocketsHttpHandler speak HTTP/2 over plain http, matching the unencrypted
        // HTTP/2-only listeners configured below.
        AppContext.SetSwitch("System.Net.Http.SocketsHttpHandler.Http2UnencryptedSupport", true);

        // The default is written back into the environment so that later readers of
        // NGP_IXRAREN_DATA_PATH see the same folder. A path set from outside is used as given and is
        // not created here, only its icons subfolder is.
        if (Environment.GetEnvironmentVariable("NGP_IXRAREN_DATA_PATH") == null)
        {
            var dataPath = Path.Combine(AppContext.BaseDirectory, "data");
            Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", dataPath);
            if (!Directory.Exists(dataPath)) Directory.CreateDirectory(dataPath);
        }
        // Runs whether the data path was defaulted above or supplied from outside, so the icons
        // subfolder exists in both cases.
        if(!Directory.Exists(Path.Combine(Environment.GetEnvironmentVariable("NGP_IXRAREN_DATA_PATH")!,"icons")))
            Directory.CreateDirectory(Path.Combine(Environment.GetEnvironmentVariable("NGP_IXRAREN_DATA_PATH")!, "icons"));
        
        
        using var cts = new CancellationTokenSource();
        // Arguments are parsed before standard input is read, so a missing ip or port fails at
        // once instead of after waiting on input.
        var parsedArgs = parseArgs(args);
        await using var stdIn = Console.OpenStandardInput();
        var credentials = await stdIn.GetCredentials(cts.Token);
        
        // A null result from standard input falls back to environment variables.
        Credentials creds = credentials ?? tryGetEnvCreds();
        
        // RunAsync is started but not awaited, so Main can watch standard input while the host
        // serves.
        var appTask = CreateHostBuilder(creds, parsedArgs)
            .Build()
            .RunAsync(cts.Token);

        // The host's lifetime is tied to standard input: once DrainAsync returns, the token is
        // cancelled, which stops the host, and appTask is awaited so shutdown finishes before Main
        // returns.
        await stdIn.DrainAsync(cts.Token);
        cts.Cancel();
        await appTask;
        
        // Reached only after a normal shutdown; exceptions from parsing or the host propagate out
        // of Main instead.
        return 0;
    }

    private static IReadOnlyDictionary<string, object> parseArgs(string[] args)
    {
        var result = new Dictionary<string, object>();
        foreach (var arg in args)
        {
            var pair = Regex.Match(arg, @"\-(\S*)\=(\S*)");
            // An argument that does not match gives an empty key and value; Dictionary.Add throws
            // if the same key appears twice, including a second non-matching argument.
            result.Add(pair.Groups[1].Value.ToLower(),pair.Groups[2].Value);
        }

        // Only ip and port are required here; ipv6_ip and ipv6_port are optional and are checked
        // later, in ConfigureKestrel.
        if (!result.ContainsKey("ip") || !result.ContainsKey("port"))
        {
            Console.WriteLine($"{DateTime.Now} Application arguments is needed");
            throw new Exception("Application arguments is needed");
        }

        return result;
    }

    private static Credentials tryGetEnvCreds()
    {
        // Each missing variable becomes an empty string, so this method always returns a filled
        // Credentials object.
        var creds = new Credentials()
        {
            Auth = new Auth(new ApiKeyAuth(
                Environment.GetEnvironmentVariable("NGP_IXRAREN_AM_AUTH_API_KEY") ?? "",
                Environment.GetEnvironmentVariable("NGP_IXRAREN_AM_AUTH_API_VALUE") ?? "")),
            Channel = new Channel(
                Environment.GetEnvironmentVariable("NGP_IXRAREN_AM_ENDPOINT") ?? "",
                new SslCredentials(Environment.GetEnvironmentVariable("NGP_IXRAREN_AM_ROOT_CERT") ?? "",
                    Environment.GetEnvironmentVariable("NGP_IXRAREN_AM_HOST_NAME") ?? ""))
        };

        return creds;
    }
    
    /// <summary>
    /// Later configuration sources override keys from earlier ones, so the order below decides
    /// precedence: base files, then overlays, then environment-specific files.
    /// </summary>
    public static IHostBuilder CreateHostBuilder(Credentials? creds, IReadOnlyDictionary<string, object> settings) =>
        Host.CreateDefaultBuilder()
            .ConfigureAppConfiguration((hostingContext, config) =>
            {
                const string ixrarenJsonName = "ixraren.settings";
                const string amJsonName = "am.settings";
                const string backportJsonName = "ixraren.backports";
                const string metricsName = "ixraren.metrics";
                
                // IMPORTANT: paths must come from base dir (not CurrentDirectory)
                var baseIv = Path.Combine(AppContext.BaseDirectory, ixrarenJsonName + ".json");
                var baseAm = Path.Combine(AppContext.BaseDirectory, amJsonName + ".json");
                var baseBp = Path.Combine(AppContext.BaseDirectory, backportJsonName + ".json");
                var baseMetrics = Path.Combine(AppContext.BaseDirectory, metricsName + ".json");

                // These four base files are not optional: building the configuration fails if any
                // is missing beside the executable.
                config.AddJsonFile(baseIv, optional: false, reloadOnChange: false);
                config.AddJsonFile(baseAm, optional: false, reloadOnChange: false);
                config.AddJsonFile(baseBp, optional: false, reloadOnChange: false);
                config.AddJsonFile(baseMetrics, optional: false, reloadOnChange: false);

                // OPTIONAL overlays beside the app as well
                var overlayDir = Path.Combine(AppContext.BaseDirectory, "iv");
                // The "iv" folder must exist, since Directory.GetFiles throws when it does not.
                foreach (var f in Directory.GetFiles(overlayDir, "appsettings.*.json"))
                    config.AddJsonFile(f, optional: true, reloadOnChange: false);

                foreach (var f in Directory.GetFiles(overlayDir, ixrarenJsonName + ".*.json"))
                    config.AddJsonFile(f, optional: true, reloadOnChange: false);

                foreach (var f in Directory.GetFiles(overlayDir, amJsonName + ".*.json"))
                    config.AddJsonFile(f, optional: true, reloadOnChange: false);

                foreach (var f in Directory.GetFiles(overlayDir, backportJsonName + ".*.json"))
                    config.AddJsonFile(f, optional: true, reloadOnChange: false);
                
                foreach (var f in Directory.GetFiles(overlayDir, metricsName + ".*.json"))
                    config.AddJsonFile(f, optional: true, reloadOnChange: false);

                // When IXRAREN_ENV is set, its files are added last and so win. For example, with
                // IXRAREN_ENV=prod, iv/appsettings.x.prod.json was already picked up by the
                // appsettings.*.json pattern, but it is added again here so it overrides the other
                // overlays.
                var env = Environment.GetEnvironmentVariable("IXRAREN_ENV");
                if (env is not null)
                {
                    foreach (var f in Directory.GetFiles(overlayDir, $"appsettings.*.{env}.json"))
                        config.AddJsonFile(f, optional: true, reloadOnChange: false);

                    config.AddJsonFile(Path.Combine(AppContext.BaseDirectory, amJsonName + "." + env + ".json"), optional: true, reloadOnChange: false);
                    config.AddJsonFile(Path.Combine(AppContext.BaseDirectory, backportJsonName + "." + env + ".json"), optional: true, reloadOnChange: false);
                    config.AddJsonFile(Path.Combine(AppContext.BaseDirectory, metricsName + "." + env + ".json"), optional: true, reloadOnChange: false);
                }
            })
            .ConfigureWebHostDefaults(webBuilder =>
            {
                webBuilder.UseStartup<Startup>();
                webBuilder.ConfigureKestrel((webHost,options) =>
                {
                    // Validate and parse IPv4 port
                    settings.TryGetValue("port", out var portObj);
                    // Example: "5000" passes; "0", "70000" or a missing port fail and stop startup
                    // with the exception below.
                    bool isValidIPv4Port = int.TryParse(portObj?.ToString(), out var port) && port > 0 && port <= 65535;
                    
                    // Validate and parse IPv4 IP
                    settings.TryGetValue("ip", out var ipObj);
                    var ipv4Value = ipObj?.ToString();
                    bool isValidIPv4IpFormat = !string.IsNullOrWhiteSpace(ipv4Value);
                    
                    // Optional IPv6 port and ip
                    settings.TryGetValue("ipv6_port", out var ipv6PortObj);
                    bool isValidIPv6PortFormat = int.TryParse(ipv6PortObj?.ToString(), out var ipv6Port) && ipv6Port > 0 && ipv6Port <= 65535;
                    
                    settings.TryGetValue("ipv6_ip", out var ipv6IpObj);
                    var ipv6IpValue = ipv6IpObj?.ToString();
                    bool isValidIPv6IpFormat = !string.IsNullOrWhiteSpace(ipv6IpValue);

                    // Throw error if the required fields are missing or invalid
                    if (!isValidIPv4Port)
                    {
                        Console.WriteLine("Invalid Portv4 address in settings.");
                        throw new Exception("Invalid Portv4 address in settings.");
                    }

                    if (!isValidIPv4IpFormat)
                    {
                        Console.WriteLine("IPv4 address is missing in settings.");
                        throw new Exception("IPv4 address is missing in settings.");
                    }

                    // Get IPv4 IP Address
                    var ipv4Address = getIpAddress(ipv4Value);

                    // Listen on IPv4
                    if (IPAddress.IsLoopback(ipv4Address))
                    {
                        // Kestrel's ListenLocalhost binds both the IPv4 and IPv6 loopback
                        // addresses on this port, which is why the IPv6 section can skip a
                        // loopback listener on the same port.
                        options.ListenLocalhost(port, listenOptions =>
                        {
                            // HTTP/2 only, with no TLS, so clients must speak HTTP/2 with prior
                            // knowledge, as gRPC clients do over h2c.
                            listenOptions.Protocols = HttpProtocols.Http2;
                        });
                        Console.WriteLine($"INFO: IPv4 loopback on port {port} listening.");
                    }
                    else
                    {
                        options.Listen(ipv4Address, port, listenOptions =>
                        {
                            listenOptions.Protocols = HttpProtocols.Http2;
                        });
                        Console.WriteLine($"INFO: IPv6 {ipv4Address} on port {port} listening.");
                    }

                    // Handle Optional IPv6
                    if (!isValidIPv6PortFormat)
                    {
                        Console.WriteLine("WARNING: Invalid Portv6 address in settings.");
                        // The IPv6 listener is skipped, but the extension endpoints below are
                        // still configured.
                    }
                    else if(!isValidIPv6IpFormat)
                    {
                        // No IPv6 IP address provided, so we skip IPv6 setup
                        Console.WriteLine("WARNING: 'ipv6_ip' is missing but 'ipv6_port' is present. IPv6 listener will not be configured.");
                    }
                    else
                    {
                        // Get IPv6 IP Address
                        var isIPv6Loopback = IPAddress.TryParse(ipv6IpValue, out var ipv6Ips) && IPAddress.IsLoopback(ipv6Ips);
                        // Example: port=5000, ipv6_port=5000, ipv6_ip="::1" is skipped because
                        // ::1:5000 is already bound. Only a literal address counts as loopback
                        // here; a host name such as "localhost" falls through to the resolving
                        // branch.
                        if (port.Equals(ipv6Port) && isIPv6Loopback)
                        {
                            Console.WriteLine($"INFO: Skipping IPv6 loopback on port {ipv6Port} as it is already used by the IPv4 listener.");
                        }
                        else if(isIPv6Loopback)
                        {
                            options.ListenLocalhost(ipv6Port, listenOptions =>
                            {
                                listenOptions.Protocols = HttpProtocols.Http2;
                            });
                            Console.WriteLine($"INFO: IPv6 loopback on port {ipv6Port} listening.");
                        }
                        else
                        {
                            // Resolution keeps only InterNetworkV6 results, so an IPv6 address is
                            // bound even for a host name.
                            var ipv6Address = getIpAddress(ipv6IpValue!, true);
                            options.Listen(ipv6Address, ipv6Port, listenOptions =>
                            {
                                listenOptions.Protocols = HttpProtocols.Http2;
                            });
                            Console.WriteLine($"INFO: IPv6 {ipv6Address} on port {ipv6Port} listening.");

                        }
                    }

                    // Configure Extension EndPoints
                    var extensionEndpoints = webHost.Configuration.GetSection("ServiceConfiguration:ExtensionEndPoints").Get<string[]>() ?? Array.Empty<string>();
                    // IPEndPoint.Parse throws on a malformed entry, which stops startup. Endpoints
                    // whose port already has an active TCP listener on any local address are
                    // dropped without a message. These listeners use Kestrel's default protocols,
                    // not HTTP/2 only.
                    foreach (var extension in extensionEndpoints
                                 .Select(x => IPEndPoint.Parse(x))
                                 .Where(x => getAvailablePort(x)))
                    {
                        options.Listen(extension);
                    }
                });
            })
            .ConfigureLogging((hostingContext, logging) =>
                {
                    // Replaces the default providers, so only the file and console loggers receive
                    // output, filtered at the level from NGP_LOG_LEVEL.
                    logging.ClearProviders();
                    logging.SetMinimumLevel(getLogLevel());
                    logging.AddProvider(new FileLoggerProvider(hostingContext.Configuration));
                    logging.AddConsole();
                }
            )
            .ConfigureServices((o) => 
                o.Configure<Credentials>(c =>
            {
                c.Auth = creds!.Auth;
                c.Channel = creds.Channel;
            }));

    private static LogLevel getLogLevel()
    {
        var logLevel = Environment.GetEnvironmentVariable(LEVEL);

        // Matching is exact and case-sensitive: "info" or an unset variable maps to None, which
        // turns logging off.
        return logLevel switch
        {
            "TRACE" => LogLevel.Trace,
            "ALL" => LogLevel.Trace,
            "DEBUG" => LogLevel.Debug,
            "INFO" => LogLevel.Information,
            "WARN" => LogLevel.Warning,
            "ERROR" => LogLevel.Error,
            "OFF" => LogLevel.None,
            _ => LogLevel.None
        };
    }

    /// <summary>
    /// Dns.GetHostEntry also accepts an address literal. The first result of the requested family
    /// is returned; if there is none, loopback. If the lookup throws, the string is parsed as a
    /// literal, and if that fails the wildcard Any address is returned, which binds all interfaces.
    /// A null ip ends in that last case.
    /// </summary>
    private static IPAddress getIpAddress(string? ip, bool isIPv6 = false)
    {
        try
        {
            var address = Dns.GetHostEntry(ip!).AddressList
                .Where(x => x.AddressFamily == (isIPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork))
                .FirstOrDefault();
            return address ?? (isIPv6
                ? IPAddress.IPv6Loopback // Default to IPv6 Loopback if resolution fails
                : IPAddress.Loopback);   // Default to IPv4 Loopback if resolution fails
        }
        catch
        {
            if (IPAddress.TryParse(ip, out var parsedIp))
            {
                return parsedIp;
            }
            return isIPv6
                ? IPAddress.IPv6Any // Default to IPv6 Any if parsing fails
                : IPAddress.Any; // Default to IPv4 Any if parsing fails
        }
    }
    
    private static bool getAvailablePort(IPEndPoint endPoint)
    {
        // Checks only the port number against every active TCP listener on the machine, as a
        // snapshot taken while Kestrel is being configured.
        var isPortAvaialble =
            !IPGlobalProperties.GetIPGlobalProperties()
                .GetActiveTcpListeners().Any(x => x.Port == endPoint.Port);

        return isPortAvaialble;
    }
}

/// <summary>
/// Created by the web host with the built configuration, so it sees all the JSON layers added in
/// CreateHostBuilder.
/// </summary>
internal class Startup
{
    public IConfiguration Configuration { get; }
    
    public Startup(IConfiguration configuration)
    {
        Configuration = configuration;
    }

    public void ConfigureServices(IServiceCollection services)
    {
        // These sections are bound to GrpcServerOptions and BackportOptions for consumers that
        // read those options.
        var grpcOptions = Configuration.GetSection("GrpcConfiguration");
        var backportOptions = Configuration.GetSection("Backports");
        
        services
            .Configure<GrpcServerOptions>(grpcOptions)
            .Configure<BackportOptions>(backportOptions);
        
        // The module extension methods receive the whole configuration and pick their own
        // sections.
        services
            .ConfigureServerServices(Configuration)
            .AddDralariaCommonService(Configuration);
        
        services.AddJobs(Configuration);
        
        services.AddDynamicPipelineService();
    }
    
    public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
    {
        // Routing is selected here but endpoints run only in UseEndpoints, so the gate below sits
        // between the two and can refuse a request before any handler runs.
        app.UseRouting();

        app.UseWebSockets();

        // Development is true when either variable equals "development", ignoring case; either one
        // is enough to lift the path gate and enable metrics.
        var isDevEnv =
            string.Equals(Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT"), "development",
                StringComparison.OrdinalIgnoreCase) ||
            string.Equals(Environment.GetEnvironmentVariable("IXRAREN_ENV"), "development", 
                StringComparison.OrdinalIgnoreCase);

        if (isDevEnv)
        {
            // gRPC and HTTP request metrics are collected only in development; the metrics server
            // and the mapped metrics endpoint below are likewise only added there.
            app.UseGrpcMetrics();
            app.UseHttpMetrics();
            app.UseMetricServer();
        }

        // This gate runs before UseEndpoints, so a blocked request never reaches a controller or
        // gRPC service. Outside development, any path containing "dralaria/api" gets 403. A null
        // path also gets 403, because null == false is false.
        app.Use(async (context, next) =>
        {
            // Example outside development: "/dralaria/api/items" gets 403, while "/health" passes
            // on to the endpoints.
            if (isDevEnv || context.Request.Path.Value?.Contains("dralaria/api") == false)
            {
                await next.Invoke();
            }
            else
            {
                // The response is completed with only the status code and no body, and next is not
                // called.
                context.Response.StatusCode = StatusCodes.Status403Forbidden;
                await context.Response.CompleteAsync();
            }
        });

        app.UseEndpoints(endpoints =>
        {
            // The gRPC driver and the controllers share the HTTP/2 listeners configured in
            // ConfigureKestrel.
            endpoints.MapGrpcService<IxrarenGrpcDriver>();
            endpoints.MapControllers();
            if (isDevEnv)
            {
                app.UseDeveloperExceptionPage();
                endpoints.MapMetrics();
            }            
        });
    }
}
