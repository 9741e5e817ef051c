/*
 * Event data for a shell-style browser: drag-drop, context-menu hover, and folder and file
 * selection. The selection classes read the ShellItem from the tree node's Tag when built and
 * compute paths from it on each read, so Path and FileName reflect GetRealPath at the time of
 * reading, not at event time.
 */
using System;
using System.Windows.Forms;

namespace Alrinex.Extension {
	internal class DropEventArgs : EventArgs {
		private ShellDll.ShellAPI.MK mouseButtons;
		private Control dragStartControl;

		/// <summary>
		/// Keeps the ShellAPI.MK value and the control where the drag started, both exposed
		/// read-only.
		/// </summary>
		public DropEventArgs(ShellDll.ShellAPI.MK mouseButtons, Control dragStartControl) {
            this.mouseButtons = mouseButtons;
			this.dragStartControl = dragStartControl;
        }

		public ShellDll.ShellAPI.MK MouseButtons {
			get { return mouseButtons; }
		}

		public Control DragStartControl {
			get { return dragStartControl; }
		}
    }

	public class ContextMenuMouseHoverEventArgs : EventArgs {
		string info;
		public ContextMenuMouseHoverEventArgs(string info) {
			this.info = info;
		}
		public string ContextMenuItemInfo {
			get { return info; }
		}
	}

	/// <summary>
	/// Event that contains a reference to an explorer Folder Node
	/// in the Explorer treeview
	/// </summary>
	public class SelectedFolderChangedEventArgs : EventArgs
	{
		private TreeNode node;
		private ShellDll.ShellItem item;

		public SelectedFolderChangedEventArgs(TreeNode node)
		{
			this.node = node;

			// The node's Tag must hold a ShellItem; a Tag of another type makes this cast throw,
			// and a null node fails here too.
			this.item = (ShellDll.ShellItem)node.Tag;
		}

		/// <summary>
		/// The Node in the treeview that the directory is in
		/// </summary>
		public TreeNode Node
		{
			get{ return this.node;}
		}

		public ShellDll.ShellItem Item
		{
			get{ return this.item;}
		}

		public string Path
		{
			get{ return ShellDll.ShellItem.GetRealPath(item); }
		}
	}

	/// <summary>
	/// Event that contains a reference to an explorer Folder Node
	/// in the Explorer treeview, and the selected file
	/// </summary>
	public class SelectedFileChangedEventArgs : EventArgs {
		private TreeNode node;
		private ShellDll.ShellItem item;
		private string strFileName;

		public SelectedFileChangedEventArgs(TreeNode node, string strFileName) {
			this.node = node;

			this.item = (ShellDll.ShellItem)node.Tag;

			this.strFileName = strFileName;
		}

		/// <summary>
		/// The Node in the treeview that the directory is in
		/// </summary>
		public TreeNode Node {
			get { return this.node; }
		}

		public ShellDll.ShellItem Item {
			get { return this.item; }
		}

		public string FileName {
			get {
				// An empty file name gives an empty string, not the folder path.
				if (this.strFileName == "")
					return "";

				string v = ShellDll.ShellItem.GetRealPath(item);
				// Adds a backslash only when missing: a folder path of "C:\" with "a.txt" gives
				// "C:\a.txt", and "C:\Docs" gives "C:\Docs\a.txt".
				if (v.EndsWith("\\"))
					return ShellDll.ShellItem.GetRealPath(item) + this.strFileName;

				return ShellDll.ShellItem.GetRealPath(item) + "\\" + this.strFileName;
			}
		}
		
	}
}
