/*
 * Adds shorthand predicates on LogicalStateType, each true only when the value equals one specific
 * state: On, Off, Shorted or Disconnected.
 */
namespace Brivimex.LogicalDevice
{
	public static class Xtensions
	{
		public static bool IsOn(this LogicalStateType @this) => @this == LogicalStateType.On;
		public static bool IsOff(this LogicalStateType @this) => @this == LogicalStateType.Off;
		public static bool IsShorted(this LogicalStateType @this) => @this == LogicalStateType.Shorted;
		public static bool IsDisconnected(this LogicalStateType @this) => @this == LogicalStateType.Disconnected;
	}
}
