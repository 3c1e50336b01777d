namespace Brivimex.Segment.Service.Storage.Node.Resources {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан средством StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class NodeAPITitle {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal NodeAPITitle() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brivimex.Segment.Service.Storage.Node.Resources.NodeAPITitle", typeof(NodeAPITitle).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса со строгой типизацией.
        /// </summary>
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
        ///   Ищет локализованную строку, похожую на Управление оборудованием.
        /// </summary>
        internal static string NodeAPI {
            get {
                return ResourceManager.GetString("NodeAPI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поиск оборудования в сети.
        /// </summary>
        internal static string NodesDiscover {
            get {
                return ResourceManager.GetString("NodesDiscover", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выборка оборудования по идентификаторам.
        /// </summary>
        internal static string NodesGet {
            get {
                return ResourceManager.GetString("NodesGet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выборка оборудования согласно фильтрам.
        /// </summary>
        internal static string NodesList {
            get {
                return ResourceManager.GetString("NodesList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оборудование модифицировано.
        /// </summary>
        internal static string NodesModified {
            get {
                return ResourceManager.GetString("NodesModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Модификация записей об оборудовании.
        /// </summary>
        internal static string NodesModify {
            get {
                return ResourceManager.GetString("NodesModify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Устаревший API для выборки оборудования.
        /// </summary>
        internal static string NodesQuery {
            get {
                return ResourceManager.GetString("NodesQuery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выборка оборудования согласно фильтрам.
        /// </summary>
        internal static string NodesQueryQl {
            get {
                return ResourceManager.GetString("NodesQueryQl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Регистрация оборудования.
        /// </summary>
        internal static string NodesRegister {
            get {
                return ResourceManager.GetString("NodesRegister", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оборудование зарегистрировано.
        /// </summary>
        internal static string NodesRegistered {
            get {
                return ResourceManager.GetString("NodesRegistered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Регистрация оборудования.
        /// </summary>
        internal static string NodesUnregister {
            get {
                return ResourceManager.GetString("NodesUnregister", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оборудование зарегистрировано.
        /// </summary>
        internal static string NodesUnregistered {
            get {
                return ResourceManager.GetString("NodesUnregistered", resourceCulture);
            }
        }
    }
}
