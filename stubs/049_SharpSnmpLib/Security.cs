// Stand-in for Lextm.SharpSnmpLib.Security's providers. The stand-in sends v3 messages without USM
// authentication or encryption: the providers carry the user's keys for the module's calls only.
namespace Lextm.SharpSnmpLib.Security;

public interface IAuthenticationProvider
{
    OctetString Password { get; }
}

public interface IPrivacyProvider
{
    IAuthenticationProvider AuthenticationProvider { get; }
}

public sealed class DefaultAuthenticationProvider : IAuthenticationProvider
{
    public static DefaultAuthenticationProvider Instance { get; } = new();
    public OctetString Password => OctetString.Empty;
}

public sealed class DefaultPrivacyProvider(IAuthenticationProvider authentication) : IPrivacyProvider
{
    public IAuthenticationProvider AuthenticationProvider { get; } = authentication;
}
