using System;

namespace HikSDKWrapper {
    /// <summary>
    /// 能力支持掩码
    /// </summary>
    [Flags]
    internal enum AbilitySupport1 : uint {
        /// <summary>
        /// 外接喇叭输出开始/停止以及持续时间
        /// </summary>
        SIREN_OUTPUT_TIME = 1,
        /// <summary>
        /// 开启事件触发的报警输出
        /// </summary>
        ENABLE_EVENT_TRIGGERED_ALARM_OUTPUT = 2,
        /// <summary>
        /// 关闭事件触发的报警输出
        /// </summary>
        DISABLE_EVENT_TRIGGERED_ALARM_OUTPUT = 4,
        /// <summary>
        /// 开启/关闭分区
        /// </summary>
        ENABLE_SUB_SYSTEM = 8,
        /// <summary>
        /// 分区根据防区的布撤防
        /// </summary>
        ARMING_OF_REGION = 16,
        /// <summary>
        /// 分区自动撤防
        /// </summary>
        AUTO_DISARMING = 32,
        /// <summary>
        /// 故障关联声音输出
        /// </summary>
        FAULT_LINKED_SOUND_OUTPUT = 64,
        /// <summary>
        /// 故障状态查询
        /// </summary>
        FAULT_STATUS_SEARCH = 128,
        /// <summary>
        /// 键区扩展配置
        /// </summary>
        EXTENSION_CONFIG = 256,
        /// <summary>
        /// 键区操作防区
        /// </summary>
        KEY_REGION_OPERATION = 512,
        /// <summary>
        /// 键区提示配置
        /// </summary>
        CONFIGURATION_OF_KEYBOARD_PROMPT = 1024,
        /// <summary>
        /// 参数配置导入导出
        /// </summary>
        IMPORT_AND_EXPORT_PARAMETER_CONFIG = 2048,
        /// <summary>
        /// LED显示参数配置
        /// </summary>
        LED_DISPLAY_PARAMETER_CONFIG = 4096,
        /// <summary>
        /// 故障关联本地指示灯输出
        /// </summary>
        FAULT_LINKED_LOCAL_LAMP_OUTPUT = 8192,
    }

    /// <summary>
    /// ACS 参数掩码
    /// </summary>
    [Flags]
    internal enum AcsParamsFlags : uint {
        /// <summary>
        /// 门状态周计划
        /// </summary>
        DOOR_STATUS_WEEK_PLAN = 1,
        /// <summary>
        /// 验证周计划
        /// </summary>
        VERIFY_WEEK_PALN = 2,
        /// <summary>
        /// 卡权限周计划
        /// </summary>
        CARD_RIGHT_WEEK_PLAN = 4,
        /// <summary>
        /// 门状态假日计划
        /// </summary>
        DOOR_STATUS_HOLIDAY_PLAN = 8,
        /// <summary>
        /// 验证假日计划
        /// </summary>
        VERIFY_HOLIDAY_PALN = 16,
        /// <summary>
        /// 卡权限假日计划
        /// </summary>
        CARD_RIGHT_HOLIDAY_PLAN = 32,
        /// <summary>
        /// 门状态假日组
        /// </summary>
        DOOR_STATUS_HOLIDAY_GROUP = 64,
        /// <summary>
        /// 验证假日组
        /// </summary>
        VERIFY_HOLIDAY_GROUP = 128,
        /// <summary>
        /// 卡权限假日组
        /// </summary>
        CARD_RIGHT_HOLIDAY_GROUP = 256,
        /// <summary>
        /// 门状态计划模板
        /// </summary>
        DOOR_STATUS_PLAN_TEMPLATE = 512,
        /// <summary>
        /// 验证计划模板
        /// </summary>
        VERIFY_PALN_TEMPLATE = 1024,
        /// <summary>
        /// 卡权限计划模板
        /// </summary>
        CARD_RIGHT_PALN_TEMPLATE = 2048,
        /// <summary>
        /// 卡
        /// </summary>
        CARD = 4096,
        /// <summary>
        /// 群组
        /// </summary>
        GROUP = 8192,
        /// <summary>
        /// 反潜配置
        /// </summary>
        ANTI_SNEAK_CFG = 16384,
        /// <summary>
        /// 事件关联
        /// </summary>
        EVENT_CARD_LINKAGE = 32768,
        /// <summary>
        /// 卡密码
        /// </summary>
        CARD_PASSWD_CFG = 65536,
        /// <summary>
        /// 人员统计配置
        /// </summary>
        PERSON_STATISTICS_CFG = 131072,
        /// <summary>
        /// 黑名单图片
        /// </summary>
        BLACK_LIST_PICTURE = 262144,
        /// <summary>
        /// 身份证黑名单
        /// </summary>
        ID_BLACK_LIST = 524288,
        /// <summary>
        /// 考试任务信息
        /// </summary>
        EXAM_INFO = 1048576,
        /// <summary>
        /// 考生信息
        /// </summary>
        EXAMINEE_INFO = 2097152
    }

    /// <summary>
    /// 激活状态
    /// </summary>
    internal enum ActivationStatus : byte {
        /// <summary>
        /// 无效值
        /// </summary>
        INVALID = 0,
        /// <summary>
        /// 已激活
        /// </summary>
        ACTIVATED = 0x01,
        /// <summary>
        /// 未激活
        /// </summary>
        NOT_ACTIVATED = 0x02,
    }

