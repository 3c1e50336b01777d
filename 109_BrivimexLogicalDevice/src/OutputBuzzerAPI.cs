/*
 * Declares the buzzer output endpoint, output_buzzer, under the shared /dev/{name} signature. Its
 * commands switch the buzzer on, off, or into a timed cycle; it reports a state_changed event and
 * a state value typed as OutputBuzzerState. The nested attribute classes supply localized title
 * and description resources for the endpoint and, by name lookup, for its commands.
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
  /// Buzzer output device API.
  /// </summary>
  [ApiEndpoint(Name, LogicalDeviceBaseAPI.SignatureBase)]
  [OutputBuzzerAPI.TitleAttribute]
  [OutputBuzzerAPI.DescriptionAttribute]
  public abstract class OutputBuzzerAPI : LogicalDeviceBaseAPI
  {
    public class TitleAttribute : System.TitleLocalizedAttribute
    {
      public TitleAttribute()
          : base(typeof(OutputBuzzerAPITitle))
      { }
    }
    public class DescriptionAttribute : System.DescriptionLocalizedAttribute
    {
      public DescriptionAttribute()
          : base(typeof(OutputBuzzerAPIDescription))
      { }
    }

    #region Constants (1)

    public const string Name = "output_buzzer";

    #endregion Constants

    #region Classes (3)

    [ApiCommands]
    public abstract class Commands
    {
      #region Constants (3)

      /// <summary>
      /// On and Off declare no ApiArgument; only cycle declares an argument type.
      /// </summary>
      [TitleAttribute]
      [DescriptionAttribute]
      public const string On = "on";

      [TitleAttribute]
      [DescriptionAttribute]
      public const string Off = "off";

      /// <summary>
      /// OutputBuzzerCycleArguments is the type BuzzerStateTimedProcessor.SetStateCycle reads its
      /// repeat count and on and off durations from.
      /// </summary>
      [ApiArgument(typeof(OutputBuzzerCycleArguments))]
      [TitleAttribute]
      [DescriptionAttribute]
      public const string Cycle = "cycle";

      #endregion Constants
    }

    [ApiEvents]
    public abstract class Events
    {
      #region Constants (1)

      [System.TitleLocalized(typeof(BaseAPITitle)), ApiReturn(typeof(OutputBuzzerStateChangedEvent))]
      public const string StateChanged = "state_changed";

      #endregion Constants
    }

    [ApiStates]
    public abstract class States
    {
      #region Constants (1)

      [System.TitleLocalized(typeof(BaseAPITitle)), ApiReturn(typeof(OutputBuzzerState))]
      public const string State = "state";

      #endregion Constants
    }

    #endregion Classes
  }
}
