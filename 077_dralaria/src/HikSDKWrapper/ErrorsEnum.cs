namespace HikSDKWrapper;

/// <summary>
/// The SDK's last-error codes that the driver names (NET_DVR_GetLastError().ToString() is compared
/// with them), and the failures of a login.
/// </summary>
internal enum ErrorsEnum
{
    NET_DVR_NOERROR = 0,
    NET_DVR_PASSWORD_ERROR = 1,
    NET_DVR_NETWORK_FAIL_CONNECT = 7,
    NET_DVR_USERNOTEXIST = 47,
}
