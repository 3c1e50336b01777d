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
    internal class OperatorAPITitle {
        
        /// <summary>
        /// Lazily created ResourceManager for the title strings. It is kept apart from
        /// OperatorAPIDescription, so the same key can resolve to a different text here.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture used for lookups; null means the thread's CurrentUICulture is used.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal OperatorAPITitle() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Lazy initialisation without a lock; a race only builds a second, equivalent
                // manager.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must follow the namespace and resx file name, otherwise
                    // lookups fail at run time and not at compile time.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brivimex.Segment.Service.Storage.Operator.Resources.OperatorAPITitle", typeof(OperatorAPITitle).Assembly);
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
            // This is static, so assigning it affects every later title lookup on all threads.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// The keys here mirror those in OperatorAPIDescription one to one; adding an operation
        /// means adding the key to both resx files.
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
        /// The key keeps the "Resetted" spelling used by the matching event name and resx entry.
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
