/*
 * Declares value types that copy the layout of native SDK structures so they can be passed to and
 * from unmanaged calls through the interop marshaler. Each struct uses the default sequential
 * layout: fields sit in declaration order with natural alignment padding, so field order, field
 * types and every SizeConst together set the binary shape the native side reads. Several structs
 * hold others by value. NET_DVR_DEVICEINFO_V40 opens with a whole NET_DVR_DEVICEINFO_V30, and the
 * anti-passback and face structs hold inline arrays of nested structs, so a change to an inner
 * struct moves every field of the outer ones. Pointer-sized nint fields make sizes and offsets
 * differ between 32-bit and 64-bit processes. Many fields are typed as enums, and each enum's
 * underlying type sets how many bytes that field takes.
 */
using System.Runtime.InteropServices;
// ReSharper disable NotAccessedField.Local

namespace HikSDKWrapper;

/// <summary>报警IO模块通道参数</summary>
internal struct NET_DVR_ALARMIN_SETUP
    {
        /// <summary>按位表示，第0 ~ 511 位，为1表示输入端输入的报警信息和这个报警模块是关联的</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        internal ByteToBoolEnum[] byAssiciateAlarmIn;    
        /// <summary>
        /// Like every ByValArray here, a managed array handed to the marshaler needs exactly
        /// SizeConst elements, here 100. One with fewer elements makes the managed-to-native copy
        /// throw, so even reserved arrays must be allocated at full length. Changing a SizeConst
        /// changes the marshaled size of the whole struct.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        internal byte[] byRes;
    }

/// <summary>报警输出参数</summary>
internal struct NET_DVR_ALARMOUT_PARAM
    {
        /// <summary>
        /// Holds the structure's byte size, as the comment on NET_DVR_CONTROL_GATEWAY.dwSize says
        /// for the same field. Every array here has a fixed SizeConst, so Marshal.SizeOf of the
        /// type is a constant that can fill it.
        /// </summary>
        public uint dwSize;
        /// <summary>
        /// The name is a raw 32-byte buffer, not a string. Text stored here is limited to 32 bytes
        /// in whatever encoding the caller picks, and reading it back needs an explicit decode.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] byName;
        /// <summary>延时时间，如果选择手动，DelayTime为255</summary>
        internal ushort wDelay;    
        internal ushort wTriggerIndex;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        internal ByteToBoolEnum[] byAssociateAlarmIn;
        /// <summary>
        /// The module type, work mode and output mode are enums, so their underlying types decide
        /// how many bytes these slots take in the layout. Changing one moves wModuleAddress and
        /// everything after it.
        /// </summary>
        internal OutModuleType byModuleType;
        internal byte byModuleStatus;
        internal ushort wModuleAddress;
        internal byte byModuleChan;
        internal OutWorkMode byWorkMode;
        internal AlarmOutMode byAlarmOutMode;
        internal byte byTimeOn;
        internal byte byTimeOff;
        /// <summary>
        /// Reserved tail; the struct only reaches its expected marshaled size with all 51 elements
        /// allocated.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
        internal byte[] byRes2;
    }

/// <summary>门禁主机报警上传设备用户信息</summary>
internal struct NET_DVR_ALARM_DEVICE_USER
    {
        /// <summary>
        /// Credentials and rights are held in fixed byte buffers: 32 for the user name and 16 for
        /// the password. Text longer than a buffer cannot be represented, and every array must be
        /// allocated at full length before marshaling.
        /// </summary>
        public uint dwSize;
        /// <summary>用户名</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] sUserName;
        /// <summary>用户密码</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        internal byte[] sPassword;
        /// <summary>登陆设备的用户IP地址</summary>
        internal NET_DVR_IPADDR struUserIP;
        /// <summary>
        /// Six bytes, the length of an Ethernet MAC address.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        internal byte[] byMACAddr;    //用户MAC地址
        /// <summary>用户类型</summary>
        internal SDKUserTypesEnum byUserType;
        /// <summary>布防权限，0-无此权限</summary>
        internal byte byAlarmOnRight;
        /// <summary>撤防权限，0-无此权限</summary>
        internal byte byAlarmOffRight;
        /// <summary>旁路权限，0-无此权限</summary>
        internal byte byBypassRight;
        /// <summary>其它权限</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] byOtherRight;
        /// <summary>网络预览权限</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] byNetPreviewRight;
        /// <summary>网络录像权限</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] byNetRecordRight;
        /// <summary>网络回放权限</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] byNetPlaybackRight;
        /// <summary>网络PTZ权限</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] byNetPTZRight;
        /// <summary>
        /// The original password has its own 16-byte buffer next to sPassword; both follow the same
        /// full-length allocation rule.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        internal byte[] sOriginalPassword;	// 原始密码（如：ABC12345678abc!@#，加密传输）
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 152)]
        internal byte[] byRes2;
    }

    /// <summary>
    /// Carries the alarm payload by reference. pAlarmData and dwAlarmDataLen describe an unmanaged
    /// buffer, and marshaling copies only the address. Reading the payload therefore needs a
    /// separate copy, such as Marshal.Copy bounded by dwAlarmDataLen, done while that native memory
    /// is still valid.
    /// </summary>
    internal struct NET_DVR_ALARM_ISAPI_INFO
    {
        internal nint pAlarmData;
        internal uint dwAlarmDataLen;
        internal ContentDataType byDataType;
        /// <summary>
        /// A single byte, so the picture count can never go above 255.
        /// </summary>
        internal byte byPicturesNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        internal byte[] byRes;
        internal nint pPicPackData;			// pPicPackData为图片报文相关信息（byDataType为0时，pPicPackData为NET_DVR_PIC_PACK_INFO结构体，byDataType为1时，pPicPackData参考NET_DVR_JPEG_PICTURE结构体；byDataType为2时，pPicPackData保留，设置为NULL）
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] byRes1;
    }

    /// <summary>
    /// Anti-passback switch plus the starting card reader number, followed by 64 reserved bytes.
    /// </summary>
    internal struct NET_DVR_ANTI_SNEAK_CFG
{
    public uint dwSize;
    /// <summary>是否使能，0-否，1-是</summary>
    internal ByteToBoolEnum byEnable;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    internal byte[] byRes1;
    /// <summary>起始读卡器号</summary>
    internal uint dwStartCardReaderNo;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
    internal byte[] byRes2;			//备用
}

