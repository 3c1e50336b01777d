namespace Brivimex.NC.Resources {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // посредством такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class NCControllerEventReasonTypeTitle {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal NCControllerEventReasonTypeTitle() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brivimex.NC.Resources.NCControllerEventReasonTypeTitle", typeof(NCControllerEventReasonTypeTitle).Assembly);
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
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Считыватель 0.
        /// </summary>
        public static string Reader0 {
            get {
                return ResourceManager.GetString("Reader0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Считыватель 1.
        /// </summary>
        public static string Reader1 {
            get {
                return ResourceManager.GetString("Reader1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Считыватель 2.
        /// </summary>
        public static string Reader2 {
            get {
                return ResourceManager.GetString("Reader2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Считыватель 3.
        /// </summary>
        public static string Reader3 {
            get {
                return ResourceManager.GetString("Reader3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Считыватель 4.
        /// </summary>
        public static string Reader4 {
            get {
                return ResourceManager.GetString("Reader4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Считыватель 5.
        /// </summary>
        public static string Reader5 {
            get {
                return ResourceManager.GetString("Reader5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Считыватель 6.
        /// </summary>
        public static string Reader6 {
            get {
                return ResourceManager.GetString("Reader6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Считыватель 7.
        /// </summary>
        public static string Reader7 {
            get {
                return ResourceManager.GetString("Reader7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Реле 0.
        /// </summary>
        public static string Relay0 {
            get {
                return ResourceManager.GetString("Relay0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Реле 1.
        /// </summary>
        public static string Relay1 {
            get {
                return ResourceManager.GetString("Relay1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Реле 2.
        /// </summary>
        public static string Relay2 {
            get {
                return ResourceManager.GetString("Relay2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Реле 3.
        /// </summary>
        public static string Relay3 {
            get {
                return ResourceManager.GetString("Relay3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Реле расширителя 0.
        /// </summary>
        public static string RelayExpander0 {
            get {
                return ResourceManager.GetString("RelayExpander0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Реле расширителя 1.
        /// </summary>
        public static string RelayExpander1 {
            get {
                return ResourceManager.GetString("RelayExpander1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Реле расширителя 2.
        /// </summary>
        public static string RelayExpander2 {
            get {
                return ResourceManager.GetString("RelayExpander2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Реле расширителя 3.
        /// </summary>
        public static string RelayExpander3 {
            get {
                return ResourceManager.GetString("RelayExpander3", resourceCulture);
            }
        }
    }
}
