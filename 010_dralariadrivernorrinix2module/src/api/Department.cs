/*
 * Names a department with an optional parent department id.
 */
namespace dralaria.driver.norrinix2.module.api
{
    public class Department
    {
        public int? parentId { get; set; }
        public string name { get; set; }
    }
}
