/*
 * Reads a root node's connection settings, SNMP v1/v2 and v3 credentials, and download settings
 * from nested settings groups, each with a default, and assembles them into one RootSettings
 * value. The getters fetch the nested group again on every call, so GetSettings reflects the
 * values present at the moment it runs.
 */
using dralaria.driver.snmp.module.api.models;
using dralaria.lib.driver.abstraction;
using dralaria.lib.snmp.module.models;
using dralaria.primitives.poco.interfaces;
using System.Net;
using System.Security.Authentication;


namespace dralaria.driver.snmp.module.utils;

internal static class RootExtension
{
  /// <summary>
  /// The T constraint only matches RootNode's own; these getters read nothing from the node except
  /// its Settings bag.
  /// </summary>
  internal static ISettings GetV1V2Settings<T>(this RootNode<T> root) where T : IDisposable => root.Settings.Get<ISettings>("snmp_v1v2_settings");
  internal static ISettings GetV3Settings<T>(this RootNode<T> root) where T : IDisposable => root.Settings.Get<ISettings>("snmp_v3_settings");
  internal static ISettings GetDownloadConfigSettings<T>(this RootNode<T> root) where T : IDisposable => root.Settings.Get<ISettings>("download_config_settings");
  internal static string GetIpAddress<T>(this RootNode<T> root) where T : IDisposable => root.Settings.Get<string>("ip_address", "127.0.0.1");
  internal static int GetPort<T>(this RootNode<T> root) where T : IDisposable => root.Settings.Get<int>("polling_port", 161);
  internal static int GetVersion<T>(this RootNode<T> root) where T : IDisposable => root.Settings.Get<int>("version", 1);
  /// <summary>
  /// Writes the enum's numeric value, which GetVersion reads back and GetSettings casts straight to
  /// VersionCode.
  /// </summary>
  internal static void SetVersion<T>(this RootNode<T> root, VersionCode version) where T : IDisposable => root.Settings.Set("version", (int)version);

  internal static string GetReadCommunity<T>(this RootNode<T> root) where T : IDisposable => root.GetV1V2Settings().Get<string>("public_community", "public");
  internal static string GetWriteCommunity<T>(this RootNode<T> root) where T : IDisposable => root.GetV1V2Settings().Get<string>("private_community", "private");

  /// <summary>
  /// Defaults for v3: username public, SHA-256 authentication and AES-192 encryption, with the
  /// algorithm types stored as the integer values of the System.Security.Authentication enums.
  /// </summary>
  internal static string GetUsername<T>(this RootNode<T> root) where T : IDisposable => root.GetV3Settings().Get<string>("username", "public");
  internal static int GetAuthenticationType<T>(this RootNode<T> root) where T : IDisposable => root.GetV3Settings().Get<int>("authentication_type", (int)HashAlgorithmType.Sha256);

  internal static string GetAuthenticationKey<T>(this RootNode<T> root) where T : IDisposable
  {
    var res = root.GetV3Settings().Get<string>("password", string.Empty);
    // The key comes from password first; only a null, empty or whitespace value falls through to
    // authentication_password, and an empty string comes back if both are blank.
    if (string.IsNullOrWhiteSpace(res)) res = root.GetV3Settings().Get<string>("authentication_password", string.Empty);

    return res;
  }

  internal static int GetEncryptionType<T>(this RootNode<T> root) where T : IDisposable => root.GetV3Settings().Get<int>("encryption_type", (int)CipherAlgorithmType.Aes192);
  internal static string GetEncryptionKey<T>(this RootNode<T> root) where T : IDisposable => root.GetV3Settings().Get<string>("encryption_password", string.Empty);
  
  /// <summary>
  /// Download defaults: seed 1.3.6.1.2.1, no MIB directory, MIB loading off, resume on and a
  /// variables limit of 0.
  /// </summary>
  internal static string GetSeed<T>(this RootNode<T> root) where T : IDisposable => root.GetDownloadConfigSettings().Get<string>("seed", "1.3.6.1.2.1");
  internal static string GetMibDirectory<T>(this RootNode<T> root) where T : IDisposable => root.GetDownloadConfigSettings().Get<string>("mib_directory", string.Empty);
  internal static bool GetLoadMibs<T>(this RootNode<T> root) where T : IDisposable => root.GetDownloadConfigSettings().Get<bool>("load_mibs", false);
  internal static bool GetResumeFromLast<T>(this RootNode<T> root) where T : IDisposable => root.GetDownloadConfigSettings().Get<bool>("resume_from_last", true);
  internal static int GetVariablesLimit<T>(this RootNode<T> root) where T : IDisposable => root.GetDownloadConfigSettings().Get<int>("variables_limit", 0);


  internal static RootSettings GetSettings<T>(this RootNode<T> root) where T : IDisposable
  {
    // IPAddress.Parse throws FormatException when the stored address is not a valid IP, which
    // fails the whole build. Commas in the seed become dots, so a seed entered as 1,3,6,1 is used
    // as 1.3.6.1.
    return new RootSettings
    {
      ConnectionSettings = new ConnectionSettings
      {
        IpAddress = IPAddress.Parse(root.GetIpAddress()),
        PollingPort = root.GetPort(),
        Version = (VersionCode)root.GetVersion()
      },
      SnmpV1V2Settings = new SnmpV1V2Settings
      {
        PublicCommunity = root.GetReadCommunity(),
        PrivateCommunity = root.GetWriteCommunity()
      },
      SnmpV3Settings = new SnmpV3Settings
      {
        Username = root.GetUsername(),
        AuthenticationType = (HashAlgorithmType)root.GetAuthenticationType(),
        AuthenticationKey = root.GetAuthenticationKey(),
        EncryptionType = (CipherAlgorithmType)root.GetEncryptionType(),
        EncryptionKey = root.GetEncryptionKey(),
      },
      DownloadConfigSettings = new DownloadConfigSettings
      {
        Seed = root.GetSeed().Replace(',', '.'),
        MibDirectory = root.GetMibDirectory(),
        LoadMibs = root.GetLoadMibs(),
        ResumeFromLast = root.GetResumeFromLast(),
        VariablesLimit = root.GetVariablesLimit()
      },
    };
  }
}
