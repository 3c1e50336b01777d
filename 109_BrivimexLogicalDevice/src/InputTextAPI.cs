/*
 * Declares the text input endpoint, input_text, under the shared /dev/{name} signature. It has no
 * commands; it reports a state value typed as InputTextState and two events, state_changed and the
 * receipt of text data. The nested attribute classes bind the localized title and description
 * resources to the endpoint and, through name lookup, to the data event.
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
  /// Text input device API.
  /// </summary>
  [ApiEndpoint(Name, LogicalDeviceBaseAPI.SignatureBase)]
  [InputTextAPI.TitleAttribute]
  [InputTextAPI.DescriptionAttribute]
  public abstract class InputTextAPI : LogicalDeviceBaseAPI
  {
    public class TitleAttribute : System.TitleLocalizedAttribute
    {
      public TitleAttribute()
          : base(typeof(InputTextAPITitle))
      { }
    }
    public class DescriptionAttribute : System.DescriptionLocalizedAttribute
    {
      public DescriptionAttribute()
          : base(typeof(InputTextAPIDescription))
      { }
    }

    #region Constants (1)

    public const string Name = "input_text";

    #endregion Constants

    #region Classes (2)

    [ApiEvents]
    public abstract class Events
    {
      #region Constants (2)

      [System.TitleLocalized(typeof(BaseAPITitle)), ApiReturn(typeof(InputTextStateChangedEvent))]
      public const string StateChanged = "state_changed";

      /// <summary>
      /// Clients see the prefixed string in_text_data_received, not the constant name DataReceived,
      /// and receive an InputTextDataReceivedEvent payload.
      /// </summary>
      [TitleAttribute]
      [DescriptionAttribute]
      [ApiReturn(typeof(InputTextDataReceivedEvent))]
      public const string DataReceived = "in_text_data_received";

      #endregion Constants
    }

    [ApiStates]
    public abstract class States
    {
      #region Constants (1)

      [System.TitleLocalized(typeof(BaseAPITitle)), ApiReturn(typeof(InputTextState))]
      public const string State = "state";

      #endregion Constants
    }

    #endregion Classes
  }
}
