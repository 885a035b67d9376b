/*
 * Holds process-wide statics: the form recorded by callers, the executable's base name, and a
 * null-tolerant equality test.
 */
namespace Dravenex.Util {
	using System;
    using System.Windows.Forms;

    public class Sys {

		#region Public Variables

		//Form, where ToolBase instance have been created  
		public static Form ApplicationForm = null;
        //The name of the application
        public static string ApplicationName
        {
            get
            {
                // The extension is cut at the last '.' and then the directory part is removed, so
                // a path like "C:\apps\tool.exe" yields "tool".
                string name = System.Windows.Forms.Application.ExecutablePath.Substring(0, System.Windows.Forms.Application.ExecutablePath.LastIndexOf("."));                
                return name.Substring(name.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
            }
        }
        /// <summary>
        /// Two nulls compare equal. When only the first value is null, the result is
        /// deux.Equals(null).
        /// </summary>
        public static bool Same(object un, object deux)
        {
            return un != null ? un.Equals(deux) : deux == null || deux.Equals(un);
        }

        #endregion Public Functions
    }
}
