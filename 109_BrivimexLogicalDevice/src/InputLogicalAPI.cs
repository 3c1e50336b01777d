/*
 * Declares the logical input endpoint, input_logical, under the shared /dev/{name} signature. It
 * has no commands; it reports a state value typed as InputLogicalState and two events,
 * state_changed and was_active_for. The nested Title and Description attributes bind localized
 * resources to the endpoint and, through name lookup inside Events, to was_active_for as well.
 */
using Brivimex.API;
using Brivimex.API.Resources;
using Brivimex.LogicalDevice.Events;
using Brivimex.LogicalDevice.Resources;
using Brivimex.LogicalDevice.States;

namespace Brivimex.LogicalDevice
{
  /// <summary>
  /// Logical input device API.
  /// </summary>
  [ApiEndpoint(Name, LogicalDeviceBaseAPI.SignatureBase)]
  [InputLogicalAPI.TitleAttribute]
  [InputLogicalAPI.DescriptionAttribute]
  public abstract class InputLogicalAPI : LogicalDeviceBaseAPI
  {
    public class TitleAttribute : System.TitleLocalizedAttribute
    {
      public TitleAttribute()
          : base(typeof(InputLogicalAPITitle))
      { }
    }
    public class DescriptionAttribute : System.DescriptionLocalizedAttribute
    {
      public DescriptionAttribute()
          : base(typeof(InputLogicalAPIDescription))
      { }
    }

    #region Constants (1)

    public const string Name = "input_logical";

    #endregion Constants

    #region Classes (2)

    [ApiEvents]
    public abstract class Events
    {
      #region Constants (2)

      [System.TitleLocalized(typeof(BaseAPITitle)), ApiReturn(typeof(InputLogicalStateChangedEvent))]
      public const string StateChanged = "state_changed";

      /// <summary>
      /// Unlike state_changed, which uses the shared BaseAPITitle, this event takes the endpoint's
      /// own title and description and returns an InputLogicalWasActiveForEvent.
      /// </summary>
      [TitleAttribute]
      [DescriptionAttribute]
      [ApiReturn(typeof(InputLogicalWasActiveForEvent))]
      public const string WasActiveFor = "was_active_for";

      #endregion Constants
    }

    [ApiStates]
    public abstract class States
    {
      #region Constants (1)

      [System.TitleLocalized(typeof(BaseAPITitle)), ApiReturn(typeof(InputLogicalState))]
      public const string State = "state";

      #endregion Constants
    }

    #endregion Classes
  }
}
