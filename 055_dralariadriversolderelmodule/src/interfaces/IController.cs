/*
 * Controller unit with its company id and a MAC address.
 */
namespace dralaria.driver.solderel.module.interfaces;

public interface IController : IBaseUnit
{
    int CompanyId { get; }
    string Mac { get; }
}