/// <summary>
/// NET_DVR_ADDRESS is embedded by value, so its full size counts toward this struct's size and
/// toward each of the eight copies in NET_DVR_ANTI_SNEAK_MULTI_HOST_CFG.struSneakHost.
/// </summary>
internal struct NET_DVR_ANTI_SNEAK_HOST_INFO
    {
        internal NET_DVR_ADDRESS struDVRIP;
        internal ByteToBoolEnum byIsStartAddr;
        internal byte byHostNo;			
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
        internal byte[] byRes;
    }

/// <summary>
/// Layout check: byAntiSnealHostNo sits at offset 0 and the five reserved bytes fill offsets 1 to
/// 5. That puts wFollowUpCardReader at offset 6, already 2-byte aligned, for a total of 8 bytes
/// with no hidden padding. Adding or removing a reserved byte would misalign the ushort and make
/// the marshaler insert padding.
/// </summary>
internal struct NET_DVR_ANTI_SNEAK_HOST_READER_INFO
    {
        internal byte byAntiSnealHostNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        internal byte[] byRes;
        internal ushort wFollowUpCardReader;
    }

/// <summary>
/// Holds up to eight host entries inline. The ByValArray of structs is laid out as eight
/// back-to-back NET_DVR_ANTI_SNEAK_HOST_INFO blocks, and each element's own byRes array must also
/// be allocated at full length before marshaling.
/// </summary>
internal struct NET_DVR_ANTI_SNEAK_MULTI_HOST_CFG
{
    public uint dwSize;
    internal ByteToBoolEnum byEnable;
    //是否开启防潜回功能
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    internal byte[] byRes1;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    internal NET_DVR_ANTI_SNEAK_HOST_INFO[] struSneakHost;
    //最大支持8个防潜回服务器
    internal NET_DVR_ANTI_SNEAK_HOST_READER_INFO struStartReader;
    //起始读卡器关联防潜回服务器信息
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    internal byte[] byRes2;
}

/// <summary>
/// Holds 16 NET_DVR_ANTI_SNEAK_READER_CFG entries inline, each with 8 nested
/// NET_DVR_ANTI_SNEAK_HOST_READER_INFO entries. That makes 16 × 8 = 128 nested entries of 8 bytes
/// each, so 1024 bytes of this struct are those entries alone.
/// </summary>
internal struct NET_DVR_ANTI_SNEAK_MULTI_HOST_READERS_CFG
{
    public uint dwSize;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    internal NET_DVR_ANTI_SNEAK_READER_CFG[] struReaderCfg;
    //防潜回对应的关联读卡器（最大支持16个读卡器控制器关联信息）
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    internal byte[] byRes;
}

/// <summary>
/// Has no dwSize and is only used inline, as the elements of
/// NET_DVR_ANTI_SNEAK_MULTI_HOST_READERS_CFG.struReaderCfg.
/// </summary>
internal struct NET_DVR_ANTI_SNEAK_READER_CFG
{
    internal ByteToBoolEnum byEnable;
    internal byte byAntiSnealHostNo;
    internal ushort wReaderID;
    /// <summary>
    /// Eight 8-byte NET_DVR_ANTI_SNEAK_HOST_READER_INFO entries, 64 bytes in all, stored inline
    /// rather than behind a pointer.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    internal NET_DVR_ANTI_SNEAK_HOST_READER_INFO[] struSneakReaderInfo;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    internal byte[] byRes2;
}

/// <summary>
/// Authentication result record with no dwSize. The card number is a 32-byte buffer, and the image
/// is passed by reference through dwPicDataLen and pImage.
/// </summary>
internal struct NET_DVR_AUTH_INFO
    {
        internal SDKAuthResultEnum byAuthResult;
        internal SDKAuthTypeEnum byAuthType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        internal byte[] byRes1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] byCardNo;
        /// <summary>
        /// dwPicDataLen is the byte count to copy from pImage. The marshaler carries only the
        /// pointer value, so the image bytes stay in unmanaged memory until the caller copies them.
        /// </summary>
        internal uint dwPicDataLen;
        internal nint pImage;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 212)]
        internal byte[] byRes;
    }

    /// <summary>
    /// Three size/pointer pairs describe two face template buffers and one picture buffer held in
    /// unmanaged memory. Each size is the byte count to read from the pointer that follows it. Only
    /// the addresses cross the interop boundary.
    /// </summary>
    internal struct NET_DVR_CAPTURE_FACE_CFG
{
    public uint dwSize;
    internal uint dwFaceTemplate1Size;
    //人脸建模数据1大小
    internal nint pFaceTemplate1Buffer;
    internal uint dwFaceTemplate2Size;
    //人脸建模数据2大小
    internal nint pFaceTemplate2Buffer;
    internal uint dwFacePicSize;
    //图片数据大小
    internal nint pFacePicBuffer;
    internal byte byFaceQuality1;
    //人脸探测质量建模数据1返回指定人脸探测质量建模数据1的质量信息
    internal byte byFaceQuality2;
    //人脸探测质量建模数据2返回指定人脸探测质量建模数据2的质量信息
    internal byte byCaptureProgress;
    //拉取人脸进度（百分比）0:开始拉取,1~99表示正在拉取, 100拉取完成
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 125)]
    internal byte[] byRes;
}

