/*
 * Response record that adds one integer Id to BaseResponse.
 */
namespace dralaria.driver.selnora.module.api.rest.api;

public record IdResponse : BaseResponse
{
    public int Id { get; set; }
}
