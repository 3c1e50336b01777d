/*
 * Base for packets whose body is an ISerializable<T> payload: the command comes from the payload,
 * the address comes from the caller or defaults to 0, and subclasses still implement Serialize.
 */
namespace RunModule
{
	internal abstract class GenericPacket<T> : Packet<T>
	{
		internal override bool InludeData
		{
			// False after the address-and-command constructor, because Data is then null.
			get { return Data != null && Data.Lenght > 0; }
		}

		internal ISerializable<T> Data { get; private set; }

		internal GenericPacket(ISerializable<T> data)
			: base(default(int), data.Command)
		{
			this.Data = data;
		}
		internal GenericPacket(int address, ISerializable<T> data)
			: base(address, data.Command)
		{
			this.Data = data;
		}
		internal GenericPacket(int address, int command)
			: base(address, command)
		{
			this.Data = null;
		}

		public override string ToString()
		{
			return base.ToString() + "   " + ((InludeData) ? Data.Lenght.ToString() : "without data");
		}

		internal abstract override T Serialize();
	}
}
