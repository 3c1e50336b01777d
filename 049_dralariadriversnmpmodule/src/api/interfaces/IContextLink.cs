/*
 * Pairs an inner identifier with an outer identifier, both readable and settable.
 */
namespace dralaria.driver.snmp.module.api.interfaces;

public interface IContextLink<T1, T2> { 
    T1 InnerId { get; set; }

    T2 OuterId { get; set; }
}
