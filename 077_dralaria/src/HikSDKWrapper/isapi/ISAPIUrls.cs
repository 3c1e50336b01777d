namespace HikSDKWrapper.isapi;

/// <summary>
/// 门禁与人脸库相关 ISAPI 接口的请求行定义。
/// </summary>
/// <remarks>
/// 仅作为协议约定的常量定义，不包含实际 HTTP 调用实现。 驱动可据此构造请求 URL。
/// </remarks>
internal static class ISAPIUrls
{
    /// <summary>
    /// 获取门禁主机能力。
    /// </summary>
    /// <remarks>URL 不带参数，请求方法为 GET。</remarks>
    internal const string GET_AC_CAPABILITIES = "GET /ISAPI/AccessControl/capabilities";

    /// <summary>
    /// 获取用户参数配置能力（能力集）。
    /// </summary>
    /// <remarks>URL 不带参数，请求方法为 GET。</remarks>
    internal const string GET_USER_INFO_CAPABILITIES = "GET /ISAPI/AccessControl/UserInfo/capabilities?format=json";

    /// <summary>
    /// 获取删除用户参数详情状态（轮询删除状态）。
    /// </summary>
    /// <remarks>URL 不带参数，请求方法为 GET。</remarks>
    internal const string GET_USER_INFO_DETAIL_DELETE_PROCESS = "GET /ISAPI/AccessControl/UserInfoDetail/DeleteProcess?format=json";

    /// <summary>
    /// 搜索用户参数。
    /// </summary>
    /// <remarks>URL 不带参数，请求方法为 POST。</remarks>
    internal const string POST_USER_INFO_SEARCH = "POST /ISAPI/AccessControl/UserInfo/Search?format=json";

    /// <summary>
    /// 添加用户。
    /// </summary>
    /// <remarks>URL 不带参数，请求方法为 POST。</remarks>
    internal const string POST_USER_INFO_RECORD = "POST /ISAPI/AccessControl/UserInfo/Record?format=json";

    /// <summary>
    /// 删除用户参数详情。
    /// </summary>
    /// <remarks>URL 不带参数，请求方法为 PUT。</remarks>
    internal const string PUT_USER_INFO_DETAIL_DELETE = "PUT /ISAPI/AccessControl/UserInfoDetail/Delete?format=json";

    /// <summary>
    /// 删除用户参数。
    /// </summary>
    /// <remarks>URL 不带参数，请求方法为 PUT。</remarks>
    internal const string PUT_USER_INFO_DELETE = "PUT /ISAPI/AccessControl/UserInfo/Delete?format=json";

    /// <summary>
    /// 修改用户参数。
    /// </summary>
    /// <remarks>URL 不带参数，请求方法为 PUT。</remarks>
    internal const string PUT_USER_INFO_MODIFY = "PUT /ISAPI/AccessControl/UserInfo/Modify?format=json";

    /// <summary>
    /// 获取已存储的用户参数个数。
    /// </summary>
    /// <remarks>URL 不带参数，请求方法为 GET。</remarks>
    internal const string GET_USER_INFO_COUNT = "GET /ISAPI/AccessControl/UserInfo/Count?format=json";

    /// <summary>
    /// 获取卡片参数配置能力。
    /// </summary>
    /// <remarks>URL 不带参数，请求方法为 GET。</remarks>
    internal const string GET_CARD_INFO_CAPABILITIES = "GET /ISAPI/AccessControl/CardInfo/capabilities?format=json";

    /// <summary>
    /// 设置卡片参数（添加或修改卡片参数）。
    /// </summary>
    /// <remarks>URL 不带参数，请求方法为 PUT。</remarks>
    internal const string PUT_CARD_INFO_SET_UP = "PUT /ISAPI/AccessControl/CardInfo/SetUp?format=json";

    /// <summary>
    /// 查找卡片参数。
    /// </summary>
    /// <remarks>URL 不带参数，请求方法为 POST。</remarks>
    internal const string POST_CARD_INFO_SEARCH = "POST /ISAPI/AccessControl/CardInfo/Search?format=json";

    /// <summary>
    /// 获取人脸库参数。
    /// </summary>
    /// <remarks>URL 不带参数，请求方法为 GET。</remarks>
    internal const string GET_FDLIB = "GET /ISAPI/Intelligent/FDLib?format=json";

