/*
 * Convenience layers over IPort.CommandSend: overloads accept a PortCommand, an enum code or a
 * projectable payload, OrThrow variants turn an undelivered command into a TimeoutException, and
 * batch variants send commands one at a time, in order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Buffers.Binary;

namespace Brivimex.NC.Port {



public static class Xtensions {
	
	public static async Task CommandSendOrThrow(this IPort @this, byte code, byte[] data = null) {
		// Turns the false result of CommandSend into an exception, so callers can chain awaits
		// without checking the bool.
		if (await (@this.CommandSend(code, data)).IsFalse()) throw new System.TimeoutException("command not delivered");
	}
	

	public static Task<bool> CommandSend(this IPort @this, PortCommand command) => @this.CommandSend(command.Code, command.Data);
	public static Task CommandSendOrThrow(this IPort @this, PortCommand command) => @this.CommandSendOrThrow(command.Code, command.Data);

	
	/// <summary>
	/// Stops at the first failed command and returns false, so later commands are never sent; an
	/// empty sequence returns true.
	/// </summary>
	public static async Task<bool> CommandsSend(this IPort @this, IEnumerable<PortCommand> commands) {
		foreach (var command in commands) {
			if (await (@this.CommandSend(command.Code, command.Data)).IsFalse()) return false;
		}
		return true;
	}
	
	/// <summary>
	/// Each send is awaited before the next starts, so the first failure throws, commands already
	/// sent stay sent, and later ones are skipped.
	/// </summary>
	public static async Task CommandsSendOrThrow(this IPort @this, IEnumerable<PortCommand> commands) {
		foreach (var command in commands) await @this.CommandSendOrThrow(command.Code, command.Data);
	}
	
	


	/// <summary>
	/// Enum overloads turn the enum into its byte code with ToByte and then call the byte-based
	/// methods.
	/// </summary>
	public static Task<bool> CommandSend<TCommand>(this IPort @this, TCommand commandType, byte[] data = null) where TCommand : Enum => @this.CommandSend(commandType.ToByte(), data);
	public static Task CommandSendOrThrow<TCommand>(this IPort @this, TCommand commandType, byte[] data = null) where TCommand : Enum => @this.CommandSendOrThrow(commandType.ToByte(), data);

	public static Task<bool> CommandSend<TCommand, TData>(this IPort @this, TCommand commandType, TData data) where TData : IBinaryProjectable where TCommand : Enum => @this.CommandSend(commandType.ToByte(), data.ToArray());
	public static Task CommandSendOrThrow<TCommand, TData>(this IPort @this, TCommand commandType, TData data) where TData : IBinaryProjectable where TCommand : Enum => @this.CommandSendOrThrow(commandType.ToByte(), data.ToArray());
	
	
	/// <summary>
	/// Sends each enum value with no payload, following the same stop-at-first-failure rule as the
	/// PortCommand batch.
	/// </summary>
	public static async Task<bool> CommandsSend<TCommand>(this IPort @this, IEnumerable<TCommand> commands) where TCommand : Enum {
		foreach (var command in commands) {
			if (await (@this.CommandSend(command)).IsFalse()) return false;
		}
		return true;
	}

	public static async Task CommandsSendOrThrow<TCommand>(this IPort @this, IEnumerable<TCommand> commands) where TCommand : Enum {
		foreach (var command in commands) await @this.CommandSendOrThrow(command);
	}
	
	
	
	
}

}