/// <summary>
/// Has no selection fields: apart from dwSize it is 128 reserved bytes, so the size is the only
/// value a caller sets.
/// </summary>
internal struct NET_DVR_CAPTURE_FACE_COND
    {
        public uint dwSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        internal byte[] byRes;
    }

internal struct NET_DVR_CAPTURE_FINGERPRINT_CFG
{
    public uint dwSize;
    /// <summary>
    /// The feature data is copied inline by the marshaler into the 768-byte byFingerData array,
    /// with this size giving how many leading bytes are in use. The picture, by contrast, stays
    /// behind pFingerPrintPicBuffer and has to be copied out separately.
    /// </summary>
    internal uint dwFingerPrintDataSize;
    //指纹特征数据大小
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 768)]
    internal byte[] byFingerData;
    internal uint dwFingerPrintPicSize;
    //指纹图片数据大小
    internal nint pFingerPrintPicBuffer;
    internal byte byFingerNo;
    internal byte byFingerPrintQuality;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 62)]
    internal byte[] byRes;
}

/// <summary>
/// Two selector bytes followed by 126 reserved bytes. With the 4-byte dwSize that makes 4 + 1 + 1 +
/// 126 = 132 bytes, a multiple of the struct's 4-byte alignment, so no tail padding is added.
/// </summary>
internal struct NET_DVR_CAPTURE_FINGERPRINT_COND
    {
        public uint dwSize;
        internal byte byFingerPrintPicType;
        internal byte byFingerNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 126)]
        internal byte[] byRes;
    }

internal struct NET_DVR_CARD_CFG_COND
    {
        public uint dwSize;
        internal uint dwCardNum;
        /// <summary>是否检查卡号是否重复 0-否, 1-是</summary>
        internal ByteToBoolEnum byCheckCardNo;	
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        internal byte[] byRes1;			
        /// <summary>
        /// The reserved arrays around this field and dwLockID place the 16-bit and 32-bit values
        /// between fixed byte runs. Resizing either reserved array moves the fields after it.
        /// </summary>
        internal ushort wLocalControllerID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        internal byte[] byRes2;
        internal uint dwLockID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        internal byte[] byRes3;
    }

/// <summary>
/// The largest record here. The 1024-entry ushort plan table alone takes 2048 bytes, the door-right
/// bitmap 256 bytes and the group bitmap 128 bytes, and each must be allocated at its full length
/// before marshaling.
/// </summary>
internal struct NET_DVR_CARD_CFG_V50
    {
        public uint dwSize;
        /// <summary>修改参数类型 0-无效，1-修改卡号，2-修改卡权限</summary>
        internal CardParamEnum dwModifyParamType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] byCardNo;
        /// <summary>卡是否有效 0-无效，1-有效</summary>
        internal ByteToBoolEnum byCardValid;
        /// <summary>卡类型</summary>
        internal CardTypesEnum byCardType;
        /// <summary>是否为首卡 0-否 非0-是（胁迫卡、首卡、多重卡使用）</summary>
        internal ByteToBoolEnum byLeaderCard;
        /// <summary>
        /// Reserved byte before the door bitmap. By the bitmap's own comment, door n maps to byte
        /// (n-1)/8, bit (n-1)%8. For example, door 10 is byDoorRight[1] &amp; 0x02, and the 256
        /// bytes cover 2048 doors.
        /// </summary>
        internal byte byRes1;
        /// <summary>门权限，从低位开始（最低位表示1号门）一位表示一个门，0-表示无权限 1-表示有权限（该字节数取决于设备最大支持门数，按实际门数，一位表示一扇门）</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        internal byte[] byDoorRight;
        /// <summary>有效期参数</summary>
        internal NET_DVR_VALID_PERIOD_CFG struValid;
        /// <summary>所属群组，每位表示一个群组。按十六进制字节处理。如byBelongGroup[0]：0x01表示属于群组1，byBelongGroup[1]：0x01表示属于群组9，byBelongGroup[0] & 0x1表示属于群组0, byBelongGroup[0] & 0x2表示属于群组1，byBelongGroup[0] & 0x3表示属于群组2，以此类推</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        internal byte[] byBelongGroup;
        /// <summary>卡密码</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] byCardPassword;
        /// <summary>卡权限计划，数组下标表示门号，如数组0对应1号门，以此类推。每个数组的值表示对应的门的权限计划模板号</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
        internal ushort[] wCardRightPlan;
        /// <summary>最大刷卡次数，0-无次数限制</summary>
        internal uint dwMaxSwipeTime;
        /// <summary>已刷卡次数</summary>
        internal uint dwSwipeTime;
        /// <summary>
        /// Going by its comment, wCardRightPlan above indexes doors from zero: entry 0 holds the
        /// plan template number for door 1, and entry 9 holds it for door 10.
        /// </summary>
        internal ushort wRoomNumber;
        /// <summary>0表示无效值，-127 ~ 128</summary>
        internal short wFloorNumber;
        internal uint dwEmployeeNo;
        /// <summary>名字</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] byName;
        /// <summary>部门编号</summary>	
        internal ushort wDepartmentNo;
        /// <summary>当前卡所套用的部门通道表计划号</summary>	
        internal ushort wSchedulePlanNo;
        /// <summary>通道表类型</summary>	
        internal SchedulePlanTypesEnum bySchedulePlanType;
        /// <summary>权限类型</summary>
        internal RightTypesEnum byRightType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        internal byte[] byRes2;
        /// <summary>门锁ID，0表示无效，当用户卡用于开指定门锁时使用</summary>
        internal uint dwLockID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] byLockCode;			//锁代码（指定门锁才能打开时）
        /// <summary>房间锁具码，用于多户型室内机开锁</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] byRoomCode;
        /// <summary>
        /// As a 32-bit mask it can address only doors 1 to 32; door 3, for instance, is dwCardRight
        /// &amp; 0x4. byDoorRight reaches up to 2048 doors.
        /// </summary>
        internal uint dwCardRight;			//门权限位，从低位开始（最低位表示1号门）一位表示一个门，0-表示无权限 1-表示有权限，此字段为了兼容旧设备使用，新下发的卡权限参数使用byDoor标识（与此字段相比，支持下发门数更大）
        /// <summary>按位表示，计划模板每位表示一个计划模板，按字节处理，byPlanTemplate[0] & 0x01表示计划模板1，byPlanTemplate[0] & 0x80表示计划模板8，按计划模板的序号对应每一位，数值0表示未选中，1表示选中</summary>
        internal uint dwPlanTemplate;
        /// <summary>卡片关联人脸、指纹等建模的ID</summary>
        internal uint dwCardUserId;
        /// <summary>卡模式：0-所有模式，1-仅身份证模式</summary>
        internal CardModelTypesEnum byCardModelType;
        /// <summary>卡关联SIM卡号，当远程开门时，通过电话拨号开门时配置（终端距离设备较远时，可以由提供开门的工作人员拨打设备上的电话，开门开门）</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] bySIMNum;			
        /// <summary>
        /// Reserved tail of 51 bytes that completes the marshaled size of the card record.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
        internal byte[] byRes3;
    }

