namespace dralaria.driver.aurora.module.domain
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuroraPerson", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
    public partial class AuroraPerson : AuroraDataContractBase
    {
        
        private string CustomUniqueIdentifierField;
        
        private string GivenNameField;
        
        private string SurnameField;
        
        private string MiddleNameField;
        
        private string CommentField;
        
        private string EmailField;
        
        private System.Nullable<bool> ExtendedEntryField;
        
        private System.Nullable<bool> IsActiveField;
        
        private AuroraPersonType TypeField;
        
        private AuroraCredential[] CredentialsField;
        
        private AuroraPersonOptionalField[] CommonFieldsField;
        
        private AuroraPersonSettingsBySite[] EnrolledSitesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomUniqueIdentifier
        {
            get
            {
                return this.CustomUniqueIdentifierField;
            }
            set
            {
                this.CustomUniqueIdentifierField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GivenName
        {
            get
            {
                return this.GivenNameField;
            }
            set
            {
                this.GivenNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Surname
        {
            get
            {
                return this.SurnameField;
            }
            set
            {
                this.SurnameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string MiddleName
        {
            get
            {
                return this.MiddleNameField;
            }
            set
            {
                this.MiddleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string Comment
        {
            get
            {
                return this.CommentField;
            }
            set
            {
                this.CommentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string Email
        {
            get
            {
                return this.EmailField;
            }
            set
            {
                this.EmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Nullable<bool> ExtendedEntry
        {
            get
            {
                return this.ExtendedEntryField;
            }
            set
            {
                this.ExtendedEntryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.Nullable<bool> IsActive
        {
            get
            {
                return this.IsActiveField;
            }
            set
            {
                this.IsActiveField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public AuroraPersonType Type
        {
            get
            {
                return this.TypeField;
            }
            set
            {
                this.TypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public AuroraCredential[] Credentials
        {
            get
            {
                return this.CredentialsField;
            }
            set
            {
                this.CredentialsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public AuroraPersonOptionalField[] CommonFields
        {
            get
            {
                return this.CommonFieldsField;
            }
            set
            {
                this.CommonFieldsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public AuroraPersonSettingsBySite[] EnrolledSites
        {
            get
            {
                return this.EnrolledSitesField;
            }
            set
            {
                this.EnrolledSitesField = value;
            }
        }
    }
}
