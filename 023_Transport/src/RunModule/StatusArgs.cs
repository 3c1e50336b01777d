using System;

namespace RunModule
{
	/// <summary>
	/// Аргументы события о состоянии
	/// </summary>
	internal sealed class StatusArgs : EventArgs
	{
		internal StatusArgs(Transport.Parse.Status status)
		{
			Status = status;
		}

		/// <summary>
		/// Parsed status payload carried with the event.
		/// </summary>
		internal readonly Transport.Parse.Status Status;
	}
}
