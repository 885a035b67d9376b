namespace UpgradeWizard.Properties {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la recherche des chaînes localisées et ainsi de suite.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou recréez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UpgradeWizard.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        
        internal static string Back {
            get {
                return ResourceManager.GetString("Back", resourceCulture);
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static string CopProgA {
            get {
                return ResourceManager.GetString("CopProgA", resourceCulture);
            }
        }
        
        internal static string CopProgB {
            get {
                return ResourceManager.GetString("CopProgB", resourceCulture);
            }
        }
        
        internal static string CruFileSelA {
            get {
                return ResourceManager.GetString("CruFileSelA", resourceCulture);
            }
        }
        
        internal static string EndPagA {
            get {
                return ResourceManager.GetString("EndPagA", resourceCulture);
            }
        }
        
        internal static string EndPageB {
            get {
                return ResourceManager.GetString("EndPageB", resourceCulture);
            }
        }
        
        internal static string EndPageC {
            get {
                return ResourceManager.GetString("EndPageC", resourceCulture);
            }
        }
        
        internal static string EndPageD {
            get {
                return ResourceManager.GetString("EndPageD", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Err {
            get {
                object obj = ResourceManager.GetObject("Err", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ErrMsgA {
            get {
                return ResourceManager.GetString("ErrMsgA", resourceCulture);
            }
        }
        
        internal static string ErrMsgB {
            get {
                return ResourceManager.GetString("ErrMsgB", resourceCulture);
            }
        }
        
        internal static string ErrMsgC {
            get {
                return ResourceManager.GetString("ErrMsgC", resourceCulture);
            }
        }
        
        internal static string ErrMsgD {
            get {
                return ResourceManager.GetString("ErrMsgD", resourceCulture);
            }
        }
        
        internal static string ErrMsgE {
            get {
                return ResourceManager.GetString("ErrMsgE", resourceCulture);
            }
        }
        
        internal static string ErrMsgF {
            get {
                return ResourceManager.GetString("ErrMsgF", resourceCulture);
            }
        }
        
        internal static string ErrMsgG {
            get {
                return ResourceManager.GetString("ErrMsgG", resourceCulture);
            }
        }
        
        internal static string ErrMsgH {
            get {
                return ResourceManager.GetString("ErrMsgH", resourceCulture);
            }
        }
        
        internal static string ErrMsgI {
            get {
                return ResourceManager.GetString("ErrMsgI", resourceCulture);
            }
        }
        
        internal static string ErrMsgJ {
            get {
                return ResourceManager.GetString("ErrMsgJ", resourceCulture);
            }
        }
        
        internal static string ErrMsgRepA {
            get {
                return ResourceManager.GetString("ErrMsgRepA", resourceCulture);
            }
        }
        
        internal static string ErrMsgRepB {
            get {
                return ResourceManager.GetString("ErrMsgRepB", resourceCulture);
            }
        }
        
        internal static string ErrMsgRepC {
            get {
                return ResourceManager.GetString("ErrMsgRepC", resourceCulture);
            }
        }
        
        internal static string ErrMsgRepD {
            get {
                return ResourceManager.GetString("ErrMsgRepD", resourceCulture);
            }
        }
        
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        internal static string FilTypSelA {
            get {
                return ResourceManager.GetString("FilTypSelA", resourceCulture);
            }
        }
        
        internal static string FilTypSelDat {
            get {
                return ResourceManager.GetString("FilTypSelDat", resourceCulture);
            }
        }
        
        internal static string FilTypSelDesc {
            get {
                return ResourceManager.GetString("FilTypSelDesc", resourceCulture);
            }
        }
        
        internal static string FilTypSelDoc {
            get {
                return ResourceManager.GetString("FilTypSelDoc", resourceCulture);
            }
        }
        
        internal static string FilTypSelFilP {
            get {
                return ResourceManager.GetString("FilTypSelFilP", resourceCulture);
            }
        }
        
        internal static string FilTypSelForm {
            get {
                return ResourceManager.GetString("FilTypSelForm", resourceCulture);
            }
        }
        
        internal static string FilTypSelGlob {
            get {
                return ResourceManager.GetString("FilTypSelGlob", resourceCulture);
            }
        }
        
        internal static string FilTypSelIma {
            get {
                return ResourceManager.GetString("FilTypSelIma", resourceCulture);
            }
        }
        
        internal static string FilTypSelMes {
            get {
                return ResourceManager.GetString("FilTypSelMes", resourceCulture);
            }
        }
        
        internal static string FilTypSelQue {
            get {
                return ResourceManager.GetString("FilTypSelQue", resourceCulture);
            }
        }
        
        internal static string Finish {
            get {
                return ResourceManager.GetString("Finish", resourceCulture);
            }
        }
        
        internal static string ImpModSelA {
            get {
                return ResourceManager.GetString("ImpModSelA", resourceCulture);
            }
        }
        
        internal static string ImpModSelB {
            get {
                return ResourceManager.GetString("ImpModSelB", resourceCulture);
            }
        }
        
        internal static string ImpModSelC {
            get {
                return ResourceManager.GetString("ImpModSelC", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Logo3 {
            get {
                object obj = ResourceManager.GetObject("Logo3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Logo5 {
            get {
                object obj = ResourceManager.GetObject("Logo5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Logo6 {
            get {
                object obj = ResourceManager.GetObject("Logo6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap puce_up {
            get {
                object obj = ResourceManager.GetObject("puce_up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string RepA {
            get {
                return ResourceManager.GetString("RepA", resourceCulture);
            }
        }
        
        internal static string RepB {
            get {
                return ResourceManager.GetString("RepB", resourceCulture);
            }
        }
        
        internal static string RepC {
            get {
                return ResourceManager.GetString("RepC", resourceCulture);
            }
        }
        
        internal static string RepD {
            get {
                return ResourceManager.GetString("RepD", resourceCulture);
            }
        }
        
        internal static string RepE {
            get {
                return ResourceManager.GetString("RepE", resourceCulture);
            }
        }
        
        internal static string RepF {
            get {
                return ResourceManager.GetString("RepF", resourceCulture);
            }
        }
        
        internal static string RepG {
            get {
                return ResourceManager.GetString("RepG", resourceCulture);
            }
        }
        
        internal static string RepH {
            get {
                return ResourceManager.GetString("RepH", resourceCulture);
            }
        }
        
        internal static string RepI {
            get {
                return ResourceManager.GetString("RepI", resourceCulture);
            }
        }
        
        internal static string RepJ {
            get {
                return ResourceManager.GetString("RepJ", resourceCulture);
            }
        }
        
        internal static string RepK {
            get {
                return ResourceManager.GetString("RepK", resourceCulture);
            }
        }
        
        internal static string RepL {
            get {
                return ResourceManager.GetString("RepL", resourceCulture);
            }
        }
        
        internal static string RepM {
            get {
                return ResourceManager.GetString("RepM", resourceCulture);
            }
        }
        
        internal static string RepMsgA {
            get {
                return ResourceManager.GetString("RepMsgA", resourceCulture);
            }
        }
        
        internal static string RepMsgB {
            get {
                return ResourceManager.GetString("RepMsgB", resourceCulture);
            }
        }
        
        internal static string RepPageA {
            get {
                return ResourceManager.GetString("RepPageA", resourceCulture);
            }
        }
        
        internal static string RepPageB {
            get {
                return ResourceManager.GetString("RepPageB", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap sable {
            get {
                object obj = ResourceManager.GetObject("sable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sable1 {
            get {
                object obj = ResourceManager.GetObject("sable1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sable2 {
            get {
                object obj = ResourceManager.GetObject("sable2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sable3 {
            get {
                object obj = ResourceManager.GetObject("sable3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sable4 {
            get {
                object obj = ResourceManager.GetObject("sable4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Dravenex {
            get {
                object obj = ResourceManager.GetObject("Dravenex", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string UnselectAll {
            get {
                return ResourceManager.GetString("UnselectAll", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap valid {
            get {
                object obj = ResourceManager.GetObject("valid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        internal static string Wecom1 {
            get {
                return ResourceManager.GetString("Wecom1", resourceCulture);
            }
        }
        
        internal static string Welcom2 {
            get {
                return ResourceManager.GetString("Welcom2", resourceCulture);
            }
        }
        
        internal static string Welcome {
            get {
                return ResourceManager.GetString("Welcome", resourceCulture);
            }
        }
        
        internal static string Wizard_Title {
            get {
                return ResourceManager.GetString("Wizard_Title", resourceCulture);
            }
        }
    }
}
