/*
 * Response record that adds an ImageData string to BaseResponse.
 */
namespace dralaria.driver.ixdalin.module.api.responses.events;
public record QueryImageDataResponse : BaseResponse
{
    /// <summary>
    /// Has no initializer, so it stays null until a value is set.
    /// </summary>
    public string ImageData { get; set; }
}
