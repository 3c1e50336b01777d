/*
 * Declares the HCNetSDK.dll calls for logging in and out and for long-running remote configuration
 * sessions. The int that NET_DVR_Login_V40 returns is the lUserID taken by NET_DVR_Logout,
 * NET_DVR_StartRemoteConfig and NET_DVR_RemoteControl. NET_DVR_StartRemoteConfig returns the
 * lHandle that NET_DVR_SendRemoteConfig and NET_DVR_StopRemoteConfig need, so a session must be
 * started before data is sent or it is stopped.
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
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        internal delegate void fLoginResultCallBack(LONG lUserID, DWORD dwResult, ref NET_DVR_DEVICEINFO_V30 lpDeviceInfo, LPVOID pUser);

        [DllImport(HCNETSDK)]
        internal static extern int NET_DVR_Login_V40(ref NET_DVR_USER_LOGIN_INFO pLoginInfo, ref NET_DVR_DEVICEINFO_V40 lpDeviceInfo);

        [DllImport(HCNETSDK)]
        internal static extern bool NET_DVR_Logout(int lUserID);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        internal delegate void fRemoteConfigCallback(NetSDKCallbackTypesEnum dwType, LPVOID lpBuffer, DWORD dwBufLen, LPVOID pUserData);

        /// <summary>
        /// cbStateCallback becomes a native function pointer. The delegate instance must stay
        /// referenced from managed code for as long as the SDK may call it, because the marshaler
        /// does not keep it alive.
        /// </summary>
        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_StartRemoteConfig(Int32 lUserID, DWORD dwCommand, LPVOID lpInBuffer, DWORD dwInBufferLen, [MarshalAs(UnmanagedType.FunctionPtr)] HikSDK.fRemoteConfigCallback cbStateCallback, LPVOID pUserData);

        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_SendRemoteConfig(Int32 lHandle, LongCfgSendDataTypesEnum dwDataType, LPVOID pSendBuf, DWORD dwBufSize);

        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_StopRemoteConfig(Int32 lHandle);

        [DllImport(HCNETSDK)]
        internal static extern Int32 NET_DVR_RemoteControl(Int32 lUserID, DWORD dwCommand, LPVOID lpInBuffer, DWORD dwInBufferSize);
    }
}
