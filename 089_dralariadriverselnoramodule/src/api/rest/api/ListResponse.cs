/*
 * Generic BaseResponse carrying a list of results of type T.
 */
namespace dralaria.driver.selnora.module.api.rest.api;

public record ListResponse<T>: BaseResponse
{
    public List<T> Results { get; set; }
    
    public ListResponse()
    {
        // Starts as an empty list rather than null.
        Results = new List<T>();
    }
}
