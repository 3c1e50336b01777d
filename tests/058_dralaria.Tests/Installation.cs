using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Brivimex.Bus.Mqtt;
using Brivimex.Hive;
using Brivimex.Service;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using MQTTnet.Protocol;
using MQTTnet.Server;
using System.Json.Serialization;

namespace dralaria.driver.brivimex.mqtt.module.tests;

/// <summary>
/// MQTTnet's broker on loopback over TLS, as the driver's client requires, with the stand-in's
/// installation on a plain loopback endpoint of it. One certificate, trusted for the test run,
/// serves every broker.
/// </summary>
public sealed class Installation : IAsyncDisposable
{
    /// <summary>
    /// Static, so the certificate is created and trusted once and shared by every Installation in
    /// the process.
    /// </summary>
    private static readonly X509Certificate2 Certificate = Trusted();

    private static X509Certificate2 Trusted()
    {
        // The key is 2048-bit RSA and the signature SHA-256; the subject alternative name holds
        // only the IPv4 loopback address, which is the address the driver connects to.
        using var key = RSA.Create(2048);
        var request = new CertificateRequest("CN=Brivimex installation test", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        var names = new SubjectAlternativeNameBuilder();
        names.AddIpAddress(IPAddress.Loopback);
        request.CertificateExtensions.Add(names.Build());
        // Valid from a day before to a day after now. Exporting as PFX and loading it back gives
        // the certificate with its private key for the broker's TLS endpoint.
        var certificate = X509CertificateLoader.LoadPkcs12(request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1)).Export(X509ContentType.Pfx), null);
        // The user's root store is read at each chain build, unlike SSL_CERT_FILE; the test's
        // certificate leaves it when the tests end.
        using var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
        store.Open(OpenFlags.ReadWrite);
        // Only the public certificate, from RawData, goes into the root store.
        store.Add(X509CertificateLoader.LoadCertificate(certificate.RawData));
        AppDomain.CurrentDomain.ProcessExit += (_, _) =>
        {
            using var roots = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            roots.Open(OpenFlags.ReadWrite);
            // Removal looks the certificate up by the same raw data that was added.
            roots.Remove(X509CertificateLoader.LoadCertificate(certificate.RawData));
        };
        return certificate;
    }

    private MqttServer _broker = null!;
    private IHost _host = null!;

    public int Port { get; private set; }
    public Brivimex.StandIn.Installation Services { get; private set; } = null!;

    /// <summary>
    /// Binding port 0 makes the OS choose a free loopback port, which is released for the caller to
    /// bind.
    /// </summary>
    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public async Task Start(string login, string password)
    {
        Port = FreePort();
        // internalPort is the plain endpoint, used only by the installation's client; Port is the
        // TLS endpoint that the driver is given.
        var internalPort = FreePort();
        var node = new NodeInfo { Name = Environment.MachineName, Type = NodeType.Development, Address = IPAddress.Loopback, ModelDescription = "test" };
        _broker = new MqttServerFactory().CreateMqttServer(new MqttServerOptionsBuilder()
            .WithDefaultEndpoint().WithDefaultEndpointBoundIPAddress(IPAddress.Loopback).WithDefaultEndpointBoundIPV6Address(IPAddress.IPv6Loopback).WithDefaultEndpointPort(internalPort)
            .WithEncryptedEndpoint().WithEncryptedEndpointBoundIPAddress(IPAddress.Loopback).WithEncryptedEndpointBoundIPV6Address(IPAddress.IPv6Loopback).WithEncryptedEndpointPort(Port)
            .WithEncryptionCertificate(Certificate).WithEncryptionSslProtocol(System.Security.Authentication.SslProtocols.Tls12).Build());
        // Any other login or password is refused with BadUserNameOrPassword, which the
        // wrong-password test expects at the end of the driver's failure. An accepted connect gets
        // the node information as a user property.
        _broker.ValidatingConnectionAsync += arguments =>
        {
            if (arguments.UserName != login || arguments.Password != password)
                arguments.ReasonCode = MqttConnectReasonCode.BadUserNameOrPassword;
            else
                arguments.ResponseUserProperties = [new MQTTnet.Packets.MqttUserProperty("prs-node-information", node.ToJsonString())];
            return Task.CompletedTask;
        };
        await _broker.StartAsync();
        // The installation's client is configured for the plain endpoint with the same credentials
        // the broker checks.
        _host = new HostBuilder().ConfigureServices(services => services
                .AddLogging()
                .AddOptions<ServiceParameters>().Configure(parameters => parameters.BRIVIMEX_SERVICE_NAME = "installation").Services
                .AddSingleton<IOptionsFactory<MqttConnectionConfiguration>, MqttConnectionConfigurationOptionsFactory>()
                .Configure<MqttConnectionConfiguration>(configuration =>
                {
                    configuration.TcpServer.Address = IPAddress.Loopback.ToString();
                    configuration.TcpServer.Port = internalPort;
                    configuration.Login = login;
                    configuration.Password = password;
                })
                .AddSingleton<IFactory<IMqttClient>, MqttClientFactory>()
                .AddSingleton(serviceProvider => serviceProvider.GetRequiredService<IFactory<IMqttClient>>().Create())
                .AddSingleton<IServiceContext, ServiceContext>())
            .Build();
        await _host.StartAsync();
        var context = _host.Services.GetRequiredService<IServiceContext>();
        context.Client.StartMaintainingConnection();
        // Start fails the test unless the installation's client connects within 60 seconds.
        Assert.True(await context.Client.WaitUntilConnected(TimeSpan.FromSeconds(60)));
        Services = new Brivimex.StandIn.Installation(context);
        await Services.Start();
        await Task.Yield();
    }

    public async ValueTask DisposeAsync()
    {
        await Services.DisposeAsync();
        await _host.Services.GetRequiredService<IServiceContext>().Client.DisposeAsync();
        await _host.StopAsync();
        _host.Dispose();
        await _broker.StopAsync();
        _broker.Dispose();
    }
}
