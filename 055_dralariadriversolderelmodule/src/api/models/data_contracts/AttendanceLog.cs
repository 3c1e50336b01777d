/*
 * Holds one attendance event as a mutable record struct: its seven properties are filled by the
 * positional constructor or by setters, and read back through Deconstruct in the same order.
 */
namespace dralaria.driver.solderel.module.api.models.data_contracts { 
    using System.Text.Json.Serialization;
   
    public record struct AttendanceLog
    {
        public long ID { get; set; }
        public string? BranchName { get; set; }
        public string? EmployeeId { get; set; }
        public string? EmployeeType { get; set; }
        public DateTime EventTime { get; set; }
        public string? EventType { get; set; }
        public string? ReaderName { get; set; }

        public AttendanceLog(long ID, string BranchName, string EmployeeId, string EmployeeType, DateTime EventTime, string EventType, string ReaderName)
            => (this.ID, this.BranchName, this.EmployeeId, this.EmployeeType, this.EventTime, this.EventType, this.ReaderName)
                = (ID, BranchName, EmployeeId, EmployeeType, EventTime, EventType, ReaderName);

        /// <summary>
        /// Values come out in exactly the constructor's parameter order, as in var (id, branch,
        /// emp, type, time, evt, reader) = log; five of the slots are strings, so a reordered
        /// deconstruction still compiles but swaps the values.
        /// </summary>
        public readonly void Deconstruct(out long ID, out string? BranchName, out string? EmployeeId, out string? EmployeeType, out DateTime EventTime, out string? EventType, out string? ReaderName)
            => (ID, BranchName, EmployeeId, EmployeeType, EventTime, EventType, ReaderName)
                = (this.ID, this.BranchName, this.EmployeeId, this.EmployeeType, this.EventTime, this.EventType, this.ReaderName);
    }
}
