/*
 * Lists a Shell32.Folder's items in a list view: folders first, then files that pass the selected
 * filter, each group ordered by name. FolderPath is the central setter; changing it resolves the
 * shell folder, clears selected names, appends the path to the SaveFolders history and calls
 * UpdateView, which reselects the path in the drop-down and rebuilds the list. Opening a folder,
 * the Up and Previous buttons and the drop-down all go through that setter, and the first two
 * assign shellFolder beforehand. The constructor swaps the inherited drop-down for the variant
 * that works with Shell32.Folder. Filters, icons and type names come from helpers around
 * SHGetFileInfo.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;


namespace Dravenex.Windows.Forms
{
	/// <summary>
	/// FileBrowser for Windows98 and NT. use IShellDispatch as object model
	/// </summary>
	public class FileBrowser98NT:FileBrowser
	{
		/// <summary>
		/// Current shell folder; it can be set directly before FolderPath, and the setter keeps it
		/// when its resolved path matches.
		/// </summary>
		private Shell32.Folder shellFolder;
		public FileBrowser98NT()
		{
			Point pt = comboBoxBrowserTree.Location;
			Size size = comboBoxBrowserTree.Size;
			// The replacement takes the old control's child index so its z-order stays as
			// designed; location and size are then reloaded from FileBrowser's resources.
			int pos = panelFolder.Controls.IndexOf(comboBoxBrowserTree);
			comboBoxBrowserTree = new ComboBoxFolderBrowser98NT();
			panelFolder.Controls.RemoveAt(pos);
			panelFolder.Controls.Add(comboBoxBrowserTree);
			panelFolder.Controls.SetChildIndex(comboBoxBrowserTree, pos);
			ResourceManager resManager = new ResourceManager(typeof(FileBrowser));
			comboBoxBrowserTree.Location = ((Point)(resManager.GetObject("comboBoxBrowserTree.Location")));
			comboBoxBrowserTree.Size = ((Size)(resManager.GetObject("comboBoxBrowserTree.Size")));
			
			((ComboBoxFolderBrowser98NT)this.comboBoxBrowserTree).FileBrowser = this;
		}

		/// <summary>
		/// Hides the base ShellFolder with a Shell32.Folder view; the drop-down casts to this type
		/// to read it.
		/// </summary>
		public new Shell32.Folder ShellFolder
		{
			get
			{
				return this.shellFolder;
			}
		}

		[Category("Behavior"), Description("Current FileBrowser's Folder Path"), 
		DefaultValue("")]
		public override string FolderPath
		{
			get
			{
				return this.folderPath;
			}
			set
			{
				// Assigning the same path again does nothing, so the history gets no duplicate and
				// the view is not reloaded.
				if(value != this.folderPath)
				{
					this.folderPath = value;

					// NameSpace is only called when the cached folder is missing or resolves to
					// another path, preserving a folder set by ChooseSelectedFile or the Up
					// button.
					if(this.shellFolder == null ||
						ShellFolderClass.GetPath(this.shellFolder) != this.folderPath)
					{
						this.shellFolder = Shell.NameSpace(this.folderPath);
					}

					this.FileSelectedName = null;
					this.FolderSelectedName = null;
					// Each new path is appended; the Previous button takes entries off the end.
					SaveFolders.Add(this.folderPath);

					this.UpdateView();
				}
			}
		}

		protected override void UpdateView()
		{
			//check if control is loaded and the fileBrowser is valid
			if(this.ShellFolder != null && this.Loaded)
			{
				// Keeps the drop-down in step; SelectPath rebuilds it without writing the path
				// back here.
				this.comboBoxBrowserTree.SelectPath(this.FolderPath);

				ArrayList listItems = new ArrayList();
				this.listViewBrowser.Items.Clear();
				String[] subs = new String[this.listViewBrowser.Columns.Count];

				// Image 0 is a generic folder icon; it is the index folders get when no per-folder
				// icon has been added yet.
				Icon folderIcon = Win32.GetClosedFolderIcon();
				this.listViewBrowser.SmallImageList.Images.Clear();
				this.listViewBrowser.LargeImageList.Images.Clear();
				ImageList.ImageCollection imagesCollection;
				// Only the collection for the current view size is filled.
				if(this.LargeIcons)
				{
					imagesCollection = this.listViewBrowser.LargeImageList.Images;
				}
				else
				{
					imagesCollection = this.listViewBrowser.SmallImageList.Images;
				}
				imagesCollection.Add(folderIcon);
				this.Icons.Clear();

				Shell32.FolderItems folderItems = this.ShellFolder.Items();

				Int32 iconIndex = 0;

				// Folder type names and icons are fetched only during the first 3000 ms; after
				// that, folders reuse the last icon index and skip the lookups, bounding the time
				// spent on large folders.
				int baseTickCount = Environment.TickCount;
				// fill the list with folder first
				foreach(Shell32.FolderItem folderItem in folderItems)
				{
					if(folderItem.IsFolder)
					{
						subs[0] = folderItem.Name;
						subs[1] = String.Empty;
						if(Environment.TickCount - baseTickCount < 3000)
						{
							subs[2] = GetTypeDescription(folderItem.Path);
						}
						subs[3] = folderItem.ModifyDate.ToString();
						if(Environment.TickCount - baseTickCount < 3000)
						{
							Icon fileIcon = GetFileIcon(folderItem.Path,false, this.LargeIcons);
							if(fileIcon != null)
							{
								imagesCollection.Add(fileIcon);
							}
							// If no icon came back, this points at the last image already added,
							// which is the folder icon when none were added before.
							iconIndex = imagesCollection.Count - 1;
						}
						ListViewFileItem item = new ListViewFileItem(subs, iconIndex, folderItem);
						AddListViewItem(listItems, item);
					}
				}

				ListViewItem[] items;
				
				// then fill the list with files
				foreach(Shell32.FolderItem folderItem in folderItems)
				{
					if(!folderItem.IsFolder)
					{
						string path = folderItem.Path;
						// Files failing the selected filter are left out; folders are not
						// filtered.
						if(MatchFileFilter(path))
						{
							subs[0] = folderItem.Name;
							// Size rounded up to whole KB: 0 bytes gives 0, 1 byte gives 1, 1024
							// gives 1, 1025 gives 2.
							int nb = (folderItem.Size + (int)1023) / 1024;
							subs[1] = nb.ToString() + " " + Rm.GetString("KB");
							int pos = path.LastIndexOf(".");
							string ext = String.Empty;
							if(pos != -1)
							{
								ext = path.Substring(pos + 1);
							}
							ext = ext.ToLower();
							// Executables, shortcuts and extensionless files get an icon looked up
							// per file; other extensions share one image index cached in Icons.
							if(!(ext == "exe" || ext == "lnk" || ext == String.Empty))
							{
								if(this.Icons[ext] == null)
								{
									Icon fileIcon = GetFileIcon(folderItem.Path,true,this.LargeIcons);
									if(fileIcon != null)
									{
										imagesCollection.Add(fileIcon);
										this.Icons[ext] = imagesCollection.Count - 1;
									}
								}
								// When the lookup failed and nothing is cached for the extension,
								// the last image in the collection is used.
								iconIndex = this.Icons[ext] != null ? (int)this.Icons[ext] : imagesCollection.Count - 1;
							}
							else
							{
								Icon fileIcon = GetFileIcon(folderItem.Path,true,this.LargeIcons);
								if(fileIcon != null)								
								{
									imagesCollection.Add(fileIcon);
								}
								iconIndex = imagesCollection.Count - 1;
							}
							
							// Type names are only looked up in Details view, the one view that
							// shows that column.
							if(this.listViewBrowser.View == View.Details)
							{
								subs[2] = GetTypeDescription(folderItem.Path);
							}
							subs[3] = folderItem.ModifyDate.ToString();
							ListViewFileItem item = new ListViewFileItem(subs, iconIndex, folderItem);

							AddListViewItem(listItems, item);
						}
					}
				}

				items = new ListViewItem[listItems.Count];

				for(int i=0;i<listItems.Count;i++)
				{
					this.listViewBrowser.Items.Add((ListViewItem)listItems[i]);
				}


				// New Folder needs a real directory, so it is disabled for shell locations not on
				// disk.
				if(!Directory.Exists(this.FolderPath))
				{
					this.toolBarButtonFolderNew.Enabled = false;
				}
				else
				{
					this.toolBarButtonFolderNew.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Insertion sort: Item goes before the first existing entry of the same kind (folder or
		/// file) whose name compares greater, otherwise at the end; e.g. folder b added to folders
		/// [a, c] gives [a, b, c]. Since UpdateView adds all folders before any file, the result is
		/// sorted folders followed by sorted files.
		/// </summary>
		private void AddListViewItem(ArrayList ListItems, ListViewItem Item)
		{
			bool bAdd = false;
			foreach(object itr in ListItems)
			{
				bool c = false;
				if(Item is ListViewFileItem && itr is ListViewFileItem)
				{
					c = ((ListViewFileItem)Item).ShellItem.IsFolder == ((ListViewFileItem)itr).ShellItem.IsFolder;
				}
				if(c && String.Compare(Item.SubItems[0].ToString(),((ListViewFileItem)itr).SubItems[0].ToString()) < 0)
				{
					ListItems.Insert(ListItems.IndexOf(itr),Item);
					bAdd = true;
					break;
				}
			}		
			if(!bAdd)
			{
				ListItems.Add(Item);
			}
		}
		private	void ShowFileSelected()
		{
			// Selects the first file item, never a folder, whose shell name equals the remembered
			// name and scrolls it into view.
			if(this.fileSelectedName != null && this.fileSelectedName != String.Empty)
			{
				this.comboBoxFileName.Text = this.fileSelectedName;
				foreach(ListViewItem itemIt in this.listViewBrowser.Items)
				{
					if(itemIt is ListViewFileItem &&
						!((ListViewFileItem)itemIt).ShellItem.IsFolder && ((ListViewFileItem)itemIt).ShellItem.Name == this.fileSelectedName)
					{
						itemIt.Selected = true;
						itemIt.EnsureVisible();
						break;
					}
				}
			}
		}

		/// <summary>
		/// filterString holds description and pattern fields in turn, separated by '|'; the
		/// appended '|' terminates the last field. E.g. "Text|*.txt|All|*.*" gives two filters,
		/// Text with *.txt and All with *.*; a final description without a pattern still becomes a
		/// filter whose Value is null.
		/// </summary>
		private void SetFilters()
		{
			this.Filters.Clear();

			String s = this.filterString;
			s += "|";
			while(s != String.Empty)
			{
				int pos = s.IndexOf("|",0);
				if(pos != -1 && pos < s.Length)
				{
					Filter filter = new Filter();
					filter.Description = s.Substring(0, pos);
					s = s.Substring(pos + 1);
					pos = s.IndexOf("|",0);
					if(pos != -1 && pos < s.Length)
					{
						filter.Value = s.Substring(0,pos);
						s = s.Substring(pos + 1);
					}
					this.Filters.Add(filter);
				}
			}
		}

		private void FillComboFilters()
		{
			this.comboBoxFileFilters.Items.Clear();

			foreach(Filter f in Filters)
			{
				this.comboBoxFileFilters.Items.Add(f);
			}
		}

		/// <summary>
		/// True when no filter is selected or the file has no extension. Otherwise each
		/// comma-separated pattern in the filter's Value is cut to the text after its last '.',
		/// trimmed and lowercased, then compared with the file's extension, and '*' accepts
		/// anything; e.g. "*.jpg, *.JPEG" matches photo.jpeg through its second pattern. Patterns
		/// with no dot, or ending in one, never match.
		/// </summary>
		private bool MatchFileFilter(string Path)
		{
			if(this.comboBoxFileFilters.SelectedItem != null)
			{
				Filter f = (Filter)this.comboBoxFileFilters.SelectedItem;
				string extFile = null;
				string filterValue = f.Value;
				// The appended comma terminates the last pattern, so each pass can cut at the next
				// comma.
				filterValue += ",";
				int pos = Path.LastIndexOf('.');
				if(pos != -1 && pos + 1 < Path.Length)
				{
					extFile = Path.Substring(pos + 1).Trim().ToLower();
				}
				else
				{
					return true;
				}
				while(filterValue != String.Empty)
				{
					string itFilt = filterValue.Substring(0, filterValue.IndexOf(","));
					filterValue = filterValue.Substring(filterValue.IndexOf(",") + 1);
					pos = itFilt.LastIndexOf(".");
					if(pos != -1 && pos < itFilt.Length - 1)
					{
						itFilt = itFilt.Substring(pos + 1);
						itFilt = itFilt.Trim().ToLower();
						if(itFilt == "*")
						{
							return true;
						}
						else if(extFile == itFilt)
						{
							return true;
						}
					}
				}
			}
			else
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// USEFILEATTRIBUTES, set for files, makes the shell choose the icon from the name rather
		/// than reading the file; folders are looked up as they are. Returns null when no icon
		/// handle comes back.
		/// </summary>
		private Icon GetFileIcon(String Path,bool bFile, bool bLargeIcon)
		{
			Win32.SHFILEINFO shfi = new Win32.SHFILEINFO();
			Win32.ShellFileInfoFlags dwInfoFlag = Win32.ShellFileInfoFlags.ICON;
			if(bLargeIcon)
			{
				dwInfoFlag |= Win32.ShellFileInfoFlags.LARGEICON;
			}
			else
			{
				dwInfoFlag |= Win32.ShellFileInfoFlags.SMALLICON;
			}
			if(bFile)
			{
				dwInfoFlag |= Win32.ShellFileInfoFlags.USEFILEATTRIBUTES;
			}
			Win32.SHGetFileInfo(Path,0,ref shfi,(uint)Marshal.SizeOf(shfi),(uint)dwInfoFlag);
			if(shfi.hIcon != IntPtr.Zero)
			{
				// The clone owns its image, so the native handle is destroyed before returning.
				Icon icon = (Icon)Icon.FromHandle(shfi.hIcon).Clone();
				Win32.DestroyIcon(shfi.hIcon);
				return icon;
			}
			return null;
		}

		private String GetTypeDescription(String Path)
		{
			Win32.SHFILEINFO shfi = new Win32.SHFILEINFO();
			shfi.szTypeName = "Type";
			Win32.ShellFileInfoFlags dwInfoFlag = Win32.ShellFileInfoFlags.TYPENAME;
			Win32.SHGetFileInfo(Path,0,ref shfi,(uint)Marshal.SizeOf(shfi),(uint)dwInfoFlag);
			return shfi.szTypeName.Substring(4);
		}

		/// <summary>
		/// Acts on the first selected item: a folder is entered by setting shellFolder to it and
		/// then FolderPath to its resolved path; a file raises the chosen-file event.
		/// </summary>
		protected override void ChooseSelectedFile()
		{
			if(this.listViewBrowser.SelectedItems.Count > 0)
			{
				ListViewFileItem item = (ListViewFileItem)this.listViewBrowser.SelectedItems[0];
				if(item.ShellItem != null)
				{
					if(item.ShellItem.IsFolder)
					{
						this.shellFolder = (Shell32.Folder)item.ShellItem.GetFolder;
						this.FolderPath = ShellFolderClass.GetPath((Shell32.Folder)item.ShellItem.GetFolder);					
					}
					else
					{
						this.FireSelectedFileChoosed(item);
					}
				}
			}
		}

		protected override void toolBarFolder_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// SaveFolders ends with the current path, and both it and the previous entry are
			// removed because the FolderPath setter appends the previous one again: [A, B, C]
			// becomes [A], then [A, B].
			if(e.Button == this.toolBarButtonFolderPrevious)
			{
				if(this.SaveFolders.Count  > 1)
				{
					this.SaveFolders.RemoveAt(this.SaveFolders.Count - 1);
					String previousFolder = (String)this.SaveFolders[this.SaveFolders.Count - 1];
					this.SaveFolders.RemoveAt(this.SaveFolders.Count - 1);
					this.FolderPath = previousFolder;
				}
			}
			if(e.Button == this.toolBarButtonFolderUp)
			{
				// Up is ignored at a folder with no parent.
				if(this.shellFolder.ParentFolder != null)
				{
					this.shellFolder = this.shellFolder.ParentFolder;
					this.FolderPath = ShellFolderClass.GetPath(this.shellFolder);
				}
			}

			if(e.Button == this.toolBarButtonFolderNew)
			{
				// Picks the first free name on disk: "New Folder", then "New Folder (2)", "New
				// Folder (3)" and so on.
				String FolderPath = this.folderPath;
				if(FolderPath != null && FolderPath != String.Empty && !FolderPath.EndsWith("\\"))
				{
					FolderPath += "\\";
				}
				FolderPath += "New Folder";
				int nb = 2;
				String FolderPathOri = FolderPath;
				while(Directory.Exists(FolderPath))
				{
					FolderPath = FolderPathOri + " (" + nb.ToString() + ")";
					nb++;
				}

				DirectoryInfo myInfo = Directory.CreateDirectory(FolderPath);
						
				// The matching shell item is looked up so the new row can be opened like the
				// others; if none is found, the row carries a null shell item and no date.
				String[] subs = new String[this.listViewBrowser.Columns.Count];
				Shell32.FolderItems folderItems = this.ShellFolder.Items();
				Shell32.FolderItem folder = null;
				foreach(Shell32.FolderItem folderItem in folderItems)
				{
					if(folderItem.IsFolder && folderItem.Path.ToUpper() == FolderPath.ToUpper())
					{
						folder = folderItem;
						break;	
					}
				}


				subs[0] = myInfo.Name;
				subs[1] = String.Empty;
				subs[2] = this.GetTypeDescription(FolderPath);
				if(folder != null)
				{
					subs[3] = folder.ModifyDate.ToString();
				}
				// Index 0 is the generic folder image UpdateView sets up; label editing starts at
				// once so the name can be typed.
				ListViewFileItem item = new ListViewFileItem(subs, 0, folder);
				this.listViewBrowser.Items.Add(item);
				this.listViewBrowser.SelectedItems.Clear();
				item.Selected = true;
				item.EnsureVisible();
				item.BeginEdit();			
			}

			if(e.Button == this.toolBarButtonFolderView)
			{
				// The button rectangle is relative to the toolbar, so the point is shifted by the
				// toolbar and panel offsets to open the menu just below the button in this
				// control's coordinates.
				Point pt = new Point(this.toolBarButtonFolderView.Rectangle.Left, 
					this.toolBarButtonFolderView.Rectangle.Bottom);
				pt.Offset(this.panelFolder.Left + this.toolBarFolder.Left,
					this.panelFolder.Top + this.toolBarFolder.Top);
				this.contextMenuFolder.Show(this,pt);
			}
		}

		private void comboBoxFileFilters_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Remembers the chosen index and rebuilds the list, which MatchFileFilter now checks
			// against the new selection.
			this.filterIndex = this.comboBoxFileFilters.SelectedIndex;
			this.UpdateView();
		}
	}

	/// <summary>
	/// List row that keeps its Shell32 item, so sorting, selection and navigation can test IsFolder
	/// and open the folder.
	/// </summary>
	public class ListViewFileItem : ListViewItem
	{
		public Shell32.FolderItem ShellItem;
		public ListViewFileItem(string[] subitems, int IconIndex, Shell32.FolderItem ShellItem):
			base(subitems, IconIndex)
		{
			this.ShellItem = ShellItem;
		}
	}
}
