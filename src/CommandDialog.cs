/*
 * A modal dialog that gathers a display name, a command path, arguments and an optional icon path
 * for one file extension, and hands them to the shared RcEditor. When it loads, it hides the icon
 * controls unless the editor's Version is Windows.Seven. The Browse button fills in the command
 * and builds a default name from the chosen file with name_extractor. The Add button checks the
 * command and icon, calls add_item, and closes the dialog with an OK result. If a check fails, it
 * returns early and leaves the dialog open.
 */
#region Using directives

using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

#endregion

namespace Right_Click_Editor
{
    /// <summary>
    ///     Dialog form for add commands to specified file extension.
    /// </summary>
    public class CommandDialog : Form
    {
        #region Fields

        /// <summary>
        /// The extension that add_item receives; when it is null, the Add button does nothing.
        /// </summary>
        private readonly string _fileExt;

        private readonly RcEditor _rcEditor;

        private Button buttonAddCommand;

        private Button buttonBrowse;

        private Button buttonBrowseIcon;

        private Button buttonCancel;

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label labelArguments;

        private Label labelCommand;

        private Label labelIconPath;

        private Label labelName;

        private OpenFileDialog openFileDialogBrowse;

        private OpenFileDialog openFileDialogBrowseIcon;

        private TextBox textBoxArguments;

        private TextBox textBoxCommand;

        private TextBox textBoxIcon;

        private TextBox textBoxName;

        #endregion

        #region Constructors

