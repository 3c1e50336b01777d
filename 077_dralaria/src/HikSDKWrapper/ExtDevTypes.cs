/*
 * Byte-sized codes naming external device types; 255 is named ALL.
 */
namespace HikSDKWrapper;

internal enum ExtDevTypes : byte // u8
{
	RESERVED = 0,
	REMOTE_READ_HEAD = 1,
	ACCESS_CONTROL = 2,
	LED_SCREEN = 3,
	ALL = 255,
}
