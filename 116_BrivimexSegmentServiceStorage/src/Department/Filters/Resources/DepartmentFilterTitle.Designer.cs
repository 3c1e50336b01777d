namespace Brivimex.Segment.Service.Storage.Department.Filters.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class DepartmentFilterTitle {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DepartmentFilterTitle() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brivimex.Segment.Service.Storage.Department.Filters.Resources.DepartmentFilterTitle", typeof(DepartmentFilterTitle).Assembly);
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
        
        internal static string ChildrenDepartmentIds {
            get {
                return ResourceManager.GetString("ChildrenDepartmentIds", resourceCulture);
            }
        }
        
        internal static string Descriptions {
            get {
                return ResourceManager.GetString("Descriptions", resourceCulture);
            }
        }
        
        internal static string Ids {
            get {
                return ResourceManager.GetString("Ids", resourceCulture);
            }
        }
        
        internal static string ParentDepartmentIds {
            get {
                return ResourceManager.GetString("ParentDepartmentIds", resourceCulture);
            }
        }
        
        internal static string SubjectIds {
            get {
                return ResourceManager.GetString("SubjectIds", resourceCulture);
            }
        }
        
        internal static string Titles {
            get {
                return ResourceManager.GetString("Titles", resourceCulture);
            }
        }
        
        internal static string WorktimeScheduleIds {
            get {
                return ResourceManager.GetString("WorktimeScheduleIds", resourceCulture);
            }
        }
    }
}
