/*
 * Declares a plain Exception subtype for rejection, with optional message.
 */
using System;

namespace Brivimex.Service.Exceptions
{
   public class RejectedException : Exception
   {
      public RejectedException() : base() { }
      public RejectedException(string message) : base(message) { }
   }
}
