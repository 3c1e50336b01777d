namespace dralaria.driver.aurora.module.domain
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuroraEPlexDoorGroup", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
    public partial class AuroraEPlexDoorGroup : AuroraDataContractBase
    {
        
        private string NameField;
        
        private System.Guid SiteIDField;
        
        private string SiteNameField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid SiteID
        {
            get
            {
                return this.SiteIDField;
            }
            set
            {
                this.SiteIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SiteName
        {
            get
            {
                return this.SiteNameField;
            }
            set
            {
                this.SiteNameField = value;
            }
        }
    }
}
