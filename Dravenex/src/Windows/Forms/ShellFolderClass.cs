/*
 * Recovers a file-system path and a display name for a Shell32.Folder. Both lookups scan the
 * parent's items for a folder whose Title, or Name when it does not open as a Folder, equals the
 * target's Title, then return that item's Path or Name; with duplicate titles the first listed
 * wins, and no match gives null. A folder with no parent counts as the root: GetName returns its
 * Title, and GetPath uses a table seeded once in the static constructor, mapping the desktop
 * namespace's Title to the user's desktop directory.
 */
using System;
using System.Collections;
using Shell32;

namespace Dravenex.Windows.Forms
{
	public class ShellFolderClass
	{
		private static Hashtable hashFolder;
		private static ShellClass Shell;
		static ShellFolderClass()
		{
			Shell = new ShellClass();
			hashFolder = new Hashtable();
			Folder folder = Shell.NameSpace(Win32.ShellFolder.Desktop);
			String folderPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
			hashFolder[folder.Title] = folderPath;

		}
		private ShellFolderClass()
		{			
		}
		public static string GetPath(Folder Folder)
		{
			if(Folder.ParentFolder != null)
			{
				foreach(FolderItem folder in Folder.ParentFolder.Items())
				{
					if(folder.IsFolder)
					{
						String sTitle = null;
						if(folder.GetFolder is Folder)
						{
							sTitle = ((Folder)folder.GetFolder).Title;
						}
						else
						{
							sTitle = folder.Name;
						}
						if(sTitle == Folder.Title)
						{
							return folder.Path;
						}
					}
				}
			}
			else
			{
				if(hashFolder[Folder.Title] != null)
				{
					return (String)hashFolder[Folder.Title];				
				}
			}
			return null;
		}

		public static string GetName(Folder Folder)
		{
			if(Folder.ParentFolder != null)
			{
				foreach(FolderItem folder in Folder.ParentFolder.Items())
				{
					if(folder.IsFolder)
					{
						String sTitle = null;
						if(folder.GetFolder is Folder)
						{
							sTitle = ((Folder)folder.GetFolder).Title;
						}
						else
						{
							sTitle = folder.Name;
						}
						if(sTitle == Folder.Title && folder.IsFolder)
						{
							return folder.Name;
						}
					}
				}
			}
			else
			{
				return Folder.Title;
			}
			return null;
		}
	}
}
