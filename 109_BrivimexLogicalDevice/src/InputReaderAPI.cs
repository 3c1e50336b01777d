/*
 * Declares the access control reader endpoint, input_reader, under the shared /dev/{name}
 * signature. Its one command personalizes an identifier and returns a response; its events report
 * state changes and received codes, and its state value is typed as InputReaderState. Bare
 * [TitleAttribute] and [DescriptionAttribute] on nested members resolve to this endpoint's nested
 * attributes, so they share its localized resources.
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
  /// Access Control reader input device API.
  /// </summary>
  [ApiEndpoint(Name, LogicalDeviceBaseAPI.SignatureBase)]
  [InputReaderAPI.TitleAttribute]
  [InputReaderAPI.DescriptionAttribute]
  public abstract class InputReaderAPI : LogicalDeviceBaseAPI
  {
    public class TitleAttribute : System.TitleLocalizedAttribute
    {
      public TitleAttribute()
          : base(typeof(InputReaderAPITitle))
      { }
    }
    public class DescriptionAttribute : System.DescriptionLocalizedAttribute
    {
      public DescriptionAttribute()
          : base(typeof(InputReaderAPIDescription))
      { }
    }

    #region Constants (1)

    public const string Name = "input_reader";

    #endregion Constants

    #region Classes (3)

    [ApiCommands]
    public abstract class Commands
    {
      #region Constants (1)

      /// <summary>
      /// ApiArgument declares InputReaderIdentifierPersonalizeArguments as the input and ApiReturn
      /// declares InputReaderIdentifierPersonalizeResponse as the reply.
      /// </summary>
      [ApiArgument(typeof(InputReaderIdentifierPersonalizeArguments)), ApiReturn(typeof(InputReaderIdentifierPersonalizeResponse))]
      [TitleAttribute]
      [DescriptionAttribute]
      public const string IdentifierPersonalize = "identifier_personalize";

      #endregion Constants
    }

    [ApiEvents]
    public abstract class Events
    {
      #region Constants (2)

      [System.TitleLocalized(typeof(BaseAPITitle)), ApiReturn(typeof(InputReaderStateChangedEvent))]
      public const string StateChanged = "state_changed";

      /// <summary>
      /// The published name carries an in_reader_ prefix that the constant name CodeReceived lacks;
      /// clients see the string value, which carries an InputReaderCodeReceivedEvent.
      /// </summary>
      [TitleAttribute]
      [DescriptionAttribute]
      [ApiReturn(typeof(InputReaderCodeReceivedEvent))]
      public const string CodeReceived = "in_reader_code_received";

      #endregion Constants
    }

    [ApiStates]
    public abstract class States
    {
      #region Constants (1)

      [System.TitleLocalized(typeof(BaseAPITitle)), ApiReturn(typeof(InputReaderState))]
      public const string State = "state";

      #endregion Constants
    }

    #endregion Classes
  }
}
