namespace Brivimex.Segment.Service.Storage.Security.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SecurityAPIDescription {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SecurityAPIDescription() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brivimex.Segment.Service.Storage.Security.Resources.SecurityAPIDescription", typeof(SecurityAPIDescription).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gets permissions templates by ids..
        /// </summary>
        internal static string PermissionsTemplatesGet {
            get {
                return ResourceManager.GetString("PermissionsTemplatesGet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gets all permissions templates..
        /// </summary>
        internal static string PermissionsTemplatesList {
            get {
                return ResourceManager.GetString("PermissionsTemplatesList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adds new scopes..
        /// </summary>
        internal static string ScopesAdd {
            get {
                return ResourceManager.GetString("ScopesAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New scopes were added..
        /// </summary>
        internal static string ScopesAdded {
            get {
                return ResourceManager.GetString("ScopesAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gets a list of scopes..
        /// </summary>
        internal static string ScopesList {
            get {
                return ResourceManager.GetString("ScopesList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scopes were modified..
        /// </summary>
        internal static string ScopesModified {
            get {
                return ResourceManager.GetString("ScopesModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modifies existing scopes..
        /// </summary>
        internal static string ScopesModify {
            get {
                return ResourceManager.GetString("ScopesModify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This API is used to manage security interface..
        /// </summary>
        internal static string SecurityAPI {
            get {
                return ResourceManager.GetString("SecurityAPI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gets security settings..
        /// </summary>
        internal static string SecuritySettingsGet {
            get {
                return ResourceManager.GetString("SecuritySettingsGet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security settings were modified..
        /// </summary>
        internal static string SecuritySettingsModified {
            get {
                return ResourceManager.GetString("SecuritySettingsModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gets security settings schema..
        /// </summary>
        internal static string SecuritySettingsSchemaGet {
            get {
                return ResourceManager.GetString("SecuritySettingsSchemaGet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sets security settings..
        /// </summary>
        internal static string SecuritySettingsSet {
            get {
                return ResourceManager.GetString("SecuritySettingsSet", resourceCulture);
            }
        }
    }
}
