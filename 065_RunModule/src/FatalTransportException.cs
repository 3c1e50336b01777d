/*
 * Exception type with no message, told apart only by its type.
 */
using System;

namespace RunModule
{
	class FatalTransportException : Exception
	{
		public FatalTransportException() 
			: base ()
		{ }
	}
}