    /// <summary>
    /// 报警输入灵敏度
    /// </summary>
    internal enum AlarmInSensivity : byte {
        /// <summary>
        /// 灵敏度是10ms
        /// </summary>
        SENS_10 = 0,
        /// <summary>
        /// 灵敏度是250ms
        /// </summary>
        SENS_250 = 1,
        /// <summary>
        /// 灵敏度是500ms
        /// </summary>
        SENS_500 = 2,
        /// <summary>
        /// 灵敏度是750ms
        /// </summary>
        SENS_750 = 3,
    }

    /// <summary>
    /// 门禁报警事件minor
    /// </summary>
    internal enum AlarmMinorEventEnum : uint {
        /// <summary>
        /// 门磁短路
        /// </summary>
        ALARMIN_SHORT_CIRCUIT = 0x400,
        /// <summary>
        /// 门磁断路
        /// </summary>
        ALARMIN_BROKEN_CIRCUIT = 0x401,
        /// <summary>
        /// 门磁异常
        /// </summary>
        ALARMIN_EXCEPTION = 0x402,
        /// <summary>
        /// 门磁恢复
        /// </summary>
        ALARMIN_RESUME = 0x403,
        /// <summary>
        /// 主机防拆报警
        /// </summary>
        HOST_DESMANTLE_ALARM = 0x404,
        /// <summary>
        /// 主机防拆恢复
        /// </summary>
        HOST_DESMANTLE_RESUME = 0x405,
        /// <summary>
        /// 读卡器防拆报警
        /// </summary>
        CARD_READER_DESMANTLE_ALARM = 0x406,
        /// <summary>
        /// 读卡器防拆恢复
        /// </summary>
        CARD_READER_DESMANTLE_RESUME = 0x407,
        /// <summary>
        /// 事件输入报警
        /// </summary>
        CASE_SENSOR_ALARM = 0x408,
        /// <summary>
        /// 事件输入恢复
        /// </summary>
        CASE_SENSOR_RESUME = 0x409,
        /// <summary>
        /// 胁迫报警
        /// </summary>
        STRESS_ALARM = 0x40a,
        /// <summary>
        /// 离线事件满90%报警
        /// </summary>
        OFFLINE_ECENT_NEARLY_FULL = 0x40b,
        /// <summary>
        /// 尝试认证失败次数超限报警
        /// </summary>
        CARD_MAX_AUTHENTICATE_FAIL = 0x40c,
        /// <summary>
        /// SD卡满
        /// </summary>
        SD_CARD_FULL = 0x40d,
        /// <summary>
        /// 联动抓图
        /// </summary>
        LINKAGE_CAPTURE_PIC = 0x40e,
        /// <summary>
        /// 模块外壳报警
        /// </summary>
        SECURITY_MODULE_DESMANTLE_ALARM = 0x40f,
        /// <summary>
        /// 模块外壳恢复
        /// </summary>
        SECURITY_MODULE_DESMANTLE_RESUME = 0x410,
        /// <summary>
        /// 进入工作状态
        /// </summary>
        POS_START_ALARM = 0x411,
        /// <summary>
        /// 离开工作状态
        /// </summary>
        POS_END_ALARM = 0x412,
        /// <summary>
        /// 人脸图片抓拍质量差
        /// </summary>
        FACE_IMAGE_QUALITY_LOW = 0x413,
        /// <summary>
        /// 指纹图片采集质量差
        /// </summary>
        FINGE_RPRINT_QUALITY_LOW = 0x414,
        /// <summary>
        /// 消防通道短路
        /// </summary>
        FIRE_IMPORT_SHORT_CIRCUIT = 0x415,
        /// <summary>
        /// 消防通道断路
        /// </summary>
        FIRE_IMPORT_BROKEN_CIRCUIT = 0x416,
        /// <summary>
        /// 消防通道恢复
        /// </summary>
        FIRE_IMPORT_RESUME = 0x417,
        /// <summary>
        /// 消防按钮触发
        /// </summary>
        FIRE_BUTTON_TRIGGER = 0x418,
        /// <summary>
        /// 消防按钮恢复
        /// </summary>
        FIRE_BUTTON_RESUME = 0x419,
        /// <summary>
        /// 维护按钮触发
        /// </summary>
        MAINTENANCE_BUTTON_TRIGGER = 0x41a,
        /// <summary>
        /// 维护按钮恢复
        /// </summary>
        MAINTENANCE_BUTTON_RESUME = 0x41b,
        /// <summary>
        /// 紧急按钮触发
        /// </summary>
        EMERGENCY_BUTTON_TRIGGER = 0x41c,
        /// <summary>
        /// 紧急按钮恢复
        /// </summary>
        EMERGENCY_BUTTON_RESUME = 0x41d,
        /// <summary>
        /// 交换机故障触发
        /// </summary>
        DISTRACT_CONTROLLER_ALARM = 0x41e,
        /// <summary>
        /// 交换机故障恢复
        /// </summary>
        DISTRACT_CONTROLLER_RESUME = 0x41f,
        /// <summary>
        /// 自定义报警类型1
        /// </summary>
        ALARM_CUSTOM1 = 0x900,
        /// <summary>
        /// 自定义报警类型2
        /// </summary>
        ALARM_CUSTOM2 = 0x901,
        /// <summary>
        /// 自定义报警类型3
        /// </summary>
        ALARM_CUSTOM3 = 0x902,
        /// <summary>
        /// 自定义报警类型4
        /// </summary>
        ALARM_CUSTOM4 = 0x903,
        /// <summary>
        /// 自定义报警类型5
        /// </summary>
        ALARM_CUSTOM5 = 0x904,
        /// <summary>
        /// 自定义报警类型6
        /// </summary>
        ALARM_CUSTOM6 = 0x905,
        /// <summary>
        /// 自定义报警类型7
        /// </summary>
        ALARM_CUSTOM7 = 0x906,
        /// <summary>
        /// 自定义报警类型8
        /// </summary>
        ALARM_CUSTOM8 = 0x907,
        /// <summary>
        /// 自定义报警类型9
        /// </summary>
        ALARM_CUSTOM9 = 0x908,
        /// <summary>
        /// 自定义报警类型10
        /// </summary>
        ALARM_CUSTOM10 = 0x909,
        /// <summary>
        /// 自定义报警类型11
        /// </summary>
        ALARM_CUSTOM11 = 0x90a,
        /// <summary>
        /// 自定义报警类型12
        /// </summary>
        ALARM_CUSTOM12 = 0x90b,
        /// <summary>
        /// 自定义报警类型13
        /// </summary>
        ALARM_CUSTOM13 = 0x90c,
        /// <summary>
        /// 自定义报警类型14
        /// </summary>
        ALARM_CUSTOM14 = 0x90d,
        /// <summary>
        /// 自定义报警类型15
        /// </summary>
        ALARM_CUSTOM15 = 0x90e,
        /// <summary>
        /// 自定义报警类型16
        /// </summary>
        ALARM_CUSTOM16 = 0x90f,
        /// <summary>
        /// 自定义报警类型17
        /// </summary>
        ALARM_CUSTOM17 = 0x910,
        /// <summary>
        /// 自定义报警类型18
        /// </summary>
        ALARM_CUSTOM18 = 0x911,
        /// <summary>
        /// 自定义报警类型19
        /// </summary>
        ALARM_CUSTOM19 = 0x912,
        /// <summary>
        /// 自定义报警类型20
        /// </summary>
        ALARM_CUSTOM20 = 0x913,
        /// <summary>
        /// 自定义报警类型21
        /// </summary>
        ALARM_CUSTOM21 = 0x914,
        /// <summary>
        /// 自定义报警类型22
        /// </summary>
        ALARM_CUSTOM22 = 0x915,
        /// <summary>
        /// 自定义报警类型23
        /// </summary>
        ALARM_CUSTOM23 = 0x916,
        /// <summary>
        /// 自定义报警类型24
        /// </summary>
        ALARM_CUSTOM24 = 0x917,
        /// <summary>
        /// 自定义报警类型25
        /// </summary>
        ALARM_CUSTOM25 = 0x918,
        /// <summary>
        /// 自定义报警类型26
        /// </summary>
        ALARM_CUSTOM26 = 0x919,
        /// <summary>
        /// 自定义报警类型27
        /// </summary>
        ALARM_CUSTOM27 = 0x91a,
        /// <summary>
        /// 自定义报警类型28
        /// </summary>
        ALARM_CUSTOM28 = 0x91b,
        /// <summary>
        /// 自定义报警类型29
        /// </summary>
        ALARM_CUSTOM29 = 0x91c,
        /// <summary>
        /// 自定义报警类型30
        /// </summary>
        ALARM_CUSTOM30 = 0x91d,
        /// <summary>
        /// 自定义报警类型31
        /// </summary>
        ALARM_CUSTOM31 = 0x91e,
        /// <summary>
        /// 自定义报警类型32
        /// </summary>
        ALARM_CUSTOM32 = 0x91f,
        /// <summary>
        /// 自定义报警类型33
        /// </summary>
        ALARM_CUSTOM33 = 0x920,
        /// <summary>
        /// 自定义报警类型34
        /// </summary>
        ALARM_CUSTOM34 = 0x921,
        /// <summary>
        /// 自定义报警类型35
        /// </summary>
        ALARM_CUSTOM35 = 0x922,
        /// <summary>
        /// 自定义报警类型36
        /// </summary>
        ALARM_CUSTOM36 = 0x923,
        /// <summary>
        /// 自定义报警类型37
        /// </summary>
        ALARM_CUSTOM37 = 0x924,
        /// <summary>
        /// 自定义报警类型38
        /// </summary>
        ALARM_CUSTOM38 = 0x925,
        /// <summary>
        /// 自定义报警类型39
        /// </summary>
        ALARM_CUSTOM39 = 0x926,
        /// <summary>
        /// 自定义报警类型40
        /// </summary>
        ALARM_CUSTOM40 = 0x927,
        /// <summary>
        /// 自定义报警类型41
        /// </summary>
        ALARM_CUSTOM41 = 0x928,
        /// <summary>
        /// 自定义报警类型42
        /// </summary>
        ALARM_CUSTOM42 = 0x929,
        /// <summary>
        /// 自定义报警类型43
        /// </summary>
        ALARM_CUSTOM43 = 0x92a,
        /// <summary>
        /// 自定义报警类型44
        /// </summary>
        ALARM_CUSTOM44 = 0x92b,
        /// <summary>
        /// 自定义报警类型45
        /// </summary>
        ALARM_CUSTOM45 = 0x92c,
        /// <summary>
        /// 自定义报警类型46
        /// </summary>
        ALARM_CUSTOM46 = 0x92d,
        /// <summary>
        /// 自定义报警类型47
        /// </summary>
        ALARM_CUSTOM47 = 0x92e,
        /// <summary>
        /// 自定义报警类型48
        /// </summary>
        ALARM_CUSTOM48 = 0x92f,
        /// <summary>
        /// 自定义报警类型49
        /// </summary>
        ALARM_CUSTOM49 = 0x930,
        /// <summary>
        /// 自定义报警类型50
        /// </summary>
        ALARM_CUSTOM50 = 0x931,
        /// <summary>
        /// 自定义报警类型51
        /// </summary>
        ALARM_CUSTOM51 = 0x932,
        /// <summary>
        /// 自定义报警类型52
        /// </summary>
        ALARM_CUSTOM52 = 0x933,
        /// <summary>
        /// 自定义报警类型53
        /// </summary>
        ALARM_CUSTOM53 = 0x934,
        /// <summary>
        /// 自定义报警类型54
        /// </summary>
        ALARM_CUSTOM54 = 0x935,
        /// <summary>
        /// 自定义报警类型55
        /// </summary>
        ALARM_CUSTOM55 = 0x936,
        /// <summary>
        /// 自定义报警类型56
        /// </summary>
        ALARM_CUSTOM56 = 0x937,
        /// <summary>
        /// 自定义报警类型57
        /// </summary>
        ALARM_CUSTOM57 = 0x938,
        /// <summary>
        /// 自定义报警类型58
        /// </summary>
        ALARM_CUSTOM58 = 0x939,
        /// <summary>
        /// 自定义报警类型59
        /// </summary>
        ALARM_CUSTOM59 = 0x93a,
        /// <summary>
        /// 自定义报警类型60
        /// </summary>
        ALARM_CUSTOM60 = 0x93b,
        /// <summary>
        /// 自定义报警类型61
        /// </summary>
        ALARM_CUSTOM61 = 0x93c,
        /// <summary>
        /// 自定义报警类型62
        /// </summary>
        ALARM_CUSTOM62 = 0x93d,
        /// <summary>
        /// 自定义报警类型63
        /// </summary>
        ALARM_CUSTOM63 = 0x93e,
        /// <summary>
        /// 自定义报警类型64
        /// </summary>
        ALARM_CUSTOM64 = 0x93f,
    }

