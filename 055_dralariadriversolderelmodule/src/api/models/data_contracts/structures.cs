/*
 * Defines a value type that bundles a controller's identity, branch, company, network address,
 * timestamps and optional memory configuration into one record.
 */
using System;

namespace dralaria.driver.solderel.module.api.models.data_contracts
{
	/// <summary>
	/// Each positional parameter becomes a settable property, and equality compares all of them by
	/// value; MemoryConfig is the only member that may hold no value.
	/// </summary>
	public record struct ControllerDetails( int IID , string Name , int BranchID , string BranchName , bool AddAsReader , string BranchTimeZone , string CType , string CVersion , int CompanyID , string CompanyName , string ControllerStatus , string ControllerType , int CreatedByEmployeeID , DateTime CreatedDate , DateTime CurrentTime , long DeviceId , bool DisplayScreen , long GeneralID , long GroupID , string HostName , int InterLock , string IpAddress , bool IsBioMetric , DateTime LastEventTime , DateTime LastHereIAM , long LastLogId , string MacAddress , string Make , ControllerMemory? MemoryConfig , int ModifiedByEmployeeID , DateTime ModifiedDate , bool NewAdd , int ParentID , int Port , int SCPID , DateTime ServerTime , DateTime SystemDate , string TimeZoneAliasName , int TimeZoneID , string version );
}