/// <summary>
/// Per-card password entry: a 32-byte card number and an 8-byte password, with dwErrorCode holding
/// the failure code for that card.
/// </summary>
internal struct NET_DVR_CARD_PASSWD_CFG
    {
        public uint dwSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] byCardNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]			
        internal byte[] byCardPassword;
        internal uint dwErrorCode;          //下发失败错误码
        internal ByteToBoolEnum byCardValid;			
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 23)]
        internal byte[] byRes2;
    }

internal struct NET_DVR_CARD_READER_ANTI_SNEAK_CFG
{
    public uint dwSize;
    internal ByteToBoolEnum byEnable;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    internal byte[] byRes1;
    /// <summary>
    /// Eight 32-bit reader numbers. The invalid marker 0xffffffff equals uint.MaxValue, so a
    /// default-initialized array holds zeros, not that marker.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    internal uint[] dwFollowUpCardReader;
    //后续读卡器，0xffffffff表示无效
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    internal byte[] byRes2;
}

/// <summary>
/// Sets out card reader settings as one sequential run of one-byte settings, 16-bit fields and
/// 32-bit counters. Many settings are enums whose underlying type fixes their width, so changing an
/// enum's base type moves every field after it.
/// </summary>
internal struct NET_DVR_CARD_READER_CFG_V50
    {
        public uint dwSize;
        internal ByteToBoolEnum byEnable;
        internal CardReaderType byCardReaderType;
        internal Polarity byOkLedPolarity;
        internal Polarity byErrorLedPolarity;
        internal Polarity byBuzzerPolarity;
        internal byte bySwipeInterval;		
        internal byte byPressTimeout;		
        internal ByteToBoolEnum byEnableFailAlarm;
        internal byte byMaxReadCardFailNum;	
        internal ByteToBoolEnum byEnableTamperCheck;	
        internal byte byOfflineCheckTime;	
        internal FPRecognitionLevel byFingerPrintCheckLevel;
        internal ByteToBoolEnum byUseLocalController;
        internal byte byRes1;
        internal ushort wLocalControllerID;
        internal ushort wLocalControllerReaderID;
        /// <summary>
        /// Typed as an enum, so its underlying type must stay the width this slot takes in the
        /// native layout, or the following fields shift.
        /// </summary>
        internal CardReaderChannel wCardReaderChannel;
        internal FPImageQuality byFPImageQuality;
        internal byte byFPContrastTimeOut;	
        internal byte byFPRecogizeInterval;	
        internal FPMatchFastMode byFPMatchFastMode;
        internal byte byFPModuleSensitive;	
        internal FPLightCondition byFPModuleLightCondition;
        internal byte byFaceMatchThresholdN;
        internal byte byFaceQuality;		
        internal byte byFaceRecogizeTimeOut;
        internal byte byFaceRecogizeInterval;
        /// <summary>
        /// Same rule as wCardReaderChannel: the enum's underlying type sets the width of this slot.
        /// </summary>
        internal CardReaderFunction wCardReaderFunction;
        /// <summary>
        /// The reader description is a raw 32-byte buffer, limited to 32 bytes of encoded text.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] byCardReaderDescription;
        /// <summary>人脸成像光敏度</summary>
        internal ushort wFaceImageSensitometry;
        internal HumanDetection byLivingBodyDetect;
        internal byte byFaceMatchThreshold1;
        internal ushort wBuzzerTime;
        internal FaceMatchLevel byFaceMatch1SecurityLevel;
        internal FaceMatchLevel byFaceMatchNSecurityLevel;
        internal EnvirMode byEnvirMode;
        internal LiveDetectLevel byLiveDetLevelSet;
        internal byte byLiveDetAntiAttackCntLimit;
        //反攻击仅在人脸活体功能开启或者okLed为液晶屏时才有效
        internal LiveDetAntiAttack byEnableLiveDetAntiAttack;
        internal byte bySupportDelFPByID;
        internal byte byFaceContrastMotionDetLevel;
        internal byte byDayFaceMatchThresholdN;
        internal byte byNightFaceMatchThresholdN;
        internal byte byFaceRecogizeEnable;
        internal byte byBlackFaceMatchThreshold;
        internal byte byRes3;
        internal byte byDefaultVerifyMode;
        /// <summary>
        /// Two 32-bit counters begin here. The bytes before them decide whether they land on 4-byte
        /// boundaries or need padding from the marshaler.
        /// </summary>
        internal uint dwFingerPrintCapacity;
        internal uint dwFingerPrintNum;
        internal byte byEnableFingerPrintNum;
        internal ByteToBoolEnum byEnableReverseCardNo;		
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        internal byte[] byRes2;
        internal uint dwIndependSwipeIntervals;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 224)]
        internal byte[] byRes;
    }

