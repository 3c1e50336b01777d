using System.Text.Json.Serialization;
namespace dralaria.driver.ixdalin.module.api.requests.operation_log;

/// <summary>
/// 查询数据请求 (/Api/OperationLog/QueryOperationLogs)
/// </summary>
public record QueryOperationLogsRequest : BaseRequest
{
    /// <inheritdoc />
    public override string Url => "/Api/OperationLog/QueryOperationLogs";

    /// <summary>
    /// 查询数据请求 (/Api/OperationLog/QueryOperationLogs)
    /// </summary>
    public QueryOperationLogsRequest(string token) : base(token)
    {
    }

    /// <summary>
    /// 第几页
    /// </summary>
    public required int Page { get; set; }

    /// <summary>
    /// 一页数据大小 最大100
    /// </summary>
    public required int PageMaxNum { get; set; }

    /// <summary>
    /// 查询起始日期
    /// </summary>
    public DateTime? StartDateTime { get; set; }

    /// <summary>
    /// 查询结束日期
    /// </summary>
    public DateTime? EndDateTime { get; set; }

    /// <summary>
    /// 登记员工 允许模糊查询
    /// </summary>
    public string? Operator { get; set; }

    /// <summary>
    /// 结果
    /// </summary>
    public bool? Result { get; set; }

    /// <summary>
    /// 日志类型 0 FFP登录(登录后才能发送其他命令)
    /// 1 系统参数配置  2 授权管理  3 区域管理  4 设备管理   5 人员管理  6 授权卡管理 7 统计报表管理    8门禁功能配置    10 访客配置  12 券管理配置
    /// </summary>
    public int[]? OperationLogType { get; set; }
}
