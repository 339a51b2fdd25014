/*
 * Dialog that collects a menu name and an icon path and hands them to _rcEditor.new_Menu for the
 * extension given at construction. Browse copies a chosen file into the icon box. Add checks the
 * input first: a blank name does nothing, and an icon path that is not blank, not a shell32.dll
 * reference and not an existing file triggers a Yes/No prompt. DialogResult becomes OK only after
 * new_Menu has been called.
 */
#region Using directives

using System;
using System.IO;
using System.Windows.Forms;

#endregion

namespace Right_Click_Editor
{
    /// <summary>
    ///     Dialog form for adding a cascading menu to specified file extension.
    /// </summary>
    public class AddNewMenu : Form
    {
        #region Fields

        private readonly string _fileExt;

        private readonly RcEditor _rcEditor;

        private Button buttonAddMenu;

        private Button buttonBrowseIcon;

        private Button buttonCancel;

        private Label labelIconPath;

        private Label labelName;

        private OpenFileDialog openFileDialogBrowseIcon;

        private TextBox textBoxIcon;

        private TextBox textBoxName;

        #endregion

        #region Constructors

        /// <summary>
        ///     Main constructor for the AddNewMenu Form.
        /// </summary>
        /// <param name="rcEditorRef">Reference to current template</param>
        /// <param name="fileExtName">File extension the menu is added to</param>
        public AddNewMenu(RcEditor rcEditorRef, string fileExtName)
        {
            _rcEditor = rcEditorRef;
            _fileExt = fileExtName;
            InitializeComponent();
        }

        #endregion

        #region Control events

        private void buttonBrowseIcon_Click(object sender, EventArgs e)
        {
            // Only an OK result replaces the icon text; cancelling the file dialog keeps the
            // current value.
            if (openFileDialogBrowseIcon.ShowDialog() == DialogResult.OK)
            {
                textBoxIcon.Text = openFileDialogBrowseIcon.FileName;
            }
        }

        /// <summary>
        ///     Add new menu button. An empty name saves nothing and keeps the dialog open.
        /// </summary>
        private void buttonAddMenu_Click(object sender, EventArgs e)
        {
            // Returning without setting DialogResult keeps the form open. A null _fileExt blocks
            // saving the same way and shows no message.
            if (textBoxName.Text.Trim() == "" || _fileExt == null)
            {
                return;
            }
            // As in CommandDialog: an empty icon path, or one containing the shell32.dll path, is
            // not checked for existence, and a missing file can still be kept by answering Yes.
            if (textBoxIcon.Text.Trim() != "" && !textBoxIcon.Text.Trim().Contains("%SystemRoot%\\System32\\shell32.dll")
                && !File.Exists(textBoxIcon.Text.Trim()))
            {
                var dr = MessageBox.Show(Properties.Resources.AddNewMenu_Specified_icon_not_found,
                    Properties.Resources.AddNewMenu_Icon_not_found, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dr == DialogResult.No)
                {
                    return;
                }
            }
            // The untrimmed name and icon text are passed on; the checks above only used trimmed
            // copies.
            _rcEditor.new_Menu(_fileExt, textBoxName.Text, textBoxIcon.Text);
            // Setting DialogResult closes the dialog when it was opened with ShowDialog, and
            // reports OK to the caller.
            DialogResult = DialogResult.OK;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The icon box starts with a shell32.dll path, which the Add check accepts without testing
        /// for a file. Enter runs Add through AcceptButton, and Cancel closes the form through its
        /// own DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            textBoxName = new TextBox();
            labelName = new Label();
            textBoxIcon = new TextBox();
            labelIconPath = new Label();
            buttonBrowseIcon = new Button();
            buttonAddMenu = new Button();
            buttonCancel = new Button();
            openFileDialogBrowseIcon = new OpenFileDialog();
            SuspendLayout();
            // 
            // textBoxName
            // 
            textBoxName.Location = new System.Drawing.Point(90, 15);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new System.Drawing.Size(395, 23);
            textBoxName.TabIndex = 0;
            // 
            // labelName
            // 
            labelName.AutoSize = true;
            labelName.Location = new System.Drawing.Point(15, 18);
            labelName.Name = "labelName";
            labelName.Text = "Name";
            // 
            // textBoxIcon
            // 
            textBoxIcon.Location = new System.Drawing.Point(90, 51);
            textBoxIcon.Name = "textBoxIcon";
            textBoxIcon.Size = new System.Drawing.Size(275, 23);
            textBoxIcon.TabIndex = 1;
            textBoxIcon.Text = "%SystemRoot%\\System32\\shell32.dll,46";
            // 
            // labelIconPath
            // 
            labelIconPath.AutoSize = true;
            labelIconPath.Location = new System.Drawing.Point(15, 54);
            labelIconPath.Name = "labelIconPath";
            labelIconPath.Text = "Icon";
            // 
            // buttonBrowseIcon
            // 
            buttonBrowseIcon.Location = new System.Drawing.Point(371, 47);
            buttonBrowseIcon.Name = "buttonBrowseIcon";
            buttonBrowseIcon.Size = new System.Drawing.Size(114, 31);
            buttonBrowseIcon.TabIndex = 2;
            buttonBrowseIcon.Text = "Browse Icon";
            buttonBrowseIcon.UseVisualStyleBackColor = true;
            buttonBrowseIcon.Click += buttonBrowseIcon_Click;
            // 
            // buttonAddMenu
            // 
            buttonAddMenu.Location = new System.Drawing.Point(251, 88);
            buttonAddMenu.Name = "buttonAddMenu";
            buttonAddMenu.Size = new System.Drawing.Size(114, 31);
            buttonAddMenu.TabIndex = 3;
            buttonAddMenu.Text = "Add";
            buttonAddMenu.UseVisualStyleBackColor = true;
            buttonAddMenu.Click += buttonAddMenu_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(371, 88);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(114, 31);
            buttonCancel.TabIndex = 4;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // openFileDialogBrowseIcon
            // 
            openFileDialogBrowseIcon.Filter = "Icon files(*.ico)|*.ico|All files|*.*";
            // 
            // AddNewMenu
            // 
            AcceptButton = buttonAddMenu;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(497, 128);
            Controls.Add(buttonCancel);
            Controls.Add(buttonAddMenu);
            Controls.Add(buttonBrowseIcon);
            Controls.Add(labelIconPath);
            Controls.Add(textBoxIcon);
            Controls.Add(labelName);
            Controls.Add(textBoxName);
            Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte) (0)));
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddNewMenu";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add New Menu";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
