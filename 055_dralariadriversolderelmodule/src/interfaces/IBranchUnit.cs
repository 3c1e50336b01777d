/*
 * Minimal branch identity, an id and a name, without the IBaseUnit members.
 */
namespace dralaria.driver.solderel.module.interfaces;

public interface IBranchUnit
{
    int BranchId { get; }
    string BranchName { get; }
}
