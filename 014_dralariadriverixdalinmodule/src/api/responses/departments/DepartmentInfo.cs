/*
 * Department entry with ID, name and parent name; the strings start empty, not null.
 */
namespace dralaria.driver.ixdalin.module.api.responses.departments;
public record DepartmentInfo
{
    public int ID { get; set; }
    public string DepartmentName { get; set; } = string.Empty;
    public string ParentName { get; set; } = string.Empty;
}
