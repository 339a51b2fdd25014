using Right_Click_Editor.Properties;

namespace Right_Click_Editor
{
    using System;
    using System.Windows.Forms;

    partial class RightClickEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RightClickEditor));
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.feedbackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripSearchBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripButtonSearch = new System.Windows.Forms.ToolStripButton();
            this.BackButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAddMenu = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDeleteMenu = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAddCommand = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAddToMenu = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMoveFromMenu = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRemove = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonShellExt = new System.Windows.Forms.ToolStripButton();
            this.treeViewMenus = new System.Windows.Forms.TreeView();
            this.imageListBoxItems = new System.Windows.Forms.ListBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.menuStripMain.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            this.menuStripMain.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Padding = new System.Windows.Forms.Padding(7, 3, 0, 3);
            this.menuStripMain.Size = new System.Drawing.Size(702, 26);
            this.menuStripMain.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fileToolStripMenuItem.Image")));
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exitToolStripMenuItem.Image")));
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(96, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem1,
            this.onlineHelpToolStripMenuItem,
            this.feedbackToolStripMenuItem,
            this.checkForUpdatesToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripMenuItem.Image")));
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Image = global::Right_Click_Editor.Properties.Resources.book_link;
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(183, 22);
            this.helpToolStripMenuItem1.Text = "Help";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // onlineHelpToolStripMenuItem
            // 
            this.onlineHelpToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("onlineHelpToolStripMenuItem.Image")));
            this.onlineHelpToolStripMenuItem.Name = "onlineHelpToolStripMenuItem";
            this.onlineHelpToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.onlineHelpToolStripMenuItem.Text = "Online Help";
            this.onlineHelpToolStripMenuItem.Click += new System.EventHandler(this.onlineHelpToolStripMenuItem_Click);
            // 
            // feedbackToolStripMenuItem
            // 
            this.feedbackToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("feedbackToolStripMenuItem.Image")));
            this.feedbackToolStripMenuItem.Name = "feedbackToolStripMenuItem";
            this.feedbackToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.feedbackToolStripMenuItem.Text = "Feedback";
            this.feedbackToolStripMenuItem.Click += new System.EventHandler(this.feedbackToolStripMenuItem_Click);
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("checkForUpdatesToolStripMenuItem.Image")));
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.checkForUpdatesToolStripMenuItem.Text = "Check For Updates";
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aboutToolStripMenuItem.Image")));
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStripMain
            // 
            this.toolStripMain.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSearchBox,
            this.toolStripButtonSearch,
            this.BackButton,
            this.toolStripSeparator1,
            this.toolStripButtonAddMenu,
            this.toolStripButtonDeleteMenu,
            this.toolStripSeparator2,
            this.toolStripButtonAddCommand,
            this.toolStripButtonEdit,
            this.toolStripButtonAddToMenu,
            this.toolStripButtonMoveFromMenu,
            this.toolStripButtonRemove,
            this.toolStripSeparator3,
            this.toolStripButtonShellExt});
            this.toolStripMain.Location = new System.Drawing.Point(0, 26);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(702, 55);
            this.toolStripMain.TabIndex = 1;
            this.toolStripMain.Text = "toolStripControl";
            // 
            // toolStripSearchBox
            // 
            this.toolStripSearchBox.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.toolStripSearchBox.Name = "toolStripSearchBox";
            this.toolStripSearchBox.Size = new System.Drawing.Size(150, 55);
            this.toolStripSearchBox.TextChanged += new System.EventHandler(this.toolStripSearchBox_TextChanged);
            // 
            // toolStripButtonSearch
            // 
            this.toolStripButtonSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSearch.Image = global::Right_Click_Editor.Properties.Resources.search_48;
            this.toolStripButtonSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSearch.Name = "toolStripButtonSearch";
            this.toolStripButtonSearch.Size = new System.Drawing.Size(52, 52);
            this.toolStripButtonSearch.Text = "Search";
            this.toolStripButtonSearch.Click += new System.EventHandler(this.Search_Click);
            // 
            // BackButton
            // 
            this.BackButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BackButton.Enabled = false;
            this.BackButton.Image = global::Right_Click_Editor.Properties.Resources.left_48;
            this.BackButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.BackButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(52, 52);
            this.BackButton.Text = "Back";
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 55);
            // 
            // toolStripButtonAddMenu
            // 
            this.toolStripButtonAddMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddMenu.Image = global::Right_Click_Editor.Properties.Resources.@add;
            this.toolStripButtonAddMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonAddMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddMenu.Name = "toolStripButtonAddMenu";
            this.toolStripButtonAddMenu.Size = new System.Drawing.Size(52, 52);
            this.toolStripButtonAddMenu.Text = "Add New Menu";
            this.toolStripButtonAddMenu.Click += new System.EventHandler(this.toolStripButtonAddMenu_Click);
            // 
            // toolStripButtonDeleteMenu
            // 
            this.toolStripButtonDeleteMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDeleteMenu.Image = global::Right_Click_Editor.Properties.Resources.trash_48;
            this.toolStripButtonDeleteMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonDeleteMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDeleteMenu.Name = "toolStripButtonDeleteMenu";
            this.toolStripButtonDeleteMenu.Size = new System.Drawing.Size(52, 52);
            this.toolStripButtonDeleteMenu.Text = "Delete Menu";
            this.toolStripButtonDeleteMenu.Click += new System.EventHandler(this.toolStripButtonDeleteMenu_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 55);
            // 
            // toolStripButtonAddCommand
            // 
            this.toolStripButtonAddCommand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddCommand.Image = global::Right_Click_Editor.Properties.Resources.plus_48;
            this.toolStripButtonAddCommand.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonAddCommand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddCommand.Name = "toolStripButtonAddCommand";
            this.toolStripButtonAddCommand.Size = new System.Drawing.Size(52, 52);
            this.toolStripButtonAddCommand.Text = "Add New Command";
            this.toolStripButtonAddCommand.Click += new System.EventHandler(this.toolStripButtonAddCommand_Click);
            // 
            // toolStripButtonEdit
            // 
            this.toolStripButtonEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonEdit.Image = global::Right_Click_Editor.Properties.Resources.gear_48;
            this.toolStripButtonEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEdit.Name = "toolStripButtonEdit";
            this.toolStripButtonEdit.Size = new System.Drawing.Size(52, 52);
            this.toolStripButtonEdit.Text = "Edit Command";
            this.toolStripButtonEdit.Click += new System.EventHandler(this.toolStripButtonEdit_Click);
            // 
            // toolStripButtonAddToMenu
            // 
            this.toolStripButtonAddToMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddToMenu.Image = global::Right_Click_Editor.Properties.Resources.down_48;
            this.toolStripButtonAddToMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonAddToMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddToMenu.Name = "toolStripButtonAddToMenu";
            this.toolStripButtonAddToMenu.Size = new System.Drawing.Size(52, 52);
            this.toolStripButtonAddToMenu.Text = "Add To Menu";
            this.toolStripButtonAddToMenu.Click += new System.EventHandler(this.toolStripButtonAddToMenu_Click);
            // 
            // toolStripButtonMoveFromMenu
            // 
            this.toolStripButtonMoveFromMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMoveFromMenu.Image = global::Right_Click_Editor.Properties.Resources.up_48;
            this.toolStripButtonMoveFromMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonMoveFromMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMoveFromMenu.Name = "toolStripButtonMoveFromMenu";
            this.toolStripButtonMoveFromMenu.Size = new System.Drawing.Size(52, 52);
            this.toolStripButtonMoveFromMenu.Text = "Move From Menu";
            this.toolStripButtonMoveFromMenu.Click += new System.EventHandler(this.toolStripButtonMoveFromMenu_Click);
            // 
            // toolStripButtonRemove
            // 
            this.toolStripButtonRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRemove.Image = global::Right_Click_Editor.Properties.Resources.delete_48;
            this.toolStripButtonRemove.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRemove.Name = "toolStripButtonRemove";
            this.toolStripButtonRemove.Size = new System.Drawing.Size(52, 52);
            this.toolStripButtonRemove.Text = "Remove";
            this.toolStripButtonRemove.Click += new System.EventHandler(this.toolStripButtonRemove_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 55);
            // 
            // toolStripButtonShellExt
            // 
            this.toolStripButtonShellExt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShellExt.Image = global::Right_Click_Editor.Properties.Resources.label_48;
            this.toolStripButtonShellExt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonShellExt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonShellExt.Name = "toolStripButtonShellExt";
            this.toolStripButtonShellExt.Size = new System.Drawing.Size(52, 52);
            this.toolStripButtonShellExt.Text = "Shell Extensions";
            this.toolStripButtonShellExt.Click += new System.EventHandler(this.toolStripButtonShellExt_Click);
            // 
            // treeViewMenus
            // 
            this.treeViewMenus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewMenus.Location = new System.Drawing.Point(0, 0);
            this.treeViewMenus.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.treeViewMenus.Name = "treeViewMenus";
            this.treeViewMenus.ShowLines = false;
            this.treeViewMenus.Size = new System.Drawing.Size(347, 384);
            this.treeViewMenus.TabIndex = 3;
            this.treeViewMenus.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewMenus_AfterSelect);
            // 
            // imageListBoxItems
            // 
            this.imageListBoxItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageListBoxItems.FormattingEnabled = true;
            this.imageListBoxItems.HorizontalScrollbar = true;
            this.imageListBoxItems.ItemHeight = 16;
            this.imageListBoxItems.Location = new System.Drawing.Point(0, 0);
            this.imageListBoxItems.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.imageListBoxItems.Name = "imageListBoxItems";
            this.imageListBoxItems.Size = new System.Drawing.Size(351, 384);
            this.imageListBoxItems.Sorted = true;
            this.imageListBoxItems.TabIndex = 2;
            this.imageListBoxItems.SelectedIndexChanged += new System.EventHandler(this.imageListBoxItems_SelectedIndexChanged);
            this.imageListBoxItems.DoubleClick += new System.EventHandler(this.imageListBoxItems_DoubleClick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 81);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.imageListBoxItems);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.treeViewMenus);
            this.splitContainer1.Size = new System.Drawing.Size(702, 384);
            this.splitContainer1.SplitterDistance = 351;
            this.splitContainer1.TabIndex = 4;
            // 
            // RightClickEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(702, 465);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.menuStripMain);
            this.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripMain;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "RightClickEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Right Click Editor";
            this.Load += new System.EventHandler(this.RightClickEditor_Load);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MenuStrip menuStripMain;
        private ToolStrip toolStripMain;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem onlineHelpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripButton BackButton;
        private TreeView treeViewMenus;
        private ToolStripButton toolStripButtonAddMenu;
        private ToolStripButton toolStripButtonDeleteMenu;
        private ToolStripButton toolStripButtonAddToMenu;
        private ToolStripButton toolStripButtonMoveFromMenu;
        private ToolStripButton toolStripButtonRemove;
        private ToolStripButton toolStripButtonShellExt;
        private ListBox imageListBoxItems;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem feedbackToolStripMenuItem;
        private ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private SplitContainer splitContainer1;
        private ToolStripButton toolStripButtonAddCommand;
        private ToolStripTextBox toolStripSearchBox;
        private ToolStripButton toolStripButtonSearch;
        private ToolStripButton toolStripButtonEdit;
        private ToolStripMenuItem helpToolStripMenuItem1;
    }
}
