/*
 * Declares the rest of the HCNetSDK.dll surface used here: SDK start-up and shutdown, logging and
 * network timeouts, alarm message callbacks and alarm channels, device log search, and device
 * configuration reads and writes. Handles tie the calls together. NET_DVR_FindDVRLog_V30 returns
 * the lLogHandle used by NET_DVR_FindNextLog_V30 and NET_DVR_FindLogClose_V30.
 * NET_DVR_SetupAlarmChan_V41 or NET_DVR_SetupAlarmChan_V50 returns the lAlarmHandle used by
 * NET_DVR_CloseAlarmChan_V30.
 */
using System;
using System.Runtime.InteropServices;

namespace HikSDKWrapper
{
    using BOOL = Int32;
    using DWORD = UInt32;
    using LONG = Int32;
    using LPVOID = IntPtr;
    using WORD = UInt16;

    static partial class HikSDK
    {
        /// <summary>
        /// Every DllImport in both halves of this partial class names this constant, so changing it
        /// here changes every import. The runtime's native loader resolves the file at the first
        /// call.
        /// </summary>
        internal const string HCNETSDK = "HCNetSDK.dll";

        /// <summary>
        /// The Int32 return goes back to native code. The delegate passed to either
        /// SetDVRMessageCallBack call must stay referenced for as long as the SDK may call it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        internal delegate Int32 MSGCallBack_V31(SDKAlarmsEnum lCommand, LPVOID pAlarmer, LPVOID pAlarmInfo, DWORD dwBufLen, LPVOID pUser);

        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_SetDVRMessageCallBack_V30([MarshalAs(UnmanagedType.FunctionPtr)] HikSDK.MSGCallBack_V31 fMessageCallBack, LPVOID pUser);

        /// <summary>
        /// This matches the _V30 form except for the leading iIndex argument.
        /// </summary>
        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_SetDVRMessageCallBack_V50(Int32 iIndex, [MarshalAs(UnmanagedType.FunctionPtr)] HikSDK.MSGCallBack_V31 fMessageCallBack, LPVOID pUser);

        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_SetupAlarmChan_V41(Int32 lUserID, ref NET_DVR_SETUPALARM_PARAM lpSetupParam);

        /// <summary>
        /// pSub and dwSubSize are an extra native buffer and its size, passed beside the setup
        /// struct. The caller allocates and frees that memory.
        /// </summary>
        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_SetupAlarmChan_V50(Int32 iUserID, ref NET_DVR_SETUPALARM_PARAM_V50 lpSetupParam, LPVOID pSub, DWORD dwSubSize);

        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_CloseAlarmChan_V30(Int32 lAlarmHandle);

        /// <summary>
        /// The native error code is cast to ErrorsEnum. A code with no named member still arrives
        /// and shows as a plain number in ToString.
        /// </summary>
        [DllImport(HCNETSDK)]
        internal static extern ErrorsEnum NET_DVR_GetLastError();

        /// <summary>
        /// Unlike its neighbours this method is public. It returns a pointer into native memory
        /// rather than a managed string, so the text has to be read with one of the
        /// Marshal.PtrToString methods.
        /// </summary>
        [DllImport(HCNETSDK)]
        public static extern LPVOID NET_DVR_GetErrorMsg(ref Int32 pErrorNo);

        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_Init();

        [DllImport(HCNETSDK)]
        internal static extern DWORD NET_DVR_GetSDKVersion();

        /// <summary>
        /// strLogDir is a raw pointer. The caller marshals the directory string into unmanaged
        /// memory itself and owns that allocation.
        /// </summary>
        [DllImport(HCNETSDK)]
        internal static extern DWORD NET_DVR_SetLogToFile(DWORD nLogLevel, LPVOID strLogDir, DWORD bAutoDel);

        [DllImport(HCNETSDK)]
        internal static extern DWORD NET_DVR_SetRecvTimeOut(DWORD nRecvTimeOut);

        [DllImport(HCNETSDK)]
        internal static extern DWORD NET_DVR_GetSDKBuildVersion();

        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_Cleanup();

        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_SetDVRMessage(DWORD nMessage, LPVOID hWnd);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        internal delegate void fExceptionCallBack(DWORD dwType, Int32 lUserID, LONG lHandle, LPVOID pUser);

        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_SetExceptionCallBack_V30(DWORD nMessage, LPVOID hWnd, [MarshalAs(UnmanagedType.FunctionPtr)] HikSDK.fExceptionCallBack cbExceptionCallBack, LPVOID pUser);

