/*
 * Lets the user edit one existing context-menu command for a file extension. On load it fetches
 * the entry's details from the shared RcEditor, splits the stored command line into a program path
 * and arguments, and hides the icon controls unless the editor reports Windows 7. The browse
 * buttons fill the path boxes, and picking a program also proposes a name. Apply checks the
 * inputs, then passes the entry fetched at load, together with the trimmed box values, to
 * RcEditor.edit_item and closes with OK.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Right_Click_Editor.Properties;

namespace Right_Click_Editor
{
    public partial class EditCommandDialog : Form
    {
        readonly string _fileExt;
        readonly string _menuName;
        readonly RcEditor _rcEditor;
        /// <summary>
        /// Set by FileDialog_Load and later handed to edit_item as the entry to change; it stays
        /// null when item_details finds nothing, and then the boxes start empty.
        /// </summary>
        ShellFileExt _shellmenu;

        public EditCommandDialog(string fileExtName, string menuName, RcEditor rcEditorRef)
        {
            _rcEditor = rcEditorRef;
            _fileExt = fileExtName;
            _menuName = menuName;
            InitializeComponent();
        }

        private void FileDialog_Load(object sender, EventArgs e)
        {
            _shellmenu = _rcEditor.item_details(_fileExt, _menuName);
            if (_shellmenu != null)
            {
                textBoxName.Text = _shellmenu.MenuName;

                // A quoted program path is split at the quotes. For example, "\"C:\a b\x.exe\" %1"
                // gives the command C:\a b\x.exe and the arguments %1. The +2 skips both quote
                // marks, up to the end when the closing one is missing.
                if (_shellmenu.Command.StartsWith("\""))
                {
                    var parameters = _shellmenu.Command.Split('"');
                    textBoxCommand.Text = parameters[1];
                    textBoxArguments.Text = _shellmenu.Command.Substring(Math.Min(parameters[1].Length + 2, _shellmenu.Command.Length)).Trim();
                }
                else if (_shellmenu.Command.Contains(".exe"))
                {
                    // Everything up to the last ".exe" becomes the path: for "notepad.exe %1"
                    // extLocation is 7, so the command is notepad.exe (7 + 4 characters) and the
                    // trimmed rest, %1, becomes the arguments.
                    var extLocation = _shellmenu.Command.LastIndexOf(".exe", StringComparison.Ordinal);
                    textBoxCommand.Text = _shellmenu.Command.Substring(0, extLocation + 4);
                    textBoxArguments.Text = _shellmenu.Command.Substring(extLocation + 4).Trim();
                }
                else if (_shellmenu.Command.Contains(".bat"))
                {
                    var extLocation = _shellmenu.Command.LastIndexOf(".bat", StringComparison.Ordinal);
                    textBoxCommand.Text = _shellmenu.Command.Substring(0, extLocation + 4);
                    textBoxArguments.Text = _shellmenu.Command.Substring(extLocation + 4).Trim();
                }
                else
                {
                    // A command with no quote, .exe or .bat goes whole into the command box and
                    // leaves the arguments empty.
                    textBoxCommand.Text = _shellmenu.Command;
                }

                textBoxIcon.Text = _shellmenu.Icon;
            }
            // On any version other than Seven the icon row is both disabled and hidden; Apply
            // likewise checks the icon only on Seven.
            if (_rcEditor.Version != RcEditor.Windows.Seven)
            {
                labelIconPath.Enabled = false;
                textBoxIcon.Enabled = false;
                buttonBrowseIcon.Enabled = false;
                labelIconPath.Visible = false;
                textBoxIcon.Visible = false;
                buttonBrowseIcon.Visible = false;
            }
        }

        /// <summary>
        /// Returns the trimmed text after the last backslash; with type "file" the part from its
        /// last dot on is cut off, so C:\tools\app.exe gives app. Any other type keeps the whole
        /// segment.
        /// </summary>
        public static string name_extractor(string path, string type = "file")
        {
            var index = path.LastIndexOf(@"\", StringComparison.Ordinal);
            string name;
            // A path ending in a backslash, such as C:\, has an empty last segment, so its first
            // character, here C, is returned instead.
            if (path.Substring(index + 1) == "")
            {
                return path.ToCharArray(0, 1)[0].ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            name = path.Substring(index + 1).Trim();
            if (type == "file")
            {
                var dotIndex = name.LastIndexOf(".", StringComparison.Ordinal);
                name = name.Substring(0, dotIndex);
            }
            return name;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            if (openFileDialogBrowse.ShowDialog() != DialogResult.OK)
                return;
            textBoxCommand.Text = openFileDialogBrowse.FileName;
            // Choosing a program overwrites any typed name with the file's name without its
            // extension.
            textBoxName.Text = name_extractor(openFileDialogBrowse.FileName);
        }

        private void buttonBrowseIcon_Click(object sender, EventArgs e)
        {
            if (openFileDialogBrowseIcon.ShowDialog() == DialogResult.OK)
                textBoxIcon.Text = openFileDialogBrowseIcon.FileName;
        }

        private void buttonAddCommand_Click(object sender, EventArgs e)
        {
            // The Apply button's DialogResult is None, so returning here keeps the dialog open
            // with no message.
            if ((textBoxName.Text == "" || textBoxCommand.Text == "") || _fileExt == null)
                return;

            // A command that runs cmd skips the existence check.
            var checkCmd = CommandDialog.IsCmd(textBoxCommand.Text.Trim());
            if (!(checkCmd || File.Exists(textBoxCommand.Text.Trim())))
            {
                MessageBox.Show(Resources.CommandDialog_Specified_file_not_found, Resources.CommandDialog_File_not_found,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var file = new FileInfo(textBoxCommand.Text.Trim());
            if (!CommandDialog.IsCmd(textBoxCommand.Text.Trim()) && file.Extension.ToLowerInvariant() != ".exe" ^ file.Extension.ToLowerInvariant() == ".bat")
            {
                MessageBox.Show(Resources.CommandDialog_Specified_file_is_not_allowed,
                    Resources.CommandDialog_File_not_allowed, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Only on Seven: an empty icon, a reference to %SystemRoot%\System32\shell32.dll, or
            // an existing file passes; any other value asks the user, and Yes saves anyway.
            if (_rcEditor.Version == RcEditor.Windows.Seven && !(textBoxIcon.Text.Trim() == ""
                   || textBoxIcon.Text.Trim().Contains("%SystemRoot%\\System32\\shell32.dll") || File.Exists(textBoxIcon.Text.Trim())))
            {
                var result = MessageBox.Show(Resources.AddNewMenu_Specified_icon_not_found,
                    Resources.AddNewMenu_Icon_not_found, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.No)
                    return;
            }

            // The box values are trimmed before saving, and the entry loaded in FileDialog_Load
            // identifies which item changes.
            _rcEditor.edit_item(_shellmenu, textBoxName.Text.Trim(), textBoxCommand.Text.Trim(), textBoxArguments.Text.Trim(), textBoxIcon.Text.Trim());
            // Setting DialogResult closes the modal dialog and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
