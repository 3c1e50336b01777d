/*
 * Defines the notifier endpoint's route string and its typed signature.
 */
namespace Brivimex.Service.Notifier
{
	public class NotifierServiceSignature
	{
		public const string SignatureBase = "/notice/notifier";
		/// <summary>
		/// Built once, through an explicit cast from the constant route string.
		/// </summary>
		public static readonly EndpointSignature Signature = (EndpointSignature)SignatureBase;
	}
}
