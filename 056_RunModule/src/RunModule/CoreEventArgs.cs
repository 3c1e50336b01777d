/*
 * Event arguments carrying one OrionPacket, which only this class can replace.
 */
namespace RunModule;

internal class CoreEventArgs(OrionPacket ev) : EventArgs
{
  internal OrionPacket Event { get; private set; } = ev;
}
