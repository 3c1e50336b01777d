namespace Brivimex.Segment.Service.Storage.Security.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SecurityAPITitle {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SecurityAPITitle() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brivimex.Segment.Service.Storage.Security.Resources.SecurityAPITitle", typeof(SecurityAPITitle).Assembly);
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
        ///   Looks up a localized string similar to Get permissions templates.
        /// </summary>
        internal static string PermissionsTemplatesGet {
            get {
                return ResourceManager.GetString("PermissionsTemplatesGet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of permissions templates.
        /// </summary>
        internal static string PermissionsTemplatesList {
            get {
                return ResourceManager.GetString("PermissionsTemplatesList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add scopes.
        /// </summary>
        internal static string ScopesAdd {
            get {
                return ResourceManager.GetString("ScopesAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New scopes added.
        /// </summary>
        internal static string ScopesAdded {
            get {
                return ResourceManager.GetString("ScopesAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scope list.
        /// </summary>
        internal static string ScopesList {
            get {
                return ResourceManager.GetString("ScopesList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scopes modified.
        /// </summary>
        internal static string ScopesModified {
            get {
                return ResourceManager.GetString("ScopesModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modify scopes.
        /// </summary>
        internal static string ScopesModify {
            get {
                return ResourceManager.GetString("ScopesModify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security manager API.
        /// </summary>
        internal static string SecurityAPI {
            get {
                return ResourceManager.GetString("SecurityAPI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get security settings.
        /// </summary>
        internal static string SecuritySettingsGet {
            get {
                return ResourceManager.GetString("SecuritySettingsGet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security settings modified.
        /// </summary>
        internal static string SecuritySettingsModified {
            get {
                return ResourceManager.GetString("SecuritySettingsModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get security settings schema.
        /// </summary>
        internal static string SecuritySettingsSchemaGet {
            get {
                return ResourceManager.GetString("SecuritySettingsSchemaGet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set security settings.
        /// </summary>
        internal static string SecuritySettingsSet {
            get {
                return ResourceManager.GetString("SecuritySettingsSet", resourceCulture);
            }
        }
    }
}
