using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Right_Click_Editor.Tests
{
    public class StartTests : RegistryTest
    {
        [Fact]
        public void WindowListsFileTypesOnLoad()
        {
            SeedText();
            SeedCommand("*", "scan", "scan.exe %1");

            string[] items = Items(OpenWindow());

            Assert.Contains("Text Document(.txt)", items);
            Assert.Contains("*", items);
            Assert.Contains(@"Directory\Background", items);
        }

        [Fact]
        public void AddNewMenuWritesTheMenuKeysAndSkipsAnEmptyName()
        {
            SeedText();
            var dialog = new AddNewMenu(new RcEditor(), ".txt");
            dialog.Show();
            Button add = Field<Button>(dialog, "buttonAddMenu");

            add.PerformClick();
            Assert.Equal(new[] { "edit", "open" }, Registry.ClassesRoot.OpenSubKey(@"txtfile\shell").GetSubKeyNames().OrderBy(n => n));

            Field<TextBox>(dialog, "textBoxName").Text = " Tools ";
            add.PerformClick();
            RegistryKey menu = Registry.ClassesRoot.OpenSubKey(@"txtfile\shell\Tools");
            Assert.Equal("Tools", menu.GetValue("MUIVerb"));
            Assert.Equal(@"%SystemRoot%\System32\shell32.dll,46", menu.GetValue("Icon"));
            Assert.Equal("", menu.GetValue("SubCommands"));
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
        }

        [Fact]
        public void AboutOpensAndCloses()
        {
            RightClickEditor window = OpenWindow();
            string shown = null;
            WhenShown<AboutBox1>(about =>
            {
                shown = Field<Label>(about, "labelProductName").Text;
                Field<Button>(about, "okButton").PerformClick();
            });

            Field<ToolStripMenuItem>(window, "aboutToolStripMenuItem").PerformClick();

            Assert.StartsWith("RightClickEditor ", shown);
            Assert.Empty(Application.OpenForms.OfType<AboutBox1>());
        }
    }
}
