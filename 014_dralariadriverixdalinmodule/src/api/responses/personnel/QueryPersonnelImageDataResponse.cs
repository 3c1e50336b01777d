/*
 * Extends BaseResponse with image data as raw bytes, which stay null when not set.
 */
namespace dralaria.driver.ixdalin.module.api.responses.personnel;

public record QueryPersonnelImageDataResponse : BaseResponse
{
    public byte[]? ImageData { get; set; }
}
