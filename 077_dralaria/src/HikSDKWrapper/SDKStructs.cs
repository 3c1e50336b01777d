/*
 * Mirrors native SDK structures so they can be marshaled field for field between managed code and
 * HCNetSDK.dll. No struct here carries a StructLayout attribute, so C# lays each one out
 * sequentially with natural alignment. The order, width and fixed array size of every field
 * therefore is the native byte layout, and any change shifts every later offset. Event structs can
 * be read with Marshal.PtrToStructure from alarm pointers such as the pAlarmInfo that the message
 * callback receives. Config and condition structs travel through the ref and IntPtr parameters
 * declared in HikSDK.
 */
using System;
using System.Runtime.InteropServices;

namespace HikSDKWrapper
{
    using BOOL = Int32;
    using BYTE = Byte;
    using DWORD = UInt32;
    using LONG = Int32;
    using LPBYTE = IntPtr;
    using WORD = UInt16;

    /// <summary>
    /// The IntPtr members are 4 bytes in a 32-bit process and 8 in a 64-bit one. This struct's
    /// size, and every offset after a pointer, therefore depends on process bitness, which has to
    /// match the loaded HCNetSDK.dll.
    /// </summary>
    internal struct NET_DVR_ACS_ALARM_INFO
    {
        internal DWORD dwSize;
        internal SDKLogMajorTypesEnum dwMajor; // 报警主类型 -> SDKLogMajorTypesEnum
        internal DWORD dwMinor; // 报警次类型
        internal NET_DVR_TIME struTime;
        /// <summary>
        /// When read from native memory, the marshaler builds a 16-element array; the native slot
        /// is always exactly 16 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        internal BYTE[] sNetUser;
        internal NET_DVR_IPADDR struRemoteHostAddr; // 远程主机地址

        internal NET_DVR_ACS_EVENT_INFO struAcsEventInfo; // 报警信息
        /// <summary>
        /// With byPicTransType 0, the picture bytes are copied with Marshal.Copy of dwPicDataLen
        /// bytes from pPicData. A length of 0 copies nothing.
        /// </summary>
        internal DWORD dwPicDataLen; // 图片数据长度
        internal IntPtr pPicData; // 图片数据缓冲区
        internal WORD wInductiveEventType; // 归纳事件类型
        internal BYTE byPicTransType; // 图片数据传输方式: 0-二进制; 1-url
        internal byte byRes1;
        internal DWORD dwIOTChannelNo; // 物联网采集设备所属物联网接入通道的编号
        /// <summary>
        /// Only the address is marshaled. When byAcsEventInfoExtend is 1, the record is read with
        /// Marshal.PtrToStructure&lt;NET_DVR_ACS_EVENT_INFO_EXTEND&gt;(pAcsEventInfoExtend).
        /// </summary>
        internal LPBYTE pAcsEventInfoExtend; // byAcsEventInfoExtend为1时，表示指针指向的结构体为NET_DVR_ACS_EVENT_INFO_EXTEND
        internal BYTE byAcsEventInfoExtend;
        internal BYTE byTimeType; // 时间类型（struTime的时间类型），0-设备本地时间，1-UTC时间
        internal BYTE byRes2;
        internal BYTE byAcsEventInfoExtendV20;
        internal IntPtr pAcsEventInfoExtendV20;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        internal BYTE[] byRes;
    }

    /// <summary>
    /// Shares its header with NET_DVR_ACS_ALARM_INFO: size, major and minor type, time, user and
    /// remote address. It then embeds NET_DVR_ACS_EVENT_DETAIL and ends in 64 reserved bytes.
    /// </summary>
    internal struct NET_DVR_ACS_EVENT_CFG
    {/* 报警信息，主类型为2（门禁主机事件）；  次类型有很多 */
        public DWORD dwSize;
        internal SDKLogMajorTypesEnum dwMajor; // 报警主类型
        internal DWORD dwMinor; // 报警次类型
        internal NET_DVR_TIME struTime;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        internal BYTE[] sNetUser;
        internal NET_DVR_IPADDR struRemoteHostAddr; // 远程主机地址

        internal NET_DVR_ACS_EVENT_DETAIL struAcsEventInfo; // 报警信息，报警主类型为2的时候，对应事件类型（次类型）请参考 NET_DVR_ACS_EVENT_DETAIL
        internal DWORD dwPicDataLen;
        private IntPtr pPicData;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        internal BYTE[] byRes;
    }

