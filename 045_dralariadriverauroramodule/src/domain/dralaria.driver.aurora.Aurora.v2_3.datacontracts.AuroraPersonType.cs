namespace dralaria.driver.aurora.module.domain
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuroraPersonType", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
    public partial class AuroraPersonType : AuroraDataContractBase
    {
        
        private string NameField;
        
        private bool IsVisitorField;
        
        private EPlexPersonTypes EPlexPersonTypeField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool IsVisitor
        {
            get
            {
                return this.IsVisitorField;
            }
            set
            {
                this.IsVisitorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public EPlexPersonTypes EPlexPersonType
        {
            get
            {
                return this.EPlexPersonTypeField;
            }
            set
            {
                this.EPlexPersonTypeField = value;
            }
        }
    }
}
