namespace Brivimex.Segment.Service.Storage.Device.Resources {
    /// <summary>
    ///   Класс ресурса со строкой, с учётом языка и локализации.
    /// </summary>
    // Этот класс был автоматически создан при помощи StronglyTypedResourceBuilder
    // класс с помощью таких средств, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, отредактируйте файл ресурса .ResX, а затем перестройте исходный код.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class DeviceAPITitle {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DeviceAPITitle() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brivimex.Segment.Service.Storage.Device.Resources.DeviceAPITitle", typeof(DeviceAPITitle).Assembly);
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

        internal static string DeviceAPI {
            get {
                return ResourceManager.GetString("DeviceAPI", resourceCulture);
            }
        }

        internal static string DevicesDiscover {
            get {
                return ResourceManager.GetString("DevicesDiscover", resourceCulture);
            }
        }

        internal static string DevicesGet {
            get {
                return ResourceManager.GetString("DevicesGet", resourceCulture);
            }
        }

        internal static string DevicesGetByCategories {
            get {
                return ResourceManager.GetString("DevicesGetByCategories", resourceCulture);
            }
        }

        internal static string DevicesGetByCorrelationData {
            get {
                return ResourceManager.GetString("DevicesGetByCorrelationData", resourceCulture);
            }
        }

        internal static string DevicesList {
            get {
                return ResourceManager.GetString("DevicesList", resourceCulture);
            }
        }

        internal static string DevicesModified {
            get {
                return ResourceManager.GetString("DevicesModified", resourceCulture);
            }
        }

        internal static string DevicesModify {
            get {
                return ResourceManager.GetString("DevicesModify", resourceCulture);
            }
        }

        internal static string DevicesQuery {
            get {
                return ResourceManager.GetString("DevicesQuery", resourceCulture);
            }
        }

        internal static string DevicesQueryQl {
            get {
                return ResourceManager.GetString("DevicesQueryQl", resourceCulture);
            }
        }

        internal static string DevicesRegister {
            get {
                return ResourceManager.GetString("DevicesRegister", resourceCulture);
            }
        }

        internal static string DevicesRegistered {
            get {
                return ResourceManager.GetString("DevicesRegistered", resourceCulture);
            }
        }

        internal static string DevicesUnregister {
            get {
                return ResourceManager.GetString("DevicesUnregister", resourceCulture);
            }
        }

        internal static string DevicesUnregistered {
            get {
                return ResourceManager.GetString("DevicesUnregistered", resourceCulture);
            }
        }
    }
}
