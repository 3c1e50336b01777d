/*
 * Branch unit carrying its company's id and name, plus its access points.
 */
namespace dralaria.driver.solderel.module.interfaces;

public interface IBranch : IBaseUnit
{
    int CompanyId { get; }
    string CompanyName { get; }
    IEnumerable<IAccessPoint> GetAccessPoints { get; }
}
