namespace dralaria.driver.aurora.module.domain
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuroraPersonOptionalField", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
    public partial class AuroraPersonOptionalField : AuroraErrorDataContractBase
    {
        
        private AuroraOptionalField OptionalFieldField;
        
        private AuroraSite SiteField;
        
        private string ValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public AuroraOptionalField OptionalField
        {
            get
            {
                return this.OptionalFieldField;
            }
            set
            {
                this.OptionalFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AuroraSite Site
        {
            get
            {
                return this.SiteField;
            }
            set
            {
                this.SiteField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Value
        {
            get
            {
                return this.ValueField;
            }
            set
            {
                this.ValueField = value;
            }
        }
    }
}
