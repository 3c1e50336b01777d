/*
 * Request record pairing WithoutPhoto, Offset and Count with the filter fields of
 * GetPersonsCountRequest.
 */
namespace dralaria.driver.bolid.module.api.models;

public record GetPersonsRequest : RequestWithToken
{
    public bool WithoutPhoto { get; set; }
    public int Offset { get; set; }
    public int Count { get; set; }

    /// <summary>
    /// These three fields match GetPersonsCountRequest; Filter is null when not assigned.
    /// </summary>
    public string[] Filter { get; set; }
    public bool IsEmployees { get; set; }
    public bool IsVisitors { get; set; }
}