        /// <summary>
        ///     Main constructor for the CommandDialog Form.
        /// </summary>
        /// <param name="fileExtName">File extension the command is added to</param>
        /// <param name="rcEditorRef">Reference to current template</param>
        public CommandDialog(string fileExtName, RcEditor rcEditorRef)
        {
            // Both fields are set before the form can load, because FileDialog_Load reads
            // _rcEditor.Version.
            _rcEditor = rcEditorRef;
            _fileExt = fileExtName;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #endregion

        #region Utilities

        private void FileDialog_Load(object sender, EventArgs e)
        {
            // When the icon controls are hidden and disabled, textBoxIcon keeps its empty designer
            // text, so add_item gets an empty icon path.
            if (_rcEditor.Version != RcEditor.Windows.Seven)
            {
                labelIconPath.Enabled = textBoxIcon.Enabled = buttonBrowseIcon.Enabled = false;
                labelIconPath.Visible = textBoxIcon.Visible = buttonBrowseIcon.Visible = false;
            }
        }

        /// <summary>
        /// Takes the text after the last backslash, or the whole path if there is none, and trims
        /// it. For type "file" it also drops the last extension, so "C:\Tools\my.app.exe" gives
        /// "my.app". Any other type keeps the extension.
        /// </summary>
        public static string name_extractor(string path, string type = "file")
        {
            var index = path.LastIndexOf("\\", StringComparison.Ordinal);
            if (path.Substring(index + 1) != "")
            {
                var name = path.Substring(index + 1).Trim();
                if (type == "file")
                {
                    var dotIndex = name.LastIndexOf(".", StringComparison.Ordinal);
                    if (dotIndex >= 0)
                    {
                        name = name.Substring(0, dotIndex);
                    }
                }
                return name;
            }
            // Reached when the path ends with a backslash: "D:\" returns "D". An empty path also
            // reaches this line, where ToCharArray(0, 1) throws.
            return path.ToCharArray(0, 1)[0].ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// True when the command runs cmd itself, as "cmd /c dir" or "C:\Windows\System32\cmd.exe /k";
        /// a path that only holds the letters, such as "C:\cmdtools\x.exe", is no cmd command.
        /// </summary>
        public static bool IsCmd(string command)
        {
            // Only the character right after cmd or cmd.exe is tested, so "cmd /c dir" matches,
            // while "cmdtool.exe" and "mycmd" do not.
            return Regex.IsMatch(command, @"(^|[\\""])cmd(\.exe)?([ ""]|$)");
        }

        #endregion

        #region Control events

        /// <summary>
        ///     Browse buttonClick event.
        /// </summary>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            if (openFileDialogBrowse.ShowDialog() == DialogResult.OK)
            {
                textBoxCommand.Text = openFileDialogBrowse.FileName;
                // The default name is the file name without its extension: "C:\x\run.bat" gives
                // "run".
                textBoxName.Text = name_extractor(openFileDialogBrowse.FileName);
            }
        }

        private void buttonBrowseIcon_Click(object sender, EventArgs e)
        {
            if (openFileDialogBrowseIcon.ShowDialog() == DialogResult.OK)
            {
                textBoxIcon.Text = openFileDialogBrowseIcon.FileName;
            }
        }

        /// <summary>
        ///     Add new command button.
        /// </summary>
        private void buttonAddCommand_Click(object sender, EventArgs e)
        {
            // If the name or command is blank, or no extension was given, the click is ignored.
            // The dialog stays open because buttonAddCommand.DialogResult is None.
            if ((textBoxName.Text.Trim() != "") && (textBoxCommand.Text.Trim() != "") && (_fileExt != null))
            {
                // A command that runs cmd (case-sensitive) skips both the existence check and the
                // extension check below.
                if (!IsCmd(textBoxCommand.Text.Trim())
                    && (!File.Exists(textBoxCommand.Text.Trim())))
                {
                    MessageBox.Show(
                        Right_Click_Editor.Properties.Resources.CommandDialog_Specified_file_not_found,
                        Right_Click_Editor.Properties.Resources.CommandDialog_File_not_found,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!IsCmd(textBoxCommand.Text.Trim()))
                {
                    // FileInfo.Extension includes the leading dot, which is why it is compared
                    // with ".exe" and ".bat".
                    var file = new FileInfo(textBoxCommand.Text.Trim());
                    // The extension is compared in lower case, so "tool.EXE" passes as "tool.exe" does.
                    if (file.Extension.ToLowerInvariant() != ".exe" && file.Extension.ToLowerInvariant() != ".bat")
                    {
                        MessageBox.Show(
                            Right_Click_Editor.Properties.Resources.
                                CommandDialog_Specified_file_is_not_allowed,
                            Right_Click_Editor.Properties.Resources.CommandDialog_File_not_allowed,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                // Checked only on Windows.Seven. An empty icon path, or one containing the
                // shell32.dll reference, is accepted without an existence check. For any other
                // missing file, answering Yes keeps the path anyway.
                if (_rcEditor.Version == RcEditor.Windows.Seven
                    && (textBoxIcon.Text.Trim() != "" && !textBoxIcon.Text.Trim().Contains("%SystemRoot%\\System32\\shell32.dll")
                    && !File.Exists(textBoxIcon.Text.Trim())))
                {
                    var dr =
                        MessageBox.Show(
                            Right_Click_Editor.Properties.Resources.
                                AddNewMenu_Specified_icon_not_found,
                            Right_Click_Editor.Properties.Resources.AddNewMenu_Icon_not_found,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (dr == DialogResult.No)
                    {
                        return;
                    }
                }

                // Every field is passed trimmed. Unless the user edits the arguments, they keep
                // the designer default "%1" in quotes.
                _rcEditor.add_item(_fileExt, textBoxName.Text.Trim(), textBoxCommand.Text.Trim(), textBoxArguments.Text.Trim(), textBoxIcon.Text.Trim());
                // Setting DialogResult closes the modal dialog and gives OK to the caller of
                // ShowDialog.
                DialogResult = DialogResult.OK;
            }
        }

        #endregion

        #region Disposing

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing is true; base.Dispose still runs
            // in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        ///     This method is required for Windows Forms designer support.
        ///     You should not modify it.
        ///     Use the code editor to modify this method.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (CommandDialog));
            textBoxCommand = new TextBox();
            buttonBrowse = new Button();
            textBoxName = new TextBox();
            labelName = new Label();
            labelCommand = new Label();
            buttonAddCommand = new Button();
            buttonCancel = new Button();
            openFileDialogBrowse = new OpenFileDialog();
            buttonBrowseIcon = new Button();
            textBoxIcon = new TextBox();
            labelIconPath = new Label();
            openFileDialogBrowseIcon = new OpenFileDialog();
            textBoxArguments = new TextBox();
            labelArguments = new Label();
            SuspendLayout();
            // 
            // textBoxCommand
            // 
            textBoxCommand.Location = new System.Drawing.Point(90, 47);
            textBoxCommand.Name = "textBoxCommand";
            textBoxCommand.Size = new System.Drawing.Size(275, 23);
            textBoxCommand.TabIndex = 0;
            // 
            // buttonBrowse
            // 
            buttonBrowse.Image = ((System.Drawing.Image) (resources.GetObject("buttonBrowse.Image")));
            buttonBrowse.Location = new System.Drawing.Point(371, 43);
            buttonBrowse.Name = "buttonBrowse";
            buttonBrowse.Size = new System.Drawing.Size(114, 31);
            buttonBrowse.TabIndex = 1;
            buttonBrowse.Text = "Browse";
            buttonBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            buttonBrowse.UseVisualStyleBackColor = true;
            buttonBrowse.Click += buttonBrowse_Click;
            // 
            // textBoxName
            // 
            textBoxName.Location = new System.Drawing.Point(90, 15);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new System.Drawing.Size(395, 23);
            textBoxName.TabIndex = 2;
            // 
            // labelName
            // 
            labelName.AutoSize = true;
            labelName.Location = new System.Drawing.Point(15, 18);
            labelName.Name = "labelName";
            labelName.Size = new System.Drawing.Size(41, 16);
            labelName.TabIndex = 4;
            labelName.Text = "Name";
            // 
            // labelCommand
            // 
            labelCommand.AutoSize = true;
            labelCommand.Location = new System.Drawing.Point(15, 50);
            labelCommand.Name = "labelCommand";
            labelCommand.Size = new System.Drawing.Size(66, 16);
            labelCommand.TabIndex = 5;
            labelCommand.Text = "Command";
            // 
            // buttonAddCommand
            // 
            buttonAddCommand.DialogResult = System.Windows.Forms.DialogResult.None;
            buttonAddCommand.Image = ((System.Drawing.Image) (resources.GetObject("buttonAddCommand.Image")));
            buttonAddCommand.Location = new System.Drawing.Point(251, 146);
            buttonAddCommand.Name = "buttonAddCommand";
            buttonAddCommand.Size = new System.Drawing.Size(114, 31);
            buttonAddCommand.TabIndex = 7;
            buttonAddCommand.Text = "Add";
            buttonAddCommand.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            buttonAddCommand.UseVisualStyleBackColor = true;
            buttonAddCommand.Click += buttonAddCommand_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Image = ((System.Drawing.Image) (resources.GetObject("buttonCancel.Image")));
            buttonCancel.Location = new System.Drawing.Point(371, 146);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(114, 31);
            buttonCancel.TabIndex = 8;
            buttonCancel.Text = "Cancel";
            buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // openFileDialogBrowse
            // 
            openFileDialogBrowse.Filter = "Application files(*.exe)|*.exe|Batch files(*.bat)|*.bat";
            // 
            // buttonBrowseIcon
            // 
            buttonBrowseIcon.Image = ((System.Drawing.Image) (resources.GetObject("buttonBrowseIcon.Image")));
            buttonBrowseIcon.Location = new System.Drawing.Point(371, 109);
            buttonBrowseIcon.Name = "buttonBrowseIcon";
            buttonBrowseIcon.Size = new System.Drawing.Size(114, 31);
            buttonBrowseIcon.TabIndex = 11;
            buttonBrowseIcon.Text = "Browse Icon";
            buttonBrowseIcon.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            buttonBrowseIcon.UseVisualStyleBackColor = true;
            buttonBrowseIcon.Click += buttonBrowseIcon_Click;
            // 
            // textBoxIcon
            // 
            textBoxIcon.Location = new System.Drawing.Point(90, 113);
            textBoxIcon.Name = "textBoxIcon";
            textBoxIcon.Size = new System.Drawing.Size(275, 23);
            textBoxIcon.TabIndex = 10;
            // 
            // labelIconPath
            // 
            labelIconPath.AutoSize = true;
            labelIconPath.Location = new System.Drawing.Point(15, 116);
            labelIconPath.Name = "labelIconPath";
            labelIconPath.Size = new System.Drawing.Size(32, 16);
            labelIconPath.TabIndex = 9;
            labelIconPath.Text = "Icon";
            // 
            // openFileDialogBrowseIcon
            // 
            openFileDialogBrowseIcon.Filter = "Icon files(*.ico)|*.ico|All files|*.*";
            // 
            // textBoxArguments
            // 
            textBoxArguments.Location = new System.Drawing.Point(90, 80);
            textBoxArguments.Name = "textBoxArguments";
            textBoxArguments.Size = new System.Drawing.Size(395, 23);
            textBoxArguments.TabIndex = 12;
            textBoxArguments.Text = "\"%1\"";
            // 
            // labelArguments
            // 
            labelArguments.AutoSize = true;
            labelArguments.Location = new System.Drawing.Point(15, 83);
            labelArguments.Name = "labelArguments";
            labelArguments.Size = new System.Drawing.Size(70, 16);
            labelArguments.TabIndex = 13;
            labelArguments.Text = "Arguments";
            // 
            // CommandDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(497, 184);
            Controls.Add(labelArguments);
            Controls.Add(textBoxArguments);
            Controls.Add(buttonBrowseIcon);
            Controls.Add(textBoxIcon);
            Controls.Add(labelIconPath);
            Controls.Add(buttonCancel);
            Controls.Add(buttonAddCommand);
            Controls.Add(labelCommand);
            Controls.Add(labelName);
            Controls.Add(textBoxName);
            Controls.Add(buttonBrowse);
            Controls.Add(textBoxCommand);
            Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte) (0)));
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CommandDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Add New Command";
            Load += FileDialog_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