    /// <summary>
    /// 报警输出模式
    /// </summary>
    internal enum AlarmOutMode : byte {
        /// <summary>
        /// 非脉冲
        /// </summary>
        NON_PULSE = 0,
        /// <summary>
        /// 脉冲
        /// </summary>
        PULSE = 1,
    }

    /// <summary>
    /// 报警上传图片时支持的模式
    /// </summary>
    [Flags]
    internal enum AlarmSupportSupport : byte {
        /// <summary>
        /// 不支持实时上传图片
        /// </summary>
        DO_NOT_UPLOAD_PICTURES = 1,
        /// <summary>
        /// 支持开启确认机制
        /// </summary>
        OPEN_CONFIRMATION_MECHANISM = 2,
        /// <summary>
        /// 不确定是否支持
        /// </summary>
        UNKNOWN_SUPPORT = 4,
        /// <summary>
        /// 实时上传图片已经打开
        /// </summary>
        REALTIME_UPLOAD_ON = 64,
    }

    /// <summary>
    /// 报警类型
    /// </summary>
    internal enum AlarmType : byte {
        /// <summary>
        /// 无效值
        /// </summary>
        INVALID = 0,
        /// <summary>
        /// 常开
        /// </summary>
        NORMAL_OPEN = 1,
        /// <summary>
        /// 常关
        /// </summary>
        NORMAL_CLOSE = 2,
    }