    /// <summary>
    /// Here dwMajor and dwMinor stay raw DWORDs rather than the SDKLogMajorTypesEnum used by the
    /// event structs, so the caller casts when filling this condition. dwBeginSerialNo and
    /// dwEndSerialNo bound the serial-number range.
    /// </summary>
    internal struct NET_DVR_ACS_EVENT_COND
    {
        public DWORD dwSize;
        internal DWORD dwMajor; // 报警主类型,参考宏定义
        internal DWORD dwMinor; // 报警次类型,参考宏定义MINOR_ALL
        internal NET_DVR_TIME struStartTime; // 开始时间
        internal NET_DVR_TIME struEndTime; // 结束时间
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal BYTE[] byCardNo; // 卡号
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal BYTE[] byName; // 持卡者姓名: 对应着卡号的持卡者姓名
        internal BYTE byPicEnable; // 是否上传图片
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        internal BYTE[] byRes2; // 保留,置为0
        internal DWORD dwBeginSerialNo; // 起始序列号
        internal DWORD dwEndSerialNo; // 终止序列号
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 244)]
        internal BYTE[] byRes;
    }

    /// <summary>
    /// If each enum field is one byte, the fields pack without padding: byCardType at offset 36,
    /// dwCardReaderNo at 40, bySwipeCardType at 90 and dwSerialNo at 92. With the 112 reserved
    /// bytes, the struct totals 208 bytes.
    /// </summary>
    internal struct NET_DVR_ACS_EVENT_DETAIL
    {/* 报警信息，主类型为2（门禁主机事件）；  次类型有很多 */
        public DWORD dwSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal BYTE[] byCardNo; // 卡号
        /// <summary>
        /// CardTypesEnum, UploadReportChannelsEnum and CardReaderTypesEnum each fill a single BYTE
        /// slot. They need a one-byte underlying type, or every later offset moves.
        /// </summary>
        internal CardTypesEnum byCardType; // 卡类型：1-普通卡，2-残障人士卡，3-黑名单卡，4-巡更卡，5-胁迫卡，6-超级卡，7-来宾卡，0-无效值
        internal BYTE byWhiteListNo; // 白名单单号，取值范围：1~8，0代表无效
        internal UploadReportChannelsEnum byReportChannel; // 报告上传通道：1-布防上传，2-中心组1上传，3-中心组2上传，0-无效值
        internal CardReaderTypesEnum byCardReaderKind; // 读卡器类型：0-无效，1-IC读卡器，2-身份证读卡器，3-二维码读卡器，4-指纹头，5-防水读卡器
        internal DWORD dwCardReaderNo; // 读卡器编号，为该事件发生的读卡器号
        internal DWORD dwDoorNo; // 门禁编号，为该事件发生的门号
        internal DWORD dwVerifyNo; // 多重卡认证序号，为该事件发生的多重卡认证中对应的卡编号
        internal DWORD dwAlarmInNo; // 报警输入号，为该事件发生的报警输入号
        internal DWORD dwAlarmOutNo; // 报警输出号，为该事件发生的报警输号
        internal DWORD dwCaseSensorNo; // 事件触发的接线盒号
        internal DWORD dwRs485No; // RS485通道号，为该事件发生的RS485通道号
        internal DWORD dwMultiCardGroupNo; // 群组编号
        internal WORD wAccessChannel;
        internal BYTE byDeviceNo; // 设备编号
        internal BYTE byDistractControlNo; // 分控器编号
        internal DWORD dwEmployeeNo; // 工号
        internal WORD wLocalControllerID; // 就地控制器编号，0-门禁主机，1~2-分别表示就地控制器1~2
        internal NetworkPortsEnum byInternetAccess; // 网口ID：1-上行网口1，2-上行网口2，3-下行网口1
        internal ZoneTypesEnum byType; //防区类型，0-即时防区，1-24小时防区，0xff-无
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        internal BYTE[] byMACAddr; // 物理地址
        internal CardSwipeTypesEnum bySwipeCardType; // 刷卡类型，0-无效，1-二维码
        internal BYTE byRes2;
        internal DWORD dwSerialNo; // 事件流水号
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 112)]
        internal BYTE[] byRes;
    }

    /// <summary>
    /// Same layout as NET_DVR_ACS_EVENT_DETAIL up to bySwipeCardType at offset 90, given one-byte
    /// enums. After that, byMask takes the reserved byte and dwSerialNo stays at 92. Four
    /// controller bytes and 4 reserved bytes follow, so the struct ends at 104 bytes.
    /// </summary>
    internal struct NET_DVR_ACS_EVENT_INFO
    {
        public DWORD dwSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal BYTE[] byCardNo; // 卡号
        internal CardTypesEnum byCardType; // 卡类型：1-普通卡，2-残障人士卡，3-黑名单卡，4-巡更卡，5-胁迫卡，6-超级卡，7-来宾卡
        internal BYTE byWhiteListNo; // 白名单单号，取值范围：1~8，0代表无效
        internal UploadReportChannelsEnum byReportChannel; // 报告上传通道：1-布防上传，2-中心组1上传，3-中心组2上传
        internal CardReaderTypesEnum byCardReaderKind; // 读卡器类型：0-无效，1-IC读卡器，2-身份证读卡器，3-二维码读卡器，4-指纹头，5-防水读卡器
        internal DWORD dwCardReaderNo; // 读卡器编号，为该事件发生的读卡器号
        internal DWORD dwDoorNo; // 门禁编号，为该事件发生的门号
        internal DWORD dwVerifyNo; // 多重卡认证序号，为该事件发生的多重卡认证中对应的卡编号
        internal DWORD dwAlarmInNo; // 报警输入号，为该事件发生的报警输入号
        internal DWORD dwAlarmOutNo; // 报警输出号，为该事件发生的报警输号
        internal DWORD dwCaseSensorNo; // 事件触发的接线盒号
        internal DWORD dwRs485No; // RS485通道号，为该事件发生的RS485通道号
        internal DWORD dwMultiCardGroupNo; // 群组编号
        internal WORD wAccessChannel;
        internal BYTE byDeviceNo; // 设备编号
        internal BYTE byDistractControlNo; // 分控器编号
        /// <summary>
        /// A numeric employee number. NET_DVR_ACS_EVENT_INFO_EXTEND carries a separate 32-byte
        /// byEmployeeNo.
        /// </summary>
        internal DWORD dwEmployeeNo; // 工号，此工号与人员信息中的工号对应
        internal WORD wLocalControllerID; // 就地控制器编号，0-门禁主机，1~2-分别表示就地控制器1~2
        internal NetworkPortsEnum byInternetAccess; //  网络访问端口： 1-上行网口1，2-上行网口2，3-下行网口1
        internal ZoneTypesEnum byType; // 防区类型，0-即时防区，1-24小时防区，0xff-无
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        internal BYTE[] byMACAddr; // 物理地址
        internal CardSwipeTypesEnum bySwipeCardType; //  刷卡类型，0-无效，1-二维码
        internal WearMaskEnum byMask; // 是否戴口罩属性
        internal DWORD dwSerialNo; // 事件流水号
        /// <summary>
        /// Zero names the host, so a zero-filled struct points at the host, not at "unset"; only
        /// 0xff marks no value.
        /// </summary>
        internal BYTE byChannelControllerID; // 通道控制器ID，取值0,1~6,0xff-无效，0-门禁主机，1~6-连接通道控制器
        internal BYTE byChannelControllerLampID; // 通道控制器灯板ID，取值1~255
        internal BYTE byChannelControllerIRAdaptorID; // 通道控制器红外转接板ID，取值1~255
        internal BYTE byChannelControllerIREmitterID; // 通道控制器红外对射ID，取值1~255
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        internal BYTE[] byRes; //  保留字节，置空
    }

    /// <summary>
    /// Has no dwSize field. If VerifyMethod and AttendanceStatus are one byte, it spans 168 bytes:
    /// byEmployeeNo at offset 8, byUUID at 44, byDeviceName at 80 and byRes at 144.
    /// </summary>
    internal struct NET_DVR_ACS_EVENT_INFO_EXTEND
    {
        internal DWORD dwFrontSerialNo; // 事件关联读卡器采集照片的事件流水号
        internal BYTE byUserType; // 人员类型
        internal VerifyMethod byCurrentVerifyMode; // 当前验证方式
        internal BYTE byCurrentEvent;
        internal BYTE byRes1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal BYTE[] byEmployeeNo; // 工号
        internal AttendanceStatus byAttendanceStatus; // 考勤状态值：0-无效，1-上班，2-下班，3-开始休息，4-结束休息，5-开始加班，6-结束加班
        internal BYTE byStatusValue; // 状态值
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        internal BYTE[] byRes2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 36)]
        internal BYTE[] byUUID; // UUID
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        internal BYTE[] byDeviceName; // 设备名称
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        internal BYTE[] byRes;
    }

    /// <summary>
    /// Each pointer is meaningful only when its matching length is non-zero. For example, thermal
    /// image bytes are read with Marshal.Copy of dwThermalDataLen bytes from pThermalData.
    /// </summary>
    internal struct NET_DVR_ACS_EVENT_INFO_EXTEND_V20
    {
        internal RemoteCheckV20 byRemoteCheck; // 是否执行了远程比对或采集（按位表示）
        internal ThermometryUnit byThermometryUnit; // 测温单位: 0-摄氏度（℃），1-华氏度（℉），2-开尔文（K）
        internal ByteToBoolEnum byIsAbnomalTemperature; // 是否温度异常 0-否，1-是
        internal BYTE byRes2;
        /// <summary>
        /// A 4-byte float in the unit given by byThermometryUnit; no conversion is applied here.
        /// </summary>
        internal float fCurrTemperature; // 当前温度
        internal NET_VCA_POINT struRegionCoordinates; // 测温点坐标（归一化坐标）
        internal DWORD dwQRCodeInfoLen; // pQRCodeInfo指向的数据长度
        internal DWORD dwVisibleLightDataLen; // pVisibleLightData指向的数据长度
        internal DWORD dwThermalDataLen; // pThermalData指向的数据长度
        internal IntPtr pQRCodeInfo; // 根据dwQRCodeInfoLen判断是否存在
        internal IntPtr pVisibleLightData; // 根据dwVisibleLightDataLen判断是否存在，指向可见光图片数据
        internal IntPtr pThermalData; // 根据dwThermalDataLen判断是否存在，指向热成像图片数据
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
        internal BYTE[] byRes;
    }

    /// <summary>
    /// AcsParamsFlags is a bit set filling a DWORD slot, so it needs a 4-byte underlying type.
    /// Several parameter types are combined with bitwise OR.
    /// </summary>
    internal struct NET_DVR_ACS_PARAM_TYPE
    {
        public DWORD dwSize;
        internal AcsParamsFlags dwParamType; //参数类型: 按位表示
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal BYTE[] byRes; // 固定值为0
    }

    internal struct NET_DVR_ADDRESS
    {
        internal NET_DVR_IPADDR struIP; // DVR IP地址
        internal WORD wPort; // 端口号
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        internal BYTE[] byRes; // 保留
    }

    /// <summary>
    /// The eight one-byte flags at the start say which later fields hold data. Read sSerialNumber,
    /// sDeviceName and the rest only when the matching flag is 1.
    /// </summary>
    internal struct NET_DVR_ALARMER
    {
        internal ByteToBoolEnum byUserIDValid; // userid是否有效 0-无效，1-有效
        internal ByteToBoolEnum bySerialValid; // 序列号是否有效 0-无效，1-有效
        internal ByteToBoolEnum byVersionValid; // 版本号是否有效 0-无效，1-有效
        internal ByteToBoolEnum byDeviceNameValid; // 设备名字是否有效 0-无效，1-有效
        internal ByteToBoolEnum byMacAddrValid; //MAC地址是否有效  0-无效，1-有效
        internal ByteToBoolEnum byLinkPortValid; // login端口是否有效 0-无效，1-有效
        internal ByteToBoolEnum byDeviceIPValid; // 设备IP是否有效 0-无效，1-有效
        internal ByteToBoolEnum bySocketIPValid; // socket ip是否有效 0-无效，1-有效
        /// <summary>
        /// The same kind of value that NET_DVR_Login_V40 returns, so it can be matched against a
        /// session's user ID.
        /// </summary>
        internal LONG lUserID; // NET_DVR_Login()返回值, 布防时有效
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
        internal BYTE[] sSerialNumber; // 序列号
        /// <summary>
        /// Split it with shifts: major = dwDeviceVersion &gt;&gt; 16 and minor = dwDeviceVersion
        /// &amp; 0xFFFF. For example, 0x00030002 gives major 3 and minor 2.
        /// </summary>
        internal DWORD dwDeviceVersion; // 版本信息 高16位表示主版本，低16位表示次版本
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal BYTE[] sDeviceName; // 设备名字
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        internal BYTE[] byMacAddr; // MAC地址
        /// <summary>
        /// A signed 16-bit field, so a port above 32767 arrives negative. Casting to ushort
        /// recovers it: -25536 becomes 40000.
        /// </summary>
        internal short wLinkPort; // link port
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        internal BYTE[] sDeviceIP; // IP地址
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        internal BYTE[] sSocketIP; // socket IP地址
        internal ByteToBoolEnum byIpProtocolV6; // 是否为IPv6协议 0-IPv4, 1-IPv6
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        internal BYTE[] byRes2; // 保留
    }

    /// <summary>
    /// Most members are WORD or BYTE counts. dwSupport1, dwSubSystemEvent, dwOverallEvent and
    /// dwFaultType are bit sets in which each set bit marks a supported item, so test them with a
    /// mask or HasFlag, not with equality.
    /// </summary>
    internal struct NET_DVR_ALARMHOST_ABILITY
    {
        public DWORD dwSize;
        internal WORD wTotalAlarmInNum; // 最大总报警输入数
        internal WORD wLocalAlarmInNum; // 本地报警输入数
        internal WORD wExpandAlarmInNum; // 扩展报警输入总数（所有扩展模块的报警输入总和）
        internal WORD wTotalAlarmOutNum; // 最大总报警输出数
        internal WORD wLocalAlarmOutNum; // 本地报警输出数
        internal WORD wExpandAlarmOutNum; // 扩展报警输出数 （所有扩展模块的报警输出总和）
        internal WORD wTotalRs485Num; // 总的485通道数
        internal WORD wLocalRs485Num; // 本地485通道数
        internal WORD wExpandRs485Num; // 扩展485通道数（所有扩展的485通道总和）
        internal WORD wFullDuplexRs485Num; // 全双工的485通道数
        internal WORD wTotalSensorNum; // 总的传感器数目
        internal WORD wLocalSensorNum; // 本地传感器数目
        internal WORD wExpandSensorNum; // 扩展传感器数目 （所有扩展的传感器数目总和）
        internal WORD wAudioOutNum; // 语音输出通道数目
        internal WORD wGatewayNum; // 网关数目
        internal WORD wElectroLockNum; // 电锁数目
        internal WORD wSirenNum; // 警笛数目
        internal WORD wSubSystemNum; // 分区数目
        internal WORD wNetUserNum; // 网络用户数目
        internal WORD wKeyboardNum; // 键盘数目
        internal WORD wOperatorUserNum; // 操作员数目
        internal ByteToBoolEnum bySupportDetector; // 是否支持探头类型设置
        internal ByteToBoolEnum bySupportSensitivity; // 是否支持探头灵敏度功能
        internal ByteToBoolEnum bySupportArrayBypass; // 是否支持防区旁路功能
        internal ByteToBoolEnum bySupportAlarmInDelay; // 是否支持防区布防延时
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        internal BYTE[] bySupportAlarmInType; // 支持的报警输入类型列表
        internal BYTE byTelNum; // 电话回路数目
        internal BYTE byCenterGroupNum; // 中心组数目
        internal BYTE byGPRSNum; // GPRS通道数
        internal BYTE byNetNum; // 最大支持的网络通道数目
        internal BYTE byAudioNum; // 语音文件数目
        internal BYTE by3GNum; // 最大支持的3G上传通道数目
        internal BYTE byAnalogVideoChanNum; // 最大支持的模拟视频资源
        internal BYTE byDigitalVideoChanNum; // 最大支持的数字视频资源
        internal BYTE bySubSystemArmType; // 是否支持分区布撤防功能
        internal BYTE byPublicSubSystemNum; // 公共防区数量
        internal AbilitySupport1 dwSupport1; // 支持的功能
        internal SubSystemEvent dwSubSystemEvent; // 支持的分区子系统事件项，字段的每个bit代表一个事件，如果为0表示不支持，为1表示支持。
        internal OverallEvent dwOverallEvent; //支持的总览子系统事件项，字段的每个bit代表一个事件，如果为0表示不支持，为1表示支持。
        internal FaultTypes dwFaultType; // 支持的故障类型，字段的每个bit代表一个故障，如果为0表示不支持，为1表示支持
        internal BYTE bySubsysAssocSubsysNum; // 子系统关联子系统数量
        internal BYTE byOverallKeyboard; // 是否支持总览键盘功能: 0-不支持，1-支持
        /// <summary>
        /// SafetyCabinSupport fills a WORD slot and so needs a two-byte underlying type. The byte
        /// fields after it keep their offsets only if it does.
        /// </summary>
        internal SafetyCabinSupport wSafetyCabinSupport; // 是否支持安全舱
        internal BYTE by485SlotNum;
        internal BYTE bySubSystemAttrAbility; // 分区属性能力值
        internal WORD wKeyboardAddrNum; // 键盘地址数量
        internal BYTE byAlarmLampNum; // 本地报警灯数量
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 117)]
        internal BYTE[] byRes;
    }

    /// <summary>
    /// Settings for one alarm-input zone. The large fixed arrays (512 associated outputs, 8 sirens,
    /// 8 lamps and 509 reserved bytes) must each keep their SizeConst for the fields after them to
    /// line up with the native struct.
    /// </summary>
    internal struct NET_DVR_ALARMIN_PARAM_V50
    {
        public DWORD dwSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal BYTE[] byName; // 防区名称
        internal DetectorType wDetectorType; // 探头类型
        internal ZoneTypesEnum byType; // 防区类型，0-即时防区，1-24小时防区
        internal ByteToBoolEnum byUploadAlarmRecoveryReport; // 是否上传报警恢复报告：0-否，1-是
        internal DWORD dwParam; // 延时时间，单位为秒
        /// <summary>
        /// 4 * 7 = 28 NET_DVR_SCHEDTIME values stored back to back as one flat array; each nested
        /// struct is copied by value.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4 * 7)]
        internal NET_DVR_SCHEDTIME[] struAlarmTime; // NET_DVR_SCHEDTIME
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        internal BYTE[] byAssociateAlarmOut;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal BYTE[] byAssociateSirenOut; // 报警关联警笛
        /// <summary>
        /// AlarmInSensivity, AlarmType, ZoneResistor, ZoneSignalType and TimeOutMethod each replace
        /// a single byte, and DetectorType above replaces a WORD. Their underlying types must match
        /// those widths.
        /// </summary>
        internal AlarmInSensivity bySensitivityParam; // 该防区灵敏度参数
        internal ByteToBoolEnum byArrayBypass; // 是否支持防区旁路功能
        internal BYTE byJointSubSystem; // 级联子系统配置
        internal BYTE byModuleStatus; // 该防区所在的模块是否在线，0-不在线 1-在线，查询的时候有效，设置的时候无效
        internal WORD wModuleAddress; // 该防区的模块地址
        internal BYTE byModuleChan; // 该防区对应模块的通道号
        internal InModuleType byModuleType; // 模块类型，见InModuleType
        internal WORD wZoneIndex; // 防区编号
        internal WORD wInDelay; // 进入延时时间，单位为秒
        internal WORD wOutDelay; // 退出延时时间，单位为秒
        internal AlarmType byAlarmType; // 报警输入防区输出类型：0- NO, 1- NC
        internal ZoneResistor byZoneResistor;
        internal float fZoneResistorManual;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        internal BYTE[] byDetectorSerialNo; // 探测器序列号
        internal ZoneSignalType byZoneSignalType;
        internal ByteToBoolEnum byDisableDetectorTypeCfg;
        internal WORD wTimeOut;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal ByteToBoolEnum[] byAssociateLampOut; // 报警关联灯
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] byVoiceFileName;
        internal byte byTimeOutRange;
        internal byte byDetectorSignalIntensity;
        internal TimeOutMethod byTimeOutMethod;
        /// <summary>
        /// Reserved bytes to be left at zero; they pad the struct to the size the native side
        /// expects.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 509)]
        internal BYTE[] byRes3; // 保留，置0
    }
}
