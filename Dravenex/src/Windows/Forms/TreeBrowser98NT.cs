/*
 * A variant of TreeBrowser whose node Tags hold Shell32.Folder objects instead of FolderItem, so
 * every path and display name is obtained through ShellFolder.GetPath and ShellFolder.GetName. It
 * overrides selection, lazy filling, tree construction and path search to match, while reusing the
 * base placeholder scheme, OnBeforeExpand and the SavePoint history. AddNode keeps the children
 * that FillNode adds in alphabetical order, and the folder and special-folder icons are all
 * fetched through SHGetSpecialFolderLocation and SHGetFileInfo.
 */
namespace Dravenex.Windows.Forms
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using System.IO;

	using Shell32;
	using Dravenex.Windows.Forms;

	/// <summary>
	/// TreeBrowser for 95 XP 98 NT
	/// </summary>
	public class TreeBrowser98NT : TreeBrowser
	{
		#region Constructeur
        public TreeBrowser98NT()
            : base()
		{
		}
		#endregion

		#region Control
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// Any non-null Tag is treated as a Folder, while the placeholder's null Tag is skipped.
		/// The path and the name can be null when ShellFolder finds no matching item in the parent.
		/// </summary>
		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			if (e.Node != null && e.Node.Tag != null)
			{
				CurrentFolder = ShellFolder.GetPath((Shell32.Folder)e.Node.Tag);
				CurrentFolderName = ShellFolder.GetName((Shell32.Folder)e.Node.Tag);

				SavePoint++;
				SaveFolders.Insert(SavePoint, e.Node);
			}
			base.OnAfterSelect (e);
		}

		/// <summary>
		/// Follows the same placeholder rule as the base FillNode, but each child is tagged with
		/// its own Folder and inserted in sorted order.
		/// </summary>
		protected override void FillNode(TreeNode Node)
		{
			if (Node.Nodes.Count == 0 || (Node.Nodes.Count == 1 && Node.Nodes[0].Tag == null))
			{
				//On supprime "d'abord" le noeud vide
				Node.Nodes.Clear();

				bool IsNetwork = this.IsNetwork((Shell32.Folder)Node.Tag);

				//Add Nodes
				foreach (Shell32.FolderItem Folder in ((Shell32.Folder)Node.Tag).Items())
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
						// Tagging with the Folder lets GetPath, IsNetwork and SelectNode work on
						// this child later.
						NewNode.Tag = Folder.GetFolder;

						//if it is a folder Then add a empty node
						Shell32.FolderItems Items = ((Shell32.Folder)Folder.GetFolder).Items();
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
						this.AddNode(Node.Nodes, NewNode);
					}
				}

			}

		}

		/// <summary>
		/// Inserts before the first existing node whose text sorts after the new text, using the
		/// culture-sensitive String.Compare. For [Apps, Docs], a new Bin lands at index 1; a name
		/// that equals or follows every other name is appended.
		/// </summary>
		private void AddNode(TreeNodeCollection Nodes, TreeNode Node)
		{
			bool Added = false;
			foreach (TreeNode NodeFolder in Nodes)
			{
				if (System.String.Compare(Node.Text, NodeFolder.Text) < 0)
				{
					Nodes.Insert(Nodes.IndexOf(NodeFolder), Node);
					Added = true;
					break;
				}
			}
			if (!Added)
			{
				Nodes.Add(Node);
			}
		}

		/// <summary>
		/// Builds the same Desktop, My Documents, My Computer and Network layout as the base class,
		/// resolving names and paths through ShellFolder.
		/// </summary>
		public override void InitializeTree()
		{
			BeginUpdate();

			Nodes.Clear();

			//Reset ImageList
			imageList.Images.Clear();
			Win32.SHFILEINFO Info = new Win32.SHFILEINFO();
			IntPtr pidl = IntPtr.Zero;

			// Clone Icon to prevent GDI ERROR
			uint uFlags;
			//Close Folder Icon
			SHGetSpecialFolderLocation(0, 16, ref pidl);
			uFlags = 0x100 | 0x10 | 0x8 | 0x1;
			SHGetFileInfo(pidl, (uint)0x10, ref Info, (uint)Marshal.SizeOf(Info), uFlags);

			// Images 0 and 1 are always the closed and open folder icons here, which FillNode and
			// the branch nodes depend on.
			Icon IconCloseFolder = null;
			IconCloseFolder = (Icon)System.Drawing.Icon.FromHandle(Info.hIcon).Clone();
			Win32.DestroyIcon(Info.hIcon);
			imageList.Images.Add(IconCloseFolder);//always add Close Folder

			//Open Folder Icon
			uFlags = 0x100 | 0x10 | 0x8 | 0x2 | 0x1;
			// Reuses the pidl from the closed-folder query with one more flag bit set; the pidl is
			// freed only after this second call.
			SHGetFileInfo(pidl, (uint)0x10, ref Info, (uint)Marshal.SizeOf(Info), uFlags);
			Marshal.FreeCoTaskMem(pidl);

			Icon IconOpenFolder = null;
			IconOpenFolder = (Icon)System.Drawing.Icon.FromHandle(Info.hIcon).Clone();
			Win32.DestroyIcon(Info.hIcon);
			imageList.Images.Add(IconOpenFolder);//always add Open Folder

			Shell32.Folder Folder = Shell.NameSpace(Win32.ShellFolder.Desktop);

			//Desktop
			SHGetSpecialFolderLocation(0, 0, ref pidl);
			uFlags = 0x100 | 0x10 | 0x8 | 0x1;

			SHGetFileInfo(pidl, (uint)0x10, ref Info, (uint)Marshal.SizeOf(Info), uFlags);
			Marshal.FreeCoTaskMem(pidl);

			Icon Icon = (Icon)Icon.FromHandle(Info.hIcon).Clone();
			Win32.DestroyIcon(Info.hIcon);
			// The Desktop icon becomes image 2.
			imageList.Images.Add(Icon);

			TreeNode NodeDesk = new TreeNode();
			// The Desktop folder has no parent, so GetName returns its Title.
			NodeDesk.Text = ShellFolder.GetName(Folder);
			NodeDesk.ImageIndex = imageList.Images.Count - 1;
			NodeDesk.SelectedImageIndex = NodeDesk.ImageIndex;
			NodeDesk.Tag = Folder;
			NodeDesk.Expand();
			Nodes.Add(NodeDesk);

			//My document
			Folder = Shell.NameSpace(Win32.ShellFolder.MyDocuments);
			Icon = Win32.GetFileIcon(ShellFolder.GetPath(Folder), false, false);
			imageList.Images.Add(Icon);
			TreeNode NodeMyDoc = new TreeNode();
			NodeMyDoc.Text = ShellFolder.GetName(Folder);
			NodeMyDoc.ImageIndex = imageList.Images.Count - 1;
			NodeMyDoc.SelectedImageIndex = 1;
			NodeMyDoc.Tag = Folder;
			// Unlike in the base class, My Documents gets no placeholder child, so it starts
			// without an expansion marker.
			NodeDesk.Nodes.Add(NodeMyDoc);

			//My computer
			Folder = Shell.NameSpace(Win32.ShellFolder.MyComputer);
			// uFlags still holds the value set for the Desktop query.
			SHGetSpecialFolderLocation(0, 17, ref pidl);

			SHGetFileInfo(pidl, (uint)0x10, ref Info, (uint)Marshal.SizeOf(Info), uFlags);
			Marshal.FreeCoTaskMem(pidl);

			Icon = (Icon)Icon.FromHandle(Info.hIcon).Clone();
			Win32.DestroyIcon(Info.hIcon);
			// If the icon is null, the closed folder icon fills the slot, so Count - 1 still
			// belongs to this node.
			if (Icon != null)
			{
				imageList.Images.Add(Icon);
			}
			else
			{
				imageList.Images.Add(IconCloseFolder);
			}

			TreeNode NodeMyComputer = new TreeNode();
			NodeMyComputer.Text = ShellFolder.GetName(Folder);
			NodeMyComputer.ImageIndex = imageList.Images.Count - 1;
			NodeMyComputer.Tag = Folder;
			NodeMyComputer.SelectedImageIndex = imageList.Images.Count - 1;

			NodeMyComputer.Expand();
			NodeDesk.Nodes.Add(NodeMyComputer);

			string CurrentRoot = null;
			if (Directory.Exists(CurrentFolder))
			{
				CurrentRoot = Directory.GetDirectoryRoot(CurrentFolder);
			}

			//Parcours le disque
			foreach (FolderItem FSFolder in Folder.Items())
			{
				if (FSFolder.IsFileSystem)
				{
					NodeMyDoc = new TreeNode();
					NodeMyDoc.Text = FSFolder.Name;
					Icon = Win32.GetFileIcon(FSFolder.Path, false, false);
					imageList.Images.Add(Icon);
					NodeMyDoc.ImageIndex = imageList.Images.Count - 1;
					// Each drive node carries the drive's Folder and gets a placeholder child.
					NodeMyDoc.Tag = FSFolder.GetFolder;
					NodeMyDoc.SelectedImageIndex = imageList.Images.Count - 1;

					TreeNode NodeEmptySub = new TreeNode();
					NodeEmptySub.Tag = null;
					NodeMyDoc.Nodes.Add(NodeEmptySub);
					NodeMyComputer.Nodes.Add(NodeMyDoc);

					if (CurrentRoot != null && this.EqualsPath(CurrentRoot, FSFolder.Path))
					{
						FillNode(NodeMyDoc);
						NodeMyDoc.Expand();

						//Select the current container (open in expanded)
						Shell32.Folder ContainerParent = Shell.NameSpace(CurrentFolder);
						ArrayList ReverseContainers = new ArrayList();
						// Climbs from CurrentFolder to the drive root, comparing paths from
						// GetPath, and collects the folders from the root down as in the base
						// class.
						while (!EqualsPath(ShellFolder.GetPath(ContainerParent), CurrentRoot))
						{
							TreeNode ContainerNode = new TreeNode();
							ContainerNode.Text = ShellFolder.GetName(ContainerParent);
							if (EqualsPath(ShellFolder.GetPath(ContainerParent), CurrentFolder))
							{
								ContainerNode.ImageIndex = 1;
							}
							else
							{
								ContainerNode.ImageIndex = 0;
							}
							ContainerNode.Tag = ContainerParent;

							ReverseContainers.Insert(0, ContainerNode);
							ContainerParent = ContainerParent.ParentFolder;
						}

						//Parcours les containers de la racine au container courant
						foreach (TreeNode ContainerNode in ReverseContainers)
						{
							string ContainerPath = ShellFolder.GetPath((Shell32.Folder)ContainerNode.Tag);
							if (ContainerPath.EndsWith("\\"))
							{
								ContainerPath = ContainerPath.Substring(0, ContainerPath.Length - 1);
							}
							foreach (TreeNode SubNode in NodeMyDoc.Nodes)
							{
								string NodePath = ShellFolder.GetPath((Shell32.Folder)SubNode.Tag);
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
			Folder = Shell.NameSpace(Win32.ShellFolder.NetworkNeighborhood);
			// 18 equals ShellFolder.CSIDL_NETWORK.
			SHGetSpecialFolderLocation(0, 18, ref pidl);

			SHGetFileInfo(pidl, (uint)0x10, ref Info, (uint)Marshal.SizeOf(Info), uFlags);
			Marshal.FreeCoTaskMem(pidl);

            Icon = (Icon)Icon.FromHandle(Info.hIcon).Clone();
            Win32.DestroyIcon(Info.hIcon);

			if (Icon != null)
			{
				imageList.Images.Add(Icon);
			}
			else
			{
				imageList.Images.Add(IconCloseFolder);
			}

			NodeMyDoc = new TreeNode();
			NodeMyDoc.Text = ShellFolder.GetName(Folder);
			NodeMyDoc.ImageIndex = imageList.Images.Count - 1;
			NodeMyDoc.SelectedImageIndex = NodeMyDoc.ImageIndex;
			NodeMyDoc.Tag = Folder;
			NodeDesk.Nodes.Add(NodeMyDoc);

			TreeNode NodeMyDocs = new TreeNode();
			NodeMyDocs.Tag = null;
			NodeMyDoc.Nodes.Add(NodeMyDocs);

			//Root Network
			string NetWorkRoot = ShellFolder.GetPath(Folder);
			Shell32.Folder Containers = Shell.NameSpace(CurrentFolder);
			bool IsInTheZone = false;
			// GetPath of the topmost folder comes from ShellFolder's cached Desktop path, and the
			// loop stops when ParentFolder is null.
			while (Containers != null)
			{
				if (ShellFolder.GetPath(Containers) == NetWorkRoot)
				{
					IsInTheZone = true;
					break;
				}
				Containers = Containers.ParentFolder;
			}
			if (IsInTheZone)
			{
				FillNode(NodeMyDoc);

				//Select the current container (open in expanded)
				Containers = Shell.NameSpace(CurrentFolder);
				ArrayList ReverseContainers = new ArrayList();
				// Stops when it reaches the Network root, which the loop above has already found
				// in CurrentFolder's chain.
				while (ShellFolder.GetPath(Containers) != NetWorkRoot)
				{
					TreeNode ContainerNode = new TreeNode();
					ContainerNode.Text = ShellFolder.GetName(Containers);
					ContainerNode.ImageIndex = 0;
					ContainerNode.Tag = Containers;

					ReverseContainers.Insert(0, ContainerNode);
					Containers = Containers.ParentFolder;
				}

				//Parcours les containers de la racine au container courant
				foreach (TreeNode ContainerNode in ReverseContainers)
				{
					// The type checks and null guards here allow for GetPath returning null on
					// network items.
					if (ContainerNode.Tag is Shell32.Folder)
					{
						string ContainerPath = ShellFolder.GetPath((Shell32.Folder)ContainerNode.Tag);
						if (ContainerPath != null && ContainerPath.EndsWith("\\"))
						{
							ContainerPath = ContainerPath.Substring(0, ContainerPath.Length - 1);
						}
						foreach (TreeNode SubNode in NodeMyDoc.Nodes)
						{
							if (SubNode.Tag is Shell32.Folder)
							{
								string NodePath = ShellFolder.GetPath((Shell32.Folder)SubNode.Tag);
								if (NodePath != null && NodePath.EndsWith("\\"))
								{
									NodePath = NodePath.Substring(0, NodePath.Length - 1);
								}
								if (EqualsPath(NodePath, ContainerPath))
								{
									NodeMyDoc = SubNode;
									break;
								}
							}
						}
					}
					// Also runs when the tag check fails or no child matched; in that case
					// FillNode finds the node already filled and does nothing.
					FillNode(NodeMyDoc);
					NodeMyDoc.Expand();
				}

			}// end if


			EndUpdate();

			SelectNode(CurrentFolder, Nodes);
		}

		/// <summary>
		/// Starts at the folder itself and climbs through its parents, comparing their ShellFolder
		/// paths with the Network folder's path. Two null paths also compare equal under ==.
		/// </summary>
		private bool IsNetwork(Shell32.Folder Folder)
		{
			Shell32.Folder Network = Shell.NameSpace(Win32.ShellFolder.NetworkNeighborhood);
			Shell32.Folder ParentFolder = Folder;
			while (ParentFolder != null)
			{
				if (ShellFolder.GetPath(ParentFolder) == ShellFolder.GetPath(Network))
				{
					return true;
				}
				ParentFolder = ParentFolder.ParentFolder;
			}

			return false;
		}

		//Protected & Private
		public override bool SelectNode(string Folder, TreeNodeCollection Nodes)
		{
			// Runs the same depth-first search as the base class, but takes paths from
			// ShellFolder.GetPath on Folder tags.
			if (Folder != null && Folder != string.Empty)
			{
				foreach (TreeNode Node in Nodes)
				{
					if (Node.Tag != null && this.EqualsPath(ShellFolder.GetPath((Shell32.Folder)Node.Tag), Folder))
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

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged (e);
		}

		/// <summary>
		/// Accepts nulls: String.Compare orders null before any string and treats two nulls as
		/// equal, so two unresolved paths match.
		/// </summary>
		private bool EqualsPath(string Path1, string Path2)
		{
			if (Path1 != null && Path1.EndsWith("\\"))
			{
				Path1 = Path1.Substring(0, Path1.Length - 1);
			}
			if (Path2 != null && Path2.EndsWith("\\"))
			{
				Path2 = Path2.Substring(0, Path2.Length - 1);
			}

			return String.Compare(Path1, Path2, true) == 0;
		}
		#endregion

	}
}
