/*
 * Gives names to the 32-bit unsigned minor codes of access-control events, so a raw code can be
 * cast to a readable member and a member can be cast back to its number. Values 1 to 105 run
 * without gaps, and later codes up to 181 sit in sparse groups. After them, 64 custom codes fill
 * 1280 to 1343, and ten lock open-door codes run from 1536 to 1545. No member has the value 0, so
 * default(EventMinorEventEnum), or any unlisted code, is a valid instance of the type that matches
 * no name.
 */
namespace HikSDKWrapper;

// 这个枚举改编自头文件 DataType.h 中的 Event_EventMinor
internal enum EventMinorEventEnum : uint
{
    /// <summary>
    /// Casting any uint to this type succeeds whether the value is listed or not. Enum.IsDefined
    /// tells the two cases apart, and ToString on an unlisted value returns its digits, such as
    /// "106". A switch over these members therefore needs a default branch.
    /// </summary>
    LEGAL_CARD_PASS                     = 1,   // 合法卡通过
    CARD_AND_PSW_PASS                   = 2,   // 刷卡+密码通过
    CARD_AND_PSW_FAIL                   = 3,   // 刷卡+密码失败
    CARD_AND_PSW_TIMEOUT                = 4,   // 刷卡+密码超时
    CARD_AND_PSW_OVER_TIME              = 5,   // 刷卡+密码错误超次
    CARD_NO_RIGHT                       = 6,   // 刷卡，卡无权限
    CARD_INVALID_PERIOD                 = 7,   // 卡不在有效时段内
    CARD_OUT_OF_DATE                    = 8,   // 卡号过期
    INVALID_CARD                        = 9,   // 无此卡号
    ANTI_SNEAK_FAIL                     = 10,  // 反潜回验证失败
    INTERLOCK_DOOR_NOT_CLOSE            = 11,  // 互锁门未关闭
    NOT_BELONG_MULTI_GROUP              = 12,  // 卡不属于多重卡组
    INVALID_MULTI_VERIFY_PERIOD         = 13,  // 多重卡时，卡不在有效时段内
    MULTI_VERIFY_SUPER_RIGHT_FAIL       = 14,  // 多重卡授权超级密码失败
    MULTI_VERIFY_REMOTE_RIGHT_FAIL      = 15,  // 多重卡授权远程验证失败
    MULTI_VERIFY_SUCCESS                = 16,  // 多重卡操作成功
    /// <summary>
    /// Begin and end states sit on adjacent codes with the begin value first: 17 and 18 here, 19
    /// and 20 below, 31 and 32 further down, and 81 and 82 for the first-card authorize state.
    /// </summary>
    LEADER_CARD_OPEN_BEGIN              = 17,  // 进入首卡状态
    LEADER_CARD_OPEN_END                = 18,  // 退出首卡状态
    ALWAYS_OPEN_BEGIN                   = 19,  // 进入常开状态开始
    ALWAYS_OPEN_END                     = 20,  // 常开状态结束
    /// <summary>
    /// Several hardware state changes are also paired on consecutive codes: lock open 21 then close
    /// 22, button press 23 then release 24, and alarm output on 29 then off 30.
    /// </summary>
    LOCK_OPEN                           = 21,  // 开锁
    LOCK_CLOSE                          = 22,  // 关锁
    DOOR_BUTTON_PRESS                   = 23,  // 按开门按钮
    DOOR_BUTTON_RELEASE                 = 24,  // 开门按钮弹起
    DOOR_OPEN_NORMAL                    = 25,  // 门正常打开(门磁限次)
    DOOR_CLOSE_NORMAL                   = 26,  // 门正常关闭(门磁限次 )
    DOOR_OPEN_ABNORMAL                  = 27,  // 门异常打开(门磁限次 )
    DOOR_OPEN_TIMEOUT                   = 28,  // 门打开超时(门磁限次 )
    ALARMOUT_ON                         = 29,  // 报警输出打开
    ALARMOUT_OFF                        = 30,  // 报警输出关闭
    ALWAYS_CLOSE_BEGIN                  = 31,  // 进入常关状态开始
    ALWAYS_CLOSE_END                    = 32,  // 进入常关状态结束
    MULTI_VERIFY_NEED_REMOTE_OPEN       = 33,  // 多重卡认证完成
    MULTI_VERIFY_SUPERPASSWD_VERIFY_SUCCESS = 34, // 多重卡重复认证成功
    MULTI_VERIFY_REPEAT_VERIFY          = 35,  // 多重卡重复认证失败
    MULTI_VERIFY_TIMEOUT                = 36,  // 多重卡认证超时
    DOORBELL_RINGING                    = 37,  // 门铃响
    FINGERPRINT_COMPARE_PASS            = 38,  // 指纹比对通过
    /// <summary>
    /// Code 39 here is also NET_BROKEN in ExceptionMinorEventEnum. The number alone does not say
    /// which set it belongs to, so the caller must know which enum a raw minor code is meant for
    /// before casting it.
    /// </summary>
    FINGERPRINT_COMPARE_FAIL            = 39,  // 指纹比对失败
    /// <summary>
    /// From 40 on, most combined-verification codes come in runs of three that share a name stem,
    /// in the order pass, fail, timeout. For one stem the timeout code is the pass code plus 2, as
    /// with 40, 41 and 42.
    /// </summary>
    CARD_FINGERPRINT_VERIFY_PASS        = 40,  // 刷卡+指纹认证通过
    CARD_FINGERPRINT_VERIFY_FAIL        = 41,  // 刷卡+指纹认证失败
    CARD_FINGERPRINT_VERIFY_TIMEOUT     = 42,  // 刷卡+指纹认证超时
    CARD_FINGERPRINT_PASSWD_VERIFY_PASS = 43,  // 刷卡+指纹+密码认证通过
    CARD_FINGERPRINT_PASSWD_VERIFY_FAIL = 44,  // 刷卡+指纹+密码认证失败
    CARD_FINGERPRINT_PASSWD_VERIFY_TIMEOUT = 45, // 刷卡+指纹+密码认证超时
    FINGERPRINT_PASSWD_VERIFY_PASS      = 46,  // 指纹+密码认证通过
    FINGERPRINT_PASSWD_VERIFY_FAIL      = 47,  // 指纹+密码认证失败
    FINGERPRINT_PASSWD_VERIFY_TIMEOUT   = 48,  // 指纹+密码认证超时
    FINGERPRINT_INEXISTENCE             = 49,  // 指纹不存在
    CARD_PLATFORM_VERIFY                = 50,  // 平台认证
    CALL_CENTER                         = 51,  // 呼叫中心满
    /// <summary>
    /// The two remote-linkage codes pair an always-open command at 52 with a return to normal at
    /// 53.
    /// </summary>
    FIRE_RELAY_TURN_ON_DOOR_ALWAYS_OPEN = 52,  // 接收远程联动消息，门_状态-常开
    FIRE_RELAY_RECOVER_DOOR_RECOVER_NORMAL = 53, // 接收远程联动消息，门_状态-恢复正常。
    FACE_AND_FP_VERIFY_PASS             = 54,  // 刷脸+指纹认证通过
    FACE_AND_FP_VERIFY_FAIL             = 55,  // 刷脸+指纹认证失败
    FACE_AND_FP_VERIFY_TIMEOUT          = 56,  // 刷脸+指纹认证超时
    FACE_AND_PW_VERIFY_PASS             = 57,  // 刷脸+密码认证通过
    /// <summary>
    /// 58 and 59 here are also RS485_DEVICE_ABNORMAL and RS485_DEVICE_REVERT in
    /// ExceptionMinorEventEnum, another case where the same number names different events in the
    /// two enums.
    /// </summary>
    FACE_AND_PW_VERIFY_FAIL             = 58,  // 刷脸+密码认证失败
    FACE_AND_PW_VERIFY_TIMEOUT          = 59,  // 刷脸+密码认证超时
    FACE_AND_CARD_VERIFY_PASS           = 60,  // 刷脸+卡认证通过
    FACE_AND_CARD_VERIFY_FAIL           = 61,  // 刷脸+卡认证失败
    FACE_AND_CARD_VERIFY_TIMEOUT        = 62,  // 刷脸+卡认证超时
    FACE_AND_PW_AND_FP_VERIFY_PASS      = 63,  // 刷脸+密码+指纹认证通过
    FACE_AND_PW_AND_FP_VERIFY_FAIL      = 64,  // 刷脸+密码+指纹认证失败
    FACE_AND_PW_AND_FP_VERIFY_TIMEOUT   = 65,  // 刷脸+密码+指纹认证超时
    FACE_CARD_AND_FP_VERIFY_PASS        = 66,  // 刷脸+卡+指纹认证通过
    FACE_CARD_AND_FP_VERIFY_FAIL        = 67,  // 刷脸+卡+指纹认证失败
    FACE_CARD_AND_FP_VERIFY_TIMEOUT     = 68,  // 刷脸+卡+指纹认证超时
    EMPLOYEENO_AND_FP_VERIFY_PASS       = 69,  // 工号+指纹认证通过
    EMPLOYEENO_AND_FP_VERIFY_FAIL       = 70,  // 工号+指纹认证失败
    EMPLOYEENO_AND_FP_VERIFY_TIMEOUT    = 71,  // 工号+指纹认证超时
    EMPLOYEENO_AND_FP_AND_PW_VERIFY_PASS = 72, // 工号+指纹+密码认证通过
    EMPLOYEENO_AND_FP_AND_PW_VERIFY_FAIL = 73, // 工号+指纹+密码认证失败
    EMPLOYEENO_AND_FP_AND_PW_VERIFY_TIMEOUT = 74, // 工号+指纹+密码认证超时
    /// <summary>
    /// FACE_VERIFY breaks the three-code pattern: it has pass at 75 and fail at 76 but no timeout.
    /// Adding 2 to its pass code gives 77, which is EMPLOYEENO_AND_FACE_VERIFY_PASS and not a face
    /// timeout.
    /// </summary>
    FACE_VERIFY_PASS                    = 75,  // 人脸认证通过
    FACE_VERIFY_FAIL                    = 76,  // 人脸认证失败
    EMPLOYEENO_AND_FACE_VERIFY_PASS     = 77,  // 工号+人脸认证通过
    EMPLOYEENO_AND_FACE_VERIFY_FAIL     = 78,  // 工号+人脸认证失败
    EMPLOYEENO_AND_FACE_VERIFY_TIMEOUT  = 79,  // 工号+人脸认证超时
    FACE_NO_EXIST                       = 80,  // 人脸图片不存在
    FIRSTCARD_AUTHORIZE_BEGIN           = 81,  // 进入首卡授权状态
    FIRSTCARD_AUTHORIZE_END             = 82,  // 退出首卡授权状态
    /// <summary>
    /// Input alarms for the lock, the door contact and the open button come in threes, in the order
    /// short circuit, broken circuit, exception: 83 to 85, 86 to 88 and 89 to 91.
    /// </summary>
    DOORLOCK_INPUT_SHORT_CIRCUIT        = 83,  // 门锁输入短路报警
    DOORLOCK_INPUT_BROKEN_CIRCUIT       = 84,  // 门锁输入断路报警
    DOORLOCK_INPUT_EXCEPTION            = 85,  // 门锁输入异常报警
    DOORCONTACT_INPUT_SHORT_CIRCUIT     = 86,  // 门磁输入短路报警
    DOORCONTACT_INPUT_BROKEN_CIRCUIT    = 87,  // 门磁输入断路报警
    DOORCONTACT_INPUT_EXCEPTION         = 88,  // 门磁输入异常报警
    OPENBUTTON_INPUT_SHORT_CIRCUIT      = 89,  // 开门按钮输入短路报警
    OPENBUTTON_INPUT_BROKEN_CIRCUIT     = 90,  // 开门按钮输入断路报警
    OPENBUTTON_INPUT_EXCEPTION          = 91,  // 开门按钮输入异常报警
    DOORLOCK_OPEN_EXCEPTION             = 92,  // 门锁开门异常
    DOORLOCK_OPEN_TIMEOUT               = 93,  // 门锁开门超时
    FIRSTCARD_OPEN_WITHOUT_AUTHORIZE    = 94,  // 门锁未授权时进行开门操作
    /// <summary>
    /// Relay codes pair break then close on consecutive values: 95 and 96, 97 and 98, 99 and 100.
    /// </summary>
    CALL_LADDER_RELAY_BREAK             = 95,  // 梯控继电器断开
    CALL_LADDER_RELAY_CLOSE             = 96,  // 梯控继电器吸合
    AUTO_KEY_RELAY_BREAK                = 97,  // 自动按键继电器断开
    AUTO_KEY_RELAY_CLOSE                = 98,  // 自动按键继电器吸合
    KEY_CONTROL_RELAY_BREAK             = 99,  // 按键控制继电器断开
    KEY_CONTROL_RELAY_CLOSE             = 100, // 按键控制继电器吸合
    /// <summary>
    /// Employee number plus password keeps the pass, fail, timeout order at 101, 102 and 103, with
    /// no fourth code.
    /// </summary>
    EMPLOYEENO_AND_PW_PASS              = 101, // 工号+密码认证通过
    EMPLOYEENO_AND_PW_FAIL              = 102, // 工号+密码认证失败
    EMPLOYEENO_AND_PW_TIMEOUT           = 103, // 工号+密码认证超时
    HUMAN_DETECT_FAIL                   = 104, // 人体感应认证失败
    PEOPLE_AND_ID_CARD_COMPARE_PASS     = 105, // 证件和人证比对通过
    /// <summary>
    /// The pass code is 105, but its fail counterpart is 112 rather than 106. Codes 106 to 111 have
    /// no member, so they cast to unnamed values.
    /// </summary>
    PEOPLE_AND_ID_CARD_COMPARE_FAIL     = 112, // 证件和人证比对失败
    CERTIFICATE_BLACK_LIST              = 113, // 证件黑名单
    LEGAL_MESSAGE                       = 114, // 合法短息认证通过
    ILLEGAL_MESSAGE                     = 115, // 非法短息认证失败
    /// <summary>
    /// 116 is skipped between ILLEGAL_MESSAGE at 115 and this member at 117.
    /// </summary>
    DOOR_OPEN_OR_DORMANT_FAIL           = 117, // 开门或按键开门失败
    AUTH_PLAN_DORMANT_FAIL              = 118, // 授权计划模式下休眠验证失败
    CARD_ENCRYPT_VERIFY_FAIL            = 119, // 卡加密认证失败
    SUBMARINEBACK_REPLY_FAIL            = 120, // 子板未及时回复
    /// <summary>
    /// After 119 the list jumps to 130, skipping 120 through 129.
    /// </summary>
    DOOR_OPEN_OR_DORMANT_OPEN_FAIL      = 130, // 门常开或常关状态下验证失败
    HEART_BEAT                          = 131, // 心跳事件
    DOOR_OPEN_OR_DORMANT_LINKAGE_OPEN_FAIL = 132, // 门常开或常关状态下联动开门验证失败
    TRAILING                            = 133, // 尾随（独有事件）
    REVERSE_ACCESS                      = 134, // 逆向闯入（独有事件）
    FORCE_ACCESS                        = 135, // 强行闯入事件
    CLIMBING_OVER_GATE                  = 136, // 翻越开门（独有事件）
    PASSING_TIMEOUT                     = 137, // 通行超时（独有事件）
    INTRUSION_ALARM                     = 138, // 闯入报警（独有事件）
    FREE_GATE_PASS_NOT_AUTH             = 139, // 自由闸机模式下通行未授权
    DROP_ARM_BLOCK                      = 140, // 落闸阻挡（独有事件）
    DROP_ARM_BLOCK_RESUME               = 141, // 落闸阻挡解除（独有事件）
    LOCAL_FACE_MODELING_FAIL            = 142, // 本地人脸建模失败
    STAY_EVENT                          = 143, // 停留事件（独有事件）
    /// <summary>
    /// Codes 144 to 150 have no member. The group that starts here runs from 151 to 155 without
    /// gaps.
    /// </summary>
    PASSWORD_MISMATCH                   = 151, // 密码不匹配（借用mac地址字段，将人员编号保存其中）
    EMPLOYEE_NO_NOT_EXIST               = 152, // 人不存在
    COMBINED_VERIFY_PASS                = 153, // 混合认证通过
    COMBINED_VERIFY_TIMEOUT             = 154, // 混合认证超时
    VERIFY_MODE_MISMATCH                = 155, // 认证方式不匹配
    /// <summary>
    /// Codes 156 to 160 are unnamed. The group from 161 to 178 is again gap-free, 18 consecutive
    /// values.
    /// </summary>
    PASSPORT_VERIFY_FAIL                = 161, // 证件认证失败
    INFORMAL_MIFARE_CARD_VERIFY_FAIL    = 162, // 非标M1卡认证失败
    CPU_CARD_ENCRYPT_VERIFY_FAIL        = 163, // 加密CPU卡认证失败
    NFC_DISABLE_VERIFY_FAIL             = 164, // NFC卡认证功能关闭
    LORA_MODULE_ONLINE                  = 165, // Lora模块在线
    LORA_MODULE_OFFLINE                 = 166, // Lora模块离线
    MQTT_STATUS                         = 167, // MQTT连接状态
    EM_CARD_RECOGNIZE_NOT_ENABLED       = 168, // EM卡识别未启用
    M1_CARD_RECOGNIZE_NOT_ENABLED       = 169, // M1卡识别未启用
    CPU_CARD_RECOGNIZE_NOT_ENABLED      = 170, // CPU卡识别未启用
    ID_CARD_RECOGNIZE_NOT_ENABLED       = 171, // ID卡识别未启用
    CARD_SET_SECRET_KEY_FAIL            = 172, // 密钥设置失败
    LOCAL_UPGRADE_FAIL                  = 173, // 本地升级失败
    REMOTE_UPGRADE_FAIL                 = 174, // 远程升级失败
    REMOTE_EXTEND_MODULE_UPGRADE_SUCC   = 175, // 远程扩展模块升级成功
    REMOTE_EXTEND_MODULE_UPGRADE_FAIL   = 176, // 远程扩展模块升级失败
    REMOTE_FINGER_PRINT_MODULE_UPGRADE_SUCC = 177, // 远程指纹模块升级成功
    REMOTE_FINGER_PRINT_MODULE_UPGRADE_FAIL = 178, // 远程指纹模块升级失败
    /// <summary>
    /// 181 is the highest standard code. 179 and 180 have no member, and nothing is named from 182
    /// through 1279.
    /// </summary>
    PASSWD_VERIFY_PASS                  = 181, // 开锁密码认证通过
    // 自定义事件
    EVENT_CUSTOM1                       = 1280, // 自定义事件1
    /// <summary>
    /// EVENT_CUSTOM1 to EVENT_CUSTOM64 are 64 consecutive values starting at 1280, so EVENT_CUSTOMn
    /// equals 1279 plus n. EVENT_CUSTOM2 here is 1281, and EVENT_CUSTOM64 is 1279 + 64 = 1343.
    /// </summary>
    EVENT_CUSTOM2                       = 1281, // 自定义事件2
    EVENT_CUSTOM3                       = 1282, // 自定义事件3
    EVENT_CUSTOM4                       = 1283, // 自定义事件4
    EVENT_CUSTOM5                       = 1284, // 自定义事件5
    EVENT_CUSTOM6                       = 1285, // 自定义事件6
    EVENT_CUSTOM7                       = 1286, // 自定义事件7
    EVENT_CUSTOM8                       = 1287, // 自定义事件8
    EVENT_CUSTOM9                       = 1288, // 自定义事件9
    EVENT_CUSTOM10                      = 1289, // 自定义事件10
    EVENT_CUSTOM11                      = 1290, // 自定义事件11
    EVENT_CUSTOM12                      = 1291, // 自定义事件12
    EVENT_CUSTOM13                      = 1292, // 自定义事件13
    EVENT_CUSTOM14                      = 1293, // 自定义事件14
    EVENT_CUSTOM15                      = 1294, // 自定义事件15
    EVENT_CUSTOM16                      = 1295, // 自定义事件16
    EVENT_CUSTOM17                      = 1296, // 自定义事件17
    EVENT_CUSTOM18                      = 1297, // 自定义事件18
    EVENT_CUSTOM19                      = 1298, // 自定义事件19
    EVENT_CUSTOM20                      = 1299, // 自定义事件20
    EVENT_CUSTOM21                      = 1300, // 自定义事件21
    EVENT_CUSTOM22                      = 1301, // 自定义事件22
    EVENT_CUSTOM23                      = 1302, // 自定义事件23
    EVENT_CUSTOM24                      = 1303, // 自定义事件24
    EVENT_CUSTOM25                      = 1304, // 自定义事件25
    EVENT_CUSTOM26                      = 1305, // 自定义事件26
    EVENT_CUSTOM27                      = 1306, // 自定义事件27
    EVENT_CUSTOM28                      = 1307, // 自定义事件28
    EVENT_CUSTOM29                      = 1308, // 自定义事件29
    EVENT_CUSTOM30                      = 1309, // 自定义事件30
    EVENT_CUSTOM31                      = 1310, // 自定义事件31
    EVENT_CUSTOM32                      = 1311, // 自定义事件32
    EVENT_CUSTOM33                      = 1312, // 自定义事件33
    /// <summary>
    /// A cast matches by number, not by name, so renaming a custom member changes nothing at
    /// runtime, while renumbering one changes which raw code maps to it.
    /// </summary>
    EVENT_CUSTOM34                      = 1313, // 自定义事件34
    EVENT_CUSTOM35                      = 1314, // 自定义事件35
    EVENT_CUSTOM36                      = 1315, // 自定义事件36
    EVENT_CUSTOM37                      = 1316, // 自定义事件37
    EVENT_CUSTOM38                      = 1317, // 自定义事件38
    EVENT_CUSTOM39                      = 1318, // 自定义事件39
    EVENT_CUSTOM40                      = 1319, // 自定义事件40
    EVENT_CUSTOM41                      = 1320, // 自定义事件41
    EVENT_CUSTOM42                      = 1321, // 自定义事件42
    EVENT_CUSTOM43                      = 1322, // 自定义事件43
    EVENT_CUSTOM44                      = 1323, // 自定义事件44
    EVENT_CUSTOM45                      = 1324, // 自定义事件45
    EVENT_CUSTOM46                      = 1325, // 自定义事件46
    EVENT_CUSTOM47                      = 1326, // 自定义事件47
    EVENT_CUSTOM48                      = 1327, // 自定义事件48
    EVENT_CUSTOM49                      = 1328, // 自定义事件49
    EVENT_CUSTOM50                      = 1329, // 自定义事件50
    EVENT_CUSTOM51                      = 1330, // 自定义事件51
    EVENT_CUSTOM52                      = 1331, // 自定义事件52
    EVENT_CUSTOM53                      = 1332, // 自定义事件53
    EVENT_CUSTOM54                      = 1333, // 自定义事件54
    EVENT_CUSTOM55                      = 1334, // 自定义事件55
    EVENT_CUSTOM56                      = 1335, // 自定义事件56
    EVENT_CUSTOM57                      = 1336, // 自定义事件57
    EVENT_CUSTOM58                      = 1337, // 自定义事件58
    EVENT_CUSTOM59                      = 1338, // 自定义事件59
    EVENT_CUSTOM60                      = 1339, // 自定义事件60
    EVENT_CUSTOM61                      = 1340, // 自定义事件61
    EVENT_CUSTOM62                      = 1341, // 自定义事件62
    EVENT_CUSTOM63                      = 1342, // 自定义事件63
    EVENT_CUSTOM64                      = 1343, // 自定义事件64
    /// <summary>
    /// The lock open-door codes run from 1536 to 1545, after an unnamed span from 1344 to 1535.
    /// Each one's trailing comment carries the same numbered list of open methods for the borrowed
    /// card-type field.
    /// </summary>
    LOCK_FINGER_OPEN_DOOR               = 1536, // 指纹开门(借用卡类型标识：1-密码开门,2-卡开门，3-指纹开门，4-NFC开门，5-中心密码开门，6-远程操作开门，7-服务器，8-监管工作人员，9-THR指纹模块开门，10-APP手机操作开门，11-动态密码开门)
    LOCK_PASSWORD_OPEN_DOOR             = 1537, // 密码开门(借用卡类型标识：1-密码开门,2-卡开门，3-指纹开门，4-NFC开门，5-中心密码开门，6-远程操作开门，7-服务器，8-监管工作人员，9-THR指纹模块开门，10-APP手机操作开门，11-动态密码开门)
    LOCK_CARD_OPEN_DOOR                 = 1538, // 卡开门(借用卡类型标识：1-密码开门,2-卡开门，3-指纹开门，4-NFC开门，5-中心密码开门，6-远程操作开门，7-服务器，8-监管工作人员，9-THR指纹模块开门，10-APP手机操作开门，11-动态密码开门)
    LOCK_CENTER_OPEN_DOOR               = 1539, // 中心密码开门(借用卡类型标识：1-密码开门,2-卡开门，3-指纹开门，4-NFC开门，5-中心密码开门，6-远程操作开门，7-服务器，8-监管工作人员，9-THR指纹模块开门，10-APP手机操作开门，11-动态密码开门)
    LOCK_APP_OPEN_DOOR                  = 1540, // APP手机开门(借用卡类型标识：1-密码开门,2-卡开门，3-指纹开门，4-NFC开门，5-中心密码开门，6-远程操作开门，7-服务器，8-监管工作人员，9-THR指纹模块开门，10-APP手机操作开门，11-动态密码开门)
    LOCK_KEY_OPEN_DOOR                  = 1541, // 钥匙开门(借用卡类型标识：1-密码开门,2-卡开门，3-指纹开门，4-NFC开门，5-中心密码开门，6-远程操作开门，7-服务器，8-监管工作人员，9-THR指纹模块开门，10-APP手机操作开门，11-动态密码开门)
    LOCK_REMOTE_DEVICE_OPEN_DOOR        = 1542, // 远程开门(借用卡类型标识：1-密码开门,2-卡开门，3-指纹开门，4-NFC开门，5-中心密码开门，6-远程操作开门，7-服务器，8-监管工作人员，9-THR指纹模块开门，10-APP手机操作开门，11-动态密码开门)
    LOCK_TMP_PASSWORD_OPEN_DOOR         = 1543, // 动态密码开门(借用卡类型标识：1-密码开门,2-卡开门，3-指纹开门，4-NFC开门，5-中心密码开门，6-远程操作开门，7-服务器，8-监管工作人员，9-THR指纹模块开门，10-APP手机操作开门，11-动态密码开门)
    LOCK_BLUETOOTH_OPEN_DOOR            = 1544, // 蓝牙开门(借用卡类型标识：1-密码开门,2-卡开门，3-指纹开门，4-NFC开门，5-中心密码开门，6-远程操作开门，7-服务器，8-监管工作人员，9-THR指纹模块开门，10-APP手机操作开门，11-动态密码开门)
    /// <summary>
    /// This member's list is the only one that goes on to 12; the lists in the nine members above
    /// stop at 11.
    /// </summary>
    LOCK_MULTI_OPEN_DOOR                = 1545, // 多重开门(借用卡类型标识：1-密码开门,2-卡开门，3-指纹开门，4-NFC开门，5-中心密码开门，6-远程操作开门，7-服务器，8-监管工作人员，9-THR指纹模块开门，10-APP手机操作开门，11-动态密码开门，12-首卡开门)
}
