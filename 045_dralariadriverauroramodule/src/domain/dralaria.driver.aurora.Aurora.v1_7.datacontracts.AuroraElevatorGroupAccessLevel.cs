namespace dralaria.driver.aurora.module.domain
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuroraElevatorGroupAccessLevel", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
    public partial class AuroraElevatorGroupAccessLevel : AuroraErrorDataContractBase
    {
        
        private System.Guid FloorIDField;
        
        private System.Guid GroupIDField;
        
        private System.Guid ScheduleIDField;
        
        private System.Nullable<System.Guid> BankIDField;
        
        private string BankNameField;
        
        private string FloorNameField;
        
        private int FloorNumberField;
        
        private string GroupNameField;
        
        private int GroupNumberField;
        
        private string ScheduleNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FloorID
        {
            get
            {
                return this.FloorIDField;
            }
            set
            {
                this.FloorIDField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<System.Guid> BankID
        {
            get
            {
                return this.BankIDField;
            }
            set
            {
                this.BankIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string BankName
        {
            get
            {
                return this.BankNameField;
            }
            set
            {
                this.BankNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string FloorName
        {
            get
            {
                return this.FloorNameField;
            }
            set
            {
                this.FloorNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int FloorNumber
        {
            get
            {
                return this.FloorNumberField;
            }
            set
            {
                this.FloorNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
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
