/*
 * Declares the LED output endpoint, output_led, under the shared /dev/{name} signature, plus
 * OutputLedAlternatingState, a JSON shape for a two-color pattern. On and Off each take an
 * optional argument type, and the endpoint reports a state_changed event and a state value typed
 * as OutputLedState. The nested attribute classes supply localized title and description resources
 * to the endpoint and its commands.
 */
using System;
using Brivimex.API;
using Brivimex.API.Resources;
using Brivimex.LogicalDevice.Commands;
using Brivimex.LogicalDevice.Events;
using Brivimex.LogicalDevice.Resources;
using Brivimex.LogicalDevice.States;
using Newtonsoft.Json;
using System.Json.Serialization;

namespace Brivimex.LogicalDevice
{
  /// <summary>
  /// LED output device API.
  /// </summary>
  [ApiEndpoint(Name, LogicalDeviceBaseAPI.SignatureBase)]
  [OutputLedAPI.TitleAttribute]
  [OutputLedAPI.DescriptionAttribute]
  public abstract class OutputLedAPI : LogicalDeviceBaseAPI
  {
    public class TitleAttribute : System.TitleLocalizedAttribute
    {
      public TitleAttribute()
          : base(typeof(OutputLedAPITitle))
      { }
    }
    public class DescriptionAttribute : System.DescriptionLocalizedAttribute
    {
      public DescriptionAttribute()
          : base(typeof(OutputLedAPIDescription))
      { }
    }

    #region Constants (1)

    public const string Name = "output_led";
    #endregion Constants

    #region Classes (3)

    [ApiCommands]
    public abstract class Commands
    {
      #region Constants (2)

      /// <summary>
      /// isOptional lets callers omit the argument; OutputLedOnArguments and OutputLedOffArguments
      /// are the types LedStateTimedProcessor reads its color, duration and alternating settings
      /// from.
      /// </summary>
      [ApiArgument(typeof(OutputLedOnArguments), isOptional: true)]
      [TitleAttribute]
      [DescriptionAttribute]
      public const string On = "on";

      [ApiArgument(typeof(OutputLedOffArguments), isOptional: true)]
      [TitleAttribute]
      [DescriptionAttribute]
      public const string Off = "off";

      #endregion Constants
    }

    [ApiEvents]
    public abstract class Events
    {
      #region Constants (1)

      [System.TitleLocalized(typeof(BaseAPITitle)), ApiReturn(typeof(OutputLedStateChangedEvent))]
      public const string StateChanged = "state_changed";

      #endregion Constants
    }

    [ApiStates]
    public abstract class States
    {
      #region Constants (1)

      [System.TitleLocalized(typeof(BaseAPITitle)), ApiReturn(typeof(OutputLedState))]
      public const string State = "state";

      #endregion Constants
    }
    #endregion Classes
  }

  /// <summary>
  /// All three properties are JsonRequired, so Json.NET rejects a payload missing any of them.
  /// </summary>
  public class OutputLedAlternatingState
  {
    [JsonProperty(PropertyName = "color"), JsonRequired]
    public OutputLedColorType Color { get; set; }

    /// <summary>
    /// The JSON name duration maps to DurationPrimary and duration_alt to DurationAlternating; both
    /// pass through TimeSpanAsMillisecondsJsonConverter.
    /// </summary>
    [JsonProperty(PropertyName = "duration"), JsonRequired]
    [JsonConverter(typeof(System.Json.Serialization.TimeSpanAsMillisecondsJsonConverter))]
    public System.TimeSpan DurationPrimary { get; set; }

    [JsonProperty(PropertyName = "duration_alt"), JsonRequired]
    [JsonConverter(typeof(System.Json.Serialization.TimeSpanAsMillisecondsJsonConverter))]
    public System.TimeSpan DurationAlternating { get; set; }
  }
}
