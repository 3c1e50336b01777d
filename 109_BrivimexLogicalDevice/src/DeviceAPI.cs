/*
 * Declares the generic device endpoint, device, under the shared /dev/{name} signature. It defines
 * no commands; its Events and States classes publish a state_changed event typed as
 * DeviceStateChangedEvent and a state value typed as DeviceState. The nested attribute classes
 * bind the localized title and description resources used by the endpoint attributes.
 */
using Brivimex.API;
using Brivimex.API.Resources;
using Brivimex.LogicalDevice.Events;
using Brivimex.LogicalDevice.Resources;
using Brivimex.LogicalDevice.States;

namespace Brivimex.LogicalDevice
{
  /// <summary>
  /// Generic device API.
  /// </summary>
  [ApiEndpoint(Name, LogicalDeviceBaseAPI.SignatureBase)]
  [DeviceAPI.TitleAttribute]
  [DeviceAPI.DescriptionAttribute]
  public abstract class DeviceAPI : LogicalDeviceBaseAPI
  {
    public class TitleAttribute : System.TitleLocalizedAttribute
    {
      public TitleAttribute()
          : base(typeof(DeviceAPITitle))
      { }
    }
    public class DescriptionAttribute : System.DescriptionLocalizedAttribute
    {
      public DescriptionAttribute()
          : base(typeof(DeviceAPIDescription))
      { }
    }

    #region Constants (1)

    public const string Name = "device";

    #endregion Constants

    #region Classes (2)

    [ApiEvents]
    public abstract class Events
    {
      #region Constants (1)

      /// <summary>
      /// The title comes from the shared BaseAPITitle resource rather than DeviceAPITitle, as it
      /// does for the state_changed event of the other device endpoints.
      /// </summary>
      [System.TitleLocalized(typeof(BaseAPITitle)), ApiReturn(typeof(DeviceStateChangedEvent))]
      public const string StateChanged = "state_changed";

      #endregion Constants
    }

    [ApiStates]
    public abstract class States
    {
      #region Constants (1)

      [System.TitleLocalized(typeof(BaseAPITitle)), ApiReturn(typeof(DeviceState))]
      public const string State = "state";

      #endregion Constants
    }

    #endregion Classes
  }
}
