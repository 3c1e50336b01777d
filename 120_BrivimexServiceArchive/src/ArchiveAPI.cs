using Brivimex.API;

namespace Brivimex.Service.Archive;

/// <summary>
/// Defines archive API.
/// </summary>
[ApiEndpoint(Name, SignatureBase)]
[ArchiveAPI.TitleAttribute]
[ArchiveAPI.DescriptionAttribute]
public abstract partial class ArchiveAPI
{
  /// <inheritdoc />
  public const string Name = "archive";

  /// <summary>
  /// Signature base (base endpoint without any qualifiers/dimensions).
  /// </summary>
  public const string SignatureBase = "/system/archive";

  /// <inheritdoc />
  public static readonly EndpointSignature Signature = SignatureBase;

  /// <inheritdoc />
  protected ArchiveAPI()
  {
  }

  /// <summary>
  /// Localized title of archive API members.
  /// </summary>
  public class TitleAttribute : TitleLocalizedAttribute
  {
    /// <summary>
    /// Binds titles to the ArchiveAPITitle resource class. It takes no arguments, so every archive
    /// command and event marked with it shares this one resource source.
    /// </summary>
    public TitleAttribute() : base(typeof(Resources.ArchiveAPITitle))
    {
    }
  }
  
  /// <summary>
  /// Localized description of archive API members.
  /// </summary>
  public class DescriptionAttribute : DescriptionLocalizedAttribute
  {
    /// <summary>
    /// Does the same for descriptions, using the ArchiveAPIDescription resource class.
    /// </summary>
    public DescriptionAttribute() : base(typeof(Resources.ArchiveAPIDescription))
    {
    }
  }
}
