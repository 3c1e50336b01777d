namespace dralaria.driver.aurora.module.domain
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuroraFindPeopleMetadata", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
    public partial class AuroraFindPeopleMetadata : AuroraErrorDataContractBase
    {
        
        private int PageSizeField;
        
        private AuroraPersonSearchCriteria SearchCriteriaField;
        
        private int TotalNumberOfMatchingPeopleField;
        
        private int TotalNumberOfPagesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageSize
        {
            get
            {
                return this.PageSizeField;
            }
            set
            {
                this.PageSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AuroraPersonSearchCriteria SearchCriteria
        {
            get
            {
                return this.SearchCriteriaField;
            }
            set
            {
                this.SearchCriteriaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalNumberOfMatchingPeople
        {
            get
            {
                return this.TotalNumberOfMatchingPeopleField;
            }
            set
            {
                this.TotalNumberOfMatchingPeopleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalNumberOfPages
        {
            get
            {
                return this.TotalNumberOfPagesField;
            }
            set
            {
                this.TotalNumberOfPagesField = value;
            }
        }
    }
}
