/*
 * Builds and drives a folder-path drop-down bound to a FileBrowser, laid out as an indented tree.
 * The order is Desktop, then My Documents and My Computer, every file-system drive under My
 * Computer, the chain of folders down to the browser's current folder beneath its drive, then
 * Network Neighborhood with any chain of shell folders below it. Opening the drop-down rebuilds
 * the list only when the browser's FolderPath differs from the one cached at the last build.
 * Picking an entry writes its Associate path back to the browser, while SelectPath rebuilds and
 * selects the matching entry without that write-back. Indents are multiples of LargeIndent for
 * fixed levels plus SmallIndent per deeper folder.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Runtime.Remoting;

namespace Dravenex.Windows.Forms
{
	public class ComboBoxFolderBrowser : ComboBoxEx
	{
		#region Members
		/// <summary>
		/// Browser this list mirrors; it must be assigned before the first drop-down, selection or
		/// rebuild, since those read it without a null check.
		/// </summary>
		protected FileBrowser fileBrowser;
		/// <summary>
		/// FolderPath used for the last rebuild; OnDropDown compares against it to skip rebuilding
		/// an unchanged list.
		/// </summary>
		protected String FolderUsed;
		/// <summary>
		/// Step for fixed levels: 0 for Desktop, 10 for My Documents, My Computer and Network
		/// Neighborhood, 20 for drives, 30 as the base of a folder chain.
		/// </summary>
		protected int LargeIndent;
		/// <summary>
		/// Extra indent per deeper folder in a chain, added to the 30 base.
		/// </summary>
		protected int SmallIndent;

		#endregion
		public ComboBoxFolderBrowser()
		{
			this.LargeIndent = 10;
			this.SmallIndent = 5;
		}
		public virtual FileBrowser FileBrowser
		{
			get
			{
				return this.fileBrowser;
			}
			set
			{
				this.fileBrowser = value;
				//the update will come as DropDown event
			}
		}
		/// <summary>
		/// Cleared by SelectPath while it sets SelectedIndex, so a programmatic selection is not
		/// written back into the browser.
		/// </summary>
		private bool SelectByUser = true;
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if(SelectByUser)
			{
				// Associate holds the path string set during UpdateDropDown; assigning it
				// navigates the browser.
				this.fileBrowser.FolderPath = (string)((ComboBoxItem)this.Items[this.SelectedIndex]).Associate;
			}
		}
		protected override void OnDropDown(EventArgs e)
		{
			// Rebuild only if the browser moved since the last rebuild, then let the base open the
			// list.
			if(this.FileBrowser.FolderPath != this.FolderUsed)
			{
				this.UpdateDropDown();
			}
			base.OnDropDown (e);
		}

		public virtual void UpdateDropDown()
		{
			this.Items.Clear();
			// Recorded now so OnDropDown can tell later whether the list is stale.
			this.FolderUsed = fileBrowser.FolderPath;
			Shell32.ShellClass Shell = new Shell32.ShellClass();
			Shell32.Folder2 desktop = (Shell32.Folder2)Shell.NameSpace(Win32.ShellFolder.Desktop);

			IntPtr ptr = IntPtr.Zero;
			// The Desktop icon comes from a shell id list, which is freed as soon as SHGetFileInfo
			// has read it.
			Win32.SHGetSpecialFolderLocation(0, 0, ref ptr);

			Win32.SHFILEINFO shfi = new Win32.SHFILEINFO();
			Win32.ShellFileInfoFlags dwInfoFlag = Win32.ShellFileInfoFlags.ICON | Win32.ShellFileInfoFlags.SMALLICON | Win32.ShellFileInfoFlags.PIDL | Win32.ShellFileInfoFlags.USEFILEATTRIBUTES;
			Win32.SHGetFileInfo(ptr, 16, ref shfi, (uint)Marshal.SizeOf(shfi), (uint)dwInfoFlag);
			Marshal.FreeCoTaskMem(ptr);
			// Icon.FromHandle does not own the native handle, so a managed clone is kept and the
			// native icon destroyed right after.
			Icon icon = (Icon)Icon.FromHandle(shfi.hIcon).Clone();
			Win32.DestroyIcon(shfi.hIcon);

			ComboBoxItem Item = new ComboBoxItem();
			Item.Value = desktop.Self.Name;
			Item.Icon = icon;
			Item.Associate = desktop.Self.Path;
			this.Items.Add(Item);

			desktop = (Shell32.Folder2)Shell.NameSpace(Win32.ShellFolder.MyDocuments);
			icon = Win32.GetFileIcon(desktop.Self.Path, false, false);
			Item = new ComboBoxItem();
			Item.Value = desktop.Self.Name;
			Item.Indent = this.LargeIndent;
			Item.Icon = icon;
			Item.Associate = desktop.Self.Path;
			this.Items.Add(Item);

			desktop = (Shell32.Folder2)Shell.NameSpace(Win32.ShellFolder.MyComputer);
			icon = Win32.GetFileIcon(desktop.Self.Path, false, false);
			Item = new ComboBoxItem();
			Item.Value = desktop.Self.Name;
			Item.Indent = this.LargeIndent;
			Item.Icon = icon;
			Item.Associate = desktop.Self.Path;
			this.Items.Add(Item);
			
			// Root of the current folder, e.g. C:\ for C:\Work\Src; stays null for paths not on
			// disk, so no drive expands into a chain.
			String currentDriveLetter = null;
			if(Directory.Exists(this.FileBrowser.FolderPath))
			{
				currentDriveLetter = Directory.GetDirectoryRoot(this.FileBrowser.FolderPath);
			}
			
			foreach(Shell32.FolderItem Folder in desktop.Items())
			{
				if(Folder.IsFileSystem)
				{//fill the combo with all file system drive in MyComputer
					Item = new ComboBoxItem();
					Item.Value = Folder.Name;
					Item.Indent = this.LargeIndent * 2;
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
						// Folders are walked upward from the current folder and each is inserted
						// at the same index, so the list ends top-down: for C:\Work\Src, Src goes
						// in first, Work then pushes it down, and the loop stops at C:\.
						int idx = this.Items.Count;
						// After insertion every chain entry gets this base plus 5 per level, so
						// Work gets 30 and Src 35.
						int initialIndent = this.LargeIndent * 3;
						for(DirectoryInfo di = new DirectoryInfo(this.FileBrowser.FolderPath); 
							di.FullName != currentDriveLetter;
							di = di.Parent)
						{
							Item = new ComboBoxItem();
							Item.Value = di.Name;
							// Only the current folder itself shows the opened-folder icon.
							if(di.FullName.ToUpper() == this.FileBrowser.FolderPath.ToUpper())
							{
								icon = Win32.GetOpenedFolderIcon();
							}
							else
							{
								icon = Win32.GetFileIcon(di.FullName, false, false);
							}

							Item.Icon = icon;
							Item.Associate = di.FullName;
							this.Items.Insert(idx,Item);
						}
						//adjust the folder indentation
						for(int i = idx; i < this.Items.Count; i++)
						{
							((ComboBoxItem)this.Items[i]).Indent = initialIndent + 
								(i - idx) * this.SmallIndent;
						}
					}
				}
			}

			desktop = (Shell32.Folder2)Shell.NameSpace(Win32.ShellFolder.NetworkNeighborhood);
			icon = Win32.GetFileIcon(desktop.Self.Path, false, false);
			Item = new ComboBoxItem();
			Item.Value = desktop.Self.Name;
			Item.Indent = 10;
			Item.Icon = icon;
			Item.Associate = desktop.Self.Path;
			this.Items.Add(Item);

			//the selected item in the combo is the network node of in 
			//the network neighborhood, so fill the combo with parent
			//folders until reaching it
            string networkNodePath = desktop.Self.Path;
			// Walk up from the browser's shell folder; isSel becomes true only if the network node
			// is that folder or one of its ancestors.
			Shell32.Folder2 folder = (Shell32.Folder2)this.FileBrowser.ShellFolder;
			bool isSel = false;
			for(; folder != null; folder = (Shell32.Folder2)folder.ParentFolder)
			{
				if(folder.Self.Path == networkNodePath)
				{
					isSel = true;
					break;
				}
			}
			if(isSel)
			{
				// Same reverse insertion as for drives: each shell folder from the current one up
				// to, but not including, the network node goes in just after the network entry,
				// ending top-down with indents 30, 35, 40 and so on.
				int idx = this.Items.Count;
				int initialIndent = 3 * this.LargeIndent;
				for(folder = (Shell32.Folder2)this.FileBrowser.ShellFolder; 
					folder.Self.Path != networkNodePath;
					folder = (Shell32.Folder2)folder.ParentFolder)
				{
					Item = new ComboBoxItem();
                    string folderPath = folder.Self.Path;
					// The shell path doubles as the display text, since these folders need not
					// exist on disk.
					Item.Value = folderPath;
					icon = Win32.GetFileIcon(folderPath, false, false);
					// Fallback when the shell returns no icon for the path.
					if(icon == null)
					{
						icon = Win32.GetClosedFolderIcon();
					}
					Item.Icon = icon;
					Item.Associate = folderPath;
					this.Items.Insert(idx,Item);
				}
				//adjust the folder indentation
				for(int i = idx; i < this.Items.Count; i++)
				{
					((ComboBoxItem)this.Items[i]).Indent = initialIndent + 
						(i - idx) * this.SmallIndent;
				}
			}

			//set size of combobox
			this.GetAllItemsHeight();
			// Shows every entry at once without scrolling.
			this.MaxDropDownItems = this.Items.Count;
		}
		
		public void SelectPath(String Path)
		{
			// Rebuilds first so the path's entry exists; matching is exact and case-sensitive, and
			// with no match the selection is left as it was.
			this.UpdateDropDown();
			for(int i = 0; i < this.Items.Count; i++)
			{
				if(this.Items[i] is ComboBoxItem &&
					(string)((ComboBoxItem)this.Items[i]).Associate == Path)
				{
					this.SelectByUser = false;
					this.SelectedIndex = i;
					this.SelectByUser = true;
					break;
				}
			}
		}
	}
}
