using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using HikSDKWrapper.utils;

namespace HikSDKWrapper.isapi.models;

/// <summary>
/// 配置或获取卡片类型（协议字段定义）。
/// </summary>
/// <remarks>
/// 指定卡片类型，决定该卡是普通卡还是特定权限卡等。
/// </remarks>
[JsonConverter(typeof(EnumMemberJsonConverter<CardType>))]
public enum CardType
{
    /// <summary>
    /// 普通卡
    /// </summary>
    [EnumMember(Value = "normalCard")]
    NormalCard,

    /// <summary>
    /// 巡更卡 只能打卡，不能进行任何开关门操作。
    /// </summary>
    [EnumMember(Value = "patrolCard")]
    PatrolCard,

    /// <summary>
    /// 胁迫卡 在胁迫情况下，持卡进行操作的时候，会触发报警使客户端显示异常事件。
    /// </summary>
    [EnumMember(Value = "hijackCard")]
    HijackCard,

    /// <summary>
    /// 超级卡 超级卡刷卡后，对门的控制不受反潜回影响，还可以打开常闭状态的门。仅读卡器支持
    /// </summary>
    [EnumMember(Value = "superCard")]
    SuperCard,

    /// <summary>
    /// 解除卡 只在反潜回的情况下有效，刷卡后，退回非法卡的反潜回错误。
    /// </summary>
    [EnumMember(Value = "dismissingCard")]
    DismissingCard,

    /// <summary>
    /// 应急卡 在读卡器脱机的情况下刷此卡具有开门权限
    /// </summary>
    [EnumMember(Value = "emergencyCard")]
    EmergencyCard,
}

/// <summary>
/// 配置或获取卡号长度类型。
/// </summary>
[JsonConverter(typeof(EnumMemberJsonConverter<CardNoLength>))]
public enum CardNoLength
{
    /// <summary>
    /// 三字节
    /// </summary>
    [EnumMember(Value = "3Bytes")]
    ThreeBytes,

    /// <summary>
    /// 四字节
    /// </summary>
    [EnumMember(Value = "4Bytes")]
    FourBytes,

    /// <summary>
    /// 全部
    /// </summary>
    [EnumMember(Value = "full")]
    Full,
}

/// <summary>
/// 获取或配置人脸库中特征点类型枚举
/// </summary>
/// <remarks>
/// 每项特征分别返回人脸部位的坐标（瞳孔位置定义为眼珠的中心）
/// </remarks>
[JsonConverter(typeof(EnumMemberJsonConverter<FeaturePointType>))]
public enum FeaturePointType
{
    /// <summary>
    /// 人脸框坐标
    /// </summary>
    [EnumMember(Value = "face")]
    Face,

    /// <summary>
    /// 左瞳孔坐标
    /// </summary>
    [EnumMember(Value = "leftEye")]
    LeftEye,

    /// <summary>
    /// 右瞳孔坐标
    /// </summary>
    [EnumMember(Value = "rightEye")]
    RightEye,

    /// <summary>
    /// 左嘴角坐标
    /// </summary>
    [EnumMember(Value = "leftMouthCorner")]
    LeftMouthCorner,

    /// <summary>
    /// 右嘴角坐标
    /// </summary>
    [EnumMember(Value = "rightMouthCorner")]
    RightMouthCorner,

    /// <summary>
    /// 鼻头坐标
    /// </summary>
    [EnumMember(Value = "nose")]
    Nose,
}

/// <summary>
/// 获取或配置人脸库类型枚举
/// </summary>
/// <remarks>
/// 由不同型号的设备进行支持显示
/// </remarks>
[JsonConverter(typeof(EnumMemberJsonConverter<FaceLibType>))]
public enum FaceLibType
{
    /// <summary>
    /// 红外人脸库
    /// </summary>
    [EnumMember(Value = "infraredFD")]
    InfraredFD,

    /// <summary>
    /// 黑名单库
    /// </summary>
    [EnumMember(Value = "blackFD")]
    BlackFD,

    /// <summary>
    /// 静态库
    /// </summary>
    [EnumMember(Value = "staticFD")]
    StaticFD,
}

/// <summary>
/// 删除模式（协议字段定义）
/// </summary>
/// <remarks>
/// 指定删除模式：删除全部，或按工号删除。
/// </remarks>
[JsonConverter(typeof(EnumMemberJsonConverter<DeletingMode>))]
public enum DeletingMode
{
    /// <summary>
    /// 全部
    /// </summary>
    [EnumMember(Value = "all")]
    All,

    /// <summary>
    /// 按工号
    /// </summary>
    [EnumMember(Value = "byEmployeeNo")]
    ByEmployeeNumber,
}

/// <summary>
/// 删除状态（协议字段定义）
/// </summary>
/// <remarks>
/// 指定删除处理的状态，用于表示删除流程的进度及最终结果。
/// </remarks>
[JsonConverter(typeof(EnumMemberJsonConverter<DeletingStatus>))]
public enum DeletingStatus
{
    /// <summary>
    /// 处理中
    /// </summary>
    [EnumMember(Value = "processing")]
    Processing,

    /// <summary>
    /// 成功
    /// </summary>
    [EnumMember(Value = "success")]
    Success,

    /// <summary>
    /// 失败
    /// </summary>
    [EnumMember(Value = "failed")]
    Failed,
}

/// <summary>
/// 星期（字符串定义）
/// </summary>
[JsonConverter(typeof(EnumMemberJsonConverter<DayOfWeek>))]
public enum DayOfWeek : byte
{
    /// <summary>
    /// 星期一
    /// </summary>
    [EnumMember(Value = "Monday")]
    Monday,

    /// <summary>
    /// 星期二
    /// </summary>
    [EnumMember(Value = "Tuesday")]
    Tuesday,

    /// <summary>
    /// 星期三
    /// </summary>
    [EnumMember(Value = "Wednesday")]
    Wednesday,

    /// <summary>
    /// 星期四
    /// </summary>
    [EnumMember(Value = "Thursday")]
    Thursday,

    /// <summary>
    /// 星期五
    /// </summary>
    [EnumMember(Value = "Friday")]
    Friday,

    /// <summary>
    /// 星期六
    /// </summary>
    [EnumMember(Value = "Saturday")]
    Saturday,

    /// <summary>
    /// 星期日
    /// </summary>
    [EnumMember(Value = "Sunday")]
    Sunday,
}

/// <summary>
/// 证件类型
/// </summary>
[JsonConverter(typeof(EnumMemberJsonConverter<CertificateType>))]
public enum CertificateType
{
    /// <summary>
    /// 警官证
    /// </summary>
    [EnumMember(Value = "officerID")]
    OfficerID,

    /// <summary>
    /// 身份证
    /// </summary>
    [EnumMember(Value = "ID")]
    ID,

    /// <summary>
    /// 护照
    /// </summary>
    [EnumMember(Value = "passport")]
    Passport,

    /// <summary>
    /// 其他
    /// </summary>
    [EnumMember(Value = "other")]
    Other,
}
