namespace Brivimex.Service.MqttBroker.Resources {
    /// <summary>
    ///   Клиент строго типизированного ресурса для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class MqttBrokerAPITitle {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MqttBrokerAPITitle() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brivimex.Service.MqttBroker.Resources.MqttBrokerAPITitle", typeof(MqttBrokerAPITitle).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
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
        ///   Ищет локализованную строку, аналогичную Client connected.
        /// </summary>
        public static string ClientConnected {
            get {
                return ResourceManager.GetString("ClientConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, аналогичную Client connection failed.
        /// </summary>
        public static string ClientConnectionFailed {
            get {
                return ResourceManager.GetString("ClientConnectionFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, аналогичную Client disconnected.
        /// </summary>
        public static string ClientDisconnected {
            get {
                return ResourceManager.GetString("ClientDisconnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, аналогичную Clients disconnect.
        /// </summary>
        public static string ClientsDisconnect {
            get {
                return ResourceManager.GetString("ClientsDisconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, аналогичную Clients get by principal names.
        /// </summary>
        public static string ClientsGetByPrincipalNames {
            get {
                return ResourceManager.GetString("ClientsGetByPrincipalNames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, аналогичную Clients list.
        /// </summary>
        public static string ClientsList {
            get {
                return ResourceManager.GetString("ClientsList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, аналогичную MQTT Broker API.
        /// </summary>
        public static string MqttBrokerAPI {
            get {
                return ResourceManager.GetString("MqttBrokerAPI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, аналогичную Retained messages clear.
        /// </summary>
        public static string RetainedMessagesClear {
            get {
                return ResourceManager.GetString("RetainedMessagesClear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, аналогичную Retained messages clear by header.
        /// </summary>
        public static string RetainedMessagesClearByHeader {
            get {
                return ResourceManager.GetString("RetainedMessagesClearByHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, аналогичную Retained messages get.
        /// </summary>
        public static string RetainedMessagesGet {
            get {
                return ResourceManager.GetString("RetainedMessagesGet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, аналогичную Retained messages get by header.
        /// </summary>
        public static string RetainedMessagesGetByHeader {
            get {
                return ResourceManager.GetString("RetainedMessagesGetByHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, аналогичную Retained messages list.
        /// </summary>
        public static string RetainedMessageTopicsList {
            get {
                return ResourceManager.GetString("RetainedMessageTopicsList", resourceCulture);
            }
        }
    }
}
