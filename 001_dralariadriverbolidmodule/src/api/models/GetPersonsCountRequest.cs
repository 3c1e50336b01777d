/*
 * Request record with Filter strings and two flags; Filter stays null unless set.
 */
namespace dralaria.driver.bolid.module.api.models;

public record GetPersonsCountRequest : RequestWithToken
{
    public string[] Filter { get; set; }
    public bool IsEmployees { get; set; }
    public bool IsVisitors { get; set; }
}
