namespace dralaria.driver.aurora.module.domain
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuroraSchedule", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
    public partial class AuroraSchedule : AuroraDataContractBase
    {
        
        private string NameField;
        
        private ScheduleTypes TypeField;
        
        private System.Nullable<bool> GlobalMessageField;
        
        private bool IsReferencedField;
        
        private string[] ReferencesField;
        
        private AuroraWeekdayTimePeriod[] WeeklyTimePeriodsField;
        
        private AuroraHolidayTimePeriod[] Holiday1TimePeriodsField;
        
        private AuroraHolidayTimePeriod[] Holiday2TimePeriodsField;
        
        private AuroraHolidayTimePeriod[] Holiday3TimePeriodsField;
        
        private AuroraScheduleDefaultOffTime[] DefaultOffTimesField;
        
        private AuroraScheduleHolidayDefaultOffTime[] DefaultHolidayOffTimesField;
        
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
        public ScheduleTypes Type
        {
            get
            {
                return this.TypeField;
            }
            set
            {
                this.TypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Nullable<bool> GlobalMessage
        {
            get
            {
                return this.GlobalMessageField;
            }
            set
            {
                this.GlobalMessageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool IsReferenced
        {
            get
            {
                return this.IsReferencedField;
            }
            set
            {
                this.IsReferencedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string[] References
        {
            get
            {
                return this.ReferencesField;
            }
            set
            {
                this.ReferencesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public AuroraWeekdayTimePeriod[] WeeklyTimePeriods
        {
            get
            {
                return this.WeeklyTimePeriodsField;
            }
            set
            {
                this.WeeklyTimePeriodsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public AuroraHolidayTimePeriod[] Holiday1TimePeriods
        {
            get
            {
                return this.Holiday1TimePeriodsField;
            }
            set
            {
                this.Holiday1TimePeriodsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public AuroraHolidayTimePeriod[] Holiday2TimePeriods
        {
            get
            {
                return this.Holiday2TimePeriodsField;
            }
            set
            {
                this.Holiday2TimePeriodsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public AuroraHolidayTimePeriod[] Holiday3TimePeriods
        {
            get
            {
                return this.Holiday3TimePeriodsField;
            }
            set
            {
                this.Holiday3TimePeriodsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public AuroraScheduleDefaultOffTime[] DefaultOffTimes
        {
            get
            {
                return this.DefaultOffTimesField;
            }
            set
            {
                this.DefaultOffTimesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public AuroraScheduleHolidayDefaultOffTime[] DefaultHolidayOffTimes
        {
            get
            {
                return this.DefaultHolidayOffTimesField;
            }
            set
            {
                this.DefaultHolidayOffTimesField = value;
            }
        }
    }
}