    /// <summary>
    /// 报警类型标识
    /// </summary>
    internal enum AlarmTypeURL : byte {
        /// <summary>
        /// 二进制传输
        /// </summary>
        BINARY = 0,
        /// <summary>
        /// URL传输
        /// </summary>
        URL = 1,
    }

    /// <summary>
    /// 防区布防优先级
    /// </summary>
    internal enum ArmingPriority : byte {
        /// <summary>
        /// 高
        /// </summary>
        HIGH = 0x00,
        /// <summary>
        /// 中
        /// </summary>
        MEDIUM = 0x01,
        /// <summary>
        /// 低
        /// </summary>
        LOW = 0x02,
    }

    /// <summary>
    /// 考勤状态
    /// </summary>
    internal enum AttendanceStatus : byte {
        /// <summary>
        /// 无效
        /// </summary>
        UNDEFINED = 0,
        /// <summary>
        /// 签到
        /// </summary>
        CHECK_IN = 1,
        /// <summary>
        /// 签退
        /// </summary>
        CHECK_OUT = 2,
        /// <summary>
        /// 外出
        /// </summary>
        BREAK_OUT = 3,
        /// <summary>
        /// 返回
        /// </summary>
        BREAK_IN = 4,
        /// <summary>
        /// 开始加班
        /// </summary>
        OVERTIME_IN = 5,
        /// <summary>
        /// 结束加班
        /// </summary>
        OVERTIME_OUT = 6,
    }

    /// <summary>
    /// 删除模式
    /// </summary>
    internal enum BIODeleteModes : byte {
        /// <summary>
        /// 按卡删除
        /// </summary>
        BY_CARD = 0,
        /// <summary>
        /// 按读卡器删除
        /// </summary>
        BY_READER = 1,
    }

    /// <summary>
    /// 充电状态
    /// </summary>
    internal enum BatteryChargeStatus : byte {
        /// <summary>
        /// 无效
        /// </summary>
        INVALID = 0,
        /// <summary>
        /// 正在充电
        /// </summary>
        CHARGINGG = 0x01,
        /// <summary>
        /// 未充电
        /// </summary>
        UNCHARGED = 0x02,
    }

