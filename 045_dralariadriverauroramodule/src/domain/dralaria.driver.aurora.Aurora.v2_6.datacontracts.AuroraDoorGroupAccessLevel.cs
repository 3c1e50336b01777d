namespace dralaria.driver.aurora.module.domain
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuroraDoorGroupAccessLevel", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
    public partial class AuroraDoorGroupAccessLevel : AuroraErrorDataContractBase
    {
        
        private System.Guid ReaderIDField;
        
        private System.Guid GroupIDField;
        
        private System.Guid ScheduleIDField;
        
        private System.Nullable<System.Guid> ControlUnitIDField;
        
        private string ControlUnitNameField;
        
        private string ControlUnitSerialNumberField;
        
        private System.Nullable<System.Guid> DoorIDField;
        
        private string DoorNameField;
        
        private string ReaderNameField;
        
        private int ReaderNumberField;
        
        private string GroupNameField;
        
        private int GroupNumberField;
        
        private string ScheduleNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ReaderID
        {
            get
            {
                return this.ReaderIDField;
            }
            set
            {
                this.ReaderIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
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
        public System.Nullable<System.Guid> ControlUnitID
        {
            get
            {
                return this.ControlUnitIDField;
            }
            set
            {
                this.ControlUnitIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string ControlUnitName
        {
            get
            {
                return this.ControlUnitNameField;
            }
            set
            {
                this.ControlUnitNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string ControlUnitSerialNumber
        {
            get
            {
                return this.ControlUnitSerialNumberField;
            }
            set
            {
                this.ControlUnitSerialNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Nullable<System.Guid> DoorID
        {
            get
            {
                return this.DoorIDField;
            }
            set
            {
                this.DoorIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string DoorName
        {
            get
            {
                return this.DoorNameField;
            }
            set
            {
                this.DoorNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string ReaderName
        {
            get
            {
                return this.ReaderNameField;
            }
            set
            {
                this.ReaderNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public int ReaderNumber
        {
            get
            {
                return this.ReaderNumberField;
            }
            set
            {
                this.ReaderNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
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
