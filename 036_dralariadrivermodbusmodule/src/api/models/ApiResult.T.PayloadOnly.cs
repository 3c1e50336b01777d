using dralaria.primitives.consts;

namespace dralaria.driver.modbus.module.api.models;

/// <summary>
/// Holds only a payload; a default instance carries null Data.
/// </summary>
public readonly record struct ApiResult<T> where T : class?
{
    public T? Data { get; init; }

    public ApiResult(T data)
    {
        this.Data = data;
    }
}
