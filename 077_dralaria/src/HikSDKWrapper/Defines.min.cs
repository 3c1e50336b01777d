namespace HikSDKWrapper
{
    /// <summary>
    /// Lock state as a byte: 0 to 3 carry summaries and 4 has none. A cast from any other byte
    /// yields an unnamed value.
    /// </summary>
    internal enum DoorLockStatus : byte
    {
        /// <summary>未锁</summary>
        CLOSED = 0x00,

        /// <summary>锁开</summary>
        OPEN = 0x01,

        /// <summary>短路</summary>
        DAMAGE_SHORT = 0x02,

        /// <summary>断路</summary>
        DAMAGE_BREAKING = 0x03,
        /// <summary>
        /// ABNORMAL_ALARM is 4, one past the two damage states.
        /// </summary>
        ABNORMAL_ALARM = 0x04,
    }

    /// <summary>
    /// Mode values 0 to 3. These are not the same numbers as DoorStatus, so a direct cast between
    /// the two enums mismatches states, for example REMAIN_CLOSE 2 against NORMALLY_CLOSED 3.
    /// </summary>
    internal enum DoorStatusModes : byte
    {
        /// <summary>
        /// Zero is the default of this enum, so an unset field reads as INVAILD.
        /// </summary>
        INVAILD = 0,

        /// <summary>休眠</summary>
        SLEEP = 1,

        /// <summary>常开</summary>
        REMAIN_OPEN = SLEEP,

        /// <summary>常闭</summary>
        REMAIN_CLOSE = 2,

        /// <summary>普通</summary>
        NORMAL = 3
    }

    /// <summary>
    /// Starts at 1. default(DoorStatus) is 0 and matches no member.
    /// </summary>
    internal enum DoorStatus : byte
    {
        /// <summary>休眠</summary>
        SLEEP = 1,

        /// <summary>常开</summary>
        NORMALLY_OPEN = 2,

        /// <summary>常闭</summary>
        NORMALLY_CLOSED = 3,

        /// <summary>普通：交给锁的状态。AcsCapabilities::DoorStatusModes::NORMAL时。</summary>
        NORMAL = 4
    }

    /// <summary>
    /// 分控制显示屏环境模式
    /// <para/> IN.  ==>1
    /// <para/> OTHER==>2
    /// </summary>
    /// <param name="INVALID">非法。</param>
    /// <param name="INDOOR">内置门口机，人脸屏</param>
    /// <param name="OTHER">其他机器</param>
    internal enum EnvirMode : byte
    {
        /// <summary>
        /// INDOOR and OTHER take the implicit values 1 and 2, which match the "IN ==&gt;1" and
        /// "OTHER==&gt;2" notes in the summary above.
        /// </summary>
        INVALID = 0,
        INDOOR,
        OTHER,
    }
}
