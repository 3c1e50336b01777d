namespace dralaria.driver.aurora.module.domain
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuroraFloor", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
    public partial class AuroraFloor : AuroraDataContractBase
    {
        
        private FloorAlarmStatus AlarmStatusField;
        
        private AuroraSchedule AssignedScheduleField;
        
        private string NameField;
        
        private int NumberField;
        
        private int PhysicalFloorNumberField;
        
        private FloorStatus StatusField;
        
        private FloorStatusReason StatusReasonField;
        
        private System.Nullable<System.DateTime> TimedUnlockUntilField;
        
        private TroubleStatus TroubleStatusField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FloorAlarmStatus AlarmStatus
        {
            get
            {
                return this.AlarmStatusField;
            }
            set
            {
                this.AlarmStatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AuroraSchedule AssignedSchedule
        {
            get
            {
                return this.AssignedScheduleField;
            }
            set
            {
                this.AssignedScheduleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Number
        {
            get
            {
                return this.NumberField;
            }
            set
            {
                this.NumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PhysicalFloorNumber
        {
            get
            {
                return this.PhysicalFloorNumberField;
            }
            set
            {
                this.PhysicalFloorNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FloorStatus Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                this.StatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FloorStatusReason StatusReason
        {
            get
            {
                return this.StatusReasonField;
            }
            set
            {
                this.StatusReasonField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> TimedUnlockUntil
        {
            get
            {
                return this.TimedUnlockUntilField;
            }
            set
            {
                this.TimedUnlockUntilField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TroubleStatus TroubleStatus
        {
            get
            {
                return this.TroubleStatusField;
            }
            set
            {
                this.TroubleStatusField = value;
            }
        }
    }
}
