namespace Brivimex.Segment.Service.Storage.Operator.Resources {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class OperatorAPIDescription {
        
        /// <summary>
        /// Cached ResourceManager, created lazily on the first read of ResourceManager and then
        /// reused for every lookup in this class.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every GetString call here; while it stays null, ResourceManager falls
        /// back to the current thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal OperatorAPIDescription() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The null check and assignment are not locked, so two threads can each build a
                // manager; either one works, because both point at the same embedded resource.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name has to match the embedded resource's namespace and file name
                    // exactly. If the namespace or the resx file is renamed, every property here
                    // returns null or throws MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brivimex.Segment.Service.Storage.Operator.Resources.OperatorAPIDescription", typeof(OperatorAPIDescription).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Setting this changes the culture for all later lookups from every thread, because
            // the field is static.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Every property passes a key that must exist in the resx. A missing key returns null
        /// rather than throwing, so a typo shows up only as an empty description.
        /// </summary>
        internal static string OperatorAPI {
            get {
                return ResourceManager.GetString("OperatorAPI", resourceCulture);
            }
        }
        
        internal static string OperatorAuthenticationFailed {
            get {
                return ResourceManager.GetString("OperatorAuthenticationFailed", resourceCulture);
            }
        }
        
        internal static string OperatorConnected {
            get {
                return ResourceManager.GetString("OperatorConnected", resourceCulture);
            }
        }
        
        internal static string OperatorCurrentGet {
            get {
                return ResourceManager.GetString("OperatorCurrentGet", resourceCulture);
            }
        }
        
        internal static string OperatorCurrentLogout {
            get {
                return ResourceManager.GetString("OperatorCurrentLogout", resourceCulture);
            }
        }
        
        internal static string OperatorCurrentPasswordModified {
            get {
                return ResourceManager.GetString("OperatorCurrentPasswordModified", resourceCulture);
            }
        }
        
        internal static string OperatorCurrentPasswordSet {
            get {
                return ResourceManager.GetString("OperatorCurrentPasswordSet", resourceCulture);
            }
        }
        
        internal static string OperatorCurrentSettingsDelete {
            get {
                return ResourceManager.GetString("OperatorCurrentSettingsDelete", resourceCulture);
            }
        }
        
        internal static string OperatorCurrentSettingsGet {
            get {
                return ResourceManager.GetString("OperatorCurrentSettingsGet", resourceCulture);
            }
        }
        
        internal static string OperatorCurrentSettingsKeysGet {
            get {
                return ResourceManager.GetString("OperatorCurrentSettingsKeysGet", resourceCulture);
            }
        }
        
        internal static string OperatorCurrentSettingsSet {
            get {
                return ResourceManager.GetString("OperatorCurrentSettingsSet", resourceCulture);
            }
        }
        
        internal static string OperatorDisabled {
            get {
                return ResourceManager.GetString("OperatorDisabled", resourceCulture);
            }
        }
        
        internal static string OperatorDisconnected {
            get {
                return ResourceManager.GetString("OperatorDisconnected", resourceCulture);
            }
        }
        
        internal static string OperatorsAdd {
            get {
                return ResourceManager.GetString("OperatorsAdd", resourceCulture);
            }
        }
        
        internal static string OperatorsAdded {
            get {
                return ResourceManager.GetString("OperatorsAdded", resourceCulture);
            }
        }
        
        internal static string OperatorsBlock {
            get {
                return ResourceManager.GetString("OperatorsBlock", resourceCulture);
            }
        }
        
        internal static string OperatorsBlocked {
            get {
                return ResourceManager.GetString("OperatorsBlocked", resourceCulture);
            }
        }
        
        internal static string OperatorsDelete {
            get {
                return ResourceManager.GetString("OperatorsDelete", resourceCulture);
            }
        }
        
        internal static string OperatorsDeleted {
            get {
                return ResourceManager.GetString("OperatorsDeleted", resourceCulture);
            }
        }
        
        internal static string OperatorsGet {
            get {
                return ResourceManager.GetString("OperatorsGet", resourceCulture);
            }
        }
        
        internal static string OperatorsList {
            get {
                return ResourceManager.GetString("OperatorsList", resourceCulture);
            }
        }
        
        internal static string OperatorsModified {
            get {
                return ResourceManager.GetString("OperatorsModified", resourceCulture);
            }
        }
        
        internal static string OperatorsModify {
            get {
                return ResourceManager.GetString("OperatorsModify", resourceCulture);
            }
        }
        
        internal static string OperatorsPasswordReset {
            get {
                return ResourceManager.GetString("OperatorsPasswordReset", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key keeps the spelling "Resetted" so that it matches the resx entry and the event
        /// name operators_password_resetted; changing just one side breaks the lookup.
        /// </summary>
        internal static string OperatorsPasswordResetted {
            get {
                return ResourceManager.GetString("OperatorsPasswordResetted", resourceCulture);
            }
        }
        
        internal static string OperatorsQuery {
            get {
                return ResourceManager.GetString("OperatorsQuery", resourceCulture);
            }
        }
        
        internal static string OperatorsQueryQl {
            get {
                return ResourceManager.GetString("OperatorsQueryQl", resourceCulture);
            }
        }
        
        internal static string OperatorsSettingsDeleted {
            get {
                return ResourceManager.GetString("OperatorsSettingsDeleted", resourceCulture);
            }
        }
        
        internal static string OperatorsSettingsGet {
            get {
                return ResourceManager.GetString("OperatorsSettingsGet", resourceCulture);
            }
        }
        
        internal static string OperatorsSettingsModified {
            get {
                return ResourceManager.GetString("OperatorsSettingsModified", resourceCulture);
            }
        }
        
        internal static string OperatorsSettingsSet {
            get {
                return ResourceManager.GetString("OperatorsSettingsSet", resourceCulture);
            }
        }
        
        internal static string OperatorsUnblock {
            get {
                return ResourceManager.GetString("OperatorsUnblock", resourceCulture);
            }
        }
        
        internal static string OperatorsUnblocked {
            get {
                return ResourceManager.GetString("OperatorsUnblocked", resourceCulture);
            }
        }
        
        internal static string OperatorsValidate {
            get {
                return ResourceManager.GetString("OperatorsValidate", resourceCulture);
            }
        }
        
        internal static string OperatorTemporarilyBlocked {
            get {
                return ResourceManager.GetString("OperatorTemporarilyBlocked", resourceCulture);
            }
        }
    }
}
