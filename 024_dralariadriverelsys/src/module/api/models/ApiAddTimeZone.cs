using System;

namespace dralaria.driver.elsys.module.api.models;

/// <summary>
/// 添加时间区的api参数 
/// </summary>
/// <param name="Id">Id</param>
/// <param name="IsAlways">正在搜索，所有的卡片都会工作</param>
/// <param name="Intervals">时间间隔数组</param>
public record struct ApiAddTimeZone(int Id, bool IsAlways, ApiTimeInterval[] Intervals);

/// <summary>
/// 时间间隔
/// </summary>
/// <param name="Begin">开始时间</param>
/// <param name="End">结束时间</param>
/// <param name="DayMask">周掩码（一周7位）</param>
public record struct ApiTimeInterval(TimeSpan Begin, TimeSpan End, int DayMask);
