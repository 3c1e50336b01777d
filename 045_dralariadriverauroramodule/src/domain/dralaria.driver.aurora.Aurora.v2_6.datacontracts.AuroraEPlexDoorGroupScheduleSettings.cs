namespace dralaria.driver.aurora.module.domain
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuroraEPlexDoorGroupScheduleSettings", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
    public partial class AuroraEPlexDoorGroupScheduleSettings : AuroraErrorDataContractBase
    {
        
        private System.Guid ParentDoorGroupIDField;
        
        private System.Guid ScheduleIDField;
        
        private string ScheduleNameField;
        
        private EPlexScheduleMode ScheduleOnModeField;
        
        private PassageMode PassageModeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ParentDoorGroupID
        {
            get
            {
                return this.ParentDoorGroupIDField;
            }
            set
            {
                this.ParentDoorGroupIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ScheduleID
        {
            get
            {
                return this.ScheduleIDField;
            }
            set
            {
                this.ScheduleIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScheduleName
        {
            get
            {
                return this.ScheduleNameField;
            }
            set
            {
                this.ScheduleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EPlexScheduleMode ScheduleOnMode
        {
            get
            {
                return this.ScheduleOnModeField;
            }
            set
            {
                this.ScheduleOnModeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public PassageMode PassageMode
        {
            get
            {
                return this.PassageModeField;
            }
            set
            {
                this.PassageModeField = value;
            }
        }
    }
}
