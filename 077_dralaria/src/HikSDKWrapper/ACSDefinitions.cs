/*
 * Declares managed copies of native access-control, alarm, fingerprint, login and device-discovery
 * structures so they can be marshaled to and from the native SDK. Each struct is plain data with
 * no methods. With no StructLayout attribute, a C# struct is laid out sequentially, so its native
 * layout is set by field order, field types and each fixed array's SizeConst. Changing any of
 * these moves every later offset. Text travels as raw byte arrays that the marshaler does not
 * convert, so encoding and decoding happen outside these types. Warning CS0649 is turned off for
 * the whole file because many fields get their values only from the marshaler, which the compiler
 * can't see.
 */
using System;
using System.Runtime.InteropServices;

namespace HikSDKWrapper
{
#pragma warning disable CS0649
	/// <summary>
	/// Holds three pointer and length pairs. Each IntPtr is only an address of memory outside the
	/// struct, so marshaling the struct copies the address and not the data, and the paired uint is
	/// the only record of how many bytes lie there.
	/// </summary>
	internal struct NET_DVR_JSON_DATA_CFG
	{
		internal uint dwSize;
		internal IntPtr lpJsonData;
		internal uint dwJsonDataSize;
		internal IntPtr lpPicData;

		internal uint dwPicDataSize;
		internal IntPtr lpInfraredFacePicBuffer;
		internal uint dwInfraredFacePicSize;


