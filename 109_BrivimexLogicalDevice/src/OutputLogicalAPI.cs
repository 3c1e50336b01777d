/*
 * Declares the logical output endpoint, output_logical, under the shared /dev/{name} signature.
 * Its on and off commands each take an optional argument type, and it reports a state_changed
 * event and a state value typed as OutputLogicalState. The nested attribute classes supply
 * localized title and description resources for the endpoint and, through name lookup, for the
 * commands.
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
  /// Logical output device API.
  /// </summary>
  [ApiEndpoint(Name, LogicalDeviceBaseAPI.SignatureBase)]
  [OutputLogicalAPI.TitleAttribute]
  [OutputLogicalAPI.DescriptionAttribute]
  public abstract class OutputLogicalAPI : LogicalDeviceBaseAPI
  {
    public class TitleAttribute : System.TitleLocalizedAttribute
    {
      public TitleAttribute()
          : base(typeof(OutputLogicalAPITitle))
      { }
    }
    public class DescriptionAttribute : System.DescriptionLocalizedAttribute
    {
      public DescriptionAttribute()
          : base(typeof(OutputLogicalAPIDescription))
      { }
    }

    #region Constants (1)

    public const string Name = "output_logical";

    #endregion Constants

    #region Classes (3)

    [ApiCommands]
    public abstract class Commands
    {
      #region Constants (2)

      /// <summary>
      /// isOptional marks the OutputLogicalOnArguments and OutputLogicalOffArguments payloads as
      /// ones callers may leave out.
      /// </summary>
      [ApiArgument(typeof(OutputLogicalOnArguments), isOptional: true)]
      [TitleAttribute]
      [DescriptionAttribute]
      public const string On = "on";

      [ApiArgument(typeof(OutputLogicalOffArguments), isOptional: true)]
      [TitleAttribute]
      [DescriptionAttribute]
      public const string Off = "off";

      #endregion Constants
    }

    [ApiEvents]
    public abstract class Events
    {
      #region Constants (1)

      /// <summary>
      /// The title comes from the shared BaseAPITitle resource, so this event's title matches
      /// state_changed on the other endpoints.
      /// </summary>
      [System.TitleLocalized(typeof(BaseAPITitle)), ApiReturn(typeof(OutputLogicalStateChangedEvent))]
      public const string StateChanged = "state_changed";

      #endregion Constants
    }

    [ApiStates]
    public abstract class States
    {
      #region Constants (1)

      [System.TitleLocalized(typeof(BaseAPITitle)), ApiReturn(typeof(OutputLogicalState))]
      public const string State = "state";

      #endregion Constants
    }

    #endregion Classes
  }

}