    /// <summary>
    /// 断网续传开关
    /// </summary>
    [Flags]
    internal enum BrokenNetHTTP : byte {
        /// <summary>
        /// 关闭
        /// </summary>
        NONE = 0,
        /// <summary>
        /// 开启车牌识别断网续传
        /// </summary>
        LPR = 0x01,
        /// <summary>
        /// 开启人数计数断网续传
        /// </summary>
        PDC = 0x02,
        /// <summary>
        /// 开启热度图断网续传
        /// </summary>
        HEATMAP = 0x04,
        /// <summary>
        /// 开启人脸抓拍断网续传
        /// </summary>
        FACE_SNAP = 0x08,
        /// <summary>
        /// 开启人脸比对断网续传
        /// </summary>
        FACE_MATCH = 0x10,
        /// <summary>
        /// IPC 按照 JSON 透传配置上传数据，并且数据采用 Base64 加密传输。设备会缓存最近的数据，设备掉电或者不在线的时候，缓存的数据会丢失
        /// </summary>
        JSON_IPC_CONT = 0x20,
        /// <summary>
        /// IPC 持续检测热度图断网续传
        /// </summary>
        HEAT_MAP_IPC_DUR_CONT = 0x40,
        /// <summary>
        /// PDC 持续检测热度图断网续传
        /// </summary>
        HEAT_MAP_PDC_CONT = 0x80,
    }

    /// <summary>
    /// 字节值到报警枚举的转换
    /// </summary>
    internal enum ByteToAlarmEnum : byte {
        /// <summary>
        /// 无报警
        /// </summary>
        NO_ALARM = 0,
        /// <summary>
        /// 有报警
        /// </summary>
        ALARM = 1,
    }

    /// <summary>
    /// 字节到布防枚举的转换
    /// </summary>
    internal enum ByteToArmDisarm : byte {
        /// <summary>
        /// 已撤防
        /// </summary>
        DISARMED = 0,
        /// <summary>
        /// 已布防
        /// </summary>
        ARMED = 1,
    }

    /// <summary>
    /// 字节值到布尔枚举的转换
    /// </summary>
    internal enum ByteToBoolEnum : byte {
        /// <summary>
        /// 否
        /// </summary>
        NO = 0,
        /// <summary>
        /// 是
        /// </summary>
        YES = 1,
    }

    /// <summary>
    /// 字节值到反转枚举值的转换
    /// </summary>
    internal enum ByteToBoolInvertedEnum : byte {
        /// <summary>
        /// 是
        /// </summary>
        YES = 0,
        /// <summary>
        /// 否
        /// </summary>
        NO = 1,
    }

    /// <summary>
    /// 字节值到在线状态的转换
    /// </summary>
    internal enum ByteToOnlineEnum : byte {
        /// <summary>
        /// 离线
        /// </summary>
        OFFLINE = 0,
        /// <summary>
        /// 在线
        /// </summary>
        ONLINE = 1,
    }

    /// <summary>
    /// 字节到开关枚举的转换
    /// </summary>
    internal enum ByteToOpenCloseEnum : byte {
        /// <summary>
        /// 关闭
        /// </summary>
        CLOSE = 0,
        /// <summary>
        /// 开启
        /// </summary>
        OPEN = 1,
    }

    /// <summary>
    /// 字节到有效枚举的转换
    /// </summary>
    internal enum ByteToValidEnum : byte {
        /// <summary>
        /// 无效
        /// </summary>
        Invalid = 0,
        /// <summary>
        /// 有效
        /// </summary>
        Valid = 1,
    }

    /// <summary>
    /// 回调状态
    /// </summary>
    internal enum CallbackStatus : UInt32 {
        /// <summary>
        /// 成功
        /// </summary>
        SUCCESS = 1000,
        /// <summary>
        /// 等待
        /// </summary>
        PROCESSING = 1001,
        /// <summary>
        /// 失败
        /// </summary>
        FAILED = 1002,
        /// <summary>
        /// 例外
        /// </summary>
        EXCEPTION = 1003,
        /// <summary>
        /// 语言不匹配
        /// </summary>
        LANGUAGE_MISMATCH = 1004,
        /// <summary>
        /// 当前应用软件与设备类型不匹配
        /// </summary>
        DEV_TYPE_MISMATCH = 1005,
        /// <summary>
        /// 等待接收任意状态下返回的数据：上传的登陆状态信息或APDU完成信息（ 初始化时，主机下发了密钥信息，由于没有读卡器信息可能会收不到APDU回调；所以反馈这个信息，提示退出接收阻塞状态 ）
        /// </summary>
        SEND_WAIT = 1006,
    }

    /// <summary>
    /// 卡模型类型
    /// </summary>
    internal enum CardModelTypesEnum : byte {
        /// <summary>
        /// 空
        /// </summary>
        EMPTY = 0,
        /// <summary>
        /// MIFARE卡 S50
        /// </summary>
        MIFARE_S50 = 0x01,
        /// <summary>
        /// MIFARE卡 S70
        /// </summary>
        MIFARE_S70 = 0x02,
        /// <summary>
        /// FM1208 CPU Card
        /// </summary>
        FM1208_CPU_CARD = 0x03,
        /// <summary>
        /// FM1216 CPU Card
        /// </summary>
        FM1216_CPU_CARD = 0x04,
        /// <summary>
        /// 身份证
        /// </summary>
        ID_CARD = 0x06,
        /// <summary>
        /// NFC标签
        /// </summary>
        NFC = 0x07,
    }

