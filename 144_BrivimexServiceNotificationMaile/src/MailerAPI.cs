/*
 * Declares the mailer endpoint's metadata: its name, base path, localized title and description,
 * and one command, notify, with its argument and return types. The nested attribute classes fix
 * their resource types, so the same title and description attach to both the endpoint and the
 * command.
 */
using MailerAPITitle = Brivimex.Service.Notification.Mailer.Resources.MailerAPITitle;
using MailerAPIDescription = Brivimex.Service.Notification.Mailer.Resources.MailerAPIDescription;


using Methods= Brivimex.Service.Notification.Mailer.MailerAPI.Commands;

namespace Brivimex.Service.Notification.Mailer
{
  [Brivimex.API.ApiEndpoint(Name, SignatureBase)]
  [MailerAPI.TitleAttribute]
  [MailerAPI.DescriptionAttribute]
  public abstract class MailerAPI
  {
    public const string Name = "mailer";
    public const string SignatureBase = "/notice/mail";

    /// <summary>
    /// Built once from SignatureBase with an explicit cast.
    /// </summary>
    public static readonly EndpointSignature Signature = (EndpointSignature)SignatureBase;

    public class TitleAttribute : System.TitleLocalizedAttribute
    {
      public TitleAttribute() : base(typeof(MailerAPITitle))
      {
      }
    }

    public class DescriptionAttribute : System.DescriptionLocalizedAttribute
    {
      public DescriptionAttribute() : base(typeof(MailerAPIDescription))
      {
      }
    }

    [Brivimex.API.ApiCommands]
    public abstract class Commands
    {
      [Brivimex.API.ApiArgument(typeof(MailNotifyRequest), false)]
      [Brivimex.API.ApiReturn(typeof(NotificationResponseCommon))]
      [MailerAPI.TitleAttribute]
      [MailerAPI.DescriptionAttribute]
      public const string Notify = "notify";
    }
  }
}
