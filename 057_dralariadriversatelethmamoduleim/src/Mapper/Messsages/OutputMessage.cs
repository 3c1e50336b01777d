/*
 * Output part of a message, holding only the output logic as an integer code.
 */
namespace dralaria.driver.satel_ethma.module.impl.Mapper.Messsages
{
    internal class OutputMessage
    {
        public int LogicControl { get; set; }
    }
}
