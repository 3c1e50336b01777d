/*
 * Declares a settable pair of identifiers, one inner and one outer, whose types are chosen
 * independently through the two generic parameters.
 */
namespace dralaria.driver.sdk_orion.module.api.interfaces {
    public interface IContextLink<T1, T2> {
        T1 InnerId { get; set; }
        T2 OuterId { get; set; }
    }
}
