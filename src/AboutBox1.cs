/*
 * Dialog that titles itself and fills its label with the running assembly's name and version. The
 * single OK button is both accept and cancel button, so Enter or Escape closes it.
 */
using System.Reflection;
using System.Windows.Forms;

namespace Right_Click_Editor
{
    /// <summary>
    ///     About box: the program's name and version, read from the assembly.
    /// </summary>
    public class AboutBox1 : Form
    {
        private Label labelProductName;

        private Button okButton;

        public AboutBox1()
        {
            InitializeComponent();
            AssemblyName assembly = Assembly.GetExecutingAssembly().GetName();
            labelProductName.Text = assembly.Name + " " + assembly.Version;
            Text = "About " + assembly.Name;
        }

        private void InitializeComponent()
        {
            labelProductName = new Label();
            okButton = new Button();
            SuspendLayout();
            // 
            // labelProductName
            // 
            labelProductName.AutoSize = true;
            labelProductName.Location = new System.Drawing.Point(15, 18);
            labelProductName.Name = "labelProductName";
            // 
            // okButton
            // 
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new System.Drawing.Point(171, 60);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(114, 31);
            okButton.Text = "OK";
            okButton.UseVisualStyleBackColor = true;
            // 
            // AboutBox1
            // 
            AcceptButton = okButton;
            CancelButton = okButton;
            ClientSize = new System.Drawing.Size(300, 104);
            Controls.Add(okButton);
            Controls.Add(labelProductName);
            Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte) (0)));
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutBox1";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
