/*
 * Gives typed read access to strings stored under the base name UpgradeWizard.English in this
 * program's assembly. Every property forwards to one lazily created ResourceManager and passes
 * resourceCulture, so setting Culture once changes the language of every later lookup, while
 * leaving it null lets each call use the calling thread's CurrentUICulture. Each property reads
 * the key spelled exactly as its own name; the lookup is case-sensitive and returns null when no
 * resource set in the fallback chain holds the key.
 */
namespace UpgradeWizard {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou rebuildez votre projet VS.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class English {
        /// <summary>
        /// Shared by all callers and threads; built on first use, then kept for the life of the
        /// process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Static, so a value set from any page applies to lookups made from every thread and every
        /// page.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Has no body; all members are static and work without an instance.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal English() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // Builds the manager only when the field is still null. If two threads race here, each
            // may build one and the last assignment wins; both managers read the same resources.
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource name. With Culture set to
                    // fr-FR, a lookup tries the fr-FR satellite assembly, then fr, then the
                    // neutral resources built into this assembly.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UpgradeWizard.English", typeof(English).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressource à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Assigning, for example, the FrenchCulture object from UserConfig pins every property
            // to French whatever the thread culture is; assigning null brings back the
            // thread-based lookup.
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Back {
            get {
                // A key missing from every resource set in the chain yields null here rather than
                // an exception.
                return ResourceManager.GetString("Back", resourceCulture);
            }
        }
        
        internal static string Cancel {
            get {
                // GetString throws MissingManifestResourceException when neither the neutral
                // resources nor any satellite for the culture can be found at all.
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static string CopProgA {
            get {
                // The key is the property name exactly, so renaming only the property or only the
                // resx entry makes this return null.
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
        
        internal static string ErrMsgA {
            get {
                // ErrMsgA through ErrMsgJ each look up their own key with the same culture. None
                // of them caches its string, so a change to Culture between two reads gives two
                // languages.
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
                // No formatting is applied here; any placeholders in the stored text are left for
                // the caller to fill.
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
        
        /// <summary>
        /// Each read is a fresh lookup by key; the ResourceManager keeps the resource set for each
        /// culture it has loaded, so repeated reads do not load the resources again.
        /// </summary>
        internal static string FilTypSelA {
            get {
                return ResourceManager.GetString("FilTypSelA", resourceCulture);
            }
        }
        
        /// <summary>
        /// FilTypSelDat through FilTypSelQue are separate keys from the CB_ entries that
        /// FileTypeSelection reads from its own form resources, so editing one set leaves the other
        /// unchanged.
        /// </summary>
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
                // Returns only the stored text; the language comes from which resource set is
                // chosen, never from code here.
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
        
        internal static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        
        /// <summary>
        /// RepA through RepM are independent keys; their order in this class has no effect on
        /// lookup.
        /// </summary>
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
                // Like the other getters, this returns null instead of a fallback text when the
                // key is absent in every culture of the chain.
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
        
        /// <summary>
        /// SelectAll and UnselectAll are plain key reads with no link to any list control here.
        /// </summary>
        internal static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        internal static string UnselectAll {
            get {
                return ResourceManager.GetString("UnselectAll", resourceCulture);
            }
        }
        
        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        internal static string Wecom1 {
            get {
                // Reads the key "Wecom1" as written, which is distinct from Welcom2 and Welcome;
                // each must exist under that exact spelling in the resx.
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
        
        /// <summary>
        /// The underscore is part of the key, so the resx entry must also be named Wizard_Title.
        /// </summary>
        internal static string Wizard_Title {
            get {
                return ResourceManager.GetString("Wizard_Title", resourceCulture);
            }
        }
    }
}