        /// <summary>
        /// Optional values are compiled into each call site. A bare NET_DVR_SetConnectTime() passes
        /// 3000 and 3, and a bare NET_DVR_SetReconnect() below passes 30000 and 1.
        /// </summary>
        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_SetConnectTime(DWORD dwWaitTime = 3000, DWORD dwTryTimes = 3);

        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_SetReconnect(DWORD dwInterval = 30000, Int32 bEnableRecon = 1);

        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_FindDVRLog_V30(Int32 lUserID, SDKRLogTypesEnum lSelectMode, SDKLogMajorTypesEnum dwMajorType, DWORD dwMinorType, ref NET_DVR_TIME lpStartTime, ref NET_DVR_TIME lpStopTime, Int32 bOnlySmart = 0);

        /// <summary>
        /// lpLogData is marshaled in and back out on each call, so one struct can be reused for
        /// every step of the search.
        /// </summary>
        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_FindNextLog_V30(Int32 lLogHandle, ref NET_DVR_LOG_V30 lpLogData);

        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_FindLogClose_V30(Int32 lLogHandle);

        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_SetAlarmDeviceUser(Int32 lUserID, Int32 lUserIndex, ref NET_DVR_ALARM_DEVICE_USER lpDeviceUser);

        /// <summary>
        /// This out parameter, unlike the ref in NET_DVR_SetAlarmDeviceUser above, sends no managed
        /// contents to native code. The struct is only filled on return.
        /// </summary>
        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_GetAlarmDeviceUser(Int32 lUserID, Int32 lUserIndex, out NET_DVR_ALARM_DEVICE_USER lpDeviceUser);

        [DllImport(HCNETSDK)]
        internal static extern int NET_DVR_GetDeviceAbility(int lUserID, UInt32 dwAbilityType,IntPtr pInBuf, UInt32 dwInLength, IntPtr pOutBuf, UInt32 dwOutLength);

        [DllImport(HCNETSDK)]
        internal static extern int NET_DVR_GetDeviceConfig(int lUserID, uint dwCommand, uint dwCount, IntPtr lpInBuffer, uint dwInBufferSize, IntPtr lpStatusList, IntPtr lpOutBuffer, uint dwOutBufferSize);

        [DllImport(HCNETSDK)]
        internal static extern int NET_DVR_SetDeviceConfig(int lUserID, uint dwCommand, uint dwCount, IntPtr lpInBuffer, uint dwInBufferSize, IntPtr lpStatusList, IntPtr lpInParamBuffer, uint dwInParamBufferSize);

        /// <summary>
        /// The bool return is marshaled from a 4-byte Win32 BOOL, so any nonzero native result
        /// becomes true. lpBytesReturned is written back through its reference.
        /// </summary>
        [DllImport(HCNETSDK)]
        internal static extern bool NET_DVR_GetDVRConfig(int lUserID, uint dwCommand, int lChannel, IntPtr lpOutBuffer, uint dwOutBufferSize, ref uint lpBytesReturned);

        [DllImport(HCNETSDK)]
        internal static extern bool NET_DVR_SetDVRConfig(int lUserID, uint dwCommand, int lChannel, IntPtr lpInBuffer, uint dwInBufferSize);

        [DllImport(HCNETSDK)]
        internal static extern bool NET_DVR_STDXMLConfig(int lUserID, ref NET_DVR_XML_CONFIG_INPUT lpInputParam, ref NET_DVR_XML_CONFIG_OUTPUT lpOutputParam);

        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_ControlGateway(Int32 lUserID, SDKGatewayNumberEnum lGatewayIndex, SDKGatewayCtrlCmdEnum dwStaic);

        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_SetAlarmHostOut(Int32 lUserID, Int32 lAlarmOutPort, OutputControlState lAlarmOutStatic);

        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_AlarmHostSetupAlarmChan(Int32 lUserID, ref NET_DVR_ALARMIN_SETUP lpInter);

        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_AlarmHostCloseAlarmChan(Int32 lUserID, ref NET_DVR_ALARMIN_SETUP lpInter);
    }
}