    /// <summary>
    /// 卡参数标志
    /// </summary>
    [Flags]
    internal enum CardParamEnum : uint {
        /// <summary>
        /// 卡号参数是否有效
        /// </summary>
        PARAM_CARD_VALID = 0x00000001,
        /// <summary>
        /// 卡的有效期
        /// </summary>
        PARAM_VALID = 0x00000002,
        /// <summary>
        /// 卡类型
        /// </summary>
        PARAM_CARD_TYPE = 0x00000004,
        /// <summary>
        /// 门权限
        /// </summary>
        PARAM_DOOR_RIGHT = 0x00000008,
        /// <summary>
        /// 首卡属性
        /// </summary>
        PARAM_LEADER_CARD = 0x00000010,
        /// <summary>
        /// 刷卡次数参数是否有效
        /// </summary>
        PARAM_SWIPE_NUM = 0x00000020,
        /// <summary>
        /// 群组参数是否有效
        /// </summary>
        PARAM_GROUP = 0x00000040,
        /// <summary>
        /// 开门密码参数是否有效
        /// </summary>
        PARAM_PASSWORD = 0x00000080,
        /// <summary>
        /// 卡权限计划参数是否有效
        /// </summary>
        PARAM_RIGHT_PLAN = 0x00000100,
        /// <summary>
        /// 已刷卡次数
        /// </summary>
        PARAM_SWIPED_NUM = 0x00000200,
        /// <summary>
        /// 工号属性参数是否有效
        /// </summary>
        PARAM_EMPLOYEE_NO = 0x00000400,
        /// <summary>
        /// 姓名参数是否有效
        /// </summary>
        PARAM_NAME = 0x00000800,
        /// <summary>
        /// 部门编号属性参数是否有效
        /// </summary>
        PARAM_DEPARTMENT_NO = 0x00001000,
        /// <summary>
        /// 考勤排版号属性参数是否有效
        /// </summary>
        SCHEDULE_PLAN_NO = 0x00002000,
        /// <summary>
        /// 排版类型属性参数是否有效
        /// </summary>
        SCHEDULE_PLAN_TYPE = 0x00004000,
        /// <summary>
        /// 房间号属性参数是否有效
        /// </summary>
        ROOM_NUMBER = 0x00008000,
        /// <summary>
        /// SIM号属性参数是否有效
        /// </summary>
        SIM_NO = 0x00010000,
        /// <summary>
        /// 层号属性参数是否有效
        /// </summary>
        FLOOR_NUMBER = 0x00020000,
    }

    /// <summary>
    /// 读卡器通道
    /// </summary>
    internal enum CardReaderChannel : ushort {
        /// <summary>
        /// 韦根口/离线设备
        /// </summary>
        WIEGAND_OR_OFFLINE = 0,
        /// <summary>
        /// 485A
        /// </summary>
        RS485A = 1,
        /// <summary>
        /// 485B
        /// </summary>
        RS485B = 2,
    }

    /// <summary>
    /// 读卡器功能
    /// </summary>
    [Flags]
    internal enum CardReaderFunction : ushort {
        /// <summary>
        /// 指纹识别
        /// </summary>
        FINGERPRINT = 0x0001,
        /// <summary>
        /// 人脸识别
        /// </summary>
        FACE = 0x0002,
        /// <summary>
        /// 指静脉识别
        /// </summary>
        FINGER_VEIN = 0x0004,
    }

    /// <summary>
    /// 读卡器发送状态枚举
    /// </summary>
    internal enum CardReaderRecvStatusEnum : byte {
        /// <summary>
        /// 发送失败
        /// </summary>
        FAILED = 0,
        /// <summary>
        /// 发送成功
        /// </summary>
        SUCCEEDED = 1,
        /// <summary>
        /// 离线
        /// </summary>
        OFFLINE = 0x2,
        /// <summary>
        /// 指纹质量差
        /// </summary>
        POOR_QUALITY = 0x3,
        /// <summary>
        /// 存储器已满
        /// </summary>
        MEMORY_FULL = 0x4,
        /// <summary>
        /// 指纹已存在
        /// </summary>
        FP_ALREADY_EXISTS = 0x5,
        /// <summary>
        /// 指纹ID已存在
        /// </summary>
        ID_ALREADY_EXISTS = 0x6,
        /// <summary>
        /// 指纹编号无效
        /// </summary>
        INVALID_FP_ID = 0x7,
        /// <summary>
        /// 不需要配置
        /// </summary>
        NO_NEED_TO_CONFIGURE = 0x8,
        /// <summary>
        /// 不支持该指纹类型配置
        /// </summary>
        FP_TYPE_NOT_SUPPORTED = 0x9,
    }

