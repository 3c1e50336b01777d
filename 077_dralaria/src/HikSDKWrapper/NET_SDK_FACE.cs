namespace HikSDKWrapper;

// This enum is based on `FACE_DATA_TYPE` from the [DataType.h](https://www.hikvision.com/en/support/develop-tools/?id=131) header.
internal enum FaceDataTypeEnum : byte // u8
{
	TEMPLATE = 0, // 人脸模板
	PICTURE = 1, // 图片格式
}

internal enum FaceMatchLevel : byte // u8
{
	/// <summary>
	/// 0 carries no level; only 1 to 3 name a mode.
	/// </summary>
	INVALID = 0,                         // 无意义
	NORMAL = 1,                       // 正常模式
	MODE_SECURE = 2,                       // 安全模式
	EXTREMELY_SECURE = 3,                       // 极安全模式
}

internal enum FaceAlarmDetection : byte // u8
{
	FACESNAP_RESULT = 0,
	FACE_DETECTION = 1,
}
