/*
 * Wraps a single integer employee id for a delete call.
 */
namespace dralaria.driver.norrinix2.module.api
{
    public class EmployeeDelete
    {
        public int id { get; set; }
    }
}
