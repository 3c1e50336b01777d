namespace Brivimex.Segment.Service.Storage.Operator.Filters.Resources {
    /// <summary>
    /// Titles for the OperatorFilter properties. Each key has to equal the filter property's name,
    /// since TitleLocalized uses the type and the property name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class OperatorFilterTitle {
        
        /// <summary>
        /// Cached ResourceManager, built on first use without locking.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal OperatorFilterTitle() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // If two threads race here, each creates an equivalent manager; the last
                // assignment wins and does no harm.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name is split over two lines but is still one string, and it must
                    // match the embedded resx name exactly.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brivimex.Segment.Service.Storage.Operator.Filters.Resources.OperatorFilterT" +
                            "itle", typeof(OperatorFilterTitle).Assembly);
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
            // Static, so changing it affects title lookups everywhere.
            set {
                resourceCulture = value;
            }
        }
        
        internal static string GroupIds {
            get {
                return ResourceManager.GetString("GroupIds", resourceCulture);
            }
        }
        
        internal static string Ids {
            get {
                return ResourceManager.GetString("Ids", resourceCulture);
            }
        }
        
        internal static string IsBlocked {
            get {
                return ResourceManager.GetString("IsBlocked", resourceCulture);
            }
        }
        
        internal static string IsTemporaryBlocked {
            get {
                return ResourceManager.GetString("IsTemporaryBlocked", resourceCulture);
            }
        }
        
        internal static string Logins {
            get {
                return ResourceManager.GetString("Logins", resourceCulture);
            }
        }
        
        internal static string PasswordChangedAtInterval {
            get {
                return ResourceManager.GetString("PasswordChangedAtInterval", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key has no matching property on OperatorFilter, so nothing shown here reads it
        /// through TitleLocalized.
        /// </summary>
        internal static string Permissions {
            get {
                return ResourceManager.GetString("Permissions", resourceCulture);
            }
        }
        
        internal static string Titles {
            get {
                return ResourceManager.GetString("Titles", resourceCulture);
            }
        }
    }
}
