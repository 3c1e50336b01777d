using System;

namespace dralaria.driver.ixdalin.module.api.responses.operation_log
{
    /// <summary>
    /// 查询日志响应
    /// </summary>
    public record QueryOperationLogsResponse : BaseResponse
    {
        /// <summary>
        /// 当前页码
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// 每页显示的最大数量
        /// </summary>
        public int PageMaxNum { get; set; }

        /// <summary>
        /// 记录总数
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        public int TotalPage { get; set; }

        /// <summary>
        /// 日志
        /// </summary>
        public OperationLog[] OperationLogs { get; set;}
    }

    /// <summary>
    /// 操作日志
    /// </summary>
    public record OperationLog
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 日志类型
        /// </summary>
        public int LogType { get; set; }

        /// <summary>
        /// 日志时间
        /// </summary>
        public DateTime DateTime {  get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        /// 日志参数
        /// </summary>
        public object LogParams { get; set; }

        /// <summary>
        /// 日志描述
        /// </summary>
        public string Describe { get; set; } = string.Empty;

        /// <summary>
        /// 操作结果
        /// </summary>
        public bool Result { get; set; }

        /// <summary>
        /// 结果信息
        /// </summary>
        public string Message { get; set; } = string.Empty;
    }
}
