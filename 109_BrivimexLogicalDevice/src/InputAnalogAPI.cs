/*
 * Declares the analog input endpoint, input_analog, under the shared /dev/{name} signature. It has
 * no commands, only a state_changed event carrying InputAnalogStateChangedEvent and a state value
 * typed as InputAnalogState. The nested attribute classes bind the localized title and description
 * resources used by the endpoint attributes.
 */
using Brivimex.API;
using Brivimex.API.Resources;
using Brivimex.LogicalDevice.Events;
using Brivimex.LogicalDevice.Resources;
using Brivimex.LogicalDevice.States;

namespace Brivimex.LogicalDevice
{
  /// <summary>
  /// Generic analog input device API.
  /// </summary>
  [ApiEndpoint(Name, LogicalDeviceBaseAPI.SignatureBase)]
  [InputAnalogAPI.TitleAttribute]
  [InputAnalogAPI.DescriptionAttribute]
  public abstract class InputAnalogAPI : LogicalDeviceBaseAPI
  {
    public class TitleAttribute : System.TitleLocalizedAttribute
    {
      public TitleAttribute()
          : base(typeof(InputAnalogAPITitle))
      { }
    }
    public class DescriptionAttribute : System.DescriptionLocalizedAttribute
    {
      public DescriptionAttribute()
          : base(typeof(InputAnalogAPIDescription))
      { }
    }

    #region Constants (1)

    public const string Name = "input_analog";

    #endregion Constants

    #region Classes (2)

    [ApiEvents]
    public abstract class Events
    {
      #region Constants (1)

      [System.TitleLocalized(typeof(BaseAPITitle)), ApiReturn(typeof(InputAnalogStateChangedEvent))]
      public const string StateChanged = "state_changed";

      #endregion Constants
    }

    [ApiStates]
    public abstract class States
    {
      #region Constants (1)

      /// <summary>
      /// The names state and state_changed repeat across endpoints; ApiReturn is what gives each
      /// endpoint its own payload type.
      /// </summary>
      [System.TitleLocalized(typeof(BaseAPITitle)), ApiReturn(typeof(InputAnalogState))]
      public const string State = "state";

      #endregion Constants
    }

    #endregion Classes
  }
}
