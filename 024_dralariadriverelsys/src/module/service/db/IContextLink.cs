/*
 * Pairs a settable inner identifier with a settable outer one, each with its own type.
 */
namespace dralaria.driver.elsys.module.service.db;

public interface IContextLink<T1, T2>
{
    T1 InnerId { get; set; }
    T2 OuterId { get; set; }
}
