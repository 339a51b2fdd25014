/*
 * Lets the user browse the file types that have right-click commands and rearrange those commands.
 * Commands can be moved into cascading menus, hidden, restored or removed, and a second mode does
 * the same for shell extensions. All data comes from the RcEditor instance created at load; after
 * each change this form rebuilds its list box and tree view from that object's collections. The
 * list box has two levels: the top level lists file types gathered from four collections, and a
 * double-click drills into one type's commands. BackButton.Enabled marks being inside a file type,
 * and _shellExtMode switches both panes to extension names and the file types each is attached to.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Right_Click_Editor.Properties;

namespace Right_Click_Editor
{
    public partial class RightClickEditor : Form
    {
        /// <summary>
        /// When true, the list box shows shell extension names and the tree shows file types; only
        /// the Shell Extensions button toggles it.
        /// </summary>
        private bool _shellExtMode = false;
        /// <summary>
        /// Assigned in the Load handler, so every other handler that reads it relies on Load having
        /// run first.
        /// </summary>
        private RcEditor _rcEditor;
        /// <summary>
        /// Extension of the file type last chosen at the top level, recovered from its label by
        /// generate_fileExt. It stays set while inside that type so the command handlers know which
        /// type they act on.
        /// </summary>
        private string _fileExt;
        /// <summary>
        /// Search text that produced the current filtered list. Back replays it, so leaving a file
        /// type returns to the filtered list rather than the full one.
        /// </summary>
        private string _lastsearch;
        /// <summary>
        /// Top-level labels from the last full build. Search filters this array rather than the
        /// list box, so a filter can be widened or cleared without rebuilding from the editor.
        /// </summary>
        private string[] _fileList;
        /// <summary>
        /// Top-level index captured together with _fileExt; Back restores it after the list is
        /// rebuilt.
        /// </summary>
        private int _index;
        /// <summary>
        /// True while the list box shows search results; search_ext reads it to decide between
        /// filtering and clearing the filter.
        /// </summary>
        private bool _searched;


        public RightClickEditor()
        {
            InitializeComponent();
            // Mono lays a ToolStripTextBox out with no width; a minimum keeps the search box usable.
            toolStripSearchBox.TextBox.MinimumSize = new Size(150, 0);
        }


        private void RightClickEditor_Load(object sender, EventArgs e)
        {
            _rcEditor = new RcEditor();
            // On any version other than Seven, the two move buttons act as hide and undo hide and
            // are relabelled to match. The shell extension toggle applies the same rule when
            // returning to shell menus.
            if (_rcEditor.Version != RcEditor.Windows.Seven)
            {
                toolStripButtonAddToMenu.Text = Resources.RightClickEditor_Hide;
                toolStripButtonMoveFromMenu.Text = Resources.RightClickEditor_Undo_Hide;
            }
            // Every editing button starts disabled; the list box and tree selection handlers
            // enable each one once a selection makes it applicable.
            toolStripButtonAddToMenu.Enabled = false;
            toolStripButtonAddMenu.Enabled = false;
            toolStripButtonAddCommand.Enabled = false;
            toolStripButtonEdit.Enabled = false;
            toolStripButtonDeleteMenu.Enabled = false;
            toolStripButtonMoveFromMenu.Enabled = false;
            toolStripButtonRemove.Enabled = false;
            // The form opens at the top level, so the file type list is built and Back stays
            // disabled.
            listBox_Generator();
            BackButton.Enabled = false;
        }


        /// <summary>
        /// Builds the top-level file type list from four sources in turn: hidden items, cascading
        /// menus, shell menus, then shell keys. extNames holds the extensions already listed, so a
        /// type found in several sources appears once, labelled by the first source that had it.
        /// </summary>
        private void listBox_Generator()
        {
            // labels receives the same strings as the list box but keeps insertion order, because
            // the box itself is sorted. The array it becomes feeds search.
            imageListBoxItems.Items.Clear();
            List<string> extNames = new List<string>();
            List<string> labels = new List<string>();
            foreach (HiddenItems i in _rcEditor.Hiddenitems)
            {
                if (!extNames.Contains(i.ExtName))
                {
                    // Entries starting with a dot are extensions and are shown by their type
                    // description; any other entry is shown by its raw name.
                    if (i.ExtName.StartsWith("."))
                    {
                        string s = _rcEditor.generate_FileExtDesc(i.ExtName);
                        // A description that already contains "(." carries its extension, so
                        // nothing is appended. Otherwise the extension is added: a description
                        // "Text Document" for ".txt" becomes "Text Document(.txt)", which
                        // generate_fileExt splits back to ".txt".
                        if (!s.Contains("(."))
                        {
                            imageListBoxItems.Items.Add(s + "(" + i.ExtName + ")");
                            extNames.Add(i.ExtName);
                            labels.Add(s + "(" + i.ExtName + ")");
                        }
                        else
                        {
                            imageListBoxItems.Items.Add(s);
                            extNames.Add(i.ExtName);
                            labels.Add(s);
                        }
                    }
                    else
                    {
                        imageListBoxItems.Items.Add(i.ExtName);
                        extNames.Add(i.ExtName);
                        labels.Add(i.ExtName);
                    }
                }
            }
            foreach (CascadingMenu c in _rcEditor.CascadingMenus)
            {
                // Directory background entries are skipped in this loop even when they have
                // cascading menus, so they are listed only if another source supplies them.
                if (!extNames.Contains(c.ExtName) && c.ExtName != Resources.RightClickEditor_Directory_Background)
                {
                    if (c.ExtName.StartsWith("."))
                    {
                        string s = _rcEditor.generate_FileExtDesc(c.ExtName);
                        if (!s.Contains("(."))
                        {
                            imageListBoxItems.Items.Add(s + "(" + c.ExtName + ")");
                            extNames.Add(c.ExtName);
                            labels.Add(s + "(" + c.ExtName + ")");
                        }
                        else
                        {
                            imageListBoxItems.Items.Add(s);
                            extNames.Add(c.ExtName);
                            labels.Add(s);
                        }
                    }
                    else
                    {
                        imageListBoxItems.Items.Add(c.ExtName);
                        extNames.Add(c.ExtName);
                        labels.Add(c.ExtName);
                    }
                }
            }
            foreach (ShellFileExt i in _rcEditor.ShellMenus)
            {
                // Null entries in ShellMenus are skipped. These entries carry their own
                // TypeDescription, so no description lookup is needed.
                if (i != null)
                {
                    if (!extNames.Contains(i.ExtName))
                    {
                        if (i.ExtName.StartsWith("."))
                        {
                            if (!i.TypeDescription.Contains("(."))
                            {
                                imageListBoxItems.Items.Add(i.TypeDescription + "(" + i.ExtName + ")");
                                extNames.Add(i.ExtName);
                                labels.Add(i.TypeDescription + "(" + i.ExtName + ")");
                            }
                            else
                            {
                                imageListBoxItems.Items.Add(i.TypeDescription);
                                extNames.Add(i.ExtName);
                                labels.Add(i.TypeDescription);
                            }
                        }
                        else
                        {
                            imageListBoxItems.Items.Add(i.ExtName);
                            extNames.Add(i.ExtName);
                            labels.Add(i.ExtName);
                        }
                    }
                }
            }
            // Shell keys are plain names and follow the same labelling rules as hidden items.
            foreach (string i in _rcEditor.ShellKeys)
            {
                if (i != null)
                {
                    if (!extNames.Contains(i))
                    {
                        if (i.StartsWith("."))
                        {
                            string s = _rcEditor.generate_FileExtDesc(i);
                            if (!s.Contains("(."))
                            {
                                imageListBoxItems.Items.Add(s + "(" + i + ")");
                                extNames.Add(i);
                                labels.Add(s + "(" + i + ")");
                            }
                            else
                            {
                                imageListBoxItems.Items.Add(s);
                                extNames.Add(i);
                                labels.Add(s);
                            }
                        }
                        else
                        {
                            imageListBoxItems.Items.Add(i);
                            extNames.Add(i);
                            labels.Add(i);
                        }
                    }
                }
            }
            // Snapshot of the full top-level list, taken only here, so a search always filters the
            // labels from the last full build.
            _fileList = labels.ToArray();
        }


        private string generate_fileExt(string fileExtName)
        {
            // Reverses the labelling done by the list builders. When the text contains "(.", it
            // returns the part between the last "(" and the final character, which is assumed to
            // be ")". For "Text Document(.txt)" (length 19, "(" at index 13) that is Substring(14,
            // 4) = ".txt". Any other text, including raw key names and command names, is returned
            // unchanged.
            if (fileExtName.Contains("(."))
            {
                int index = fileExtName.LastIndexOf("(", StringComparison.Ordinal);
                return fileExtName.Substring(index + 1, fileExtName.Length - index - 2);
            }
            else
            {
                return fileExtName;
            }
        }


        private void listBox_Generator(string extName)
        {
            // Second level of the list: the menu names of every shell menu entry whose extension
            // equals extName, with no deduplication.
            imageListBoxItems.Items.Clear();
            foreach (ShellFileExt i in _rcEditor.ShellMenus)
            {
                if (i != null)
                {
                    if (i.ExtName == extName)
                    {
                        imageListBoxItems.Items.Add(i.MenuName);
                    }
                }
            }
        }


        private void listBox_shellx_generator()
        {
            // Reloads the editor's data, including shell extensions, before the two collections
            // below are read, so the list reflects any change just made.
            _rcEditor.Generate_Menu_Data(true);
            List<string> names = new List<string>();
            imageListBoxItems.Items.Clear();
            // An extension can appear once per file type it is attached to, so names keeps each
            // name to a single list entry. Hidden entries are read first, then active ones.
            foreach (ShellExt i in _rcEditor.HiddenShellExts)
            {
                if (!names.Contains(i.Name))
                {
                    names.Add(i.Name);
                    imageListBoxItems.Items.Add(i.Name);
                }
            }
            foreach (ShellExt i in _rcEditor.ShellExts)
            {
                if (!names.Contains(i.Name))
                {
                    names.Add(i.Name);
                    imageListBoxItems.Items.Add(i.Name);
                }
            }
        }


        private void treeView_Generator(string fileExt)
        {
            // BeginUpdate and EndUpdate keep the tree from redrawing once per added node.
            treeViewMenus.BeginUpdate();
            treeViewMenus.Nodes.Clear();
            // Directory background never shows cascading menus. Every other type gets one
            // top-level node per cascading menu, with that menu's items as children.
            if (fileExt != Resources.RightClickEditor_Directory_Background)
            {
                foreach (CascadingMenu i in _rcEditor.CascadingMenus)
                {
                    List<TreeNode> menuNodes = new List<TreeNode>();
                    if (i.ExtName == fileExt)
                    {
                        foreach (MenuItems j in i.Items)
                        {
                            menuNodes.Add(new TreeNode(j.MenuName));
                        }
                        treeViewMenus.Nodes.Add(new TreeNode(i.CascadingMenuName, menuNodes.ToArray()));
                    }
                }
            }
            // Hidden items are refreshed before they are read, so the Hidden node reflects the
            // latest hide or undo.
            _rcEditor.get_hidden_items();
            List<TreeNode> hiddenNodes = new List<TreeNode>();
            foreach (HiddenItems i in _rcEditor.Hiddenitems)
            {
                if (i.ExtName == fileExt)
                {
                    hiddenNodes.Add(new TreeNode(i.MenuName));
                }
            }
            // The Hidden node is added even when it has no children, because selecting it is how
            // the user picks "hide" as the target in the add-to handler.
            treeViewMenus.Nodes.Add(new TreeNode(Resources.RightClickEditor_Hidden, hiddenNodes.ToArray()));
            treeViewMenus.EndUpdate();
        }


        private void treeView_shellx_generator()
        {
            treeViewMenus.BeginUpdate();
            treeViewMenus.Nodes.Clear();
            List<TreeNode> hiddenNodes = new List<TreeNode>();
            foreach (ShellExt i in _rcEditor.HiddenShellExts)
            {
                // The list box text is the selected extension name. Only that extension's entries
                // are shown, labelled like top-level types so generate_fileExt can recover the
                // extension from a node.
                if (i.Name == imageListBoxItems.Text)
                {
                    if (i.ExtName.StartsWith("."))
                    {
                        if (!i.TypeDescription.Contains("(."))
                        {
                            hiddenNodes.Add(new TreeNode(i.TypeDescription + "(" + i.ExtName + ")"));
                        }
                        else
                        {
                            hiddenNodes.Add(new TreeNode(i.TypeDescription));
                        }
                    }
                    else
                    {
                        hiddenNodes.Add(new TreeNode(i.ExtName));
                    }
                }
            }
            // File types where the extension is hidden become children of Hidden. The loop below
            // adds the types where it is active as top-level nodes, which is the layout the tree
            // selection handler relies on.
            treeViewMenus.Nodes.Add(new TreeNode(Resources.RightClickEditor_Hidden, hiddenNodes.ToArray()));
            foreach (ShellExt i in _rcEditor.ShellExts)
            {
                if (i.Name == imageListBoxItems.Text)
                {
                    if (i.ExtName.StartsWith("."))
                    {
                        if (!i.TypeDescription.Contains("(."))
                        {
                            treeViewMenus.Nodes.Add(i.TypeDescription + "(" + i.ExtName + ")");
                        }
                        else
                        {
                            treeViewMenus.Nodes.Add(i.TypeDescription);
                        }
                    }
                    else
                    {
                        treeViewMenus.Nodes.Add(i.ExtName);
                    }
                }
            }
            treeViewMenus.EndUpdate();
        }


        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }


        /// <summary>
        /// Drilling in happens only at the top level and outside shell extension mode. It uses the
        /// _fileExt that the selection handler captured from the clicked item.
        /// </summary>
        private void imageListBoxItems_DoubleClick(object sender, EventArgs e)
        {
            if (!(BackButton.Enabled || _shellExtMode))
            {
                // Enabled before the list is rebuilt, so any selection event raised during the
                // rebuild takes the second-level branch and leaves _fileExt alone.
                BackButton.Enabled = true;
                listBox_Generator(_fileExt);
                treeView_Generator(_fileExt);
                toolStripButtonRemove.Enabled = false;
            }
        }


        private void BackButton_Click(object sender, EventArgs e)
        {
            // With a search active, the flag is cleared first so search_ext filters again with the
            // saved text instead of taking its clearing branch.
            if (_searched)
            {
                _searched = false;
                search_ext(_lastsearch);
            }
            else
            {
                listBox_Generator();
            }
            // Back is disabled before the index is restored. Setting SelectedIndex raises the
            // selection handler, which must see the top level to recapture _fileExt and redraw the
            // tree.
            BackButton.Enabled = false;
            imageListBoxItems.SelectedIndex = _index;
            toolStripButtonAddToMenu.Enabled = false;
            toolStripButtonRemove.Enabled = false;
            toolStripButtonEdit.Enabled = false;
        }


        private void imageListBoxItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Delete and add-to depend on a tree node, so they are turned off here; the tree
            // selection handler turns them back on.
            toolStripButtonDeleteMenu.Enabled = false;
            toolStripButtonAddToMenu.Enabled = false;
            // Inside a file type, the tree is redrawn for the same extension, which drops any
            // selected node.
            if (BackButton.Enabled && !string.IsNullOrEmpty(_fileExt))
            {
                treeView_Generator(_fileExt);
            }
            // Edit needs both conditions: being inside a file type and having a command selected.
            if (BackButton.Enabled && _fileExt != null && (_fileExt != "" && imageListBoxItems.SelectedIndex != -1))
            {
                toolStripButtonEdit.Enabled = true;
            }
            if (_shellExtMode)
            {
                treeView_shellx_generator();
                toolStripButtonAddToMenu.Enabled = false;
            }
            // A new cascading menu can be added only on Seven, at the top level, for a file type
            // other than directory background.
            if (_rcEditor.Version == RcEditor.Windows.Seven && !_shellExtMode && !BackButton.Enabled &&
                imageListBoxItems.SelectedIndex != -1)
            {
                toolStripButtonAddMenu.Enabled = (imageListBoxItems.Text != Resources.RightClickEditor_Directory_Background);
            }
            if (!_shellExtMode && !BackButton.Enabled && imageListBoxItems.SelectedIndex != -1)
            {
                // On XP, adding a command is blocked for directory background; on other versions
                // it is always allowed once a top-level item is selected.
                if (_rcEditor.Version == RcEditor.Windows.XP)
                {
                    toolStripButtonAddCommand.Enabled = imageListBoxItems.Text != Resources.RightClickEditor_Directory_Background;
                }
                else
                {
                    toolStripButtonAddCommand.Enabled = true;
                }
            }
            // At the top level the selection defines the working type. For example, choosing "Text
            // Document(.txt)" sets _fileExt to ".txt", records its index and shows its menus.
            // Otherwise remove and edit follow whether a command is selected.
            if (!BackButton.Enabled && !_shellExtMode)
            {
                _fileExt = generate_fileExt(imageListBoxItems.Text);
                _index = imageListBoxItems.SelectedIndex;
                treeView_Generator(generate_fileExt(imageListBoxItems.Text));
            }
            else
            {
                if (imageListBoxItems.SelectedIndex == -1)
                {
                    toolStripButtonRemove.Enabled = false;
                    toolStripButtonEdit.Enabled = false;
                }
                else
                {
                    toolStripButtonRemove.Enabled = true;
                    toolStripButtonEdit.Enabled = true;
                }
            }
            // In shell extension mode remove and edit never depend on the list, so they are forced
            // off here; the tree selection handler enables remove.
            if (_shellExtMode)
            {
                toolStripButtonRemove.Enabled = false;
                toolStripButtonEdit.Enabled = false;
            }
        }


        private void toolStripButtonAddMenu_Click(object sender, EventArgs e)
        {
            // Directory background is excluded here as well as by the button state. The tree is
            // redrawn only when the dialog reports OK.
            if (!string.IsNullOrEmpty(_fileExt) && (_fileExt != Resources.RightClickEditor_Directory_Background))
            {
                using (AddNewMenu d = new AddNewMenu(_rcEditor, _fileExt))
                if (d.ShowDialog() == DialogResult.OK)
                {
                    treeView_Generator(_fileExt);
                }
            }
        }


        private void toolStripButtonDeleteMenu_Click(object sender, EventArgs e)
        {
            // The Hidden node is not a real menu, so it can never be deleted; its text is compared
            // because the node has no other marker.
            if (treeViewMenus.SelectedNode != null && (treeViewMenus.SelectedNode.Text != Resources.RightClickEditor_Hidden))
            {
                // The selected node's text is passed as the menu name, together with the working
                // extension.
                _rcEditor.delete_menu(treeViewMenus.SelectedNode.Text, _fileExt);
                treeView_Generator(_fileExt);
                toolStripButtonDeleteMenu.Enabled = false;
                // Inside a file type the command list is rebuilt too, so both panes match the
                // editor's data after the deletion.
                if (BackButton.Enabled)
                {
                    listBox_Generator(_fileExt);
                }
            }
        }


        private void toolStripButtonAddToMenu_Click(object sender, EventArgs e)
        {
            // In shell extension mode this button hides the selected extension for the file type
            // of the selected top-level node. The node label is turned back into an extension and
            // matched against each entry.
            if (_shellExtMode && treeViewMenus.SelectedNode != null)
            {
                foreach (ShellExt i in _rcEditor.ShellExts)
                {
                    if (i.Name == imageListBoxItems.Text)
                    {
                        if (i.ExtName == generate_fileExt(treeViewMenus.SelectedNode.Text))
                        {
                            _rcEditor.hide_shellx_item(i);
                            toolStripButtonRemove.Enabled = false;
                            toolStripButtonAddToMenu.Enabled = false;
                            // Data is reloaded before the tree is redrawn, so the entry moves
                            // under the Hidden node.
                            _rcEditor.Generate_Menu_Data(true);
                            treeView_shellx_generator();
                            break;
                        }
                    }
                }
            }
            // Outside shell extension mode the target must be a top-level node: either a cascading
            // menu or Hidden. It also requires being inside a file type with a command listed.
            if (!_shellExtMode && treeViewMenus.SelectedNode != null && (treeViewMenus.SelectedNode.Parent == null && !string.IsNullOrEmpty(_fileExt)) && BackButton.Enabled)
            {
                ShellFileExt selectedMenu = null;
                //checks for shell menu selected
                foreach (ShellFileExt i in _rcEditor.ShellMenus)
                {
                    if (i.ExtName == _fileExt)
                    {
                        // Command names normally contain no "(.", so generate_fileExt returns them
                        // unchanged and this compares the plain names.
                        if (i.MenuName == generate_fileExt(imageListBoxItems.Text))
                        {
                            selectedMenu = i;
                            break;
                        }
                    }
                }
                if (selectedMenu != null)
                {
                    // Selecting Hidden as the target hides the command. Any other top-level node
                    // is a cascading menu, and the command is stored into it by that menu's name.
                    if (treeViewMenus.SelectedNode.Text == Resources.RightClickEditor_Hidden)
                    {
                        _rcEditor.hide_menu_item(selectedMenu);
                        toolStripButtonRemove.Enabled = false;
                        toolStripButtonAddToMenu.Enabled = false;
                        toolStripButtonEdit.Enabled = false;
                    }
                    else if (imageListBoxItems.Text != Resources.RightClickEditor_Directory_Background)
                    {
                        _rcEditor.add_to_commandStore(selectedMenu, treeViewMenus.SelectedNode.Text);
                        toolStripButtonRemove.Enabled = false;
                        toolStripButtonAddToMenu.Enabled = false;
                        toolStripButtonEdit.Enabled = false;
                    }
                }
                treeView_Generator(_fileExt);
                if (BackButton.Enabled)
                {
                    listBox_Generator(_fileExt);
                }
                else
                {
                    listBox_Generator();
                }
            }
        }


        private void toolStripButtonMoveFromMenu_Click(object sender, EventArgs e)
        {
            // In shell extension mode only children of Hidden can be restored. Each is matched by
            // extension name and by the file type recovered from the node label.
            if (_shellExtMode && treeViewMenus.SelectedNode != null)
            {
                if (treeViewMenus.SelectedNode.Parent != null && treeViewMenus.SelectedNode.Parent.Text == Resources.RightClickEditor_Hidden)
                {
                    foreach (ShellExt i in _rcEditor.HiddenShellExts)
                    {
                        if (i.Name == imageListBoxItems.Text)
                        {
                            if (i.ExtName == generate_fileExt(treeViewMenus.SelectedNode.Text))
                            {
                                _rcEditor.undo_hide_shellex_item(i);
                                _rcEditor.Generate_Menu_Data(true);
                                treeView_shellx_generator();
                                break;
                            }
                        }
                    }
                }
            }
            // Outside shell extension mode the selected node must be a child, either of Hidden or
            // of a cascading menu.
            if (!_shellExtMode && treeViewMenus.SelectedNode != null && (treeViewMenus.SelectedNode.Parent != null) && !string.IsNullOrEmpty(_fileExt))
            {
                HiddenItems hiddenItem = null;
                //first checks for hidden menus selected
                foreach (HiddenItems i in _rcEditor.Hiddenitems)
                {
                    if (i.ExtName == _fileExt)
                    {
                        if (i.MenuName == treeViewMenus.SelectedNode.Text)
                        {
                            hiddenItem = i;
                            break;
                        }
                    }
                }
                // Both lookups run whatever the parent is. The parent's text then decides which
                // result is used, and a missing match leaves the data untouched.
                MenuItems menuItem = null;
                CascadingMenu cascadingMenu = null;
                // checks for cascading menus
                foreach (CascadingMenu i in _rcEditor.CascadingMenus)
                {
                    if (i.ExtName == _fileExt)
                    {
                        foreach (MenuItems j in i.Items)
                        {
                            if (j.MenuName == treeViewMenus.SelectedNode.Text)
                            {
                                menuItem = j;
                                cascadingMenu = i;
                                break;
                            }
                        }
                    }
                }
                if (treeViewMenus.SelectedNode.Parent.Text == Resources.RightClickEditor_Hidden)
                {
                    if (hiddenItem != null)
                    {
                        _rcEditor.undo_hide(hiddenItem);
                    }
                }
                else if (menuItem != null && cascadingMenu != null)
                {
                    // The item's key name, not its display name, identifies it when it is moved
                    // out of its cascading menu.
                    _rcEditor.move_from_menu(cascadingMenu.CascadingMenuName, cascadingMenu.ExtName, menuItem.KeyName);
                }
                treeView_Generator(_fileExt);
                if (BackButton.Enabled)
                {
                    listBox_Generator(_fileExt);
                }
                else
                {
                    listBox_Generator();
                }
            }
            // Disabled after every click until the next tree selection re-enables it.
            toolStripButtonMoveFromMenu.Enabled = false;
        }


        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The about box is shown modally and disposed when it closes.
            using (AboutBox1 a = new AboutBox1())
            a.ShowDialog();
        }


        private void treeViewMenus_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Outside shell extension mode, only top-level nodes other than Hidden (the cascading
            // menus) can be deleted. Child nodes can be moved out, and top-level nodes accept an
            // add only when a command is selected inside a file type.
            if (treeViewMenus.SelectedNode != null && (_fileExt != null && _fileExt != "") && !_shellExtMode)
            {
                if (treeViewMenus.SelectedNode.Text != Resources.RightClickEditor_Hidden && treeViewMenus.SelectedNode.Parent == null)
                {
                    toolStripButtonDeleteMenu.Enabled = true;
                }
                else
                {
                    toolStripButtonDeleteMenu.Enabled = false;
                }
                if (treeViewMenus.SelectedNode.Parent != null)
                {
                    toolStripButtonMoveFromMenu.Enabled = true;
                    toolStripButtonAddToMenu.Enabled = false;
                }
                else if (imageListBoxItems.SelectedIndex != -1 && (BackButton.Enabled))
                {
                    toolStripButtonMoveFromMenu.Enabled = false;
                    toolStripButtonAddToMenu.Enabled = true;
                }
                else
                {
                    toolStripButtonMoveFromMenu.Enabled = false;
                    toolStripButtonAddToMenu.Enabled = false;
                }
            }
            // In shell extension mode a top-level node is a file type where the extension is
            // active, so it can be hidden or removed.
            if (_shellExtMode && treeViewMenus.SelectedNode != null && (treeViewMenus.SelectedNode.Text != Resources.RightClickEditor_Hidden && treeViewMenus.SelectedNode.Parent == null))
            {
                toolStripButtonMoveFromMenu.Enabled = false;
                toolStripButtonAddToMenu.Enabled = true;
                toolStripButtonRemove.Enabled = true;
            }
            // A child node sits under Hidden, so the only action offered is undo hide.
            if (_shellExtMode && treeViewMenus.SelectedNode != null && (treeViewMenus.SelectedNode.Text != Resources.RightClickEditor_Hidden && treeViewMenus.SelectedNode.Parent != null))
            {
                toolStripButtonMoveFromMenu.Enabled = true;
                toolStripButtonAddToMenu.Enabled = false;
                toolStripButtonRemove.Enabled = false;
            }
            // Selecting the Hidden node itself offers neither hide nor remove.
            if (_shellExtMode && treeViewMenus.SelectedNode != null && (treeViewMenus.SelectedNode.Text == Resources.RightClickEditor_Hidden))
            {
                toolStripButtonRemove.Enabled = false;
                toolStripButtonAddToMenu.Enabled = false;
            }
        }


        private void toolStripButtonRemove_Click(object sender, EventArgs e)
        {
            if (!_shellExtMode)
            {

                // Outside shell extension mode, the selected command is matched by extension and
                // name. Only the first match is removed before the data is reloaded without shell
                // extensions and the list is rebuilt.
                if (!string.IsNullOrEmpty(_fileExt) && (imageListBoxItems.Text != ""))
                {
                    foreach (ShellFileExt i in _rcEditor.ShellMenus)
                    {
                        if (i.ExtName == _fileExt)
                        {
                            if (i.MenuName == imageListBoxItems.Text)
                            {
                                _rcEditor.remove_shell_item(i);
                                _rcEditor.Generate_Menu_Data(false);
                                listBox_Generator(_fileExt);
                                toolStripButtonRemove.Enabled = false;
                                toolStripButtonEdit.Enabled = false;
                                toolStripButtonAddToMenu.Enabled = false;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (ShellExt i in _rcEditor.ShellExts)
                {
                    if (i.Name == imageListBoxItems.Text)
                    {
                        // The file type comes from the selected tree node's label, converted back
                        // to an extension.
                        string fileExtName = generate_fileExt(treeViewMenus.SelectedNode.Text);
                        if (i.ExtName == fileExtName)
                        {
                            bool remove = true;
                            _rcEditor.remove_shellx_item(i);
                            // The name is kept before reloading, because the entry it came from
                            // may no longer be in the refreshed collections.
                            string name = i.Name;
                            _rcEditor.Generate_Menu_Data(true);
                            treeView_shellx_generator();
                            // If the extension still appears in either collection, the list entry
                            // stays. Only when no file type references the name is the list
                            // rebuilt to drop it.
                            foreach (ShellExt j in _rcEditor.ShellExts)
                            {
                                if (j.Name == name)
                                {
                                    remove = false;
                                }
                            }
                            foreach (ShellExt j in _rcEditor.HiddenShellExts)
                            {
                                if (j.Name == name)
                                {
                                    remove = false;
                                }
                            }
                            if (remove)
                            {
                                listBox_shellx_generator();
                            }

                            toolStripButtonRemove.Enabled = false;
                            toolStripButtonAddToMenu.Enabled = false;
                            break;
                        }
                    }
                }
            }
        }


        private void toolStripButtonShellExt_Click(object sender, EventArgs e)
        {
            // Entering shell extension mode turns off every editing button, search and Back. Any
            // active search is forgotten because the list is replaced by extension names.
            if (!_shellExtMode)
            {
                toolStripButtonAddToMenu.Enabled = false;
                toolStripButtonAddMenu.Enabled = false;
                toolStripButtonAddCommand.Enabled = false;
                toolStripButtonEdit.Enabled = false;
                toolStripButtonMoveFromMenu.Enabled = false;
                toolStripSearchBox.Enabled = false;
                toolStripButtonSearch.Enabled = false;
                toolStripButtonRemove.Enabled = false;
                BackButton.Enabled = false;
                _shellExtMode = true;
                _searched = false;
                toolStripButtonShellExt.Text = Resources.RightClickEditor_Shell_Menus;
                toolStripButtonSearch.Image = Resources.search_48;
                toolStripButtonSearch.Text = Resources.RightClickEditor_Search;
                toolStripButtonShellExt.Image = Resources.bookmark_48;
                toolStripButtonAddToMenu.Text = Resources.RightClickEditor_Hide;
                toolStripButtonMoveFromMenu.Text = Resources.RightClickEditor_Undo_Hide;
                listBox_shellx_generator();
            }
            else
            {
                toolStripSearchBox.Enabled = true;
                toolStripButtonSearch.Enabled = true;
                toolStripButtonShellExt.Text = Resources.RightClickEditor_Shell_Extensions;
                toolStripButtonShellExt.Image = Resources.label_48;
                _shellExtMode = false;
                toolStripButtonMoveFromMenu.Enabled = false;
                toolStripButtonAddToMenu.Enabled = false;
                toolStripButtonRemove.Enabled = false;
                // On leaving, the move buttons get their menu labels back only on Seven, matching
                // the Load handler. The full type list is rebuilt and the tree is cleared until a
                // type is selected.
                if (_rcEditor.Version == RcEditor.Windows.Seven)
                {
                    toolStripButtonAddToMenu.Text = Resources.RightClickEditor_Add_To_Menu;
                    toolStripButtonMoveFromMenu.Text = Resources.RightClickEditor_Move_From_Menu;
                }
                else
                {
                    toolStripButtonAddToMenu.Text = Resources.RightClickEditor_Hide;
                    toolStripButtonMoveFromMenu.Text = Resources.RightClickEditor_Undo_Hide;
                }
                listBox_Generator();
                treeViewMenus.Nodes.Clear();
            }
        }


        private void onlineHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The address is handed to the system's default handler. Any exception from that call
            // is reported in a warning box instead of propagating; the other two web handlers
            // follow the same pattern.
            try
            {
                Process.Start("http://app-vendor.example/5/category/right%20click%20editor/1.html");
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.RightClickEditor_http_zalrovia_weebly_com_tutorials_html, Resources.RightClickEditor_Problem_Opening_Page, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        private void feedbackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://app-vendor.example/contact.html");
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.RightClickEditor_http_zalrovia_weebly_com_contact_html, Resources.RightClickEditor_Website_can_t_be_opened, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://app-vendor.example");
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.RightClickEditor_http_zalrovia_weebly_com, Resources.RightClickEditor_Website_can_t_be_opened, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        private void toolStripButtonAddCommand_Click(object sender, EventArgs e)
        {
            // Only a selected file type allows adding a command. After OK, the command list is
            // rebuilt only when inside that type, since the top-level type list shows no commands.
            if (!string.IsNullOrEmpty(_fileExt))
            {
                using (CommandDialog d = new CommandDialog(_fileExt, _rcEditor))
                if (d.ShowDialog() == DialogResult.OK)
                {
                    if (BackButton.Enabled)
                    {
                        listBox_Generator(_fileExt);
                    }
                }
            }
        }



        private void Search_Click(object sender, EventArgs e)
        {
            // One button both starts and cancels a search, because search_ext branches on
            // _searched.
            search_ext(toolStripSearchBox.Text);
        }


        private void toolStripSearchBox_TextChanged(object sender, EventArgs e)
        {
            // This runs only while a search is active at the top level. Because _searched is true,
            // search_ext takes its clearing branch, so editing the text after a search restores
            // the full list.
            if (_searched && !BackButton.Enabled)
            {
                search_ext(toolStripSearchBox.Text);
            }
        }


        private void search_ext(string searchText)
        {
            if (!_searched)
            {
                // Filtering is a case-insensitive substring match over the cached labels; "doc"
                // matches "Text Document(.txt)". Empty text, or text that matches nothing, leaves
                // the list and state as they were.
                if (searchText != "")
                {
                    int count = 0;
                    foreach (string i in _fileList)
                    {
                        if (i.ToLower().Contains(searchText.ToLower()))
                        {
                            count++;
                            // Search mode starts only at the first match, so the list is cleared
                            // once and only when at least one label will be shown.
                            if (count == 1)
                            {
                                _searched = true;
                                BackButton.Enabled = false;
                                toolStripButtonAddMenu.Enabled = false;
                                toolStripButtonAddCommand.Enabled = false;
                                toolStripButtonEdit.Enabled = false;
                                _lastsearch = searchText;
                                toolStripButtonSearch.Image = Resources.stop_48;
                                toolStripButtonSearch.Text= Resources.RightClickEditor_Cancel_Search;
                                imageListBoxItems.Items.Clear();
                            }
                            imageListBoxItems.Items.Add(i);
                        }
                    }
                }
            }
            else
            {
                // Clearing the search refills the list from the cached labels instead of querying
                // the editor again, then resets the button to its search state.
                imageListBoxItems.Items.Clear();
                foreach (string j in _fileList)
                {
                    imageListBoxItems.Items.Add(j);
                }
                _searched = false;
                BackButton.Enabled = false;
                toolStripButtonAddMenu.Enabled = false;
                toolStripButtonAddCommand.Enabled = false;
                toolStripButtonEdit.Enabled = false;
                toolStripButtonSearch.Image = Resources.search_48;
                toolStripButtonSearch.Text = Resources.RightClickEditor_Search;
            }
        }


        private void toolStripButtonEdit_Click(object sender, EventArgs e)
        {
            // The selected command's text and the working extension identify the command to edit.
            // After OK the list is rebuilt, which clears the selection, so the buttons that need
            // one are turned off.
            if (imageListBoxItems.SelectedIndex != -1)
            {
                using (EditCommandDialog d = new EditCommandDialog(_fileExt, imageListBoxItems.Text, _rcEditor))
                if (d.ShowDialog() == DialogResult.OK)
                {
                    listBox_Generator(_fileExt);
                    toolStripButtonEdit.Enabled = false;
                    toolStripButtonRemove.Enabled = false;
                    toolStripButtonAddToMenu.Enabled = false;
                }
            }
        }


        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                // The path is built from the program's own folder.
                Process.Start(Application.StartupPath + @"\Help\LearntouseRightClickEditor.html");
            }
            catch (Exception)
            {
                // Any failure to open the local help file is reported in a warning box.
                MessageBox.Show(Resources.RightClickEditor_Problem_opening_help_page, Resources.RightClickEditor_Problem_Opening_Page, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


    }
}
