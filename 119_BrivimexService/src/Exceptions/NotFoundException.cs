/*
 * Declares an exception whose Message is always the fixed text "not found".
 */
namespace Brivimex.Service.Exceptions
{
   public class NotFoundException : System.InvalidOperationException
   {
      /// <summary>
      /// Deriving from InvalidOperationException means catch blocks for that type also catch this
      /// one.
      /// </summary>
      public override string Message
      {
         get
         {
            return "not found";
         }
      }
   }

}
