/*
 * Holds one alarm-management record as a mutable value type with sixty public properties, and no
 * logic or validation runs anywhere in it. The constructor takes every value by position and
 * copies it into the matching property. Deconstruct hands all sixty back out in the same order, so
 * the two signatures must stay aligned. Because it is a record struct, the compiler also generates
 * value equality, hashing and ToString over all these properties.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace dralaria.driver.solderel.module.api.models.data_contracts.security
{
    /// <summary>
    /// Being a record struct, an instance is copied on assignment and when passed by value, so
    /// setting a property on a copy leaves the original untouched. The compiler supplies Equals,
    /// ==, GetHashCode and ToString over all sixty backing fields. Strings compare ordinally and
    /// case-sensitively, and two values are equal only if every field matches, ModifyDate included.
    /// The properties have setters, so changing one after the value is used as a dictionary key or
    /// set member changes its hash, and the entry can no longer be found.
    /// </summary>
    public record struct AlarmMgmt : IEquatable<AlarmMgmt>
    {
        /// <summary>
        /// Parameters follow ordinal name order, for example EsCalationLevel before EscalationID
        /// and SMS before ScheduleID, and Deconstruct uses the same order. Many neighbouring
        /// parameters are int, so swapping two arguments, or inserting a new property in the wrong
        /// slot, still compiles but silently mislabels values. Add any new property at the same
        /// position here, in the assignment list and in Deconstruct. String arguments are not
        /// checked, so null flows straight into the properties.
        /// </summary>
        public AlarmMgmt(bool ACKReq, int AlarmClassID, int BranchDuration, int BranchDurationType, bool BranchEscalation, int BranchID, int ClassID, string ClassName, string Color, int DurationType1, int DurationType2, int DurationType3, int DurationType4, int DurationType5, bool Email, bool EmailEscalation, int EmpID1, int EmpID2, int EmpID3, int EmpID4, int EmpID5, string EmployeeID1, string EmployeeID2, string EmployeeID3, string EmployeeID4, string EmployeeID5, int EsCalationLevel, string EsCalationName, int EscalationID, int ExpirationDay, int ID, int InstructionID, string InstructionName, bool MobApp, bool MobAppEscalation, int ModifiedBy, DateTime ModifyDate, string Name, int NotificationID1, int NotificationID2, int NotificationID3, int NotificationID4, int NotificationID5, bool Popup, int PopupDuration, int Priority, string RemarkName, bool RemarkReq, int RemarksID, bool SMS, bool SMSEscalation, int ScheduleID, string Sound, int SoundDuration, int SoundType, int TimeDuration1, int TimeDuration2, int TimeDuration3, int TimeDuration4, int TimeDuration5)
        {
            // The this. prefix is required because each parameter has the same name as its
            // property. Without it, the parameter would be assigned to itself and the property
            // would keep its default. Every property is assigned below, so none is left at its
            // default once this constructor finishes.
            this.ACKReq = ACKReq;
            this.AlarmClassID = AlarmClassID;
            this.BranchDuration = BranchDuration;
            this.BranchDurationType = BranchDurationType;
            this.BranchEscalation = BranchEscalation;
            this.BranchID = BranchID;
            this.ClassID = ClassID;
            this.ClassName = ClassName;
            this.Color = Color;
            this.DurationType1 = DurationType1;
            this.DurationType2 = DurationType2;
            this.DurationType3 = DurationType3;
            this.DurationType4 = DurationType4;
            this.DurationType5 = DurationType5;
            this.Email = Email;
            this.EmailEscalation = EmailEscalation;
            this.EmpID1 = EmpID1;
            this.EmpID2 = EmpID2;
            this.EmpID3 = EmpID3;
            this.EmpID4 = EmpID4;
            this.EmpID5 = EmpID5;
            this.EmployeeID1 = EmployeeID1;
            this.EmployeeID2 = EmployeeID2;
            this.EmployeeID3 = EmployeeID3;
            this.EmployeeID4 = EmployeeID4;
            this.EmployeeID5 = EmployeeID5;
            this.EsCalationLevel = EsCalationLevel;
            this.EsCalationName = EsCalationName;
            this.EscalationID = EscalationID;
            this.ExpirationDay = ExpirationDay;
            this.ID = ID;
            this.InstructionID = InstructionID;
            this.InstructionName = InstructionName;
            this.MobApp = MobApp;
            this.MobAppEscalation = MobAppEscalation;
            this.ModifiedBy = ModifiedBy;
            this.ModifyDate = ModifyDate;
            this.Name = Name;
            this.NotificationID1 = NotificationID1;
            this.NotificationID2 = NotificationID2;
            this.NotificationID3 = NotificationID3;
            this.NotificationID4 = NotificationID4;
            this.NotificationID5 = NotificationID5;
            this.Popup = Popup;
            this.PopupDuration = PopupDuration;
            this.Priority = Priority;
            this.RemarkName = RemarkName;
            this.RemarkReq = RemarkReq;
            this.RemarksID = RemarksID;
            this.SMS = SMS;
            this.SMSEscalation = SMSEscalation;
            this.ScheduleID = ScheduleID;
            this.Sound = Sound;
            this.SoundDuration = SoundDuration;
            this.SoundType = SoundType;
            this.TimeDuration1 = TimeDuration1;
            this.TimeDuration2 = TimeDuration2;
            this.TimeDuration3 = TimeDuration3;
            this.TimeDuration4 = TimeDuration4;
            this.TimeDuration5 = TimeDuration5;
        }
        /// <summary>
        /// All properties are plain auto-properties with no checks. On default(AlarmMgmt) or the
        /// implicit parameterless constructor, ints are 0, bools are false, strings are null and
        /// ModifyDate is DateTime.MinValue. Code reading this type must not assume the strings are
        /// set.
        /// </summary>
        public bool ACKReq { 
            get;
            set;
        }
        public int AlarmClassID { 
            get;
            set;
        }
        public int BranchDuration { 
            get;
            set;
        }
        public int BranchDurationType { 
            get;
            set;
        }
        public bool BranchEscalation { 
            get;
            set;
        }
        public int BranchID { 
            get;
            set;
        }
        public int ClassID { 
            get;
            set;
        }
        public string ClassName { 
            get;
            set;
        }
        public string Color { 
            get;
            set;
        }
        /// <summary>
        /// DurationType, EmpID, EmployeeID, NotificationID and TimeDuration each come as a numbered
        /// group of five. Nothing in the type links entry n of one group to entry n of another, or
        /// requires any entry to be filled.
        /// </summary>
        public int DurationType1 { 
            get;
            set;
        }
        public int DurationType2 { 
            get;
            set;
        }
        public int DurationType3 { 
            get;
            set;
        }
        public int DurationType4 { 
            get;
            set;
        }
        public int DurationType5 { 
            get;
            set;
        }
        public bool Email { 
            get;
            set;
        }
        public bool EmailEscalation { 
            get;
            set;
        }
        /// <summary>
        /// EmpIDn holds an int while EmployeeIDn holds a string, and the type keeps the two
        /// independent, never deriving one from the other.
        /// </summary>
        public int EmpID1 { 
            get;
            set;
        }
        public int EmpID2 { 
            get;
            set;
        }
        public int EmpID3 { 
            get;
            set;
        }
        public int EmpID4 { 
            get;
            set;
        }
        public int EmpID5 { 
            get;
            set;
        }
        public string EmployeeID1 { 
            get;
            set;
        }
        public string EmployeeID2 { 
            get;
            set;
        }
        public string EmployeeID3 { 
            get;
            set;
        }
        public string EmployeeID4 { 
            get;
            set;
        }
        public string EmployeeID5 { 
            get;
            set;
        }
        public int EsCalationLevel { 
            get;
            set;
        }
        public string EsCalationName { 
            get;
            set;
        }
        public int EscalationID { 
            get;
            set;
        }
        public int ExpirationDay { 
            get;
            set;
        }
        public int ID { 
            get;
            set;
        }
        public int InstructionID { 
            get;
            set;
        }
        public string InstructionName { 
            get;
            set;
        }
        public bool MobApp { 
            get;
            set;
        }
        public bool MobAppEscalation { 
            get;
            set;
        }
        public int ModifiedBy { 
            get;
            set;
        }
        /// <summary>
        /// Equality on DateTime compares ticks only, so two records whose ModifyDate values differ
        /// only in Kind still count as equal.
        /// </summary>
        public DateTime ModifyDate { 
            get;
            set;
        }
        public string Name { 
            get;
            set;
        }
        public int NotificationID1 { 
            get;
            set;
        }
        public int NotificationID2 { 
            get;
            set;
        }
        public int NotificationID3 { 
            get;
            set;
        }
        public int NotificationID4 { 
            get;
            set;
        }
        public int NotificationID5 { 
            get;
            set;
        }
        public bool Popup { 
            get;
            set;
        }
        public int PopupDuration { 
            get;
            set;
        }
        /// <summary>
        /// An element read through a List&lt;AlarmMgmt&gt; indexer is a copy, so list[0].Priority =
        /// 1 does not compile. Read the element, modify it and write it back instead; array
        /// elements, by contrast, can be changed in place.
        /// </summary>
        public int Priority { 
            get;
            set;
        }
        public string RemarkName { 
            get;
            set;
        }
        public bool RemarkReq { 
            get;
            set;
        }
        public int RemarksID { 
            get;
            set;
        }
        public bool SMS { 
            get;
            set;
        }
        public bool SMSEscalation { 
            get;
            set;
        }
        public int ScheduleID { 
            get;
            set;
        }
        public string Sound { 
            get;
            set;
        }
        public int SoundDuration { 
            get;
            set;
        }
        public int SoundType { 
            get;
            set;
        }
        public int TimeDuration1 { 
            get;
            set;
        }
        public int TimeDuration2 { 
            get;
            set;
        }
        public int TimeDuration3 { 
            get;
            set;
        }
        public int TimeDuration4 { 
            get;
            set;
        }
        /// <summary>
        /// This is the last of the sixty properties in positional order. Any property added after
        /// it must also be appended to the constructor parameters, the constructor assignments and
        /// the Deconstruct outputs.
        /// </summary>
        public int TimeDuration5 { 
            get;
            set;
        }
        /// <summary>
        /// A record struct declared without a parameter list gets no compiler-generated
        /// Deconstruct, so this method provides positional deconstruction by hand. A caller must
        /// supply all sixty targets in order, using discards for unwanted ones. For example, var
        /// (ack, classId, _, ...) = alarm binds ACKReq and AlarmClassID and skips BranchDuration.
        /// The readonly modifier lets it run on readonly fields or in parameters without a
        /// defensive copy, and it never changes the instance.
        /// </summary>
        public readonly void Deconstruct(out bool ACKReq, out int AlarmClassID, out int BranchDuration, out int BranchDurationType, out bool BranchEscalation, out int BranchID, out int ClassID, out string ClassName, out string Color, out int DurationType1, out int DurationType2, out int DurationType3, out int DurationType4, out int DurationType5, out bool Email, out bool EmailEscalation, out int EmpID1, out int EmpID2, out int EmpID3, out int EmpID4, out int EmpID5, out string EmployeeID1, out string EmployeeID2, out string EmployeeID3, out string EmployeeID4, out string EmployeeID5, out int EsCalationLevel, out string EsCalationName, out int EscalationID, out int ExpirationDay, out int ID, out int InstructionID, out string InstructionName, out bool MobApp, out bool MobAppEscalation, out int ModifiedBy, out DateTime ModifyDate, out string Name, out int NotificationID1, out int NotificationID2, out int NotificationID3, out int NotificationID4, out int NotificationID5, out bool Popup, out int PopupDuration, out int Priority, out string RemarkName, out bool RemarkReq, out int RemarksID, out bool SMS, out bool SMSEscalation, out int ScheduleID, out string Sound, out int SoundDuration, out int SoundType, out int TimeDuration1, out int TimeDuration2, out int TimeDuration3, out int TimeDuration4, out int TimeDuration5)
        {
            // Each out parameter receives the current property value; string outputs hand back the
            // same reference that the property holds.
            ACKReq = this.ACKReq;
            AlarmClassID = this.AlarmClassID;
            BranchDuration = this.BranchDuration;
            BranchDurationType = this.BranchDurationType;
            BranchEscalation = this.BranchEscalation;
            BranchID = this.BranchID;
            ClassID = this.ClassID;
            ClassName = this.ClassName;
            Color = this.Color;
            DurationType1 = this.DurationType1;
            DurationType2 = this.DurationType2;
            DurationType3 = this.DurationType3;
            DurationType4 = this.DurationType4;
            DurationType5 = this.DurationType5;
            Email = this.Email;
            EmailEscalation = this.EmailEscalation;
            EmpID1 = this.EmpID1;
            EmpID2 = this.EmpID2;
            EmpID3 = this.EmpID3;
            EmpID4 = this.EmpID4;
            EmpID5 = this.EmpID5;
            EmployeeID1 = this.EmployeeID1;
            EmployeeID2 = this.EmployeeID2;
            EmployeeID3 = this.EmployeeID3;
            EmployeeID4 = this.EmployeeID4;
            EmployeeID5 = this.EmployeeID5;
            EsCalationLevel = this.EsCalationLevel;
            EsCalationName = this.EsCalationName;
            EscalationID = this.EscalationID;
            ExpirationDay = this.ExpirationDay;
            ID = this.ID;
            InstructionID = this.InstructionID;
            InstructionName = this.InstructionName;
            MobApp = this.MobApp;
            MobAppEscalation = this.MobAppEscalation;
            ModifiedBy = this.ModifiedBy;
            ModifyDate = this.ModifyDate;
            Name = this.Name;
            NotificationID1 = this.NotificationID1;
            NotificationID2 = this.NotificationID2;
            NotificationID3 = this.NotificationID3;
            NotificationID4 = this.NotificationID4;
            NotificationID5 = this.NotificationID5;
            Popup = this.Popup;
            PopupDuration = this.PopupDuration;
            Priority = this.Priority;
            RemarkName = this.RemarkName;
            RemarkReq = this.RemarkReq;
            RemarksID = this.RemarksID;
            SMS = this.SMS;
            SMSEscalation = this.SMSEscalation;
            ScheduleID = this.ScheduleID;
            Sound = this.Sound;
            SoundDuration = this.SoundDuration;
            SoundType = this.SoundType;
            TimeDuration1 = this.TimeDuration1;
            TimeDuration2 = this.TimeDuration2;
            TimeDuration3 = this.TimeDuration3;
            TimeDuration4 = this.TimeDuration4;
            // This final assignment mirrors the constructor's last one, which keeps the round trip
            // symmetric. A record that is deconstructed and rebuilt from the same sixty values
            // through the constructor compares equal to the original.
            TimeDuration5 = this.TimeDuration5;
        }
    }
}