    /// <summary>
    /// 读卡器类型
    /// </summary>
    internal enum CardReaderType : byte {
        /// <summary>
        /// 关闭读卡器
        /// </summary>
        DISABLE = 0,
        /// <summary>
        /// K110XM_MK_C_CK
        /// </summary>
        K110XM_MK_C_CK = 1,
        /// <summary>
        /// K192AM_AMP
        /// </summary>
        K192AM_AMP = 2,
        /// <summary>
        /// K192BM_BMP
        /// </summary>
        K192BM_BMP = 3,
        /// <summary>
        /// K182AM_AMP
        /// </summary>
        K182AM_AMP = 4,
        /// <summary>
        /// K182BM_BMP
        /// </summary>
        K182BM_BMP = 5,
        /// <summary>
        /// K182AMF_ACF
        /// </summary>
        K182AMF_ACF = 6,
        /// <summary>
        /// 韦根口/离线设备
        /// </summary>
        WIEGAND_OR_485_OFFLINE = 7,
        /// <summary>
        /// K1101M_MK
        /// </summary>
        K1101M_MK = 8,
        /// <summary>
        /// K1101C_CK
        /// </summary>
        K1101C_CK = 9,
        /// <summary>
        /// K1102M_MK_M_A
        /// </summary>
        K1102M_MK_M_A = 10,
        /// <summary>
        /// K1102C_CK
        /// </summary>
        K1102C_CK = 11,
        /// <summary>
        /// K1103M_MK
        /// </summary>
        K1103M_MK = 12,
        /// <summary>
        /// K1103C_CK
        /// </summary>
        K1103C_CK = 13,
        /// <summary>
        /// K1104M_MK
        /// </summary>
        K1104M_MK = 14,
        /// <summary>
        /// K1104C_CK
        /// </summary>
        K1104C_CK = 15,
        /// <summary>
        /// K1102S_SK_S_A
        /// </summary>
        K1102S_SK_S_A = 16,
        /// <summary>
        /// K1102G_GK
        /// </summary>
        K1102G_GK = 17,
        /// <summary>
        /// K1100S_B
        /// </summary>
        K1100S_B = 18,
        /// <summary>
        /// K1102EM_EMK
        /// </summary>
        K1102EM_EMK = 19,
        /// <summary>
        /// K1102E_EK
        /// </summary>
        K1102E_EK = 20,
        /// <summary>
        /// K1200EF
        /// </summary>
        K1200EF = 21,
        /// <summary>
        /// K1200MF
        /// </summary>
        K1200MF = 22,
        /// <summary>
        /// K1200CF
        /// </summary>
        K1200CF = 23,
        /// <summary>
        /// K1300EF
        /// </summary>
        K1300EF = 24,
        /// <summary>
        /// K1300MF
        /// </summary>
        K1300MF = 25,
        /// <summary>
        /// K1300CF
        /// </summary>
        K1300CF = 26,
        /// <summary>
        /// K1105E
        /// </summary>
        K1105E = 27,
        /// <summary>
        /// K1105M
        /// </summary>
        K1105M = 28,
        /// <summary>
        /// K1105C
        /// </summary>
        K1105C = 29,
        /// <summary>
        /// K182AMF
        /// </summary>
        K182AMF = 30,
        /// <summary>
        /// K196AMF
        /// </summary>
        K196AMF = 31,
        /// <summary>
        /// K194AMP
        /// </summary>
        K194AMP = 32,
        /// <summary>
        /// K1T200EF_EF_C_MF_MF_C_CF_CF_C
        /// </summary>
        K1T200EF_EF_C_MF_MF_C_CF_CF_C = 33,
        /// <summary>
        /// K1T300EF_EF_C_MF_MF_C_CF_CF_C
        /// </summary>
        K1T300EF_EF_C_MF_MF_C_CF_CF_C = 34,
        /// <summary>
        /// K1T105E_EC_M_MC_C_CC
        /// </summary>
        K1T105E_EC_M_MC_C_CC = 35,
        /// <summary>
        /// K1T803F_FM_FS_FE
        /// </summary>
        K1T803F_FM_FS_FE = 36,
        /// <summary>
        /// K1A801F_FM_FS_FE
        /// </summary>
        K1A801F_FM_FS_FE = 37,
        /// <summary>
        /// K1107M_MK
        /// </summary>
        K1107M_MK = 38,
        /// <summary>
        /// K1107E_EK
        /// </summary>
        K1107E_EK = 39,
        /// <summary>
        /// K1107S_SK
        /// </summary>
        K1107S_SK = 40,
        /// <summary>
        /// K1108M_MK
        /// </summary>
        K1108M_MK = 41,
        /// <summary>
        /// K1108E_EK
        /// </summary>
        K1108E_EK = 42,
        /// <summary>
        /// K1108S_SK
        /// </summary>
        K1108S_SK = 43,
        /// <summary>
        /// K1200F_
        /// </summary>
        K1200F = 44,
        /// <summary>
        /// K1S110I
        /// </summary>
        K1S110I = 45,
        /// <summary>
        /// K1T200MP G_PGC
        /// </summary>
        K1T200MPG_PGC = 46,
        /// <summary>
        /// K1T200MP Z_PZC
        /// </summary>
        K1T200MPZ_PZC = 47,
        /// <summary>
        /// K1109H_
        /// </summary>
        K1109H = 48,
    }

    /// <summary>
    /// 读卡器类型
    /// </summary>
    internal enum CardReaderTypesEnum : byte {
        /// <summary>
        /// 无效
        /// </summary>
        INVALID = 0,
        /// <summary>
        /// IC卡读卡头
        /// </summary>
        IC_CARD_READER = 0x01,
        /// <summary>
        /// 身份证刷卡头
        /// </summary>
        ID_CARD_CARD_READER = 0x02,
        /// <summary>
        /// 二维码刷读卡头
        /// </summary>
        QR_CODE_CARD_READER = 0x03,
        /// <summary>
        /// 指纹仪
        /// </summary>
        FINGERPRINT_RECORDER = 0x04,
    }