    /// <summary>
    /// 获取指定人脸库参数。
    /// </summary>
    /// <remarks>占位符 {0} 为人脸库编码，占位符 {1} 为人脸库类型。 请求方法为 GET。</remarks>
    internal const string GET_FDLIB_FMT = "GET /ISAPI/Intelligent/FDLib?format=json&FDID={0}&faceLibType={1}";

    /// <summary>
    /// 创建人脸库。
    /// </summary>
    /// <remarks>URL 不带参数，请求方法为 POST。</remarks>
    internal const string POST_FDLIB = "POST /ISAPI/Intelligent/FDLib?format=json";

    /// <summary>
    /// 删除所有人脸库。
    /// </summary>
    /// <remarks>URL 不带参数，请求方法为 DELETE。</remarks>
    internal const string DELETE_FDLIB_ALL = "DELETE /ISAPI/Intelligent/FDLib?format=json";

    /// <summary>
    /// 向人脸库添加人脸数据。
    /// </summary>
    /// <remarks>URL 不带参数，请求方法为 POST。</remarks>
    internal const string POST_FACE_DATA_RECORD = "POST /ISAPI/Intelligent/FDLib/FaceDataRecord?format=json";

    /// <summary>PUT /ISAPI/Intelligent/FDLib/FDSetUp?format=json</summary>
    /// <remarks>
    /// 设置人脸数据 URL 不带参数。 请求方法 PUT。
    /// </remarks>
    internal const string PUT_FACE_DATA_SET_UP = "PUT /ISAPI/Intelligent/FDLib/FDSetUp?format=json";

    /// <summary>POST /ISAPI/Intelligent/FDLib/FDSearch?format=json</summary>
    /// <remarks>
    /// 查找人脸数据 URL 不带参数。 请求方法 POST。
    /// </remarks>
    internal const string POST_FACE_DATA_SEARCH = "POST /ISAPI/Intelligent/FDLib/FDSearch?format=json";

    /// <summary>PUT /ISAPI/AccessControl/CardVerificationRule?format=json</summary>
    /// <remarks>
    /// 设置卡号鉴权方式参数 URL 不带参数。 请求方法 PUT。
    /// </remarks>
    internal const string PUT_CARD_VERIFY_RULE = "PUT /ISAPI/AccessControl/CardVerificationRule?format=json";

    /// <summary>GET /ISAPI/AccessControl/CardReaderAntiSneakCfg/&lt;ID&gt;?format=json</summary>
    /// <remarks>
    /// 获取指定读卡器的防潜回参数配置 占位符 {0} 为读卡器的 ID 编号。 请求方法 GET。
    /// </remarks>
    internal const string GET_READER_ANTI_SNEAK_CFG_FMT = "GET /ISAPI/AccessControl/CardReaderAntiSneakCfg/{0}?format=json";

    /// <summary>PUT /ISAPI/AccessControl/CardReaderAntiSneakCfg/&lt;ID&gt;?format=json</summary>
    /// <remarks>
    /// 设置指定读卡器的防潜回参数 占位符 {0} 为读卡器的 ID 编号。 请求方法 PUT。
    /// </remarks>
    internal const string PUT_READER_ANTI_SNEAK_CFG_FMT = "PUT /ISAPI/AccessControl/CardReaderAntiSneakCfg/{0}?format=json";

    /// <summary>GET /ISAPI/AccessControl/UserRightPlanTemplate/&lt;ID&gt;?format=json</summary>
    /// <remarks>
    /// 获取指定计划模板参数 占位符 {0} 为计划模板 ID。 请求方法 GET。
    /// </remarks>
    internal const string GET_RIGHT_PLAN_TEMPLATE_FMT = "GET /ISAPI/AccessControl/UserRightPlanTemplate/{0}?format=json";

    /// <summary>GET /ISAPI/AccessControl/UserRightWeekPlanCfg/&lt;ID&gt;?format=json</summary>
    /// <remarks>
    /// 获取周计划参数 占位符 {0} 为周计划配置索引。 请求方法 GET。
    /// </remarks>
    internal const string GET_WEEK_PLAN_FMT = "GET /ISAPI/AccessControl/UserRightWeekPlanCfg/{0}?format=json";

    /// <summary>POST /ISAPI/AccessControl/FingerPrintUpload?format=json</summary>
    /// <remarks>
    /// 指纹采集上传 URL 不带参数。 请求方法 POST。
    /// </remarks>
    internal const string POST_FINGER_PRINT_UPLOAD = "POST /ISAPI/AccessControl/FingerPrintUpload?format=json";
}