/// <summary>
/// Control request for one door or lock. It carries a 32-byte source buffer and a 16-byte password
/// buffer, and both must be allocated at full length.
/// </summary>
internal struct NET_DVR_CONTROL_GATEWAY
{
    public uint dwSize;
    //结构体大小
    internal uint dwGatewayIndex;
    //门禁序号，从1开始
    internal ByteToOpenCloseEnum byCommand;
    //对门的操作命令
    internal IComLockTypes byLockType;
    //锁类型
    internal ushort wLockID;
    //锁ID号
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    internal byte[] byControlSrc;
    internal ControlDoorTypes byControlType;
    //控制类型 1-本地控制 2-远程控制
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    internal byte[] byRes3;
    /// <summary>
    /// The password is a fixed 16-byte buffer; longer text cannot be carried.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    internal byte[] byPassword;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 108)]
    internal byte[] byRes2;
}

/// <summary>
/// Extended device parameters. Names, serial number and model name are fixed byte buffers of 64, 48
/// and 64 bytes.
/// </summary>
internal struct NET_DVR_DEVICECFG_V50
    {
        public uint dwSize;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        internal byte[] sDVRName;

        internal uint dwDVRID; //DVR ID      
        internal uint dwRecycleRecord; //是否循环录像   

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
        internal byte[] sSerialNumber;

        internal uint dwSoftwareVersion; //软件版本号 (主->次 <4>.<4>.<8>.<16>)
        internal uint dwSoftwareBuildDate; //软件生成日期    
        internal uint dwDSPSoftwareVersion; //DSP软件版本   
        internal uint dwDSPSoftwareBuildDate; //DSP软件生成日期     
        internal uint dwPanelVersion; // 前面板版本   
        internal uint dwHardwareVersion; // 硬件版本   
        /// <summary>
        /// Each port, disk and channel count from here on is a single byte, so each is capped at
        /// 255.
        /// </summary>
        internal byte byAlarmInPortNum; //DVR报警输入个数    
        internal byte byAlarmOutPortNum; //DVR报警输出个数     
        internal byte byRS232Num; //DVR 232串口个数
        internal byte byRS485Num; //DVR 485串口个数	
        internal byte byNetworkPortNum; //网络口个数
        internal byte byDiskCtrlNum; //DVR 硬盘控制器个数      
        internal byte byDiskNum; //DVR 硬盘个数 
        /// <summary>DVR类型，参考枚举<see cref="DVRTypesEnum"/></summary>
        internal byte byDVRType;
        internal byte byChanNum; //DVR 通道个数       
        internal byte byStartChan; //起始通道号,例如DVS-1,DVR - 1  
        internal byte byDecordChans; //DVR 解码路数      
        internal byte byVGANum; //VGA口的个数                 
        internal byte byUSBNum; //USB口的个数             
        internal byte byAuxoutNum; //辅口的个数	
        internal byte byAudioNum; //语音口的个数		
        internal byte byIPChanNum; //最大数字通道个数	
        internal byte byZeroChanNum; //零通道编码个数 //2010-01-16
        //支持，第0位表示是否支持双系统升级备份，第1位表示是否支持单独升级DSP程序（0-不支持，1-支持）
        //此标记仅表示，设备是否支持双系统升级备份，具体升级备份哪个系统可能通过接口直接设置
        internal byte bySupport;

        /// <summary>eSATA用途</summary>
        internal byte byEsataUseage;
        internal byte byIPCPlug;							//IPC即插即用，0-关闭，1-开启
        internal byte byStorageMode;						// 盘组模式，0-按盘组，1-按磁盘号
        internal byte bySupport1;							//支持位或，0-不支持，1-支持，bySupport1 & 0x1 表示是否支持节点聚合，通过网口聚合协议
        /// <summary>
        /// The device model is a plain ushort here, while NET_DVR_DEVICEINFO_V30.wDevType holds the
        /// same kind of value as DeviceTypeEnum.
        /// </summary>
        internal ushort wDevType;							//设备型号 ，主要用于方便定位是什么设备型号，具体见宏定义DEVICE_TYPE_NAME

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        internal byte[] byDevTypeName;						//设备型号名称

        internal byte bySupport2;
        /// <summary>模拟报警输入个数，最大值96，realAnalogAlarmInNum = byAlarmInPortNum - byAnalogAlarmInPortNum)；数字（IP）报警输入个数 = byAlarmInPortNum - (byAlarmInPortNum - byAnalogAlarmInPortNum)</summary>
        internal byte byAnalogAlarmInPortNum;
        /// <summary>起始模拟报警输入个数，默认为1（A锐 - 1） </summary>
        internal byte byStartAlarmInNo;
        internal byte byStartAlarmOutNo;					//起始模拟报警输出个数，默认为1（A锐 - 1） 
        internal byte byStartIPAlarmInNo;					//起始数字（IP）报警输入个数，默认为(byAlarmInPortNum - byAnalogAlarmInPortNum + 1)（A锐 - 1）  
        internal byte byStartIPAlarmOutNo;					//起始数字（IP）报警输出个数，默认为(byAlarmOutPortNum - byAnalogAlarmOutPortNum + 1)（A锐 - 1）  
        internal byte byHighIPChanNum;						//如果有高位，计算公式为：Y * 256 + byHighIPChanNum + byIPChanNum，Y = bySupport2[3]&0x04
        internal byte byEnableRemotePowerOn;				//是否支持远程开机，第0位表示是否支持远程开关机一体机（0-不支持 1-支持）

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        internal byte[] byRes2;
    }

