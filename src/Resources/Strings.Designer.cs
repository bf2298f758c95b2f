namespace Prise_de_commande_PRIVIVAN.Resources {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "11.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Prise_de_commande_PRIVIVAN.Resources.Strings", typeof(Strings).Assembly);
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

        internal static string AccessError {
            get {
                return ResourceManager.GetString("AccessError", resourceCulture);
            }
        }

        internal static string AppName {
            get {
                return ResourceManager.GetString("AppName", resourceCulture);
            }
        }

        internal static string Article {
            get {
                return ResourceManager.GetString("Article", resourceCulture);
            }
        }

        internal static string ConfigError {
            get {
                return ResourceManager.GetString("ConfigError", resourceCulture);
            }
        }

        internal static string ConfigParsingError {
            get {
                return ResourceManager.GetString("ConfigParsingError", resourceCulture);
            }
        }

        internal static string ConnectionLost {
            get {
                return ResourceManager.GetString("ConnectionLost", resourceCulture);
            }
        }

        internal static string CrashError {
            get {
                return ResourceManager.GetString("CrashError", resourceCulture);
            }
        }

        internal static string Culteries {
            get {
                return ResourceManager.GetString("Culteries", resourceCulture);
            }
        }

        internal static string CurrentLevel {
            get {
                return ResourceManager.GetString("CurrentLevel", resourceCulture);
            }
        }

        internal static string DefaultFollow {
            get {
                return ResourceManager.GetString("DefaultFollow", resourceCulture);
            }
        }

        internal static string DeleteLigneNotPermitted {
            get {
                return ResourceManager.GetString("DeleteLigneNotPermitted", resourceCulture);
            }
        }

        internal static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }

        internal static string FamilyEmpty {
            get {
                return ResourceManager.GetString("FamilyEmpty", resourceCulture);
            }
        }

        internal static string FollowOrder {
            get {
                return ResourceManager.GetString("FollowOrder", resourceCulture);
            }
        }

        internal static string FollowOrderTitle {
            get {
                return ResourceManager.GetString("FollowOrderTitle", resourceCulture);
            }
        }

        internal static string FrontNotOpen {
            get {
                return ResourceManager.GetString("FrontNotOpen", resourceCulture);
            }
        }

        internal static string InitError {
            get {
                return ResourceManager.GetString("InitError", resourceCulture);
            }
        }

        internal static string Menu {
            get {
                return ResourceManager.GetString("Menu", resourceCulture);
            }
        }

        internal static string NetworkError {
            get {
                return ResourceManager.GetString("NetworkError", resourceCulture);
            }
        }

        internal static string Quantity {
            get {
                return ResourceManager.GetString("Quantity", resourceCulture);
            }
        }

        internal static string Return {
            get {
                return ResourceManager.GetString("Return", resourceCulture);
            }
        }

        internal static string TableConfigError {
            get {
                return ResourceManager.GetString("TableConfigError", resourceCulture);
            }
        }

        internal static string TableOpenErrorAssociate {
            get {
                return ResourceManager.GetString("TableOpenErrorAssociate", resourceCulture);
            }
        }

        internal static string TableOpenErrorWaiter {
            get {
                return ResourceManager.GetString("TableOpenErrorWaiter", resourceCulture);
            }
        }

        internal static string TableTicketOpenError {
            get {
                return ResourceManager.GetString("TableTicketOpenError", resourceCulture);
            }
        }

        internal static string TicketDeleteLine {
            get {
                return ResourceManager.GetString("TicketDeleteLine", resourceCulture);
            }
        }

        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
    }
}
