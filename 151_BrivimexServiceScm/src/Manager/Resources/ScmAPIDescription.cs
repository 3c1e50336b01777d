/*
 * Exposes localized description strings for the SCM API, one static property per resource key,
 * each read from the embedded resource set
 * Brivimex.Service.Scm.Manager.Resources.ScmAPIDescription. The ResourceManager is created on
 * first access and cached in a static field. Every string property goes through that manager with
 * the shared resourceCulture. Setting Culture changes the language of all later lookups; while it
 * is null, ResourceManager uses the current UI culture. A key that is absent from the resources
 * yields null.
 */
using System.Globalization;
using System.Resources;

namespace Brivimex.Service.Scm.Manager.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ScmAPIDescription
    {
        /// <summary>
        /// The cached manager stays null until ResourceManager is first read.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Applies to every lookup in this class only; ScmAPITitle keeps its own culture field.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        /// <summary>
        /// The internal constructor keeps code outside this assembly from creating instances; every
        /// public member is static.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]

        internal ScmAPIDescription()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // resourceMan is only ever assigned a ResourceManager, so this type test passes
                // only while the field is still null.
                if ((resourceMan is not global::System.Resources.ResourceManager))
                {
                    // The base name is the namespace path plus the class name. It must match the
                    // embedded resource name, or string lookups throw
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brivimex.Service.Scm.Manager.Resources." +
                        "ScmAPIDescription", typeof(ScmAPIDescription).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            // Takes effect on the next property read; strings already returned are not changed.
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each property passes its own name as the key, so PackagesGetRegisterable looks up
        /// "PackagesGetRegisterable". Renaming a property without renaming its resource entry
        /// breaks the lookup.
        /// </summary>
        public static string PackagesGetRegisterable {
            get {
                return ResourceManager.GetString("PackagesGetRegisterable", resourceCulture);
            }
        }
        /// <summary>
        /// ScmAPI is the only key here with no matching command or event type in ScmCommands or
        /// ScmEvents.
        /// </summary>
        public static string ScmAPI {
            get {
                return ResourceManager.GetString("ScmAPI", resourceCulture);
            }
        }
        public static string ServiceInstanceCrashed {
            get {
                return ResourceManager.GetString("ServiceInstanceCrashed", resourceCulture);
            }
        }
        public static string ServiceInstanceExited {
            get {
                return ResourceManager.GetString("ServiceInstanceExited", resourceCulture);
            }
        }
        public static string ServiceInstanceStarted {
            get {
                return ResourceManager.GetString("ServiceInstanceStarted", resourceCulture);
            }
        }
        public static string ServiceInstanceStopped {
            get {
                return ResourceManager.GetString("ServiceInstanceStopped", resourceCulture);
            }
        }
        public static string ServicesGet {
            get {
                return ResourceManager.GetString("ServicesGet", resourceCulture);
            }
        }
        public static string ServicesGetByCategories {
            get {
                return ResourceManager.GetString("ServicesGetByCategories", resourceCulture);
            }
        }
        public static string ServicesGetByCorrelationData {
            get {
                return ResourceManager.GetString("ServicesGetByCorrelationData", resourceCulture);
            }
        }
        public static string ServicesGetByPackages {
            get {
                return ResourceManager.GetString("ServicesGetByPackages", resourceCulture);
            }
        }
        public static string ServicesList {
            get {
                return ResourceManager.GetString("ServicesList", resourceCulture);
            }
        }
        public static string ServicesModified {
            get {
                return ResourceManager.GetString("ServicesModified", resourceCulture);
            }
        }
        public static string ServicesModify {
            get {
                return ResourceManager.GetString("ServicesModify", resourceCulture);
            }
        }
        public static string ServicesQuery {
            get {
                return ResourceManager.GetString("ServicesQuery", resourceCulture);
            }
        }
        public static string ServicesRegister {
            get {
                return ResourceManager.GetString("ServicesRegister", resourceCulture);
            }
        }
        public static string ServicesRegistered {
            get {
                return ResourceManager.GetString("ServicesRegistered", resourceCulture);
            }
        }
        public static string ServicesStart {
            get {
                return ResourceManager.GetString("ServicesStart", resourceCulture);
            }
        }
        public static string ServicesStop {
            get {
                return ResourceManager.GetString("ServicesStop", resourceCulture);
            }
        }
        public static string ServicesUnregister {
            get {
                return ResourceManager.GetString("ServicesUnregister", resourceCulture);
            }
        }
        public static string ServicesUnregistered {
            get {
                return ResourceManager.GetString("ServicesUnregistered", resourceCulture);
            }
        }
    }
}