/// <summary>
/// Device info record with no dwSize. It is embedded as the first field of NET_DVR_DEVICEINFO_V40,
/// so its size fixes where every V40 field begins.
/// </summary>
internal struct NET_DVR_DEVICEINFO_V30
    {
        /// <summary>序列号</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
        internal byte[] sSerialNumber;
        /// <summary>报警输入个数</summary>
        internal byte byAlarmInPortNum;
        /// <summary>报警输出个数</summary>
        internal byte byAlarmOutPortNum;
        /// <summary>硬盘个数</summary>
        internal byte byDiskNum;
        /// <summary>DVR类型，3：DVR 4：ATM DVR</summary>
        internal byte byDVRType;
        /// <summary>通道个数</summary>
        internal byte byChanNum;
        /// <summary>起始通道号,DVS-1,DVR - 1</summary>
        internal byte byStartChan;
        /// <summary>语音通道数</summary>
        internal byte byAudioChanNum;
        /// <summary>最大数字通道个数，低位</summary>
        internal byte byIPChanNum;
        /// <summary>零通道编码个数 2010 - 01 - 16新增</summary>
        internal byte byZeroChanNum;
        /// <summary>主码流传输协议类型:0 - private, 1 - rtp, 2 - 同时支持私有协议和rtp, 具体请参考 “é参数配置器通用结构体及相关消息-传输协议类型的说明”</summary>
        internal byte byMainProto;
        /// <summary>子码流传输协议类型:0 - private, 1 - rtp, 2 - 同时支持私有协议和rtp</summary>
        internal byte bySubProto;
        /// <summary>支持位或，0 - 不支持, 1 - 支持，bySupport & 0x1 :支持压缩参数能力获取, bySupport & 0x2 :支持双网卡, bySupport & 0x4 :支持远程SADP, bySupport & 0x8 :支持RTP over rtsp, bySupport & 0x10 : 支持ssh, bySupport & 0x80 表示支持多码流参数获取</summary>
        internal SupportEnum bySupport;
        /// <summary>
        /// bySupport through bySupport7 are bit sets typed as enums or bytes. A capability is
        /// tested by masking one bit, such as bySupport &amp; 0x2 for dual network cards per the
        /// bySupport comment.
        /// </summary>
        internal Support1Enum bySupport1;
        internal Support2Enum bySupport2;
        /// <summary>设备型号，主要用于方便定位是什么设备型号，具体见宏定义“设备型号对应表”</summary>
        internal DeviceTypeEnum wDevType;
        internal Support3Enum bySupport3;
        /// <summary>多码流传输协议: 0-关闭 1-i帧方式；2-原始方式</summary>
        internal SupportOfMultiStreamEnum byMultiStreamProto;
        /// <summary>起始数字通道号，0表示无效</summary>
        internal byte byStartDChan;
        /// <summary>起始数字对讲通道号，区别于模拟对讲通道号，0表示无数字对讲通道</summary>
        internal byte byStartDTalkChan;
        /// <summary>数字通道个数，高8位</summary>
        internal byte byHighDChanNum;
        /// <summary>支持字节，bySuppor4 & 0x01: 表示是否支持分片（lCommand为NET_DVR_NETWORK_FATFS_DISK）获取网络磁盘状态, bySupport4 & 0x02(暂不支持) : 表示是否支持物理盘状态获取, bySupport4 & 0x04: 表示是否支持简单心跳检测, 0 : 不支持，1 : 支持, bySuppor & 0x08: 表示是否具备IPC通用智能回放子系统 NPQ平台显示和控制能力，客户端接收9000端口数据后，需要将I帧数据转交给SDK进行帧解析，以获取每帧智能分析数据, bySuppor & 0x10: 表示是否支持短线重录（高16位有效，设置TRUE可开启短线重录功能，设置FALSE则关闭）</summary>
        internal Support4Enum bySupport4;
        /// <summary>
        /// Combined with byIPChanNum as the low byte, byHighDChanNum above forms the digital
        /// channel count as byHighDChanNum * 256 + byIPChanNum. For example, 1 and 4 give 260.
        /// </summary>
        internal SupportLanguageEnum byLanguageType;
        /// <summary>禁止使用；支持的语音对讲数，最大可支持255路</summary>
        internal byte byVoiceInChanNum;
        /// <summary>语音对讲起始通道号，0表示无效</summary>
        internal byte byStartVoiceInChanNo;
        internal Support5Enum bySupport5;
        internal byte bySupport6;			// 按位表示，bySupport6 & 0x01 表示是否支持回传数据加密
        internal byte byMirrorChanNum;		// 镜像通道个数，<录播主机中用于表示导播通道>
        /// <summary>
        /// Follows two single bytes, so this ushort lands on an even offset when the fields before
        /// it end on an even one.
        /// </summary>
        internal ushort wStartMirrorChanNo;		// 起始镜像通道号
        /// <summary>按位表示，bySupport7 & 0x01 表示是否支持NET_DVR_IsSupportDev5返回值 </summary>
        internal Support7Enum bySupport7;
        /// <summary>保留，置为0</summary>
        internal byte byRes2;
    }

