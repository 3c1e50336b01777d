/*
 * Device-layer failure raised by DeviceConnection, carrying an Errors kind and, for ProtocolError,
 * the seven-bit code read from the device status byte. Message resolves to a string from
 * Resources. Only code 16 has its own text; every other protocol code, and any unmatched kind,
 * yields UnknownError.
 */
using RunModule.talnemex_run.Properties;
using System;

namespace RunModule.talnemex_run.Communication.Device
{
    internal class DeviceConnectionException : Exception
	{
		internal enum Errors
		{
			InvalidPacket,
			SendTimeout,
			ReciveTimeout,
			ProtocolError,
		}

		internal Errors Error { get; private set; }
		internal byte ProtocolError { get; private set; }

		/// <summary>
		/// protocolError defaults to 0 for the kinds that carry no device code.
		/// </summary>
		public DeviceConnectionException(Errors error, byte protocolError = 0)
		{
			this.Error = error;
			this.ProtocolError = protocolError;
		}

		public override string Message
		{
			get
			{
				switch (this.Error)
				{
					case Errors.InvalidPacket:
						return Resources.InvalidPacketDevice;

					case Errors.SendTimeout:
						return Resources.SendTimeoutDevice;

					case Errors.ReciveTimeout:
						return Resources.ReciveTimeoutDevice;

					case Errors.ProtocolError:
						switch (this.ProtocolError)
						{
							case 16:
								return Resources.SendErrorDevice;
						}
						break;
				}
				return Resources.UnknownError;
			}
		}

	}
}
