namespace dralaria.driver.solderel.module.api.models.data_contracts.security
{
    /// <summary>
    /// Represents the status of an input/output (IO) operation.
    /// </summary>
    /// <remarks>
    /// This structure contains various properties to track and manage the state and details of an IO operation.
    /// It is designed to encapsulate information such as branch name, IDs, names, statuses, and actions related to the IO operation.
    /// </remarks> 
    public record struct IOStatus(string BranchName, int Branchid, int ID, int InputID, string InputName, int InputStatus, string InputType, string MacAddress, DateTime ModifiedDate, int OutputID, string OutputName, int OutputStatus, string RelayAction, double RelayTime, string SourceType, int SourceTypeID)
    {
    }
}
