using dralaria.driver.ixdalin.module.api.responses.interfaces;

namespace dralaria.driver.ixdalin.module.api.responses;

/// <summary>
/// The fields every controller reply carries; ResponseDate is set from the reply's Date header.
/// </summary>
public record BaseResponse : IIxdalinBaseResponse
{
    public bool IsSuccess { get; set; }
    public bool? Message { get; set; }
    public DateTimeOffset? ResponseDate { get; set; }
}