		/// <summary>
		/// The 248-byte reserved tail is part of the native size. A managed array shorter than
		/// SizeConst makes marshaling fail, so this buffer has to be allocated at full length
		/// before the struct is passed.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 248)]
		internal byte[] byRes;
	};
	/// <summary>
	/// Content type, name and filename are fixed 32-, 256- and 256-byte buffers, so text has to be
	/// encoded into bytes and cut to fit. pContent points at dwContentLen bytes held elsewhere.
	/// </summary>
	internal struct NET_DVR_MIME_UNIT {

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] szContentType;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		internal byte[] szName;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		internal byte[] szFilename;
		internal uint dwContentLen;
		internal IntPtr pContent;
		internal SelfReadMode bySelfRead;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
		internal byte[] byRes;
	}
	/// <summary>
	/// dwHolidayGroupNo is sixteen uints stored inline, 64 bytes, placed after the 32-byte name and
	/// the week plan number.
	/// </summary>
	internal struct NET_DVR_PLAN_TEMPLATE
	{
		public uint dwSize;
		internal ByteToBoolEnum byEnable;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
		internal byte[] byRes1;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byTemplateName;
		internal uint dwWeekPlanNo;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		internal uint[] dwHolidayGroupNo;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byRes2;
	}
	internal struct NET_DVR_PLAN_TEMPLATE_COND
	{
		public uint dwSize;
		internal uint dwPlanTemplateNumber;
		internal Int16 wLocalControllerID;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 106)]
		internal byte[] byRes;
	}
	/// <summary>
	/// struSadpInfo always marshals as 256 whole NET_DVR_SADPINFO records, whatever wSadpNum holds.
	/// That makes the struct large, and unused entries are copied too.
	/// </summary>
	internal struct NET_DVR_SADPINFO_LIST
	{
		internal uint dwSize;
		internal Int16 wSadpNum;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
		internal byte[] byRes;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		internal NET_DVR_SADPINFO[] struSadpInfo;
	}
	/// <summary>
	/// Totals 16 + 128 = 144 bytes. It is embedded five times in NET_DVR_SADPINFO and once in
	/// NET_DVR_LOG_V30, so resizing it shifts every field that follows those embeddings.
	/// </summary>
	internal struct NET_DVR_IPADDR
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		internal byte[] sIpV4;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		internal byte[] byIPv6;
	}
	internal struct NET_DVR_SADPINFO
	{
		internal NET_DVR_IPADDR struIP;
		internal Int16 wPort;
		internal Int16 wFactoryType;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
		internal byte[] chSoftwareVersion;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		internal byte[] chSerialNo;
		/// <summary>
		/// Has no access modifier, so it is private and other code can't read it. It still takes
		/// its two bytes, which keeps byMACAddr and the fields after it at their native offsets.
		/// </summary>
		Int16 wEncCnt;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
		internal byte[] byMACAddr;
		internal NET_DVR_IPADDR struSubDVRIPMask;
		internal NET_DVR_IPADDR struGatewayIpAddr;
		internal NET_DVR_IPADDR struDnsServer1IpAddr;
		internal NET_DVR_IPADDR struDnsServer2IpAddr;
		internal ByteToBoolEnum byDns;
		internal ByteToBoolEnum byDhcp;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] szGB28181DevID;
		internal ActivationStatus byActivated;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 125)]
		internal byte[] byRes;
	}
	/// <summary>
	/// lpRequestUrl and lpInBuffer carry only addresses, and the uint after each gives its byte
	/// count. The buffers themselves are not part of the struct.
	/// </summary>
	internal struct NET_DVR_XML_CONFIG_INPUT
	{
		public uint dwSize;
		internal IntPtr lpRequestUrl;
		internal uint dwRequestUrlLen;
		internal IntPtr lpInBuffer;
		internal uint dwInBufferSize;
		internal uint dwRecvTimeOut;
		internal byte byForceEncrpt;
		internal byte byNumOfMultiPart;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
		internal byte[] byRes;
	}
	internal struct NET_DVR_WEEK_PLAN_COND
	{
		public uint dwSize;
		internal uint dwWeekPlanNumber;
		internal Int16 wLocalControllerID;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 106)]
		internal byte[] byRes;
	};
	/// <summary>
	/// Address, user name and password are fixed 129-, 64- and 64-byte buffers, so values are
	/// written as bytes into arrays of those lengths rather than as strings.
	/// </summary>
	internal struct NET_DVR_USER_LOGIN_INFO
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 129)]
		internal Byte[] sDeviceAddress;
		internal Byte byUseTransport;
		internal ushort wPort;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
		internal Byte[] sUserName;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
		internal Byte[] sPassword;
		/// <summary>
		/// Marshaled as a native function pointer. When set, the delegate instance must stay
		/// referenced from managed code for as long as native code may call it, because the pointer
		/// alone does not keep it from being collected.
		/// </summary>
		internal HikSDK.fLoginResultCallBack cbLoginResult;
		internal IntPtr pUser;
		/// <summary>
		/// A 4-byte int, unlike the single-byte flags that follow it.
		/// </summary>
		internal int bUseAsynLogin;
		internal byte byProxyType;
		internal byte byUseUTCTime;
		internal LoginModesEnum byLoginMode;
		internal LoginHTTPSEnum byHttps;
		internal Int32 iProxyID;
		internal byte byVerifyMode;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 119, ArraySubType = UnmanagedType.I1)]
		internal byte[] byRes3;
	}
	/// <summary>
	/// Two floats, 8 bytes with no padding.
	/// </summary>
	internal struct NET_VCA_POINT {
		internal float fX;
		internal float fY;
	}
	/// <summary>
	/// uAlarmInfo holds 256 raw bytes that the marshaler does not interpret.
	/// NET_DVR_LOCK_ALARM_INFO below is exactly 256 bytes (4 + 252), the same length, so those
	/// bytes can be copied into it.
	/// </summary>
	internal struct NET_DVR_VIDEO_INTERCOM_ALARM {
		internal uint dwSize;
		internal NET_DVR_TIME_EX struTime;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byDevNumber;
		internal SDKIComAlarmTypesEnum byAlarmType;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
		internal byte[] byRes;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		internal byte[] uAlarmInfo;
		internal ushort wLockID;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 254)]
		internal byte[] byRes2;
	}
	/// <summary>
	/// uEventInfo is likewise 256 uninterpreted bytes. NET_DVR_UPLOAD_PLATE_INFO (16 + 1 + 239),
	/// NET_DVR_NOTICEDATA_RECEIPT_INFO and NET_DVR_SEND_CARD_INFO (32 + 224 each) each total
	/// exactly 256 bytes.
	/// </summary>
	internal struct NET_DVR_VIDEO_INTERCOM_EVENT {
		internal uint dwSize;
		internal NET_DVR_TIME_EX struTime;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byDevNumber;
		internal SDKIComEventTypesEnum byEventType;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
		internal byte[] byRes;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		internal byte[] uEventInfo;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		internal byte[] byRes2;
	}
	internal struct NET_DVR_UPLOAD_PLATE_INFO
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		internal byte[] sLicense;
		internal byte byColor;
		/// <summary>
		/// This reserved block is what brings the struct to 256 bytes. Resizing it changes that
		/// total.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 239)]
		internal byte[] byRes;
	}
	/// <summary>
	/// Unlike the other 256-byte payloads, its size depends on the underlying width of
	/// SDKAlarmZoneTypeEnum: 32 + 4 + that width + 219 bytes.
	/// </summary>
	internal struct NET_DVR_ZONE_ALARM_INFO
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byZoneName;
		internal uint dwZonendex;
		internal SDKAlarmZoneTypeEnum byZoneType;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 219)]
		internal byte[] byRes;
	}
	internal struct NET_DVR_LOCK_ALARM_INFO
	{
		internal uint dwLockID;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 252)]
		internal byte[] byRes;
	}
	/// <summary>
	/// lpOutBuffer and lpStatusBuffer are addresses only, so the struct never holds the returned
	/// data itself. dwReturnedXMLSize is a separate field from dwOutBufferSize.
	/// </summary>
	internal struct NET_DVR_XML_CONFIG_OUTPUT
	{
		public uint dwSize;
		internal IntPtr lpOutBuffer;
		internal uint dwOutBufferSize;
		internal uint dwReturnedXMLSize;
		internal IntPtr lpStatusBuffer;
		internal uint dwStatusSize;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byRes;
	}
	/// <summary>
	/// byFingerData is a fixed 768-byte inline buffer whatever dwFingerPrintLen says.
	/// byEnableCardReader adds 512 enum entries inline, so the struct is always marshaled at full
	/// size.
	/// </summary>
	internal struct NET_DVR_FINGER_PRINT_CFG
	{
		public uint dwSize;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byCardNo;
		internal uint dwFingerPrintLen;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
		internal ByteToValidEnum[] byEnableCardReader;
		internal FingerPrintIDEnum byFingerPrintID;
		internal FingerTypeEnum byFingerType;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		internal byte[] byRes1;
		internal uint dwEmployeeNo;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
		internal byte[] byRes2;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 768)]
		internal byte[] byFingerData;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal ByteToBoolEnum[] byLeaderFP;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byRes3;
	}
	/// <summary>
	/// The leading fields match NET_DVR_FINGER_PRINT_CFG, but the employee number becomes a 32-byte
	/// array placed after byFingerData. byRes1 grows from 2 to 30 bytes and byLeaderFP from 32 to
	/// 256 entries, so the two layouts are not interchangeable.
	/// </summary>
	internal struct NET_DVR_FINGER_PRINT_CFG_V50
	{
		public uint dwSize;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byCardNo;
		internal uint dwFingerPrintLen;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
		internal ByteToValidEnum[] byEnableCardReader;
		internal FingerPrintIDEnum byFingerPrintID;
		internal FingerTypeEnum byFingerType;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
		internal byte[] byRes1;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 768)]
		internal byte[] byFingerData;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byEmployeeNo;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		internal ByteToBoolEnum[] byLeaderFP;  // 首卡功能卡通道，0-不支持，1- 支持
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		internal byte[] byRes;
	}

	/// <summary>
	/// dwEmployeeNo here is a uint, as in the non-V50 records, not the 32-byte form the V50 records
	/// use.
	/// </summary>
	internal struct NET_DVR_FINGER_PRINT_INFO_COND
	{
		public uint dwSize;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byCardNo;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
		internal ByteToValidEnum[] byEnableCardReader;
		internal uint dwFingerPrintNum;
		internal FingerPrintIDEnum byFingerPrintID;   //指纹ID， 范围：1~10
		internal DeviceCallbackModesEnum byCallbackMode;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		internal byte[] byRes1;
		internal uint dwEmployeeNo;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
		internal byte[] byRes2;



	}
	/// <summary>
	/// The native union is modeled as two structs. This one embeds the by-reader variant and
	/// NET_DVR_FINGER_PRINT_INFO_CTRL_V50_BY_CARD embeds the by-card one, so the struct chosen has
	/// to agree with byMode.
	/// </summary>
	internal struct NET_DVR_FINGER_PRINT_INFO_CTRL_V50_BY_READER
	{
		public uint dwSize;		//结构体大小，必填
		internal BIODeleteModes byMode;		//操作模式， 0-按指纹读卡器清空所有卡的指纹信息，1-按指纹读卡器清空卡中指定指纹
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
		internal byte[] byRes1;		//保留，必须为0
		internal NET_DVR_FINGER_PRINT_BYREADER_V50 struProcessMode;      //根据具体操作类型赋值，具体见联合体定义
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
		internal byte[] byRes;		//保留，必须为0
	}
	internal struct NET_DVR_FINGER_PRINT_INFO_CTRL_V50_BY_CARD
	{
		public uint dwSize;		//结构体大小，必填
		internal BIODeleteModes byMode;		//操作模式， 0-按指纹读卡器清空所有卡的指纹信息，1-按指纹读卡器清空卡中指定指纹
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
		internal byte[] byRes1;		//保留，必须为0
		internal NET_DVR_FINGER_PRINT_BYCARD_V50 struProcessMode;      //根据具体操作类型赋值，具体见联合体定义
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
		internal byte[] byRes;		//保留，必须为0
	}

	internal struct NET_DVR_FINGER_PRINT_INFO_STATUS_V50
	{
		public uint dwSize;		//结构体大小，必填
		internal uint dwCardReaderNo;		//读卡器号
		internal FPStatusEnum byStatus;		//状态，0-成功，1-错误，2-全部指纹删除成功，3-指定指纹删除成功
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 63)]
		internal byte[] byRes;		//保留，必须为0
	}
	/// <summary>
	/// byCardReaderRecvStatus returns 512 status entries inline. byErrorMsg and both
	/// employee-number fields are raw 32-byte buffers left for the caller to decode.
	/// </summary>
	internal struct NET_DVR_FINGER_PRINT_STATUS_V50
	{
		public uint dwSize;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byCardNo;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
		internal CardReaderRecvStatusEnum[] byCardReaderRecvStatus;
		internal FingerPrintIDEnum byFingerPrintID;   // 设置的指纹ID，范围：1~10
		internal FingerTypeEnum byFingerType;   //指纹类型，0- 普通指纹， 1- 胁迫指纹
		internal ByteToBoolEnum byTotalStatus;
		internal FingerRecvStatusEnum byRecvStatus;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byErrorMsg;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byEmployeeNo;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byErrorEmployeeNo;	//反控失败的工号。byRecvStatus为70的时候有效。
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		internal byte[] byRes;
	}
	/// <summary>
	/// The non-V50 form adds dwCardReaderNo, keeps both employee numbers as uints and ends with a
	/// 16-byte tail instead of 128.
	/// </summary>
	internal struct NET_DVR_FINGER_PRINT_STATUS
	{
		public uint dwSize;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byCardNo;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
		internal CardReaderRecvStatusEnum[] byCardReaderRecvStatus;
		internal FingerPrintIDEnum byFingerPrintID;   // 设置的指纹ID，范围：1~10
		internal FingerTypeEnum byFingerType;   //指纹类型，0- 普通指纹， 1- 胁迫指纹
		internal ByteToBoolEnum byTotalStatus;
		internal FingerRecvStatusEnum byRecvStatus;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byErrorMsg;
		internal uint dwCardReaderNo;

		internal uint dwEmployeeNo;
		internal uint dwErrorEmployeeNo;	//反授权失败的工号。byRecvStatus为70的时候有效。
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		internal byte[] byRes;
	}

	/// <summary>
	/// After dwCardReaderNo and byClearAllCard, its fixed arrays add 3 + 32 + 32 + 516 = 583 bytes.
	/// </summary>
	internal struct NET_DVR_FINGER_PRINT_BYREADER_V50
	{
		internal uint dwCardReaderNo;		//指纹读卡器号
		internal ByteToBoolEnum byClearAllCard;		//清空所有，0-否，1-是
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
		internal byte[] byRes1;		//保留，必须为0
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byCardNo;		//卡号， byClearAllCard为0时有效
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byEmployeeNo;		//工号， byClearAllCard为0时有效
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 516)]
		internal byte[] byRes;		//保留，必须为0
	}

	/// <summary>
	/// szDevNumber is a raw 32-byte buffer followed by 64 reserved bytes.
	/// </summary>
	internal struct NET_DVR_VIS_DEV_INFO
	{
		public uint dwSize;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] szDevNumber;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
		internal byte[] byRes;
	}


	/// <summary>
	/// Embedded eight times inline in every NET_DVR_MULTI_CARD_GROUP_CFG_V50 entry.
	/// </summary>
	internal struct NET_DVR_GROUP_COMBINATION_INFO_V50
	{
		internal ByteToBoolEnum byEnable;  // 使能，0-不使能，1-使能
		internal byte byMemberNum;  // 成员数量
		internal byte bySequenceNo;  //  当前成员序号	
		internal byte byRes;	//保留，初始化为0
		internal uint dwGroupNo; // 分组编号
	}

	internal struct NET_DVR_MULTI_CARD_GROUP_CFG_V50
	{
		internal ByteToBoolEnum byEnable;		//分组使能：0-无效，1-有效
		internal ByteToBoolEnum byEnableOfflineVerifyMode;		//该分组下卡是否支持离线验证方式设置。为1时，表示使能离线验证方式设置
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		internal byte[] byRes1;		//保留，初始化为0
		internal uint dwTemplateNo;        //排序模板编号
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		internal NET_DVR_GROUP_COMBINATION_INFO_V50[] struGroupCombination;      // 组合中的成员信息    
	}

	/// <summary>
	/// Embeds NET_DVR_VALID_PERIOD_CFG by value, so that struct's size decides where byGroupName
	/// starts.
	/// </summary>
	internal struct NET_DVR_GROUP_CFG
	{
		public uint dwSize;
		internal ByteToBoolEnum byEnable;		//配置使能： 0- 无效， 1- 有效
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
		internal byte[] byRes1;		//保留，初始化为0
		internal NET_DVR_VALID_PERIOD_CFG struValidPeriodCfg;      // 分组有效期
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byGroupName;      // 名称
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byRes2;
	};

	/// <summary>
	/// struGroupCfg is 20 inline groups of 8 combinations each, 160
	/// NET_DVR_GROUP_COMBINATION_INFO_V50 records in all. Every record is marshaled whether its
	/// group is enabled or not.
	/// </summary>
	internal struct NET_DVR_MULTI_CARD_CFG_V50
	{
		public uint dwSize;
		internal ByteToBoolEnum byEnable;		//多重认证功能使能：0-无效，1-有效
		internal byte bySwipeIntervalTimeout;		//两次刷卡间隔超时时间，范围0~255 秒。0-不表示不设超时限制，（刷卡必填）
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		internal byte[] byRes1;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
		internal NET_DVR_MULTI_CARD_GROUP_CFG_V50[] struGroupCfg;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byRes2;
	}
	/// <summary>
	/// struPlanCfg is a flat array of 56 NET_DVR_SINGLE_PLAN_SEGMENT records, not a nested array.
	/// Any grouping of the segments has to come from index arithmetic.
	/// </summary>
	internal struct NET_DVR_WEEK_PLAN_CFG
	{
		public uint dwSize;
		internal ByteToBoolEnum byEnable;		//是否启用周计划| 0-否， 1-是
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
		internal byte[] byRes1;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 56)]
		internal NET_DVR_SINGLE_PLAN_SEGMENT[] struPlanCfg;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		internal byte[] byRes2;
	}

	/// <summary>
	/// Four single bytes, 4 bytes in total with no padding. Start and stop are each kept as a
	/// separate hour byte and minute byte.
	/// </summary>
	internal struct NET_DVR_SCHEDTIME
	{
		internal byte byStartHour;
		internal byte byStartMin;
		internal byte byStopHour;
		internal byte byStopMin;
	}
	internal struct NET_DVR_NOTICEDATA_RECEIPT_INFO
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byNoticeNumber;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 224)]
		internal byte[] byRes;
	}

	internal struct NET_DVR_SEND_CARD_INFO
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byCardNo;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 224)]
		internal byte[] byRes;
	}

	/// <summary>
	/// strLogTime and struRemoteHostAddr are private, so outside code can't read them, but they
	/// keep their place in the layout. sInfo is an 11840-byte inline buffer, which makes every
	/// marshaled record large.
	/// </summary>
	internal struct NET_DVR_LOG_V30
	{
		private NET_DVR_TIME strLogTime;//平台时间
		internal SDKLogMajorTypesEnum dwMajorType;
		internal uint dwMinorType;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		internal byte[] sPanelUser;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		internal byte[] sNetUser;
		private NET_DVR_IPADDR struRemoteHostAddr;//远程操作主机地址
		internal uint dwParaType;
		internal uint dwChannel;
		internal uint dwDiskNumber;
		internal uint dwAlarmInPort;
		internal uint dwAlarmOutPort;
		internal uint dwInfoLen;   //附加信息长度，与INFO配合使用
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 11840)]
		internal byte[] sInfo;      //附加信息内容
	}

	/// <summary>
	/// pImage is a pointer, so the struct's size depends on whether the process is 32- or 64-bit.
	/// The image bytes it refers to are not copied with the struct.
	/// </summary>
	internal struct NET_DVR_UNLOCK_RECORD_INFO {
		internal SDKUnlockTypeEnum byUnlockType;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
		internal byte[] byRes1;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		internal byte[] byControlSrc;
		internal uint dwPicDataLen;
		internal IntPtr pImage;
		internal uint dwCardUserID;
		internal Int16 nFloorNumber;
		internal ushort wRoomNumber;
		internal ushort wLockID;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 202)]
		internal byte[] byRes;
	}

	/// <summary>
	/// Has no trailing reserved block, unlike NET_DVR_SETUPALARM_PARAM_V50, whose fields match this
	/// one in order and type up to byCustomCtrl.
	/// </summary>
	internal struct NET_DVR_SETUPALARM_PARAM
	{
		public uint dwSize;
		internal ArmingPriority byLevel;		//布防优先级：0- 一等级（高），1- 二等级（中），2- 三等级（低）
		internal ITSAlarmInfoType byAlarmInfoType; // 智能交通设备有效，新老报警信息类型，0- 老报警信息（NET_DVR_PLATE_RESULT），1- 新报警信息(NET_ITS_PLATE_RESULT,V40 支持 2012-9-28
		internal RetrunAlarmTypeV40 byRetAlarmTypeV40; //：0- 不返回NET_DVR_ALARMINFO_V30 或 NET_DVR_ALARMINFO，1- 返回NET_DVR_ALARMINFO_V30 或 NET_DVR_ALARMINFO_V40
		internal RetDevInfoVersion byRetDevInfoVersion; //CVR上传报警信息回调结构体版本号，0- COMM_ALARM_DEVICE(CVR支持)，1- COMM_ALARM_DEVICE_V40
		internal RetVQDAlarmType byRetVQDAlarmType;  //智能设备支持，NVR使用，上传VQD报警，0- 上传, COMM_VQD_DIAGNOSE_INFO，1- 上传，COMM_VQD_ALARM		
		internal FaceAlarmDetection byFaceAlarmDetection;  // 1-人脸侦测(目前为NVR专用，NVR会根据该配置向前端发送数据)
		internal AlarmSupportSupport bySupport;	//能力集透传，按bit表示，bit0- 表示复合事件智能是否通过V40接口透传给客户端，0-不透传报警，1-透传报警（PC NVR支持能力集扩展，设备支持客户端透传PDC到NVR，NVR过滤智能冗余报警的应用）
		internal BrokenNetHTTP byBrokenNetHttp;//断网续传属性，按bit表示， bit0- 表示断网续传(即老化数据特性)，0-上传实时数据，1-不上传老化数据
		internal Int16 wTaskNo;			//任务处理号，如果设置，那么上传数据的时候带上这个值返回给客户端（SDK先修改用户设置的字段，如果该字段无效再修改这个）
		internal DeployType byDeployType;	//布防类型：0-客户端布防，1-实时布防
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
		internal byte[] byRes1;
		internal AlarmTypeURL byAlarmTypeURL;  //报警信息类型，0-二进制传输，1-url传输（设备支持的情况下）
		internal CustomCtrlCopilot byCustomCtrl; //Bit0- 表示副驾驶人脸子图上传, 0-上传，1-不上传
	}

	/// <summary>
	/// Identical to NET_DVR_SETUPALARM_PARAM up to byCustomCtrl, followed by 128 reserved bytes, so
	/// the two structs have different lengths.
	/// </summary>
	internal struct NET_DVR_SETUPALARM_PARAM_V50
	{
		public uint dwSize;
		internal ArmingPriority byLevel;		//布防优先级：0- 一等级（高），1- 二等级（中），2- 三等级（低）
		internal ITSAlarmInfoType byAlarmInfoType; // 智能交通设备有效，新老报警信息类型，0- 老报警信息（NET_DVR_PLATE_RESULT），1- 新报警信息(NET_ITS_PLATE_RESULT,V40 支持 2012-9-28
		internal RetrunAlarmTypeV40 byRetAlarmTypeV40; //：0- 不返回NET_DVR_ALARMINFO_V30 或 NET_DVR_ALARMINFO，1- 返回NET_DVR_ALARMINFO_V30 或 NET_DVR_ALARMINFO_V40
		internal RetDevInfoVersion byRetDevInfoVersion; //CVR上传报警信息回调结构体版本号，0- COMM_ALARM_DEVICE(CVR支持)，1- COMM_ALARM_DEVICE_V40
		internal RetVQDAlarmType byRetVQDAlarmType;  //智能设备支持，NVR使用，上传VQD报警，0- 上传, COMM_VQD_DIAGNOSE_INFO，1- 上传，COMM_VQD_ALARM		
		internal FaceAlarmDetection byFaceAlarmDetection;  // 1-人脸侦测(目前为NVR专用，NVR会根据该配置向前端发送数据)
		internal AlarmSupportSupport bySupport;	//能力集透传，按bit表示，bit0- 表示复合事件智能是否通过V40接口透传给客户端，0-不透传报警，1-透传报警（PC NVR支持能力集扩展，设备支持客户端透传PDC到NVR，NVR过滤智能冗余报警的应用）
		internal BrokenNetHTTP byBrokenNetHttp;//断网续传属性，按bit表示， bit0- 表示断网续传(即老化数据特性)，0-上传实时数据，1-不上传老化数据
		internal Int16 wTaskNo;			//任务处理号，如果设置，那么上传数据的时候带上这个值返回给客户端（SDK先修改用户设置的字段，如果该字段无效再修改这个）
		internal DeployType byDeployType;	//布防类型：0-客户端布防，1-实时布防
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
		internal byte[] byRes1;
		internal AlarmTypeURL byAlarmTypeURL;  //报警信息类型，0-二进制传输，1-url传输（设备支持的情况下）
		internal CustomCtrlCopilot byCustomCtrl; //Bit0- 表示副驾驶人脸子图上传, 0-上传，1-不上传
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		internal byte[] byRes4;
	}

	/// <summary>
	/// Backed by a byte, so it fits a single-byte field. INVALID is 0 and the other members take 1,
	/// 2 and 3 in declaration order, so inserting a member renumbers those after it.
	/// </summary>
	internal enum NetworkPortsEnum : byte {
		INVALID = 0,
		UPLINK_PORT_1,
		UPLINK_PORT_2,
		DOWNLINK_PORT_1
	};


	/// <summary>
	/// Backed by a uint, with STATUS = 0, PROGRESS = 1 and DATA = 2 by implicit numbering.
	/// Reordering the members would change those values.
	/// </summary>
	internal enum NetSDKCallbackTypesEnum : uint {
		STATUS = 0,
		PROGRESS,
		DATA
	}
#pragma warning restore CS0649
}
