namespace dralaria.driver.elsys.module.api.models;

/// <summary>
/// 删除访问级别的 Api 参数
/// </summary>
/// <param name="Id">访问级别的Id</param>
public record struct ApiDelLevel(int Id);
