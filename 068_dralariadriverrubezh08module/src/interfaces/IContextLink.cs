/*
 * Generic contract that pairs an inner id with an outer id and a serial number.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace dralaria.driver.rubezh_08.module.interfaces;

public interface IContextLink<TIn, TOut, TSerial>
{
    TIn InnerId { get; set; }
    TOut OuterId { get; set; }
    TSerial SerialNumber { get; set; }
}
