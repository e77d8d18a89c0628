// Stands in for the LogicNP folder view control (namespace LogicNP.FolderViewControl) with which the
// add-folder dialogs pick a folder, written from their calls: a TreeView of this machine's folders
// (the file-system root and the user's home folder at the top, or a chosen root folder), whose
// children are read when a node is first expanded. Selecting a node raises AfterSelect; dragging,
// dropping, the context menu and its shell command raise the matching events first, and a handler
// can refuse them. An item's id (its "PIDL") is here its full file-system path.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LogicNP.FolderViewControl
{
    /// <summary>The special folders the dialogs root or select the tree at.</summary>
    public enum SpecialFolders
    {
        /// <summary>The top of the tree: the file-system root and the home folder.</summary>
        Desktop,
        /// <summary>The file-system root.</summary>
        Drives,
        /// <summary>Network places: this machine has none to show.</summary>
        Network
    }

    /// <summary>Which name of an item to give: SHGDN_FORPARSING is its full path.</summary>
    public enum DisplayNameFlags
    {
        SHGDN_FORPARSING = 0x8000
    }

    public class FolderViewEventArgs : EventArgs
    {
        public FolderViewEventArgs(FOVTreeNode node) { Node = node; }
        /// <summary>The node the event is about.</summary>
        public FOVTreeNode Node { get; }
    }

    /// <summary>A shell command (here "Open") is about to run on a node; Cancel stops it.</summary>
    public class BeforeShellCommandExecuteEventArgs : CancelEventArgs { }

    /// <summary>The context menu of a node is about to open; Cancel keeps it closed.</summary>
    public class PopupContextMenuEventArgs : CancelEventArgs { }

    /// <summary>A node is being dragged; Effects are the drop effects allowed (None refuses the drag).</summary>
    public class FolderViewDragStartEventArgs : EventArgs
    {
        public FolderViewDragStartEventArgs(DragDropEffects effects) { Effects = effects; }
        public DragDropEffects Effects { get; set; }
    }

    /// <summary>Something is dragged over the tree; Effects is the effect shown (None refuses a drop).</summary>
    public class FolderViewDragOverEventArgs : EventArgs
    {
        public FolderViewDragOverEventArgs(DragDropEffects effects) { Effects = effects; }
        public DragDropEffects Effects { get; set; }
    }

    /// <summary>Something is dropped on the tree; Effect is what is done with it (None does nothing).</summary>
    public class FolderViewDragDropEventArgs : EventArgs
    {
        public FolderViewDragDropEventArgs(DragDropEffects effect) { Effect = effect; }
        public DragDropEffects Effect { get; set; }
    }

    public delegate void AfterSelectHandler(object sender, FolderViewEventArgs e);
    public delegate void BeforeShellCommandExecuteHandler(object sender, BeforeShellCommandExecuteEventArgs e);
    public delegate void PopupContextMenuEventHandler(object sender, PopupContextMenuEventArgs e);
    public delegate void FolderViewDragStartEventHandler(object sender, FolderViewDragStartEventArgs e);
    public delegate void FolderViewDragOverEventHandler(object sender, FolderViewDragOverEventArgs e);
    public delegate void FolderViewDragDropEventHandler(object sender, FolderViewDragDropEventArgs e);

    /// <summary>A folder in the tree.</summary>
    public class FOVTreeNode : TreeNode
    {
        internal bool loaded;

        internal FOVTreeNode(string path, string text, bool hasChildren)
            : base(text)
        {
            Path = path;
            HasChildren = hasChildren;
            if (hasChildren) Nodes.Add(new TreeNode()); // placeholder until the node is expanded
        }

        /// <summary>The folder's full path.</summary>
        public string Path { get; }

        /// <summary>The folder's id: its full path.</summary>
        public string Pidl => Path;

        /// <summary>Whether the folder has subfolders (shown ones).</summary>
        public bool HasChildren { get; internal set; }

        /// <summary>The subfolders' nodes, read from disk if the node was never expanded.</summary>
        public FOVTreeNode[] GetChildNodes()
        {
            (TreeView as FolderView)?.LoadChildren(this);
            return Nodes.OfType<FOVTreeNode>().ToArray();
        }
    }

    /// <summary>Ids and names of items.</summary>
    public class FolderViewUtilities
    {
        /// <summary>The id of a special folder: Desktop is the home folder, Drives the file-system
        /// root; Network has none here (null).</summary>
        public string GetSpecialFolderPIDL(SpecialFolders folder)
        {
            switch (folder)
            {
                case SpecialFolders.Desktop: return FolderView.HomeFolder;
                case SpecialFolders.Drives: return FolderView.FileSystemRoot;
                default: return null;
            }
        }

        /// <summary>SHGDN_FORPARSING gives the item's full path; other flags its folder name.</summary>
        public string GetDisplayNameFromPIDL(string pidl, DisplayNameFlags flags)
        {
            if (pidl == null) return string.Empty;
            if ((flags & DisplayNameFlags.SHGDN_FORPARSING) != 0) return pidl;
            return FolderView.NameOf(pidl);
        }
    }

    /// <summary>A tree of this machine's folders.</summary>
    public class FolderView : TreeView
    {
        internal static readonly string FileSystemRoot = System.IO.Path.GetPathRoot(Environment.CurrentDirectory);
        internal static readonly string HomeFolder = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

        static readonly StringComparer PathComparer =
            System.IO.Path.DirectorySeparatorChar == '\\' ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;

        string[] rootPaths;
        string rootFolder;
        bool showHiddenObjects;
        bool allowDragDrop = true;

        public FolderView()
        {
            HideSelection = false;
            AllowDrop = true;
            SetSpecialFolderAsRoot(SpecialFolders.Desktop);
        }

        /// <summary>Raised when a node becomes the selected one.</summary>
        public new event AfterSelectHandler AfterSelect;
        public event BeforeShellCommandExecuteHandler BeforeShellCommandExecute;
        public event PopupContextMenuEventHandler PopupContextMenu;
        public event FolderViewDragStartEventHandler FolderViewDragStart;
        public event FolderViewDragOverEventHandler FolderViewDragOver;
        public event FolderViewDragDropEventHandler FolderViewDragDrop;

        public FolderViewUtilities Utilities { get; } = new FolderViewUtilities();

        public new FOVTreeNode SelectedNode => base.SelectedNode as FOVTreeNode;

        /// <summary>Whether hidden folders (dot folders) are listed.</summary>
        public bool ShowHiddenObjects
        {
            get => showHiddenObjects;
            set { if (showHiddenObjects != value) { showHiddenObjects = value; Reload(); } }
        }

        /// <summary>Virtual shell folders (control panel and the like): there are none on this
        /// machine, so the tree shows file-system folders whatever the value.</summary>
        public bool ShowSpecialFolders { get; set; }

        /// <summary>Zip files shown as folders: the tree lists directories only, so no zip file
        /// appears whatever the value.</summary>
        public bool AllowZipFolders { get; set; }

        /// <summary>Whether nodes can be dragged and things dropped on them.</summary>
        public bool AllowDragDrop
        {
            get => allowDragDrop;
            set { allowDragDrop = value; AllowDrop = value; }
        }

        /// <summary>Whether a node's label can be edited, which renames its folder.</summary>
        public bool AllowNodeRenaming
        {
            get => LabelEdit;
            set => LabelEdit = value;
        }

        /// <summary>A folder the tree shows as its only root (null: the Desktop view).</summary>
        public string RootFolder
        {
            get => rootFolder;
            set
            {
                rootFolder = value;
                rootPaths = string.IsNullOrEmpty(value) ? new[] { FileSystemRoot, HomeFolder } : new[] { Normalize(value) };
                Reload();
            }
        }

        /// <summary>Roots the tree at a special folder: Desktop shows the file-system root and the
        /// home folder, Drives the file-system root, Network nothing.</summary>
        public void SetSpecialFolderAsRoot(SpecialFolders folder)
        {
            rootFolder = null;
            switch (folder)
            {
                case SpecialFolders.Desktop: rootPaths = new[] { FileSystemRoot, HomeFolder }; break;
                case SpecialFolders.Drives: rootPaths = new[] { FileSystemRoot }; break;
                default: rootPaths = new string[0]; break;
            }
            Reload();
        }

        public FOVTreeNode GetFirstNode() => Nodes.Count > 0 ? Nodes[0] as FOVTreeNode : null;

        /// <summary>Selects the node of a folder (given by id or path), reading the folders on the
        /// way; expand also opens it. Returns false when the tree does not hold the folder. The
        /// network flag needs nothing different here.</summary>
        public bool SelectNode(string pidlOrPath, bool expand, bool networkPath = false)
        {
            if (string.IsNullOrEmpty(pidlOrPath)) return false;
            string path = Normalize(pidlOrPath);
            FOVTreeNode best = null;
            foreach (FOVTreeNode root in Nodes.OfType<FOVTreeNode>())
            {
                if (IsSameOrUnder(path, root.Path) && (best == null || root.Path.Length > best.Path.Length))
                    best = root;
            }
            FOVTreeNode node = best;
            while (node != null && !PathComparer.Equals(node.Path, path))
            {
                LoadChildren(node);
                node = node.Nodes.OfType<FOVTreeNode>().FirstOrDefault(n => IsSameOrUnder(path, n.Path));
            }
            if (node == null) return false;
            base.SelectedNode = node;
            node.EnsureVisible();
            if (expand) node.Expand();
            return true;
        }

        internal static string NameOf(string path)
        {
            string name = System.IO.Path.GetFileName(path.TrimEnd(System.IO.Path.DirectorySeparatorChar));
            return string.IsNullOrEmpty(name) ? path : name;
        }

        static string Normalize(string path)
        {
            try { path = System.IO.Path.GetFullPath(path); } catch (Exception) { }
            string root = System.IO.Path.GetPathRoot(path);
            return path.Length > (root?.Length ?? 0) ? path.TrimEnd(System.IO.Path.DirectorySeparatorChar) : path;
        }

        static bool IsSameOrUnder(string path, string folder)
        {
            if (PathComparer.Equals(path, folder)) return true;
            string prefix = folder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) ? folder : folder + System.IO.Path.DirectorySeparatorChar;
            return path.StartsWith(prefix, PathComparer == StringComparer.Ordinal ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
        }

        void Reload()
        {
            BeginUpdate();
            Nodes.Clear();
            foreach (string path in rootPaths)
            {
                string text = PathComparer.Equals(path, HomeFolder) && rootFolder == null ? NameOf(path) + " (home)" : (rootFolder == null ? path : NameOf(path));
                Nodes.Add(new FOVTreeNode(path, text, HasSubfolders(path)));
            }
            EndUpdate();
        }

        IEnumerable<DirectoryInfo> Subfolders(string path)
        {
            DirectoryInfo[] dirs;
            try { dirs = new DirectoryInfo(path).GetDirectories(); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is System.Security.SecurityException) { yield break; }
            foreach (var d in dirs.OrderBy(d => d.Name, StringComparer.OrdinalIgnoreCase))
            {
                if (!showHiddenObjects && (d.Name.StartsWith(".") || (d.Attributes & FileAttributes.Hidden) != 0)) continue;
                yield return d;
            }
        }

        bool HasSubfolders(string path) => Subfolders(path).Any();

        /// <summary>Reads a node's subfolders the first time they are needed.</summary>
        internal void LoadChildren(FOVTreeNode node)
        {
            if (node.loaded) return;
            node.loaded = true;
            BeginUpdate();
            node.Nodes.Clear();
            foreach (var d in Subfolders(node.Path))
                node.Nodes.Add(new FOVTreeNode(d.FullName, d.Name, HasSubfolders(d.FullName)));
            node.HasChildren = node.Nodes.Count > 0;
            EndUpdate();
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            if (e.Node is FOVTreeNode node) LoadChildren(node);
            base.OnBeforeExpand(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            AfterSelect?.Invoke(this, new FolderViewEventArgs(e.Node as FOVTreeNode));
        }

        /// <summary>Renaming a node renames its folder; a failed rename keeps the old name.</summary>
        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            if (e.CancelEdit || string.IsNullOrEmpty(e.Label) || !(e.Node is FOVTreeNode node)) return;
            try
            {
                string target = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(node.Path), e.Label);
                Directory.Move(node.Path, target);
                var parent = node.Parent as FOVTreeNode;
                if (parent != null) { parent.loaded = false; LoadChildren(parent); SelectNode(target, false); }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                e.CancelEdit = true;
            }
        }

        // Right click: select the node, ask PopupContextMenu, then show the node's command ("Open").
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right || !(GetNodeAt(e.Location) is FOVTreeNode node)) return;
            base.SelectedNode = node;
            var popup = new PopupContextMenuEventArgs();
            PopupContextMenu?.Invoke(this, popup);
            if (popup.Cancel) return;
            var menu = new ContextMenuStrip();
            menu.Items.Add("Open", null, (s, a) => ExecuteOpen(node));
            menu.Closed += (s, a) => BeginInvoke(new Action(menu.Dispose));
            menu.Show(this, e.Location);
        }

        void ExecuteOpen(FOVTreeNode node)
        {
            var args = new BeforeShellCommandExecuteEventArgs();
            BeforeShellCommandExecute?.Invoke(this, args);
            if (args.Cancel) return;
            Process.Start(new ProcessStartInfo(node.Path) { UseShellExecute = true });
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (!allowDragDrop || !(e.Item is FOVTreeNode node)) return;
            var args = new FolderViewDragStartEventArgs(DragDropEffects.Copy | DragDropEffects.Move);
            FolderViewDragStart?.Invoke(this, args);
            if (args.Effects != DragDropEffects.None)
                DoDragDrop(new DataObject(DataFormats.FileDrop, new[] { node.Path }), args.Effects);
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);
            DragDropEffects effect = DragDropEffects.None;
            if (allowDragDrop && drgevent.Data.GetDataPresent(DataFormats.FileDrop) &&
                GetNodeAt(PointToClient(new System.Drawing.Point(drgevent.X, drgevent.Y))) is FOVTreeNode)
            {
                bool move = (drgevent.KeyState & 4) != 0; // shift moves, otherwise copy
                effect = drgevent.AllowedEffect & (move ? DragDropEffects.Move : DragDropEffects.Copy);
            }
            var args = new FolderViewDragOverEventArgs(effect);
            FolderViewDragOver?.Invoke(this, args);
            drgevent.Effect = args.Effects;
        }

        // A drop copies or moves the dropped files and folders into the folder under the mouse.
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            var args = new FolderViewDragDropEventArgs(drgevent.Effect);
            FolderViewDragDrop?.Invoke(this, args);
            drgevent.Effect = args.Effect;
            if (!(GetNodeAt(PointToClient(new System.Drawing.Point(drgevent.X, drgevent.Y))) is FOVTreeNode target) ||
                !(drgevent.Data.GetData(DataFormats.FileDrop) is string[] sources))
                return;
            if (args.Effect != DragDropEffects.Copy && args.Effect != DragDropEffects.Move) return;
            foreach (string source in sources)
            {
                string dest = System.IO.Path.Combine(target.Path, NameOf(source));
                if (IsSameOrUnder(dest, source)) continue; // into itself
                if (args.Effect == DragDropEffects.Move)
                {
                    if (Directory.Exists(source)) Directory.Move(source, dest); else File.Move(source, dest);
                }
                else CopyItem(source, dest);
            }
            target.loaded = false;
            LoadChildren(target);
        }

        static void CopyItem(string source, string dest)
        {
            if (!Directory.Exists(source)) { File.Copy(source, dest); return; }
            Directory.CreateDirectory(dest);
            foreach (string entry in Directory.GetFileSystemEntries(source))
                CopyItem(entry, System.IO.Path.Combine(dest, System.IO.Path.GetFileName(entry)));
        }
    }
}
