namespace Brivimex.Driver.Dtr.PRX18.Resources {
    /// <summary>
    ///   Класс ресурсов со сильной типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CardsReadSettingsTitle {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CardsReadSettingsTitle() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brivimex.Driver.Dtr.PRX18.Resources.CardsReadSettingsTitle", typeof(CardsReadSettingsTitle).Assembly);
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
        ///   Ищет локализованную строку, похожую на Read check point cards.
        /// </summary>
        internal static string ReadCheckPoint {
            get {
                return ResourceManager.GetString("ReadCheckPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Read EM-Marine cards.
        /// </summary>
        internal static string ReadEMMarine {
            get {
                return ResourceManager.GetString("ReadEMMarine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Read HID Prox/HID iClass cards.
        /// </summary>
        internal static string ReadHID {
            get {
                return ResourceManager.GetString("ReadHID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Read iCode.
        /// </summary>
        internal static string ReadICode {
            get {
                return ResourceManager.GetString("ReadICode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Read military cards.
        /// </summary>
        internal static string ReadMilitaryCards {
            get {
                return ResourceManager.GetString("ReadMilitaryCards", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Read PAN cards.
        /// </summary>
        internal static string ReadPAN {
            get {
                return ResourceManager.GetString("ReadPAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Read PAN E (emark) cards.
        /// </summary>
        internal static string ReadPANEncrypted {
            get {
                return ResourceManager.GetString("ReadPANEncrypted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Read cards Brivimex Access/Access+.
        /// </summary>
        internal static string ReadBrivimexSmartphone {
            get {
                return ResourceManager.GetString("ReadBrivimexSmartphone", resourceCulture);
            }
        }
    }
}
