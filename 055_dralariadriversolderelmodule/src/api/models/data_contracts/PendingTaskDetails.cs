/*
 * Holds one flat row of pending-task data as 56 settable properties of a mutable record struct,
 * with no logic beyond moving values in and out. The constructor copies its 56 arguments into the
 * properties, and Deconstruct copies them back out in the same order, so a deconstructed value can
 * be rebuilt by passing those variables back to the constructor. Being a record, the type also
 * gets value equality, hashing and a ToString that cover every property. Being a struct, each
 * assignment or argument pass copies all 56 values, and a change made through one copy is not seen
 * by another.
 */
using System;

namespace dralaria.driver.solderel.module.api.models.data_contracts
{
    /// <summary>
    /// Record struct equality compares every one of the 56 values, and strings use the default
    /// string comparison, so two rows that differ only in letter case or trailing whitespace are
    /// unequal.
    /// </summary>
    public record struct PendingTaskDetails : IEquatable<PendingTaskDetails>
    {
        /// <summary>
        /// Takes one argument per property, in declaration order. A struct still has a
        /// parameterless form: default(PendingTaskDetails) or new PendingTaskDetails() skips this
        /// body. That leaves strings and nullable values null, numbers zero, bools false, and Date
        /// and ModifiedDate at DateTime.MinValue. No argument is checked, so null strings and
        /// negative numbers are stored as given.
        /// </summary>
        public PendingTaskDetails(string A2DName, string ActionGroupName, int? AuthType, string BioBridgeConnString, int BiometricType, int BranchID, string BranchName, string CVersion, long? CardID, string CardNumber, bool Commited, int CompanyId, string ControllerMac, string ControllerName, string ControllerType, string CreatedByEmpID, int CreatedByEmployeeID, DateTime? CreatedDate, DateTime Date, int DeviceCardSetId, string EmpID, string EmpName, int? ExtAuthType, int Failed, string FormatName, long? ID, int IID, string IPAddress, string InterfaceType, bool IsBioMetricReader, int ModifiedByEmployeeId, DateTime ModifiedDate, int ModuleId, long OrigoCredentialID, long OrigoDeviceID, string OutputName, int Pending, int PendingTaskId, int Port, string PossibleSolution, string ReaderCType, string ReaderIP, string ReaderName, string Reason, string RecordId, int SCPID, int Status, int Success, int TaskCodeMapId, string TaskName, string TimeZoneName, int TimeZoneOffset, int Total, int VisitorCardId, string Make, byte Version_ts)
        {
            // Each parameter has the same name as its property, so the this. prefix is what sends
            // the value to the property. Without it, the parameter would be assigned to itself and
            // the property would stay at its default.
            this.A2DName = A2DName;
            this.ActionGroupName = ActionGroupName;
            // AuthType, CardID, CreatedDate, ExtAuthType and ID are the only nullable value types
            // here. A null argument stays null rather than becoming zero or DateTime.MinValue, so
            // readers must check HasValue before using Value.
            this.AuthType = AuthType;
            this.BioBridgeConnString = BioBridgeConnString;
            this.BiometricType = BiometricType;
            this.BranchID = BranchID;
            this.BranchName = BranchName;
            this.CVersion = CVersion;
            this.CardID = CardID;
            this.CardNumber = CardNumber;
            this.Commited = Commited;
            this.CompanyId = CompanyId;
            this.ControllerMac = ControllerMac;
            this.ControllerName = ControllerName;
            this.ControllerType = ControllerType;
            this.CreatedByEmpID = CreatedByEmpID;
            this.CreatedByEmployeeID = CreatedByEmployeeID;
            this.CreatedDate = CreatedDate;
            this.Date = Date;
            this.DeviceCardSetId = DeviceCardSetId;
            this.EmpID = EmpID;
            this.EmpName = EmpName;
            this.ExtAuthType = ExtAuthType;
            this.Failed = Failed;
            this.FormatName = FormatName;
            this.ID = ID;
            this.IID = IID;
            this.IPAddress = IPAddress;
            this.InterfaceType = InterfaceType;
            this.IsBioMetricReader = IsBioMetricReader;
            this.ModifiedByEmployeeId = ModifiedByEmployeeId;
            this.ModifiedDate = ModifiedDate;
            this.ModuleId = ModuleId;
            this.OrigoCredentialID = OrigoCredentialID;
            this.OrigoDeviceID = OrigoDeviceID;
            this.OutputName = OutputName;
            this.Pending = Pending;
            this.PendingTaskId = PendingTaskId;
            this.Port = Port;
            this.PossibleSolution = PossibleSolution;
            this.ReaderCType = ReaderCType;
            this.ReaderIP = ReaderIP;
            this.ReaderName = ReaderName;
            this.Reason = Reason;
            this.RecordId = RecordId;
            this.SCPID = SCPID;
            this.Status = Status;
            this.Success = Success;
            this.TaskCodeMapId = TaskCodeMapId;
            this.TaskName = TaskName;
            this.TimeZoneName = TimeZoneName;
            this.TimeZoneOffset = TimeZoneOffset;
            this.Total = Total;
            this.VisitorCardId = VisitorCardId;
            this.Make = Make;
            // The body sets every property, so no property keeps its default when this constructor
            // is used.
            this.Version_ts = Version_ts;
        }

