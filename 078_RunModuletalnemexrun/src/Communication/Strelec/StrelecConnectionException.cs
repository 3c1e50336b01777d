/*
 * Transport-level failure raised by StrelecConnection, either from the authorization handshake or
 * from a status code returned by the peer. Error says which case applies, and ProtocolError holds
 * the peer's code cast straight to ProtocolErrors. Message turns the pair into a string from
 * Resources, falling back to UnknownError.
 */
using RunModule.talnemex_run.Properties;
using System;

namespace RunModule.talnemex_run.Communication.Strelec
{
	internal class StrelecConnectionException : Exception
	{
		internal enum Errors
		{
			AuthorizationNotValidPacket,
			NotSupportedEncription,
			ProtocolError,
		}

		internal StrelecConnectionException.Errors Error { get; private set; }
		internal ProtocolErrors ProtocolError { get; private set; }

		/// <summary>
		/// protocolError stays None for the two handshake kinds, which carry no peer code.
		/// </summary>
		internal StrelecConnectionException(StrelecConnectionException.Errors error, ProtocolErrors protocolError = ProtocolErrors.None)
		{
			this.Error = error;
			this.ProtocolError = protocolError;
		}

		/// <summary>
		/// The values after None count up from 0 in declaration order and must keep matching the
		/// numeric codes the peer sends, because StrelecConnection casts them directly. For
		/// example, a code of 2 is NoPacketsBuffer.
		/// </summary>
		internal enum ProtocolErrors
		{
			None = -1,
			InvalidChecksum,
			OverflowBuffer,
			NoPacketsBuffer,
			InvalidParametersCommand,
			AuthorizationError,
			NoPassword,
			IncorrectAuthorization,
			BlockIp,
			SocketBusy,
			InvalidPacketFormat,
		}

		public override string Message
		{
			get
			{
				switch (this.Error)
				{
					case Errors.AuthorizationNotValidPacket:
						return Resources.AuthorizationNotValidPacket;

					case Errors.NotSupportedEncription:
						return Resources.NotSupportedEncription;

					case Errors.ProtocolError:
						switch (this.ProtocolError)
						{
							case ProtocolErrors.None:
								return Resources.None;

							case ProtocolErrors.InvalidChecksum:
								return Resources.InvalidChecksum;

							case ProtocolErrors.OverflowBuffer:
								return Resources.OverflowBuffer;

							case ProtocolErrors.NoPacketsBuffer:
								return Resources.NoPacketsBuffer;

							case ProtocolErrors.InvalidParametersCommand:
								return Resources.InvalidParametersCommand;

							case ProtocolErrors.AuthorizationError:
								return Resources.AuthorizationError;

							case ProtocolErrors.NoPassword:
								return Resources.NoPassword;

							case ProtocolErrors.IncorrectAuthorization:
								return Resources.IncorrectAuthorization;

							case ProtocolErrors.BlockIp:
								return Resources.BlockIp;

							case ProtocolErrors.SocketBusy:
								return Resources.SocketBusy;

							case ProtocolErrors.InvalidPacketFormat:
								return Resources.InvalidPacketFormat;
						}
						// Codes outside the declared range, such as 10 or higher, fall through to
						// UnknownError.
						break;
				}

				return Resources.UnknownError;
			}
		}
	}
}
