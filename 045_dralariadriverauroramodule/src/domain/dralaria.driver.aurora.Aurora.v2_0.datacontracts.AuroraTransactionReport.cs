namespace dralaria.driver.aurora.module.domain
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuroraTransactionReport", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
    public partial class AuroraTransactionReport : AuroraErrorDataContractBase
    {
        
        private System.DateTime FromDateField;
        
        private System.DateTime ToDateField;
        
        private bool RestrictTransactionsBetweenTimesField;
        
        private System.Guid[] SitesField;
        
        private TransactionType[] TransactionFiltersField;
        
        private System.Guid[] PeopleFiltersField;
        
        private System.Guid[] CredentialFiltersField;
        
        private System.Guid[] DoorFiltersField;
        
        private System.Guid[] EPlexDoorFiltersField;
        
        private System.Guid[] ScheduleFiltersField;
        
        private AuroraTransaction[] TransactionsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime FromDate
        {
            get
            {
                return this.FromDateField;
            }
            set
            {
                this.FromDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ToDate
        {
            get
            {
                return this.ToDateField;
            }
            set
            {
                this.ToDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool RestrictTransactionsBetweenTimes
        {
            get
            {
                return this.RestrictTransactionsBetweenTimesField;
            }
            set
            {
                this.RestrictTransactionsBetweenTimesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Guid[] Sites
        {
            get
            {
                return this.SitesField;
            }
            set
            {
                this.SitesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public TransactionType[] TransactionFilters
        {
            get
            {
                return this.TransactionFiltersField;
            }
            set
            {
                this.TransactionFiltersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Guid[] PeopleFilters
        {
            get
            {
                return this.PeopleFiltersField;
            }
            set
            {
                this.PeopleFiltersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Guid[] CredentialFilters
        {
            get
            {
                return this.CredentialFiltersField;
            }
            set
            {
                this.CredentialFiltersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.Guid[] DoorFilters
        {
            get
            {
                return this.DoorFiltersField;
            }
            set
            {
                this.DoorFiltersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Guid[] EPlexDoorFilters
        {
            get
            {
                return this.EPlexDoorFiltersField;
            }
            set
            {
                this.EPlexDoorFiltersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Guid[] ScheduleFilters
        {
            get
            {
                return this.ScheduleFiltersField;
            }
            set
            {
                this.ScheduleFiltersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public AuroraTransaction[] Transactions
        {
            get
            {
                return this.TransactionsField;
            }
            set
            {
                this.TransactionsField = value;
            }
        }
    }
}
