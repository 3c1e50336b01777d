namespace Brivimex.Segment.Service.Storage.System.Resources {
        /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс был автоматически создан средством StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX, а затем перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SystemAPITitle {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SystemAPITitle() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brivimex.Segment.Service.Storage.System.Resources.SystemAPITitle", typeof(SystemAPITitle).Assembly);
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
        ///   Ищет локализованную строку, похожую на Получение настроек считывания Mifare.
        /// </summary>
        internal static string MifarePersonalizationSettingsGet {
            get {
                return ResourceManager.GetString("MifarePersonalizationSettingsGet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменение настроек считывания Mifare.
        /// </summary>
        internal static string MifarePersonalizationSettingsModified {
            get {
                return ResourceManager.GetString("MifarePersonalizationSettingsModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Установка настроек считывания Mifare.
        /// </summary>
        internal static string MifarePersonalizationSettingsSet {
            get {
                return ResourceManager.GetString("MifarePersonalizationSettingsSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Получение настроек безопасности Mifare.
        /// </summary>
        internal static string MifareSecuritySettingsGet {
            get {
                return ResourceManager.GetString("MifareSecuritySettingsGet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменение настроек безопасности Mifare.
        /// </summary>
        internal static string MifareSecuritySettingsModified {
            get {
                return ResourceManager.GetString("MifareSecuritySettingsModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Установка настроек безопасности Mifare.
        /// </summary>
        internal static string MifareSecuritySettingsSet {
            get {
                return ResourceManager.GetString("MifareSecuritySettingsSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Конфигурирование считывателя Mifare (используя штрихкод).
        /// </summary>
        internal static string MifareSecuritySettingsSetup {
            get {
                return ResourceManager.GetString("MifareSecuritySettingsSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Получение настроек режима работы Mifare.
        /// </summary>
        internal static string MifareWorkingModeSettingsGet {
            get {
                return ResourceManager.GetString("MifareWorkingModeSettingsGet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменение настроек режима работы Mifare.
        /// </summary>
        internal static string MifareWorkingModeSettingsModified {
            get {
                return ResourceManager.GetString("MifareWorkingModeSettingsModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Установка настроек режима работы Mifare.
        /// </summary>
        internal static string MifareWorkingModeSettingsSet {
            get {
                return ResourceManager.GetString("MifareWorkingModeSettingsSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Генерация QR-кода для изменения ключа на тот, который в ЛК.
        /// </summary>
        internal static string QRCodeForChangeKeyFromCurrentToDefaultGenerate {
            get {
                return ResourceManager.GetString("QRCodeForChangeKeyFromCurrentToDefaultGenerate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Генерация QR-кода для изменения ключа на тот, который в ЛК.
        /// </summary>
        internal static string QRCodeForChangeKeyFromDefaultToCurrentGenerate {
            get {
                return ResourceManager.GetString("QRCodeForChangeKeyFromDefaultToCurrentGenerate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Генерация QR-кода для конфигурирования считывателя.
        /// </summary>
        internal static string QRCodeForReaderConfigurationGenerate {
            get {
                return ResourceManager.GetString("QRCodeForReaderConfigurationGenerate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Получение конфигурации считывания QR-кодов.
        /// </summary>
        internal static string QRReaderConfigurationGet {
            get {
                return ResourceManager.GetString("QRReaderConfigurationGet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменение конфигурации считывания QR-кодов.
        /// </summary>
        internal static string QRReaderConfigurationModified {
            get {
                return ResourceManager.GetString("QRReaderConfigurationModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Установка конфигурации считывания QR-кодов.
        /// </summary>
        internal static string QRReaderConfigurationSet {
            get {
                return ResourceManager.GetString("QRReaderConfigurationSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Получение заводского ключа для шифрования ID в QR-коде.
        /// </summary>
        internal static string QRSecureKeyDefaultGet {
            get {
                return ResourceManager.GetString("QRSecureKeyDefaultGet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Получение ключа для шифрования ID в QR-коде.
        /// </summary>
        internal static string QRSecureKeyGet {
            get {
                return ResourceManager.GetString("QRSecureKeyGet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменение ключа для шифрования ID в QR-коде.
        /// </summary>
        internal static string QRSecureKeyModified {
            get {
                return ResourceManager.GetString("QRSecureKeyModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Установка ключа для шифрования ID в QR-коде.
        /// </summary>
        internal static string QRSecureKeySet {
            get {
                return ResourceManager.GetString("QRSecureKeySet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Набор команд настроек системы.
        /// </summary>
        internal static string SystemAPI {
            get {
                return ResourceManager.GetString("SystemAPI", resourceCulture);
            }
        }
    }
}