        /// <summary>
        /// Every property has a public setter, so values can change after construction, or a with
        /// expression can produce a changed copy. An element of a List&lt;PendingTaskDetails&gt; is
        /// returned as a copy. The compiler rejects assigning a property through list[i] directly,
        /// and a change made to a local copy only takes effect once it is written back with list[i]
        /// = item.
        /// </summary>
        public string A2DName { get; set; }
        public string ActionGroupName { get; set; }
        public int? AuthType { get; set; }
        public string BioBridgeConnString { get; set; }
        public int BiometricType { get; set; }
        public int BranchID { get; set; }
        public string BranchName { get; set; }
        public string CVersion { get; set; }
        public long? CardID { get; set; }
        public string CardNumber { get; set; }
        public bool Commited { get; set; }
        public int CompanyId { get; set; }
        public string ControllerMac { get; set; }
        public string ControllerName { get; set; }
        public string ControllerType { get; set; }
        public string CreatedByEmpID { get; set; }
        public int CreatedByEmployeeID { get; set; }
        public DateTime? CreatedDate { get; set; }
        /// <summary>
        /// Date and ModifiedDate are non-nullable, so a missing value can only show up as
        /// DateTime.MinValue, unlike CreatedDate, which can be null.
        /// </summary>
        public DateTime Date { get; set; }
        public int DeviceCardSetId { get; set; }
        public string EmpID { get; set; }
        public string EmpName { get; set; }
        public int? ExtAuthType { get; set; }
        public int Failed { get; set; }
        public string FormatName { get; set; }
        public long? ID { get; set; }
        public int IID { get; set; }
        public string IPAddress { get; set; }
        public string InterfaceType { get; set; }
        public bool IsBioMetricReader { get; set; }
        public int ModifiedByEmployeeId { get; set; }
        public DateTime ModifiedDate { get; set; }
        public int ModuleId { get; set; }
        public long OrigoCredentialID { get; set; }
        public long OrigoDeviceID { get; set; }
        public string OutputName { get; set; }
        public int Pending { get; set; }
        public int PendingTaskId { get; set; }
        public int Port { get; set; }
        public string PossibleSolution { get; set; }
        public string ReaderCType { get; set; }
        public string ReaderIP { get; set; }
        public string ReaderName { get; set; }
        public string Reason { get; set; }
        public string RecordId { get; set; }
        public int SCPID { get; set; }
        public int Status { get; set; }
        public int Success { get; set; }
        public int TaskCodeMapId { get; set; }
        public string TaskName { get; set; }
        public string TimeZoneName { get; set; }
        public int TimeZoneOffset { get; set; }
        public int Total { get; set; }
        public int VisitorCardId { get; set; }
        public string Make { get; set; }
        /// <summary>
        /// A byte holds only 0 to 255, so a wider source value must be narrowed before it reaches
        /// the constructor. Outside a checked context an explicit cast wraps instead of failing;
        /// for example, (byte)256 gives 0.
        /// </summary>
        public byte Version_ts { get; set; }

