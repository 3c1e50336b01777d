namespace dralaria.driver.aurora.module.domain
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuroraPersonSettingsBySite", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
    public partial class AuroraPersonSettingsBySite : AuroraErrorDataContractBase
    {
        
        private AuroraSite SiteField;
        
        private AuroraPersonOptionalField[] SiteOptionalFieldsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AuroraPersonOptionalField[] SiteOptionalFields
        {
            get
            {
                return this.SiteOptionalFieldsField;
            }
            set
            {
                this.SiteOptionalFieldsField = value;
            }
        }
    }
}
