namespace Brivimex.Service.LicenseManager.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class LicenseManagerAPIDescription {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LicenseManagerAPIDescription() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brivimex.Service.LicenseManager.Resources.LicenseManagerAPIDescription", typeof(LicenseManagerAPIDescription).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string LicenseActivate {
            get {
                return ResourceManager.GetString("LicenseActivate", resourceCulture);
            }
        }
        
        public static string LicenseActivated {
            get {
                return ResourceManager.GetString("LicenseActivated", resourceCulture);
            }
        }
        
        public static string LicenseCreateActivationRequest {
            get {
                return ResourceManager.GetString("LicenseCreateActivationRequest", resourceCulture);
            }
        }
        
        public static string LicenseCreateUpdateRequest {
            get {
                return ResourceManager.GetString("LicenseCreateUpdateRequest", resourceCulture);
            }
        }
        
        public static string LicenseExpired {
            get {
                return ResourceManager.GetString("LicenseExpired", resourceCulture);
            }
        }
        
        public static string LicenseGet {
            get {
                return ResourceManager.GetString("LicenseGet", resourceCulture);
            }
        }
        
        public static string LicenseInstall {
            get {
                return ResourceManager.GetString("LicenseInstall", resourceCulture);
            }
        }
        
        public static string LicenseInstalled {
            get {
                return ResourceManager.GetString("LicenseInstalled", resourceCulture);
            }
        }
        
        public static string LicenseManagerAPI {
            get {
                return ResourceManager.GetString("LicenseManagerAPI", resourceCulture);
            }
        }
        
        public static string LicenseModified {
            get {
                return ResourceManager.GetString("LicenseModified", resourceCulture);
            }
        }
        
        public static string LicenseRemove {
            get {
                return ResourceManager.GetString("LicenseRemove", resourceCulture);
            }
        }
        
        public static string LicenseSendActivationRequest {
            get {
                return ResourceManager.GetString("LicenseSendActivationRequest", resourceCulture);
            }
        }
        
        public static string LicenseSendUpdateRequest {
            get {
                return ResourceManager.GetString("LicenseSendUpdateRequest", resourceCulture);
            }
        }
        
        public static string LicenseUpdate {
            get {
                return ResourceManager.GetString("LicenseUpdate", resourceCulture);
            }
        }
        
        public static string LicenseUpdated {
            get {
                return ResourceManager.GetString("LicenseUpdated", resourceCulture);
            }
        }
        
        public static string State {
            get {
                return ResourceManager.GetString("State", resourceCulture);
            }
        }
    }
}
