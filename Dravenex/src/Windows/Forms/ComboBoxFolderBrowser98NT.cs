/*
 * Variant of the folder drop-down that rebuilds the same indented list of Desktop, My Documents,
 * My Computer, drives, current-folder chain and Network Neighborhood. It uses only plain
 * Shell32.Folder objects, resolving paths and names through ShellFolderClass rather than through
 * each folder's own item. Special-folder icons are read from shell id lists via SHGetFileInfo; two
 * icons for one special folder are fetched up front and reused for the current folder and as the
 * fallback for network folders. It reads ShellFolder from its browser as a FileBrowser98NT, so
 * FileBrowser must be that type.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.IO;
using System.Resources;

namespace Dravenex.Windows.Forms
{
	public class ComboBoxFolderBrowser98NT : ComboBoxFolderBrowser
	{
		public ComboBoxFolderBrowser98NT()
		{
			// DropDownList blocks typing, so only listed paths can be picked.
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		}
		public override void UpdateDropDown()
		{
			this.Items.Clear();
			// Cached for the inherited OnDropDown staleness check.
			this.FolderUsed = fileBrowser.FolderPath;


			Shell32.ShellClass Shell = new Shell32.ShellClass();

			Win32.SHFILEINFO shfi = new Win32.SHFILEINFO();
			IntPtr pidl = IntPtr.Zero;
			// One id list serves two lookups, first the normal small icon and then the OPENICON
			// variant; it is freed only after both.
			Win32.SHGetSpecialFolderLocation(0, 16, ref pidl);
			Win32.ShellFileInfoFlags dwInfoFlag = Win32.ShellFileInfoFlags.ICON | Win32.ShellFileInfoFlags.SMALLICON | Win32.ShellFileInfoFlags.PIDL | Win32.ShellFileInfoFlags.USEFILEATTRIBUTES;
			Win32.SHGetFileInfo(pidl, 16, ref shfi, (uint)Marshal.SizeOf(shfi), (uint)dwInfoFlag);
			// The clone owns its own image, which is why the native handle can be destroyed
			// immediately; every shell icon below follows this pattern.
			Icon systemIcon = (Icon)Icon.FromHandle(shfi.hIcon).Clone();
			Win32.DestroyIcon(shfi.hIcon);
			dwInfoFlag = Win32.ShellFileInfoFlags.ICON | Win32.ShellFileInfoFlags.SMALLICON | Win32.ShellFileInfoFlags.OPENICON | Win32.ShellFileInfoFlags.PIDL | Win32.ShellFileInfoFlags.USEFILEATTRIBUTES;
			Win32.SHGetFileInfo(pidl, 16, ref shfi, (uint)Marshal.SizeOf(shfi), (uint)dwInfoFlag);
			Marshal.FreeCoTaskMem(pidl);
			Icon systemClosedIcon = (Icon)Icon.FromHandle(shfi.hIcon).Clone();
			Win32.DestroyIcon(shfi.hIcon);

			Shell32.Folder desktop = Shell.NameSpace(Win32.ShellFolder.Desktop);
			// For a parentless folder ShellFolderClass falls back to its root table, which maps
			// the desktop to the user's desktop directory.
			String desktopPath = ShellFolderClass.GetPath(desktop);
			
			IntPtr ptr = IntPtr.Zero;
			// The Desktop icon comes from its own id list; ptr is reused for later lookups, each
			// freed right after SHGetFileInfo.
			Win32.SHGetSpecialFolderLocation(0, 0, ref ptr);
			
			// Flags go back to the plain small icon after the OPENICON lookup above.
			dwInfoFlag = Win32.ShellFileInfoFlags.ICON | Win32.ShellFileInfoFlags.SMALLICON | Win32.ShellFileInfoFlags.PIDL | Win32.ShellFileInfoFlags.USEFILEATTRIBUTES;
			Win32.SHGetFileInfo(ptr, 16, ref shfi, (uint)Marshal.SizeOf(shfi), (uint)dwInfoFlag);
			Marshal.FreeCoTaskMem(ptr);
			Icon icon = (Icon)Icon.FromHandle(shfi.hIcon).Clone();
			Win32.DestroyIcon(shfi.hIcon);

			ComboBoxItem Item = new ComboBoxItem();
			Item.Value = ShellFolderClass.GetName(desktop);
			Item.Icon = icon;
			Item.Associate = desktopPath;
			this.Items.Add(Item);

			desktop = Shell.NameSpace(Win32.ShellFolder.MyDocuments);
			icon = Win32.GetFileIcon(ShellFolderClass.GetPath(desktop), false, false);
			Item = new ComboBoxItem();
			Item.Value = ShellFolderClass.GetName(desktop);
			Item.Indent = this.LargeIndent;
			Item.Icon = icon;
			Item.Associate = ShellFolderClass.GetPath(desktop);
			this.Items.Add(Item);

			desktop = Shell.NameSpace(Win32.ShellFolder.MyComputer);
			// My Computer's icon is taken from its shell id list with the same flags, not looked
			// up by path.
			Win32.SHGetSpecialFolderLocation(0, Win32.CSIDL_DRIVES, ref ptr);
			Win32.SHGetFileInfo(ptr, 16, ref shfi, (uint)Marshal.SizeOf(shfi), (uint)dwInfoFlag);
			Marshal.FreeCoTaskMem(ptr);
			icon = (Icon)Icon.FromHandle(shfi.hIcon).Clone();
			Win32.DestroyIcon(shfi.hIcon);
			Item = new ComboBoxItem();
			Item.Value = ShellFolderClass.GetName(desktop);
			Item.Indent = this.LargeIndent;
			Item.Icon = icon;
			Item.Associate = ShellFolderClass.GetPath(desktop);
			this.Items.Add(Item);
			
			// Null for paths not on disk, so no drive expands into a folder chain.
			String currentDriveLetter = null;
			if(Directory.Exists(this.FileBrowser.FolderPath))
			{
				currentDriveLetter = Directory.GetDirectoryRoot(this.FileBrowser.FolderPath);
			}
			
			// desktop now holds My Computer, so this walks its items and keeps only file-system
			// ones, indented 20.
			foreach(Shell32.FolderItem Folder in desktop.Items())
			{
				if(Folder.IsFileSystem)
				{//fill the combo with all file system drive in MyComputer
					Item = new ComboBoxItem();
					Item.Value = Folder.Name;
					Item.Indent = 2 * LargeIndent;
					icon = Win32.GetFileIcon(Folder.Path, false, false);
					Item.Icon = icon;
					Item.Associate = Folder.Path;
					this.Items.Add(Item);
					//the folder displayed in the combo is the current drive letter
					//so add all parent folder until reaching the drive letter
					//in reverse order
					if(currentDriveLetter != null &&
						currentDriveLetter.ToUpper() == Folder.Path.ToUpper())
					{
						// Reverse insertion at a fixed index: walking up from C:\Work\Src inserts
						// Src, then Work before it, stopping at C:\; the indent pass then gives 30
						// and 35.
						int idx3 = this.Items.Count;
						int initialIndent = this.LargeIndent * 3;
						for(DirectoryInfo di = new DirectoryInfo(this.FileBrowser.FolderPath); 
							di.FullName != currentDriveLetter;
							di = di.Parent)
						{
							Item = new ComboBoxItem();
							Item.Value = di.Name;
							if(di.FullName.ToUpper() == this.FileBrowser.FolderPath.ToUpper())
							{
								// The current folder uses the OPENICON image fetched at the start.
								icon = systemClosedIcon;
							}
							else
							{
								icon = Win32.GetFileIcon(di.FullName, false, false);
							}

							Item.Icon = icon;
							Item.Associate = di.FullName;
							this.Items.Insert(idx3,Item);
						}
						//adjust the folder indentation
						for(int i = idx3; i < this.Items.Count; i++)
						{
							((ComboBoxItem)this.Items[i]).Indent = initialIndent + 
								(i - idx3) * this.SmallIndent;
						}
					}
				}
			}

			desktop = Shell.NameSpace(Win32.ShellFolder.NetworkNeighborhood);
			// Kept to detect whether the browser's folder lies under the network node.
			String networkNodePath = ShellFolderClass.GetPath(desktop);
			Win32.SHGetSpecialFolderLocation(0, Win32.CSIDL_NETWORK, ref ptr);
			Win32.SHGetFileInfo(ptr, 16, ref shfi, (uint)Marshal.SizeOf(shfi), (uint)dwInfoFlag);
			Marshal.FreeCoTaskMem(ptr);
			icon = (Icon)Icon.FromHandle(shfi.hIcon).Clone();
			Win32.DestroyIcon(shfi.hIcon);
			Item = new ComboBoxItem();
			Item.Value = ShellFolderClass.GetName(desktop);
			Item.Indent = 10;
			Item.Icon = icon;
			Item.Associate = networkNodePath;
			this.Items.Add(Item);

			//the selected item in the combo is the network node of in 
			//the network neighborhood, so fill the combo with parent
			//folders until reaching it
			Shell32.Folder folder = ((FileBrowser98NT)this.FileBrowser).ShellFolder;
			bool isSel = false;
			for(; folder != null; folder = folder.ParentFolder)
			{
				if(ShellFolderClass.GetPath(folder) == networkNodePath)
				{
					isSel = true;
					break;
				}
			}
			if(isSel)
			{
				// Folders between the network entry and the current folder are inserted just after
				// that entry, ending top-down, then indented 30, 35, 40 and so on.
				int idx2 = this.Items.Count;
				int initialIndent = 3 * this.LargeIndent;
				for(folder = ((FileBrowser98NT)this.FileBrowser).ShellFolder; ShellFolderClass.GetPath(folder) != networkNodePath;
					folder = folder.ParentFolder)
				{
					Item = new ComboBoxItem();
					string folderPath = ShellFolderClass.GetPath(folder);
					// The resolved path doubles as the display text.
					Item.Value = folderPath;
					icon = Win32.GetFileIcon(folderPath, false, false);
					if(icon == null)
					{
						// Falls back to the normal-state icon fetched at the start.
						icon = systemIcon;
					}
					Item.Icon = icon;
					Item.Associate = folderPath;
					this.Items.Insert(idx2,Item);
				}
				//adjust the folder indentation
				for(int i = idx2; i < this.Items.Count; i++)
				{
					((ComboBoxItem)this.Items[i]).Indent = initialIndent + 
						(i - idx2) * this.SmallIndent;
				}
			}

			//set size of combobox
			this.GetAllItemsHeight();
			// Sized to show every entry without scrolling.
			this.MaxDropDownItems = this.Items.Count;
		}
	}
}
