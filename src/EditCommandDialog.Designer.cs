namespace Right_Click_Editor
{
    partial class EditCommandDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(EditCommandDialog));
            this.textBoxCommand = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.labelCommand = new System.Windows.Forms.Label();
            this.buttonAddCommand = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.openFileDialogBrowse = new System.Windows.Forms.OpenFileDialog();
            this.buttonBrowseIcon = new System.Windows.Forms.Button();
            this.textBoxIcon = new System.Windows.Forms.TextBox();
            this.labelIconPath = new System.Windows.Forms.Label();
            this.openFileDialogBrowseIcon = new System.Windows.Forms.OpenFileDialog();
            this.textBoxArguments = new System.Windows.Forms.TextBox();
            this.labelArguments = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxCommand
            // 
            this.textBoxCommand.Location = new System.Drawing.Point(90, 47);
            this.textBoxCommand.Name = "textBoxCommand";
            this.textBoxCommand.Size = new System.Drawing.Size(275, 23);
            this.textBoxCommand.TabIndex = 0;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Image = (System.Drawing.Image)resources.GetObject("buttonBrowse.Image");
            this.buttonBrowse.Location = new System.Drawing.Point(371, 43);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(114, 31);
            this.buttonBrowse.TabIndex = 1;
            this.buttonBrowse.Text = "Browse";
            this.buttonBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(90, 15);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(395, 23);
            this.textBoxName.TabIndex = 2;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(15, 18);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(41, 16);
            this.labelName.TabIndex = 4;
            this.labelName.Text = "Name";
            // 
            // labelCommand
            // 
            this.labelCommand.AutoSize = true;
            this.labelCommand.Location = new System.Drawing.Point(15, 50);
            this.labelCommand.Name = "labelCommand";
            this.labelCommand.Size = new System.Drawing.Size(66, 16);
            this.labelCommand.TabIndex = 5;
            this.labelCommand.Text = "Command";
            // 
            // buttonAddCommand
            // 
            this.buttonAddCommand.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonAddCommand.Image = (System.Drawing.Image)resources.GetObject("buttonAddCommand.Image");
            this.buttonAddCommand.Location = new System.Drawing.Point(251, 146);
            this.buttonAddCommand.Name = "buttonAddCommand";
            this.buttonAddCommand.Size = new System.Drawing.Size(114, 31);
            this.buttonAddCommand.TabIndex = 7;
            this.buttonAddCommand.Text = "Apply";
            this.buttonAddCommand.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAddCommand.UseVisualStyleBackColor = true;
            this.buttonAddCommand.Click += new System.EventHandler(this.buttonAddCommand_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = (System.Drawing.Image)resources.GetObject("buttonCancel.Image");
            this.buttonCancel.Location = new System.Drawing.Point(371, 146);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(114, 31);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // openFileDialogBrowse
            // 
            this.openFileDialogBrowse.Filter = "Application files(*.exe)|*.exe|Batch files(*.bat)|*.bat";
            // 
            // buttonBrowseIcon
            // 
            this.buttonBrowseIcon.Image = (System.Drawing.Image)resources.GetObject("buttonBrowseIcon.Image");
            this.buttonBrowseIcon.Location = new System.Drawing.Point(371, 109);
            this.buttonBrowseIcon.Name = "buttonBrowseIcon";
            this.buttonBrowseIcon.Size = new System.Drawing.Size(114, 31);
            this.buttonBrowseIcon.TabIndex = 11;
            this.buttonBrowseIcon.Text = "Browse Icon";
            this.buttonBrowseIcon.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonBrowseIcon.UseVisualStyleBackColor = true;
            this.buttonBrowseIcon.Click += new System.EventHandler(this.buttonBrowseIcon_Click);
            // 
            // textBoxIcon
            // 
            this.textBoxIcon.Location = new System.Drawing.Point(90, 113);
            this.textBoxIcon.Name = "textBoxIcon";
            this.textBoxIcon.Size = new System.Drawing.Size(275, 23);
            this.textBoxIcon.TabIndex = 10;
            // 
            // labelIconPath
            // 
            this.labelIconPath.AutoSize = true;
            this.labelIconPath.Location = new System.Drawing.Point(15, 116);
            this.labelIconPath.Name = "labelIconPath";
            this.labelIconPath.Size = new System.Drawing.Size(32, 16);
            this.labelIconPath.TabIndex = 9;
            this.labelIconPath.Text = "Icon";
            // 
            // openFileDialogBrowseIcon
            // 
            this.openFileDialogBrowseIcon.Filter = "Icon files(*.ico)|*.ico|All files|*.*";
            // 
            // textBoxArguments
            // 
            this.textBoxArguments.Location = new System.Drawing.Point(90, 80);
            this.textBoxArguments.Name = "textBoxArguments";
            this.textBoxArguments.Size = new System.Drawing.Size(395, 23);
            this.textBoxArguments.TabIndex = 12;
            // 
            // labelArguments
            // 
            this.labelArguments.AutoSize = true;
            this.labelArguments.Location = new System.Drawing.Point(15, 83);
            this.labelArguments.Name = "labelArguments";
            this.labelArguments.Size = new System.Drawing.Size(70, 16);
            this.labelArguments.TabIndex = 13;
            this.labelArguments.Text = "Arguments";
            // 
            // EditCommandDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(497, 184);
            this.Controls.Add(this.labelArguments);
            this.Controls.Add(this.textBoxArguments);
            this.Controls.Add(this.buttonBrowseIcon);
            this.Controls.Add(this.textBoxIcon);
            this.Controls.Add(this.labelIconPath);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonAddCommand);
            this.Controls.Add(this.labelCommand);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.textBoxCommand);
            this.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditCommandDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit New Command";
            this.Load += new System.EventHandler(this.FileDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBoxCommand;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelCommand;
        private System.Windows.Forms.Button buttonAddCommand;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.OpenFileDialog openFileDialogBrowse;
        private System.Windows.Forms.Button buttonBrowseIcon;
        private System.Windows.Forms.TextBox textBoxIcon;
        private System.Windows.Forms.Label labelIconPath;
        private System.Windows.Forms.OpenFileDialog openFileDialogBrowseIcon;
        private System.Windows.Forms.TextBox textBoxArguments;
        private System.Windows.Forms.Label labelArguments;
    }
}
