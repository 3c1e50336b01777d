namespace Brivimex.Segment.Service.Storage.ProductionCalendar.Resources {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ProductionCalendarAPIDescription {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ProductionCalendarAPIDescription() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brivimex.Segment.Service.Storage.ProductionCalendar.Resources.ProductionCalendarA" +
                            "PIDescription", typeof(ProductionCalendarAPIDescription).Assembly);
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
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Производственные календари.
        /// </summary>
        internal static string ProductionCalendarAPI {
            get {
                return ResourceManager.GetString("ProductionCalendarAPI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос добавления производственных календарей.
        /// </summary>
        internal static string ProductionCalendarsAdd {
            get {
                return ResourceManager.GetString("ProductionCalendarsAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Производственные календари добавлены.
        /// </summary>
        internal static string ProductionCalendarsAdded {
            get {
                return ResourceManager.GetString("ProductionCalendarsAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос удаления производственных календарей.
        /// </summary>
        internal static string ProductionCalendarsDelete {
            get {
                return ResourceManager.GetString("ProductionCalendarsDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Производственные календари удалены.
        /// </summary>
        internal static string ProductionCalendarsDeleted {
            get {
                return ResourceManager.GetString("ProductionCalendarsDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос производственных календарей по идентификаторам.
        /// </summary>
        internal static string ProductionCalendarsGet {
            get {
                return ResourceManager.GetString("ProductionCalendarsGet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос списка производственных календарей.
        /// </summary>
        internal static string ProductionCalendarsList {
            get {
                return ResourceManager.GetString("ProductionCalendarsList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Производственные календари изменены.
        /// </summary>
        internal static string ProductionCalendarsModified {
            get {
                return ResourceManager.GetString("ProductionCalendarsModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос на изменение производственных календарей.
        /// </summary>
        internal static string ProductionCalendarsModify {
            get {
                return ResourceManager.GetString("ProductionCalendarsModify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос производственных календарей, отвечающих критериям.
        /// </summary>
        internal static string ProductionCalendarsQuery {
            get {
                return ResourceManager.GetString("ProductionCalendarsQuery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос производственных календарей, отвечающих выражению-запросу.
        /// </summary>
        internal static string ProductionCalendarsQueryQl {
            get {
                return ResourceManager.GetString("ProductionCalendarsQueryQl", resourceCulture);
            }
        }
    }
}
