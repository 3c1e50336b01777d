/*
 * Pairs an inner id of type T1 with an outer id of type T2.
 */
namespace dralaria.driver.bolid.module.api.interfaces;
public interface IContextLink<T1, T2>
{
    T1 InnerId { get; set; }
    T2 OuterId { get; set; }
}
