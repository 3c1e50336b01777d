/*
 * Declares the access_verification logical device endpoint under the shared /dev/{name} signature,
 * describing its contract through attributes rather than behavior. The nested Commands, Events and
 * States classes hold string constants whose values are the published names, and ApiArgument and
 * ApiReturn attach the payload types. A bare [TitleAttribute] or [DescriptionAttribute] inside
 * those nested classes resolves by C# name lookup to this endpoint's own nested attribute, so the
 * members share the endpoint's localized resources.
 */
using Brivimex.API;
using Brivimex.API.Resources;
using Brivimex.LogicalDevice.Commands;
using Brivimex.LogicalDevice.Events;
using Brivimex.LogicalDevice.Resources;
using Brivimex.LogicalDevice.States;

namespace Brivimex.LogicalDevice
{
  /// <summary>
  /// Access verification logical device API.
  /// </summary>
  [ApiEndpoint(Name, LogicalDeviceBaseAPI.SignatureBase)]
  [AccessVerificationAPI.TitleAttribute]
  [AccessVerificationAPI.DescriptionAttribute]
  public abstract class AccessVerificationAPI : LogicalDeviceBaseAPI
  {
    public class TitleAttribute : System.TitleLocalizedAttribute
    {
      public TitleAttribute()
          : base(typeof(AccessVerificationAPITitle))
      { }
    }
    public class DescriptionAttribute : System.DescriptionLocalizedAttribute
    {
      public DescriptionAttribute()
          : base(typeof(AccessVerificationAPIDescription))
      { }
    }

    #region Constants (1)

    /// <summary>
    /// The value, not the constant's name, is what ApiEndpoint publishes, so changing it changes
    /// the name clients address.
    /// </summary>
    public const string Name = "access_verification";

    #endregion Constants

    #region Classes (3)

    [ApiCommands]
    public abstract class Commands
    {
      #region Constants (1)

      [ApiArgument(typeof(AccessVerifyArguments)), ApiReturn(typeof(AccessVerifyResponse))]
      [TitleAttribute]
      [DescriptionAttribute]
      public const string Verify = "verify";

      #endregion Constants
    }

    [ApiEvents]
    public abstract class Events
    {
      #region Constants (1)

      [System.TitleLocalized(typeof(BaseAPITitle)), ApiReturn(typeof(AccessVerificationStateChangedEvent))]
      public const string StateChanged = "state_changed";

      #endregion Constants
    }

    [ApiStates]
    public abstract class States
    {
      #region Constants (1)

      [System.TitleLocalized(typeof(BaseAPITitle)), ApiReturn(typeof(AccessVerificationState))]
      public const string State = "state";

      #endregion Constants
    }

    #endregion Classes
  }
}
