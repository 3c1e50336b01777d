namespace Brivimex.Segment.Territories.Resources {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и прочего.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TerritoryEventReasonTypeTitle {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TerritoryEventReasonTypeTitle() {
        }
        
        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, используемого этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brivimex.Segment.Territories.Resources.TerritoryEventReasonTypeTitle", typeof(TerritoryEventReasonTypeTitle).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсам с помощью этого класса ресурсов со строгой типизацией.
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
        ///   Ищет локализованную строку, похожую на AlcoholLevel.
        /// </summary>
        internal static string AlcoholLevel {
            get {
                return ResourceManager.GetString("AlcoholLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Antipassback.
        /// </summary>
        internal static string Antipassback {
            get {
                return ResourceManager.GetString("Antipassback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на BlockMode.
        /// </summary>
        internal static string BlockMode {
            get {
                return ResourceManager.GetString("BlockMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Button.
        /// </summary>
        internal static string Button {
            get {
                return ResourceManager.GetString("Button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Command.
        /// </summary>
        internal static string Command {
            get {
                return ResourceManager.GetString("Command", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ExitWithoutEntry.
        /// </summary>
        internal static string ExitWithoutEntry {
            get {
                return ResourceManager.GetString("ExitWithoutEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ExternalAuthorization.
        /// </summary>
        internal static string ExternalAuthorization {
            get {
                return ResourceManager.GetString("ExternalAuthorization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на GroupPassage.
        /// </summary>
        internal static string GroupPassage {
            get {
                return ResourceManager.GetString("GroupPassage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на GroupPassageRules.
        /// </summary>
        internal static string GroupPassageRules {
            get {
                return ResourceManager.GetString("GroupPassageRules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на GuardMode.
        /// </summary>
        internal static string GuardMode {
            get {
                return ResourceManager.GetString("GuardMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Guest.
        /// </summary>
        internal static string Guest {
            get {
                return ResourceManager.GetString("Guest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Identifier.
        /// </summary>
        internal static string Identifier {
            get {
                return ResourceManager.GetString("Identifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на IdentifierBlock.
        /// </summary>
        internal static string IdentifierBlock {
            get {
                return ResourceManager.GetString("IdentifierBlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на IdentifierCollector.
        /// </summary>
        internal static string IdentifierCollector {
            get {
                return ResourceManager.GetString("IdentifierCollector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на IdentifierFirst.
        /// </summary>
        internal static string IdentifierFirst {
            get {
                return ResourceManager.GetString("IdentifierFirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на IdentifierSecond.
        /// </summary>
        internal static string IdentifierSecond {
            get {
                return ResourceManager.GetString("IdentifierSecond", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на IdentifierUnknown.
        /// </summary>
        internal static string IdentifierUnknown {
            get {
                return ResourceManager.GetString("IdentifierUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на IdentifierValidity.
        /// </summary>
        internal static string IdentifierValidity {
            get {
                return ResourceManager.GetString("IdentifierValidity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на NoMovement.
        /// </summary>
        internal static string NoMovement {
            get {
                return ResourceManager.GetString("NoMovement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на OfflineMode.
        /// </summary>
        internal static string OfflineMode {
            get {
                return ResourceManager.GetString("OfflineMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на PassageActual.
        /// </summary>
        internal static string PassageActual {
            get {
                return ResourceManager.GetString("PassageActual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на PassageConfirmationTimeout.
        /// </summary>
        internal static string PassageConfirmationTimeout {
            get {
                return ResourceManager.GetString("PassageConfirmationTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на PassageLimit.
        /// </summary>
        internal static string PassageLimit {
            get {
                return ResourceManager.GetString("PassageLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на PassageNormal.
        /// </summary>
        internal static string PassageNormal {
            get {
                return ResourceManager.GetString("PassageNormal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на PassageRules.
        /// </summary>
        internal static string PassageRules {
            get {
                return ResourceManager.GetString("PassageRules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на PassageTimeout.
        /// </summary>
        internal static string PassageTimeout {
            get {
                return ResourceManager.GetString("PassageTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на PassageUnderDuress.
        /// </summary>
        internal static string PassageUnderDuress {
            get {
                return ResourceManager.GetString("PassageUnderDuress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на PassageUnverified.
        /// </summary>
        internal static string PassageUnverified {
            get {
                return ResourceManager.GetString("PassageUnverified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на PinCode.
        /// </summary>
        internal static string PinCode {
            get {
                return ResourceManager.GetString("PinCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на PresenceMaximum.
        /// </summary>
        internal static string PresenceMaximum {
            get {
                return ResourceManager.GetString("PresenceMaximum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на PresenceMinimum.
        /// </summary>
        internal static string PresenceMinimum {
            get {
                return ResourceManager.GetString("PresenceMinimum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на QrCodeRules.
        /// </summary>
        internal static string QrCodeRules {
            get {
                return ResourceManager.GetString("QrCodeRules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Schedule.
        /// </summary>
        internal static string Schedule {
            get {
                return ResourceManager.GetString("Schedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Temporary.
        /// </summary>
        internal static string Temporary {
            get {
                return ResourceManager.GetString("Temporary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на TwoIdentifiersMode.
        /// </summary>
        internal static string TwoIdentifiersMode {
            get {
                return ResourceManager.GetString("TwoIdentifiersMode", resourceCulture);
            }
        }
    }
}
