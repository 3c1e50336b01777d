namespace Brivimex.Segment.Service.Storage.Department.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class DepartmentAPITitle {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DepartmentAPITitle() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brivimex.Segment.Service.Storage.Department.Resources.DepartmentAPITitle", typeof(DepartmentAPITitle).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string DepartmentAPI {
            get {
                return ResourceManager.GetString("DepartmentAPI", resourceCulture);
            }
        }
        
        internal static string DepartmentsActiveAccessGroupGet {
            get {
                return ResourceManager.GetString("DepartmentsActiveAccessGroupGet", resourceCulture);
            }
        }
        
        internal static string DepartmentsAdd {
            get {
                return ResourceManager.GetString("DepartmentsAdd", resourceCulture);
            }
        }
        
        internal static string DepartmentsAdded {
            get {
                return ResourceManager.GetString("DepartmentsAdded", resourceCulture);
            }
        }
        
        internal static string DepartmentsDelete {
            get {
                return ResourceManager.GetString("DepartmentsDelete", resourceCulture);
            }
        }
        
        internal static string DepartmentsDeleteAnalyze {
            get {
                return ResourceManager.GetString("DepartmentsDeleteAnalyze", resourceCulture);
            }
        }
        
        internal static string DepartmentsDeleted {
            get {
                return ResourceManager.GetString("DepartmentsDeleted", resourceCulture);
            }
        }
        
        internal static string DepartmentsGet {
            get {
                return ResourceManager.GetString("DepartmentsGet", resourceCulture);
            }
        }
        
        internal static string DepartmentsGetByChildrenIds {
            get {
                return ResourceManager.GetString("DepartmentsGetByChildrenIds", resourceCulture);
            }
        }
        
        internal static string DepartmentsGetByParentsIds {
            get {
                return ResourceManager.GetString("DepartmentsGetByParentsIds", resourceCulture);
            }
        }
        
        internal static string DepartmentsList {
            get {
                return ResourceManager.GetString("DepartmentsList", resourceCulture);
            }
        }
        
        internal static string DepartmentsModified {
            get {
                return ResourceManager.GetString("DepartmentsModified", resourceCulture);
            }
        }
        
        internal static string DepartmentsModify {
            get {
                return ResourceManager.GetString("DepartmentsModify", resourceCulture);
            }
        }
        
        internal static string DepartmentsQuery {
            get {
                return ResourceManager.GetString("DepartmentsQuery", resourceCulture);
            }
        }
        
        internal static string DepartmentsQueryQl {
            get {
                return ResourceManager.GetString("DepartmentsQueryQl", resourceCulture);
            }
        }
    }
}
