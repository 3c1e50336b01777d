/*
 * Holds a flat snapshot of one interface's details in a single value type with no behavior of its
 * own: its branch, its controller, its network and port addresses, its reader and I/O counters,
 * and who last updated it.
 */
using dralaria.boilerplate.common.extension;

namespace dralaria.driver.solderel.module.api.models.data_contracts
{
    /// <summary>
    /// As a non-readonly positional record struct, it gets a settable property for each of its
    /// thirty-one parameters, a constructor taking them in this order, and value equality over
    /// every field. In default(InterfaceDetails), numbers are zero, bools are false and strings are
    /// null. UpdateByEmpID is the only nullable number.
    /// </summary>
    public record struct InterfaceDetails(int BranchId,
                                            string BranchName,
                                            string BranchTimeZone,
                                            string CVersion,
                                            int CommStatusReason,
                                            int ControllerId,
                                            string ControllerName,
                                            string ControllerType,
                                            int ElevReaderID,
                                            bool HardwareIdStatus,
                                            string HostName,
                                            int InterfaceHardwareId,
                                            int InterfacePanelAddress,
                                            string InterfaceType,
                                            string IpAddress,
                                            int MALKUP,
                                            string MacAddress,
                                            string Make,
                                            int ModelNumber,
                                            int NextIn,
                                            int NextOut,
                                            int NextRdr,
                                            string PortName,
                                            int PortNumber,
                                            string SIOIPAddress,
                                            int SIONumber,
                                            int SeqID,
                                            bool Status,
                                            int? UpdateByEmpID,
                                            string UpdateByEmpName,
                                            int UpdateByEmployeeID);
}