/// <summary>
/// Starts with NET_DVR_DEVICEINFO_V30 at offset 0, so the first bytes of a V40 block are a complete
/// V30 block. Any size change in V30 moves every field that follows here.
/// </summary>
internal struct NET_DVR_DEVICEINFO_V40
    {
        internal NET_DVR_DEVICEINFO_V30 struDeviceV30;
        internal byte bySupportLock;		//设备支持锁定功能，该字段由SDK根据设备返回值来赋值的 bySupportLock为1时，dwSurplusLockTime和byRetryLoginTime有效	
        internal byte byRetryLoginTime;		//剩余可尝试登陆的次数，用户名，密码错误时，此参数有效
        internal byte byPasswordLevel;		//admin密码安全等级0-无效,1-默认密码,2-有效密码,3-风险较高密码，该密码长度为8-16字符，至少由数字、小写字母、大写字母、特殊字符中的两种组成
        internal byte byProxyType;			//代理类型，0-不使用代理，1-使用socks5代理，2-使用EHome代理
        internal uint dwSurplusLockTime;	//剩余时间，单位秒，用户名，密码错误时，此参数有效
        internal byte byCharEncodeType;		//字符编码类型，0-无字符编码信息，1-GB2312（简体中文），2-GBK, 3-BIG5（繁体中文），4-Shift_JIS（日文），5-EUC-KR（韩文），6-UTF-8, 7-ISO8859-1, 8-ISO8859-2, 9-ISO8859-3…… 对应运维工具程序里面相应字符集名称
        internal byte bySupportDev5;		//支持v50版本的设备参数获取，设备名称和设备类型名称长度扩展为64字节
        internal byte bySupport;			//能力集扩展，位与结果（0 = 不支持，1 = 支持）; bySupport & 0x1：VCA反相器能力
        internal byte byLoginMode;			//登录模式 0-Private登录, 1-ISAPI登录 2-自适应（设备对应字段无意义）
        internal uint dwOEMCode;			//OEMCode
        /// <summary>
        /// Signed so it can carry the negative day counts its comment describes.
        /// </summary>
        internal int iResidualValidity;		//该用户的密码剩余有效天数，单位：天，返回负值，表示密码已经超期使用，例如-3表示密码已经超期3天
        internal byte byResidualValidity;	//iResidualValidity字段是否有效，0-无效，1-有效
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 243)]
        internal byte[] byRes2;
    }

/// <summary>
/// Door settings. Names and the three passwords are fixed buffers of 32 and 8 bytes, and times and
/// modes are single bytes or enums.
/// </summary>
internal struct NET_DVR_DOOR_CFG
    {
        public uint dwSize;
        /// <summary>门名称（通过客户端显示）</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] byDoorName;
        /// <summary>门磁类型 0-长开（门一直开着），1-长闭（门一直关着）</summary>
        internal CommonInputMode byMagneticType;
        /// <summary>开门按钮类型 0-长开（门一直开着），1-长闭（门一直关着）</summary>
        internal CommonInputMode byOpenButtonType;
        /// <summary>开门持续时间，0-表示无效[1-60s]</summary>
        internal byte byOpenDuration;
        /// <summary>禁止后开门延时（门磁关闭后再延时此值关锁）</summary>
        internal byte byDisabledOpenDuration;
        /// <summary>门磁报警延时</summary>
        internal byte byMagneticAlarmTimeout;
        /// <summary>门锁使能 0-不使能，1-使能</summary>
        internal ByteToBoolEnum byEnableDoorLock;
        /// <summary>首卡使能 0-不使能，1-使能</summary>
        internal ByteToBoolEnum byEnableLeaderCard;
        /// <summary>首卡模式，0-无效，1-在线授权(首卡持续时间内所有人员都可以刷卡开门)</summary>
        internal LeaderCardMode byLeaderCardMode;
        /// <summary>首卡打开持续时间（分钟）</summary>
        internal uint dwLeaderCardOpenDuration;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] byStressPassword;	//胁迫密码，长度[0-8]不足8位补0，8位全0表示该密码无效
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] bySuperPassword;	//超级密码，长度[0-8]不足8位补0，8位全0表示该密码无效
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] byUnlockPassword;	//解锁密码，长度[0-8]不足8位补0，8位全0表示该密码无效
        /// <summary>
        /// The local controller fields that follow pair a flag with 16-bit IDs, and the reserved
        /// byte between them keeps wLocalControllerID on an even offset.
        /// </summary>
        internal ByteToBoolEnum byUseLocalController;
        internal byte byRes1;
        internal ushort wLocalControllerID;
        internal ushort wLocalControllerDoorNumber;
        /// <summary>
        /// Typed as an enum, so its underlying type decides how many bytes sit before
        /// byLockInputCheck.
        /// </summary>
        internal LocalControllerStatus wLocalControllerStatus;
        /// <summary>解锁输入口检查使能，0-不启用，1-启用</summary>
        internal ByteToBoolEnum byLockInputCheck;
        /// <summary>锁输入类型 0-长开，1-长闭（门磁为锁反馈信号时，门磁类型无效，此值生效）</summary>
        internal CommonInputMode byLockInputType;
        /// <summary>门的应用模式，0-表示card only(刷卡进出)，1-表示card and password（刷卡+密码），2-card or password（刷卡或密码），3-invalid</summary>
        internal TerminalOperationMode byDoorTerminalMode;
        /// <summary>开门按钮类型 0-一直闭合，1-一直打开</summary>
        internal ByteToBoolInvertedEnum byOpenButton;
        /// <summary>梯控延时输出时间，即电梯层继电器吸合时间。0~65535，0-表示不延时输出</summary>
        internal byte byLadderControlDelayTime;
        /// <summary>
        /// Reserved tail of 43 bytes that completes the marshaled size of the door record.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 43)]
        internal byte[] byRes2;
    }

