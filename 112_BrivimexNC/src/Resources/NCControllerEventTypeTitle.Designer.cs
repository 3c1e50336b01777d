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
    public class NCControllerEventTypeTitle {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal NCControllerEventTypeTitle() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brivimex.NC.Resources.NCControllerEventTypeTitle", typeof(NCControllerEventTypeTitle).Assembly);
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
        ///   Ищет локализованную строку, похожую на Батарея разряжена.
        /// </summary>
        public static string BatteryLow {
            get {
                return ResourceManager.GetString("BatteryLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Батарея в норме.
        /// </summary>
        public static string BatteryRestored {
            get {
                return ResourceManager.GetString("BatteryRestored", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В КСКД заполнена вся память..
        /// </summary>
        public static string CardDbFull {
            get {
                return ResourceManager.GetString("CardDbFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Устройство подключено к ПО.
        /// </summary>
        public static string Connected {
            get {
                return ResourceManager.GetString("Connected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Устройство отключено от ПО.
        /// </summary>
        public static string Disconnected {
            get {
                return ResourceManager.GetString("Disconnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Быстрая замена ключей завершена.
        /// </summary>
        public static string FastLoadFinished {
            get {
                return ResourceManager.GetString("FastLoadFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Идет быстрая запись ключей.
        /// </summary>
        public static string FastLoadStarted {
            get {
                return ResourceManager.GetString("FastLoadStarted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Системная ошибка.
        /// </summary>
        public static string FatalError {
            get {
                return ResourceManager.GetString("FatalError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена охранной сигнализации.
        /// </summary>
        public static string GuardSensorRestored {
            get {
                return ResourceManager.GetString("GuardSensorRestored", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрыв охранной плюс.
        /// </summary>
        public static string GuardSensorRupture {
            get {
                return ResourceManager.GetString("GuardSensorRupture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Замыкание охранной цепи.
        /// </summary>
        public static string GuardSensorShorted {
            get {
                return ResourceManager.GetString("GuardSensorShorted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Аппаратный рестарт.
        /// </summary>
        public static string HardReset {
            get {
                return ResourceManager.GetString("HardReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В порт приемника было передано тревожное сообщение….
        /// </summary>
        public static string IdentifierCodeReceived {
            get {
                return ResourceManager.GetString("IdentifierCodeReceived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Питание отключено.
        /// </summary>
        public static string PoweredOff {
            get {
                return ResourceManager.GetString("PoweredOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Питание подключено.
        /// </summary>
        public static string PoweredOn {
            get {
                return ResourceManager.GetString("PoweredOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Проблемы с питанием.
        /// </summary>
        public static string PowerFailure {
            get {
                return ResourceManager.GetString("PowerFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Проблемы с питанием минувшие.
        /// </summary>
        public static string PowerRestored {
            get {
                return ResourceManager.GetString("PowerRestored", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Считыватель, который указан в поле &quot;причины&quot;, стал недоступ&amp;.
        /// </summary>
        public static string ReaderBreaking {
            get {
                return ResourceManager.GetString("ReaderBreaking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Связь с считывателем, который указан в поле &quot;причины&quot;, восст&amp;.
        /// </summary>
        public static string ReaderRestored {
            get {
                return ResourceManager.GetString("ReaderRestored", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Реле отключено в связи с событием, которое указано в поле &quot;причины&quot;.
        /// </summary>
        public static string RelayOff {
            get {
                return ResourceManager.GetString("RelayOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Реле включено в связи с событием, которое указано в поле &quot;причины&quot;.
        /// </summary>
        public static string RelayOn {
            get {
                return ResourceManager.GetString("RelayOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Батарея часов реального времени разряжена.
        /// </summary>
        public static string RtcBatteryLow {
            get {
                return ResourceManager.GetString("RtcBatteryLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В КСКД полностью заполнена память под расписания.
        /// </summary>
        public static string ScheduleDbFull {
            get {
                return ResourceManager.GetString("ScheduleDbFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Программный рестарт.
        /// </summary>
        public static string SoftReset {
            get {
                return ResourceManager.GetString("SoftReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сработал тампер.
        /// </summary>
        public static string TamperActivated {
            get {
                return ResourceManager.GetString("TamperActivated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тампер восстановлен.
        /// </summary>
        public static string TamperRestored {
            get {
                return ResourceManager.GetString("TamperRestored", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выключена тревога по тамперу.
        /// </summary>
        public static string TamperSoundOff {
            get {
                return ResourceManager.GetString("TamperSoundOff", resourceCulture);
            }
        }
    }
}