    /// <summary>
    /// 读卡器类型 -> 刷卡类型
    /// </summary>
    internal enum CardSwipeTypesEnum : byte {
        /// <summary>
        /// 无
        /// </summary>
        INVALID = 0,
        /// <summary>
        /// 二维码
        /// </summary>
        QR_CODE = 1,
    }

    /// <summary>
    /// 卡类型枚举
    /// </summary>
    internal enum CardTypesEnum : byte {
        /// <summary>
        /// 无效
        /// </summary>
        INVALID = 0,
        /// <summary>
        /// 普通卡
        /// </summary>
        ORDINARY_CARD = 1,
        /// <summary>
        /// 残障人士卡
        /// </summary>
        DISABLE_CARD = 2,
        /// <summary>
        /// 黑名单卡
        /// </summary>
        BLACK_LIST_CARD = 3,
        /// <summary>
        /// 巡更卡
        /// </summary>
        PATROL_CARD = 4,
        /// <summary>
        /// 胁迫卡
        /// </summary>
        STRESS_CARD = 5,
        /// <summary>
        /// 超级卡
        /// </summary>
        SUPER_CARD = 6,
        /// <summary>
        /// 来宾卡
        /// </summary>
        CLIENT_CARD = 7,
        /// <summary>
        /// 解除卡
        /// </summary>
        REMOVE_CARD = 8,
        /// <summary>
        /// 员工卡
        /// </summary>
        EMPLOYEE_CARD = 9,
        /// <summary>
        /// 紧急卡
        /// </summary>
        EMERGENCY_CARD = 10,
        /// <summary>
        /// 应急管理
        /// </summary>
        EMERGENCY_MANAGEMENT_CARD = 11,
    }

    /// <summary>
    /// 防区输入模式
    /// </summary>
    internal enum CommonInputMode : byte {
        /// <summary>
        /// 常闭
        /// </summary>
        NORMAL_CLOSED = 0,
        /// <summary>
        /// 常开
        /// </summary>
        NORMAL_OPEN = 1,
    }

    /// <summary>
    /// 内容数据类型
    /// </summary>
    internal enum ContentDataType : byte {
        /// <summary>
        /// 无效value
        /// </summary>
        INVALID = 0,
        /// <summary>
        /// XML格式
        /// </summary>
        XML = 1,
        /// <summary>
        /// JSON格式
        /// </summary>
        JSON = 2,
    }

    /// <summary>
    /// 门禁点控制类型
    /// </summary>
    internal enum ControlDoorTypes : byte {
        /// <summary>
        /// 监视
        /// </summary>
        MONITORING = 0x01,
        /// <summary>
        /// 通话
        /// </summary>
        CALLING = 0x02,
    }

    /// <summary>
    /// 自定义控制副驾驶（用于FR_1SE）
    /// </summary>
    internal enum CustomCtrlCopilot : byte {
        /// <summary>
        /// 上传
        /// </summary>
        UPLOAD = 0,
        /// <summary>
        /// 本地
        /// </summary>
        NOT_UPLOAD = 1,
    }

    /// <summary>
    /// 部署类型
    /// </summary>
    internal enum DeployType : byte {
        /// <summary>
        /// 客户端部署
        /// </summary>
        CLIENT_DEPLOY = 0,
        /// <summary>
        /// 实时部署
        /// </summary>
        REAL_TIME_DEPLOY = 1,
    }

    /// <summary>
    /// 探测器类型
    /// </summary>
    internal enum DetectorType : ushort {
        /// <summary>
        /// 紧急开关(默认)
        /// </summary>
        EMERGENCY_SWITCH = 0,
        /// <summary>
        /// 门磁
        /// </summary>
        DOOR_MAGNETIC = 1,
        /// <summary>
        /// 烟感
        /// </summary>
        SMOKE = 2,
        /// <summary>
        /// 主动红外
        /// </summary>
        ACTIVE_INFRARED = 3,
        /// <summary>
        /// 被动红外
        /// </summary>
        PASSIVE_INFRARED = 4,
        /// <summary>
        /// 玻璃破碎
        /// </summary>
        GLASS_BREAK = 5,
        /// <summary>
        /// 震动
        /// </summary>
        VIBRATION = 6,
        /// <summary>
        /// 双鉴
        /// </summary>
        DUAL_TECH_PIR = 7,
        /// <summary>
        /// 三鉴
        /// </summary>
        TRIPLE_TECH_PIR = 8,
        /// <summary>
        /// 湿度
        /// </summary>
        HUMIDITY = 9,
        /// <summary>
        /// 温度
        /// </summary>
        TEMPERATURE = 10,
        /// <summary>
        /// 可燃气体
        /// </summary>
        COMBUSTIBLE_GAS = 11,
        /// <summary>
        /// 脉冲开关
        /// </summary>
        DYNAMIC_SWITCH = 12,
        /// <summary>
        /// 控制开关
        /// </summary>
        CONTROL_SWITCH = 13,
        /// <summary>
        /// 其他
        /// </summary>
        OTHER_DETECTOR = 0xffff,
    }

    /// <summary>
    /// 设备回调模式枚举
    /// </summary>
    internal enum DeviceCallbackModesEnum : byte {
        /// <summary>
        /// 所有设备回调完毕
        /// </summary>
        FINISHED_ALL = 0,
        /// <summary>
        /// 部分设备回调完毕
        /// </summary>
        FINISHED_PARTIALY = 1,
    }
}
