namespace dralaria.driver.aurora.module.domain
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuroraEPlexGroupAccessLevel", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
    public partial class AuroraEPlexGroupAccessLevel : AuroraErrorDataContractBase
    {
        
        private System.Guid EPlexDoorIDField;
        
        private System.Guid GroupIDField;
        
        private System.Guid ScheduleIDField;
        
        private System.Guid DoorGroupIDField;
        
        private string DoorGroupNameField;
        
        private string EPlexDoorNameField;
        
        private string GroupNameField;
        
        private int GroupNumberField;
        
        private string ScheduleNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid EPlexDoorID
        {
            get
            {
                return this.EPlexDoorIDField;
            }
            set
            {
                this.EPlexDoorIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupID
        {
            get
            {
                return this.GroupIDField;
            }
            set
            {
                this.GroupIDField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Guid DoorGroupID
        {
            get
            {
                return this.DoorGroupIDField;
            }
            set
            {
                this.DoorGroupIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string DoorGroupName
        {
            get
            {
                return this.DoorGroupNameField;
            }
            set
            {
                this.DoorGroupNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string EPlexDoorName
        {
            get
            {
                return this.EPlexDoorNameField;
            }
            set
            {
                this.EPlexDoorNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string GroupName
        {
            get
            {
                return this.GroupNameField;
            }
            set
            {
                this.GroupNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public int GroupNumber
        {
            get
            {
                return this.GroupNumberField;
            }
            set
            {
                this.GroupNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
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
    }
}
