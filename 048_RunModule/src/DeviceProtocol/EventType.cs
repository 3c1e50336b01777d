/*
 * Event codes held as 16-bit values in a block starting at 0xFE06, so each code fits in two bytes.
 */
namespace RunModule.DeviceProtocol
{
    enum EventType : ushort
    {
        PassDetected = 0xFE06, //== 65030
        PassDeny = 0xFE07, //== 65031
        FireUnlocking = 0xFE08, //== 65032
        FireUnlockEnd = 0xFE09, //== 65033
        BoxOpened = 0xFE0A, //== 65034
        BoxClosed = 0xFE0B, //== 65035
        ApOnlineStatus = 0xFE0C, //== 65036
        DevAction = 0xFE0D, //== 65037
        AccessGranted = 0xFE0E, //== 65038
        CustomStatus = 0xFE0F, //== 65039
        DoorHeld = 0xFE10, //== 65040
        CarDetect = 0xFE11, //== 65041
        /// <summary>
        /// Codes 0xFE12 to 0xFE14 and 0xFE16 have no member, so casting one yields an unnamed
        /// value.
        /// </summary>
        DoorNotHeld = 0xFE15, //== 65045
        DingoAnalysis = 0xFE17, //== 65047
        PassAborted = 0xFE18 //== 65048
    }
}
