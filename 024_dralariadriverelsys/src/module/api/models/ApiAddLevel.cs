/*
 * Request data for adding an access level: its id, an everywhere flag, and reader/time-zone pairs.
 */
namespace dralaria.driver.elsys.module.api.models;

/// <summary>
/// 访问级别阅读器回应
/// </summary>
public record struct ApiLevelReader(int TimeZoneId, int ReaderId);

public record struct ApiAddLevel(int Id, bool IsEverywhere, ApiLevelReader[] Readers);
