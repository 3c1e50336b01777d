/*
 * Mutable record summarising alarms of one class: its id, the branch and class names, two color
 * names and a Total count. Equality is value-based across all six properties.
 */
namespace dralaria.driver.solderel.module.api.models.data_contracts;

public record struct AlarmSumary(
    int AlarmClassID,
    string BranchName,
    string ClassName,
    string ColorName,
    string TextColorName,
    int Total)
{
    public int AlarmClassID { get; set; } = AlarmClassID;
    public string BranchName { get; set; } = BranchName;
    public string ClassName { get; set; } = ClassName;
    public string ColorName { get; set; } = ColorName;
    public string TextColorName { get; set; } = TextColorName;
    public int Total { get; set; } = Total;
}
