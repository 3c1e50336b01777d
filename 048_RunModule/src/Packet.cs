/*
 * Base of all typed packets: it holds a target address and a command number, and leaves
 * serialization to subclasses.
 */
namespace RunModule
{
	public abstract class Packet<T>
	{
		#region Props

		internal abstract T Serialize();

		internal int Address { get; set; }

		protected int _cmnd;
		public int Command
		{
			get { return _cmnd; }
			// Only the low byte is kept, so a command of 300 is stored as 44.
			protected set { _cmnd = (byte)value; }
		}

		internal virtual bool InludeData
		{
			get { return false; }
		}
		#endregion

		internal Packet(int address, int command)
		{
			Address = address;
			Command = command;
		}

		public override string ToString()
		{
			return string.Format("Address: {0}, Command: {1}", Address, Command);
		}
	}
}