/// <summary>
/// External device entry. Its device-specific part, uExternalDevInfo, is kept as 656 untyped bytes,
/// so any typed reading of it happens outside this struct.
/// </summary>
internal struct NET_DVR_EXTERNAL_DEVCFG
    {
        public uint dwSize;
        /// <summary>类型，参考枚举</summary>
        internal ExtDevTypes byExternalDevTpye;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        internal byte[] byRes2;
        /// <summary>设备名称，不能重复</summary>

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] sDevName;

        /// <summary>
        /// 656 raw bytes copied as is; the struct gives them no field structure.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 656)]
        internal byte[] uExternalDevInfo;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        internal byte[] byRes;
    }

    /// <summary>
    /// Query condition for external devices: a type, a relative index and 30 reserved bytes.
    /// </summary>
    internal struct NET_DVR_EXTERNAL_DEVCOND
    {
        public uint dwSize;
        /// <summary>设备类型，参考枚举<see cref="ExtDevTypes"/></summary>

        internal ExtDevTypes byExternalDevTpye;

        /// <summary>当获取后续设备时，此字段无效，不需要设置</summary>
        internal byte byRelativeIndex;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        internal byte[] byRes;
    }

/// <summary>
/// Has no dwSize and is used inline as NET_DVR_FACE_PARAM_CTRL.struProcessMode, so its 32-byte card
/// number and 548 reserved bytes count toward that struct's size.
/// </summary>
internal struct NET_DVR_FACE_PARAM_BYREADER
{
    internal uint dwCardReaderNo;
    internal ByteToBoolEnum byClearAllCard;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    internal byte[] byRes1;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    internal byte[] byCardNo;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 548)]
    internal byte[] byRes;
}

/// <summary>
/// Face record for one card. The face data lives behind pFaceBuffer with dwFaceLen bytes, and
/// byEnableCardReader holds one enum entry for each of 512 readers.
/// </summary>
internal struct NET_DVR_FACE_PARAM_CFG
{
    public uint dwSize;
    //结构体大小
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    internal byte[] byCardNo;
    internal uint dwFaceLen;
    /// <summary>
    /// Only the address is marshaled, so the caller has to supply or copy out the dwFaceLen bytes
    /// at this pointer.
    /// </summary>
    internal nint pFaceBuffer;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
    internal ByteToValidEnum[] byEnableCardReader;
    internal byte byFaceID;
    internal FaceDataTypeEnum byFaceDataType;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 126)]
    internal byte[] byRes;
}

/// <summary>
/// Query condition with the same card number, reader flags, face ID and data type as
/// NET_DVR_FACE_PARAM_CFG, plus a face count.
/// </summary>
internal struct NET_DVR_FACE_PARAM_COND
    {
        public uint dwSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] byCardNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        internal ByteToValidEnum[] byEnableCardReader;
        internal uint dwFaceNum;
        internal byte byFaceID;
        internal FaceDataTypeEnum byFaceDataType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 126)]
        internal byte[] byRes;
    }

/// <summary>
/// Delete request. byMode is followed by the nested NET_DVR_FACE_PARAM_BYREADER, whose own arrays
/// must also be allocated at full length before marshaling.
/// </summary>
internal struct NET_DVR_FACE_PARAM_CTRL
    {
        public uint dwSize;
        internal BIODeleteModes byMode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        internal byte[] byRes1;
        internal NET_DVR_FACE_PARAM_BYREADER struProcessMode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        internal byte[] byRes;
    }

/// <summary>
/// Status of one face download. byCardReaderRecvStatus holds one entry per reader, byTotalStatus
/// holds the overall state, and byErrorMsg is a fixed 32-byte buffer.
/// </summary>
internal struct NET_DVR_FACE_PARAM_STATUS
    {
        public uint dwSize;					//结构体大小
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] byCardNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        internal ByteToValidEnum[] byCardReaderRecvStatus;	//	读卡器接收下发数据状态（0-保留，1-设置人脸参数数据成功,	2-设置人脸参数数据失败, 3-人脸ID重复)
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] byErrorMsg;			//下发失败具体原因（如byFaceReadSucRate[0]=2,则现实具体失败原因，“下发照片尺寸不正确”NULL）
        internal uint dwCardReaderNo;		//预留
        internal byte byTotalStatus;		// 表示下发总状态，参考<see cref="NET_SDK_SEND_STATUS"/> 枚举值, (0-下发中， 1-完成，2-失败/设备异常，3-超时, 4-参数异常，5-该功能暂不支持
        internal byte byFaceID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 130)]
        internal byte[] byRes;
    }

/// <summary>
/// Fingerprint entry with no dwSize and no reserved tail. It ends right after the 32-byte employee
/// number, so its size is fixed by its four arrays.
/// </summary>
internal struct NET_DVR_FINGER_PRINT_BYCARD_V50
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] byCardNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        internal ByteToValidEnum[] byEnableCardReader;												/*是否有效 0--无效 1--有效*/
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        internal ByteToValidEnum[] byFingerPrintID;	
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        internal byte[] byRes1;
        /// <summary>
        /// Here the employee number is a 32-byte buffer, while NET_DVR_CARD_CFG_V50 holds it as the
        /// uint dwEmployeeNo. Moving a value between the two needs a number-to-text conversion.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] byEmployeeNo;
    }
