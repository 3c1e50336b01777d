using System.Security.Authentication;
using Lextm.SharpSnmpLib;

namespace dralaria.lib.snmp
{
    /// <summary>The SNMP library's root namespace, which the module's unit contracts import.</summary>
    internal static class SnmpLibrary
    {
        internal const int TrapPort = 162;
    }
}

namespace dralaria.lib.snmp.module.models
{
    /// <summary>The communities of v1/v2c: the public one reads and receives traps, the private one writes.</summary>
    public record struct SnmpV1V2Settings(string PublicCommunity, string PrivateCommunity);

    /// <summary>A v3 user with its authentication and privacy algorithms and passwords.</summary>
    public record struct SnmpV3Settings(string Username, HashAlgorithmType AuthenticationType, CipherAlgorithmType EncryptionType,
        string AuthenticationKey, string EncryptionKey);

    /// <summary>A variable of a received trap or inform.</summary>
    public sealed record SnmpVariable(ObjectIdentifier OId, ISnmpData Data)
    {
        public override string ToString() => $"{OId}: {Data}";
    }

    /// <summary>A trap or inform an agent sent, with its variables.</summary>
    public sealed record SnmpMessage(string Agent, VersionCode Version, IList<SnmpVariable> Variables) : interfaces.ISnmpMessage
    {
        public override string ToString() => $"{Version} from {Agent}: {string.Join("; ", Variables)}";
    }

    /// <summary>Where the manager listens for traps (the section's "TrapPort").</summary>
    public sealed record SnmpManagerOptions
    {
        public int TrapPort { get; init; } = SnmpLibrary.TrapPort;
    }
}

namespace dralaria.lib.snmp.module.interfaces
{
    public interface ISnmpMessage
    {
        IList<models.SnmpVariable> Variables { get; }
    }

    /// <summary>Delivers the traps and informs of one agent to an observer until the subscription is disposed.</summary>
    public interface ISnmpManager
    {
        IDisposable SubscribeV1(IObserver<ISnmpMessage> observer, string ipAddress, models.SnmpV1V2Settings settings);
        IDisposable SubscribeV2(IObserver<ISnmpMessage> observer, string ipAddress, models.SnmpV1V2Settings settings);
        IDisposable SubscribeV3(IObserver<ISnmpMessage> observer, string ipAddress, models.SnmpV3Settings settings);
    }
}

namespace dralaria.lib.snmp.module.utils
{
    using Lextm.SharpSnmpLib.Security;
    using models;

    public static class SnmpV3SettingsExtension
    {
        public static IAuthenticationProvider GetAuthenticationProvider(this SnmpV3Settings settings, string key) =>
            new UserAuthentication(settings.AuthenticationType, new OctetString(key));

        public static IPrivacyProvider GetPrivacyProvider(this SnmpV3Settings settings, IAuthenticationProvider authentication, string key) =>
            new DefaultPrivacyProvider(authentication);

        private sealed record UserAuthentication(HashAlgorithmType Algorithm, OctetString Password) : IAuthenticationProvider;
    }
}
