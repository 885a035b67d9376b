/*
 * A TreeView that shows the shell namespace under a Desktop root, whose children are My Documents,
 * My Computer with its file-system drives, and Network; each node's Tag holds a
 * Shell32.FolderItem. Children load lazily: a node that may have subfolders gets one placeholder
 * child with a null Tag, and OnBeforeExpand replaces it with real children through FillNode.
 * InitializeTree rebuilds the whole tree, expands the branch leading to CurrentFolder and then
 * selects it through SelectNode. Each selection updates CurrentFolder and CurrentFolderName and is
 * recorded in SaveFolders at SavePoint, which SelectPreviousFolder and SelectNextFolder move
 * through.
 */
namespace Dravenex.Windows.Forms
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using System.IO;

	using Shell32;
	using Dravenex.Windows.Forms;

	/// <summary>
	/// TreeBrowser
	/// </summary>
	public class TreeBrowser : System.Windows.Forms.TreeView
	{
		#region Constructeur
		/// <summary>
		/// imageList only exists once InitializeComponent has run, which is why ImageList is
		/// assigned after that call.
		/// </summary>
		public TreeBrowser()
		{
			Shell = new Shell32.ShellClass();
			SaveFolders = new ArrayList();

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			FullRowSelect = true;
			ImageList = imageList;
			Indent = 10;
			HideSelection = false;
		}
		#endregion

		#region Initialisation
		string initFolder;
		public string InitFolder
		{
			get
			{
				return initFolder;
			}
			// Setting a different value also overwrites CurrentFolder and rebuilds the whole tree;
			// assigning the same value again does nothing.
			set
			{
				if (initFolder != value)
				{
					initFolder = value;
					currentFolder = value;
					InitializeTree();
				}
			}
		}
		string currentFolder;
		public string CurrentFolder
		{
			get
			{
				return currentFolder;
			}
			// Only stores the path. The tree is neither rebuilt nor reselected, so InitializeTree
			// or SelectNode must be called for the change to show.
			set
			{
				if (currentFolder != value)
				{
					currentFolder = value;
				}
			}
		}
		string currentFolderName;
		public string CurrentFolderName
		{
			get
			{
				return currentFolderName;
			}
			set
			{
				if (currentFolderName != value)
				{
					currentFolderName = value;
				}
			}
		}
		TreeNode initNode;
		public TreeNode InitNode
		{
			get
			{
				return initNode;
			}
		}

		private IContainer components;
		protected System.Windows.Forms.ImageList imageList;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            imageList = new System.Windows.Forms.ImageList( this.components );
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.ImageSize = new System.Drawing.Size( 16, 16 );
            imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.Size = new System.Drawing.Size( 200, 200 );

        }
		#endregion

		#region Contrï¿½le
		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			base.OnBeforeExpand(e);

			TreeNode Node = e.Node;
			// A first child with a null Tag marks a node that has not been filled yet, so only
			// such nodes are populated; nodes already filled simply expand.
			if (Node.Nodes.Count > 0 && Node.Nodes[0].Tag == null)
			{
				FillNode(Node);
			}
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			// Only nodes tagged with a FolderItem count. The placeholder child and any other tag
			// leave the current folder and the history unchanged.
			if (e.Node != null && e.Node.Tag != null && e.Node.Tag is Shell32.FolderItem)
			{
				CurrentFolder = ((Shell32.FolderItem)e.Node.Tag).Path;
				CurrentFolderName = ((Shell32.FolderItem)e.Node.Tag).Name;

				// Inserts rather than appends, so entries after SavePoint stay in the list. For
				// example, with history [A,B] at SavePoint 1, selecting C gives [A,B,C] at
				// SavePoint 2.
				SavePoint++;
				SaveFolders.Insert(SavePoint, e.Node);
			}
			base.OnAfterSelect (e);
		}

		protected virtual void FillNode(TreeNode Node)
		{
			// Runs only for an empty node or a node holding just the placeholder, so repeated
			// calls on a filled node do nothing. InitializeTree relies on this when it fills nodes
			// along a branch.
			if (Node.Nodes.Count == 0 || (Node.Nodes.Count == 1 && Node.Nodes[0].Tag == null))
			{
				//On supprime "d'abord" le noeud vide
				Node.Nodes.Clear();

				// For items under the Network folder, the folder images and the subfolder probe
				// below are skipped.
				bool IsNetwork = this.IsNetwork((Shell32.FolderItem)Node.Tag);

				//Parcourt les fils pour les ajouter
				foreach (Shell32.FolderItem Folder in ((Shell32.Folder2)((Shell32.FolderItem)Node.Tag).GetFolder).Items())
				{
					if (Folder.IsFolder)
					{
						TreeNode NewNode = new TreeNode();
						NewNode.Text = Folder.Name;
						if (!IsNetwork)
						{
							NewNode.ImageIndex = 0;
							NewNode.SelectedImageIndex = 1;
						}
						NewNode.Tag = Folder;

						//if it is a folder Then add a empty node
						Shell32.FolderItems Items = ((Shell32.Folder2)Folder.GetFolder).Items();
						// Each child is checked for at least one subfolder so that only expandable
						// nodes get a placeholder; under Network every child gets a placeholder
						// without this check.
						bool HaveSubFolder = false;
						if (!IsNetwork)
						{
							for (int i = 0; i < Items.Count; i++)
							{
								if (Items.Item(i).IsFolder)
								{
									HaveSubFolder = true;
									break;
								}
							}
						}
						if (IsNetwork || HaveSubFolder)
						{
							TreeNode NewSubNode = new TreeNode();
							NewSubNode.Tag = null;
							NewNode.Nodes.Add(NewSubNode);
						}
						Node.Nodes.Add(NewNode);
					}
				}
			}

		}

		/// <summary>
		/// CurrentFolder must be set before this runs, because the expanded branch and the final
		/// selection are both derived from it.
		/// </summary>
		public virtual void InitializeTree()
		{
			BeginUpdate();

			Nodes.Clear();

			//Reset ImageList
			imageList.Images.Clear();
			// Images 0 and 1 are the closed and open folder icons that FillNode assigns, but only
			// when both Win32 helpers return an icon. Every later image is appended, and its node
			// takes index Count - 1.
			Icon Icon;
			Icon = Win32.GetClosedFolderIcon();
			if (Icon != null)
			{
				imageList.Images.Add(Icon);
			}
			Icon = Win32.GetOpenedFolderIcon();
			if (Icon != null)
			{
				imageList.Images.Add(Icon);
			}

			Shell32.ShellClass shell = new Shell32.ShellClass();

			//Desktop
            Shell32.Folder2 Folder = (Shell32.Folder2)shell.NameSpace( Win32.ShellFolder.Desktop );
            // Get the "Desktop" folder icon index by using a spacial byte value in the "csidl" parameter
            IntPtr pidl = default(IntPtr);
            // The shell allocates pidl, and it is released as soon as SHGetFileInfo has used it.
            SHGetSpecialFolderLocation(0, 0, ref pidl);

            // Create the the structure to retrieve the icon
            Win32.SHFILEINFO FI = new Win32.SHFILEINFO();
            uint uFlags = 0x100 | 0x10 | 0x8 | 0x1;
            SHGetFileInfo(pidl, (uint)0x10, ref FI, (uint)System.Runtime.InteropServices.Marshal.SizeOf(FI), uFlags);
            Marshal.FreeCoTaskMem(pidl);
				
			// The icon is cloned before DestroyIcon releases the native handle, so the image list
			// holds its own duplicate rather than the released handle.
			Icon = (Icon)Icon.FromHandle(FI.hIcon).Clone();
			Win32.DestroyIcon(FI.hIcon);
			if (Icon != null)
			{
				imageList.Images.Add(Icon);
			}

			TreeNode NodeDesk = new TreeNode();
			NodeDesk.Text = Folder.Self.Name;
			// If an icon came back null and was not added, Count - 1 points at the image added
			// before it.
			NodeDesk.ImageIndex = imageList.Images.Count - 1;
			NodeDesk.SelectedImageIndex = NodeDesk.ImageIndex;
			NodeDesk.Tag = Folder.Self;
			NodeDesk.Expand();
			Nodes.Add(NodeDesk);

			//My document
            Folder = (Shell32.Folder2)shell.NameSpace( Win32.ShellFolder.MyDocuments );

			Icon = Win32.GetFileIcon(Folder.Self.Path, false, false);
			if (Icon != null)
			{
				imageList.Images.Add(Icon);
			}
			TreeNode NodeMyDoc = new TreeNode();
			NodeMyDoc.Text = Folder.Self.Name;
			NodeMyDoc.ImageIndex = imageList.Images.Count - 1;
			// The selected image is 1, the open folder icon, while the unselected image is the
			// node's own icon.
			NodeMyDoc.SelectedImageIndex = 1;
			NodeMyDoc.Tag = Folder.Self;
			TreeNode NodeMyDocs = new TreeNode();
			NodeMyDocs.Tag = null;
			// The placeholder child gives My Documents an expansion marker, and FillNode fills it
			// on first expand.
			NodeMyDoc.Nodes.Add(NodeMyDocs);
			NodeDesk.Nodes.Add(NodeMyDoc);

			//My computer
            Folder = (Shell32.Folder2)shell.NameSpace( Win32.ShellFolder.MyComputer );

			Icon = Win32.GetFileIcon(Folder.Self.Path, false, false);
			if (Icon != null)
			{
				imageList.Images.Add(Icon);
			}
			TreeNode NodeMyComputer = new TreeNode();
			NodeMyComputer.Text = Folder.Self.Name;
			NodeMyComputer.ImageIndex = imageList.Images.Count - 1;
			NodeMyComputer.Tag = Folder.Self;
			NodeMyComputer.SelectedImageIndex = imageList.Images.Count - 1;

			NodeMyComputer.Expand();
			NodeDesk.Nodes.Add(NodeMyComputer);

			string CurrentRoot = null;
			// CurrentRoot is set only when CurrentFolder exists on disk, for example C:\ for
			// C:\a\b. Otherwise no drive is expanded automatically.
			if (Directory.Exists(CurrentFolder))
			{
				CurrentRoot = Directory.GetDirectoryRoot(CurrentFolder);
			}

			//Parcours le disque
			foreach (FolderItem FSFolder in Folder.Items())
			{
				// Only file-system children of My Computer become drive nodes, and each starts
				// with a placeholder child.
				if (FSFolder.IsFileSystem)
				{
					NodeMyDoc = new TreeNode();
					NodeMyDoc.Text = FSFolder.Name;
					Icon = Win32.GetFileIcon(FSFolder.Path, false, false);
					if (Icon != null)
					{
						imageList.Images.Add(Icon);
					}
					NodeMyDoc.ImageIndex = imageList.Images.Count - 1;
					NodeMyDoc.Tag = FSFolder;
					NodeMyDoc.SelectedImageIndex = imageList.Images.Count - 1;

					NodeMyDocs = new TreeNode();;
					NodeMyDocs.Tag = null;
					NodeMyDoc.Nodes.Add(NodeMyDocs);
					NodeMyComputer.Nodes.Add(NodeMyDoc);

					// Only the drive that holds CurrentFolder is filled and expanded here.
					if (CurrentRoot != null && this.EqualsPath(CurrentRoot, FSFolder.Path))
					{
						FillNode(NodeMyDoc);
						NodeMyDoc.Expand();

						//Select the current container (open in expanded)
						Shell32.Folder2 ContainerParent = (Shell32.Folder2)shell.NameSpace(CurrentFolder);
						ArrayList ReverseContainers = new ArrayList();
						// Climbs from CurrentFolder up to the drive root, inserting at index 0 so
						// the list runs from the root down; for C:\a\b it yields [a, b]. These
						// nodes are never added to the tree and serve only to carry paths.
						while (!EqualsPath(ContainerParent.Self.Path, CurrentRoot))
						{
							TreeNode ContainerNode = new TreeNode();
							ContainerNode.Text = ContainerParent.Self.Name;
							if (EqualsPath(ContainerParent.Self.Path, CurrentFolder))
							{
								ContainerNode.ImageIndex = 1;
							}
							else
							{
								ContainerNode.ImageIndex = 0;
							}
							ContainerNode.Tag = ContainerParent.Self;

							ReverseContainers.Insert(0, ContainerNode);
							ContainerParent = (Shell32.Folder2)ContainerParent.ParentFolder;
						}

						//Parcours les containers de la racine au container courant
						foreach (TreeNode ContainerNode in ReverseContainers)
						{
							string ContainerPath = ((Shell32.FolderItem)ContainerNode.Tag).Path;
							if (ContainerPath.EndsWith("\\"))
							{
								ContainerPath = ContainerPath.Substring(0, ContainerPath.Length - 1);
							}
							// Steps one level down into the child whose path matches. If none
							// matches, NodeMyDoc stays where it is and the following FillNode
							// finds nothing to do.
							foreach (TreeNode SubNode in NodeMyDoc.Nodes)
							{
								string NodePath = ((Shell32.FolderItem)SubNode.Tag).Path;
								if (NodePath.EndsWith("\\"))
								{
									NodePath = NodePath.Substring(0, NodePath.Length - 1);
								}
								if (EqualsPath(NodePath, ContainerPath))
								{
									NodeMyDoc = SubNode;
									break;
								}
							}
							FillNode(NodeMyDoc);
							NodeMyDoc.Expand();
						}
					}// end if
				}
			}

			//Network
            Folder = (Shell32.Folder2)shell.NameSpace( Win32.ShellFolder.NetworkNeighborhood );

			Icon = Win32.GetFileIcon(Folder.Self.Path, false, false);
			if (Icon != null)
			{
				imageList.Images.Add(Icon);
			}
			NodeMyDoc = new TreeNode();
			NodeMyDoc.Text = Folder.Self.Name;
			NodeMyDoc.ImageIndex = imageList.Images.Count - 1;
			NodeMyDoc.SelectedImageIndex = NodeMyDoc.ImageIndex;
			NodeMyDoc.Tag = Folder.Self;
			NodeDesk.Nodes.Add(NodeMyDoc);

			NodeMyDocs = new TreeNode();
			NodeMyDocs.Tag = null;
			NodeMyDoc.Nodes.Add(NodeMyDocs);

			//Root Network
			string NetWorkRoot = Folder.Self.Path;

			// Climbs from CurrentFolder to decide whether it lies under the Network folder; the
			// loop ends when ParentFolder returns null at the top of the namespace.
			Shell32.Folder2 Containers = (Shell32.Folder2)shell.NameSpace(CurrentFolder);
			bool IsInTheZone = false;
			while (Containers != null)
			{
				if (Containers.Self.Path == NetWorkRoot)
				{
					IsInTheZone = true;
					break;
				}
				Containers = (Shell32.Folder2)Containers.ParentFolder;
			}
			if (IsInTheZone)
			{
				FillNode(NodeMyDoc);

				//Select the current container (open in expanded)
				Containers = (Shell32.Folder2)shell.NameSpace(CurrentFolder);
				ArrayList ReverseContainers = new ArrayList();
				// Builds the same root-first list as for drives, but stops at the Network root
				// instead of a drive root.
				while (Containers.Self.Path != NetWorkRoot)
				{
					TreeNode ContainerNode = new TreeNode();
					ContainerNode.Text = Containers.Self.Name;
					ContainerNode.ImageIndex = 0;
					ContainerNode.Tag = Containers.Self;

					ReverseContainers.Insert(0, ContainerNode);
					Containers = (Shell32.Folder2)Containers.ParentFolder;
				}

				//Parcours les containers de la racine au container courant
				foreach (TreeNode ContainerNode in ReverseContainers)
				{
					string ContainerPath = ((Shell32.FolderItem)ContainerNode.Tag).Path;
					if (ContainerPath.EndsWith("\\"))
					{
						ContainerPath = ContainerPath.Substring(0, ContainerPath.Length - 1);
					}
					foreach (TreeNode SubNode in NodeMyDoc.Nodes)
					{
						string NodePath = ((Shell32.FolderItem)SubNode.Tag).Path;
						if (NodePath.EndsWith("\\"))
						{
							NodePath = NodePath.Substring(0, NodePath.Length - 1);
						}
						if (EqualsPath(NodePath, ContainerPath))
						{
							NodeMyDoc = SubNode;
							break;
						}
					}
					FillNode(NodeMyDoc);
					NodeMyDoc.Expand();
				}

			}// end if


			EndUpdate();

			// Selecting the node raises AfterSelect, which records it in the history.
			SelectNode(CurrentFolder, Nodes);
		}

		/// <summary>
		/// Climbs from the item's own folder through its parents and returns true as soon as any
		/// level, the folder itself included, has the Network folder's path.
		/// </summary>
		private bool IsNetwork(Shell32.FolderItem Folder)
		{
            Shell32.Folder2 Network = (Shell32.Folder2)Shell.NameSpace( Win32.ShellFolder.NetworkNeighborhood );
			Shell32.Folder2 ParentFolder = (Shell32.Folder2)Folder.GetFolder;
			while (ParentFolder != null)
			{
				if (ParentFolder.Self.Path == Network.Self.Path)
				{
					return true;
				}
				ParentFolder = (Shell32.Folder2)ParentFolder.ParentFolder;
			}

			return false;
		}

		//Protected & Private
        protected int SavePoint = -1;
        /// <summary>
        /// SavePoint is the index in SaveFolders of the current selection, and -1 means nothing has
        /// been recorded yet; every entry is a TreeNode.
        /// </summary>
        protected System.Collections.ArrayList SaveFolders;
		protected Shell32.ShellClass Shell;

        [DllImport("Shell32.dll", CharSet = CharSet.None, ExactSpelling = false)]
        public static extern int SHGetSpecialFolderLocation
        (
 	        int hWndOwner, 
	        int csidl, 
	        ref IntPtr ppidl
        );
        [DllImport("Shell32.dll", CharSet = CharSet.None, ExactSpelling = false)]
        public static extern IntPtr SHGetFileInfo(
		    IntPtr Pidl,
		    uint dwFileAttributes,
		    ref Win32.SHFILEINFO psfi,
		    uint cbFileInfo,
		    uint uFlags
	    );
		/// <summary>
		/// Searches depth-first through Nodes and all their descendants, and selects the first node
		/// whose FolderItem path matches Folder. A null or empty Folder returns false, and branches
		/// that are not filled hold only a placeholder, so nothing below them is found.
		/// </summary>
		public virtual bool SelectNode(string Folder, TreeNodeCollection Nodes)
		{
			if (Folder != null && Folder != string.Empty)
			{
				foreach (TreeNode Node in Nodes)
				{
					if (Node.Tag != null && this.EqualsPath(((Shell32.FolderItem)Node.Tag).Path, Folder))
					{
						this.SelectedNode = Node;
						return true;
					}
					else
					{
						if (this.SelectNode(Folder, Node.Nodes))
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Select previous folder
		/// </summary>
		public void SelectPreviousFolder()
		{
			// The previous entry is removed before being reselected because the AfterSelect that
			// follows inserts it again at SavePoint + 1. For example, [A,B,C] at 2 becomes [A,C]
			// at 0, and AfterSelect on B restores [A,B,C] at 1.
			if (SavePoint > 0)
			{
				TreeNode Node = (TreeNode)SaveFolders[SavePoint - 1];
				SaveFolders.RemoveAt(SavePoint - 1);
				SavePoint -= 2;
				this.SelectedNode = Node;
			}
		}

		/// <summary>
		/// Select next folder
		/// </summary>
		public void SelectNextFolder()
		{
			// Works like SelectPreviousFolder in the other direction. With [A,B,C] at 1, C is
			// removed to give [A,B], and AfterSelect inserts it again at 2.
			if (SavePoint < SaveFolders.Count - 1)
			{
				TreeNode Node = (TreeNode)SaveFolders[SavePoint + 1];
				SaveFolders.RemoveAt(SavePoint + 1);
				this.SelectedNode = Node;
			}
		}

		/// <summary>
		/// Select up folder
		/// </summary>
		public void SelectUpFolder()
		{
			// Does nothing at a top-level node such as the Desktop.
			if (this.SelectedNode != null && this.SelectedNode.Parent != null)
			{
				this.SelectedNode = this.SelectedNode.Parent;
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged (e);
		}

		/// <summary>
		/// Drops one trailing backslash from each side and compares without regard to case, so C:\
		/// matches c:. Neither argument may be null, since EndsWith is called on both.
		/// </summary>
		private bool EqualsPath(string Path1, string Path2)
		{
			if (Path1.EndsWith("\\"))
			{
				Path1 = Path1.Substring(0, Path1.Length - 1);
			}
			if (Path2.EndsWith("\\"))
			{
				Path2 = Path2.Substring(0, Path2.Length - 1);
			}

			return String.Compare(Path1, Path2, true) == 0;
		}
		#endregion
	}
}
