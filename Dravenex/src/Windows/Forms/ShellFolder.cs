/*
 * Maps Shell32 Folder objects to file-system paths and display names. A folder is found by
 * scanning its parent's items for a folder item with the same title, and that item's Path or Name
 * is returned. A folder with no parent, such as the Desktop namespace root, is handled separately:
 * GetPath looks it up in a static Hashtable, which the static constructor fills once with the
 * Desktop title and the desktop directory path. All members are static, and the private
 * constructor prevents instances.
 */
namespace Dravenex.Windows.Forms
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    using Shell32;
    using Dravenex.Windows.Forms;

    /// <summary>
    /// Description résumée de ShellFolder.
    /// </summary>
    public class ShellFolder
    {
        #region Constantes
        public const int CSIDL_NETWORK = 0x12;
        #endregion
        #region Constructeur
        /// <summary>
        /// Runs once before first use. It fills hashFolder so GetPath can answer for the Desktop
        /// root, whose ParentFolder is null and so cannot be found by scanning a parent.
        /// </summary>
        static ShellFolder()
        {
            Shell = new Shell32.ShellClass();
            hashFolder = new Hashtable();
            Shell32.Folder Folder = Shell.NameSpace(Win32.ShellFolder.Desktop);
            string Path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            hashFolder[Folder.Title] = Path;
        }

        private ShellFolder()
        { }
        #endregion

        #region Method
        public static System.String GetPath(Shell32.Folder Folder)
        {
            if (Folder.ParentFolder != null)
            {
                // Matching is by title, so when two sibling folders share a title, the first one
                // enumerated wins.
                foreach (Shell32.FolderItem Item in Folder.ParentFolder.Items())
                {
                    if (Item.IsFolder)
                    {
                        string Title = null;
                        // The title comes from the item's own Folder when GetFolder yields one,
                        // and otherwise from the item name, so it can be compared with
                        // Folder.Title.
                        if (Item.GetFolder is Shell32.Folder)
                        {
                            Title = ((Shell32.Folder)Item.GetFolder).Title;
                        }
                        else
                        {
                            Title = Item.Name;
                        }
                        if (Title == Folder.Title)
                        {
                            return Item.Path;
                        }
                    }
                }
            }
            else if (hashFolder[Folder.Title] != null)
            {
                // Parentless folders are answered only from the cache, so any root other than the
                // cached Desktop title gives null.
                return hashFolder[Folder.Title].ToString();
            }
            return null;
        }

        /// <summary>
        /// Uses the same title search as GetPath but returns the matching item's display Name. A
        /// parentless folder returns its own Title, and a folder with no matching item returns
        /// null.
        /// </summary>
        public static System.String GetName(Shell32.Folder Folder)
        {
            if (Folder.ParentFolder != null)
            {
                foreach (Shell32.FolderItem Item in Folder.ParentFolder.Items())
                {
                    if (Item.IsFolder)
                    {
                        string Title = null;
                        if (Item.GetFolder is Shell32.Folder)
                        {
                            Title = ((Shell32.Folder)Item.GetFolder).Title;
                        }
                        else
                        {
                            Title = Item.Name;
                        }
                        if (Title == Folder.Title && Item.IsFolder)
                        {
                            return Item.Name;
                        }
                    }
                }
            }
            else
            {
                return (Folder.Title);
            }
            return null;
        }
        #endregion

        #region DllImport
        /// <summary>
        /// Fills ppidl with a shell-allocated item ID list; the callers in this namespace release
        /// it with Marshal.FreeCoTaskMem once it has been used.
        /// </summary>
        [DllImport("Shell32.dll", CharSet = CharSet.None, ExactSpelling = false)]
        public static extern int SHGetSpecialFolderLocation
        (
            int hWndOwner,
            int csidl,
            ref IntPtr ppidl
        );

        #endregion

        #region Variables
        static System.Collections.Hashtable hashFolder;
        static Shell32.ShellClass Shell;
        #endregion
    }
}