        /// <summary>
        /// Written by hand because the record has no positional parameter list, so no Deconstruct
        /// is generated for it. The out parameters follow the constructor order, which lets
        /// deconstruction syntax such as var (a2d, group, _, ...) = details fill variables by
        /// position. A variable or discard must stand in for each of the 56 values. The readonly
        /// modifier promises the method does not change the struct, so calling it on a readonly
        /// field or an in parameter needs no defensive copy.
        /// </summary>
        public readonly void Deconstruct(out string A2DName, out string ActionGroupName, out int? AuthType, out string BioBridgeConnString, out int BiometricType, out int BranchID, out string BranchName, out string CVersion, out long? CardID, out string CardNumber, out bool Commited, out int CompanyId, out string ControllerMac, out string ControllerName, out string ControllerType, out string CreatedByEmpID, out int CreatedByEmployeeID, out DateTime? CreatedDate, out DateTime Date, out int DeviceCardSetId, out string EmpID, out string EmpName, out int? ExtAuthType, out int Failed, out string FormatName, out long? ID, out int IID, out string IPAddress, out string InterfaceType, out bool IsBioMetricReader, out int ModifiedByEmployeeId, out DateTime ModifiedDate, out int ModuleId, out long OrigoCredentialID, out long OrigoDeviceID, out string OutputName, out int Pending, out int PendingTaskId, out int Port, out string PossibleSolution, out string ReaderCType, out string ReaderIP, out string ReaderName, out string Reason, out string RecordId, out int SCPID, out int Status, out int Success, out int TaskCodeMapId, out string TaskName, out string TimeZoneName, out int TimeZoneOffset, out int Total, out int VisitorCardId, out string Make, out byte Version_ts)
        {
            // The out parameters shadow the properties, so this. on the right side reads the
            // stored value, while the unqualified name on the left is the out variable being
            // assigned.
            A2DName = this.A2DName;
            ActionGroupName = this.ActionGroupName;
            AuthType = this.AuthType;
            BioBridgeConnString = this.BioBridgeConnString;
            BiometricType = this.BiometricType;
            BranchID = this.BranchID;
            BranchName = this.BranchName;
            CVersion = this.CVersion;
            CardID = this.CardID;
            CardNumber = this.CardNumber;
            Commited = this.Commited;
            CompanyId = this.CompanyId;
            ControllerMac = this.ControllerMac;
            ControllerName = this.ControllerName;
            ControllerType = this.ControllerType;
            CreatedByEmpID = this.CreatedByEmpID;
            CreatedByEmployeeID = this.CreatedByEmployeeID;
            CreatedDate = this.CreatedDate;
            Date = this.Date;
            DeviceCardSetId = this.DeviceCardSetId;
            EmpID = this.EmpID;
            EmpName = this.EmpName;
            ExtAuthType = this.ExtAuthType;
            Failed = this.Failed;
            FormatName = this.FormatName;
            ID = this.ID;
            IID = this.IID;
            IPAddress = this.IPAddress;
            InterfaceType = this.InterfaceType;
            IsBioMetricReader = this.IsBioMetricReader;
            ModifiedByEmployeeId = this.ModifiedByEmployeeId;
            ModifiedDate = this.ModifiedDate;
            ModuleId = this.ModuleId;
            OrigoCredentialID = this.OrigoCredentialID;
            OrigoDeviceID = this.OrigoDeviceID;
            OutputName = this.OutputName;
            Pending = this.Pending;
            PendingTaskId = this.PendingTaskId;
            Port = this.Port;
            PossibleSolution = this.PossibleSolution;
            ReaderCType = this.ReaderCType;
            ReaderIP = this.ReaderIP;
            ReaderName = this.ReaderName;
            Reason = this.Reason;
            RecordId = this.RecordId;
            SCPID = this.SCPID;
            Status = this.Status;
            Success = this.Success;
            TaskCodeMapId = this.TaskCodeMapId;
            TaskName = this.TaskName;
            TimeZoneName = this.TimeZoneName;
            TimeZoneOffset = this.TimeZoneOffset;
            Total = this.Total;
            VisitorCardId = this.VisitorCardId;
            Make = this.Make;
            // C# requires every out parameter to be assigned before return. Reordering these
            // assignment lines changes nothing. Reordering the parameter list, though, would
            // silently shift values between same-typed variables in existing deconstructions, such
            // as the many adjacent string and int positions.
            Version_ts = this.Version_ts;
        }
    }
}
