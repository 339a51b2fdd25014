/*
 * Drives the main window and the AddNewMenu dialog to check cascading menus. A menu key under
 * txtfile\shell carries MUIVerb and a SubCommands list of names, each ending in ";". Each name is
 * a key under the Explorer CommandStore in HKLM that holds the real command. The tests click
 * toolbar buttons, then compare the registry with the tree of menus and the list of commands.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Right_Click_Editor.Tests
{
    /// <summary>Cascading menus, offered on Windows 7: the window's RcEditor is set to Seven.</summary>
    public class MenuTests : RegistryTest
    {
        /// <summary>
        /// Relative to HKLM. The trailing backslash lets a command name be appended directly.
        /// </summary>
        private const string Store = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\CommandStore\shell\";

        /// <summary>
        /// Version is set after Load has already built the lists, so Generate_Menu_Data is called
        /// again to rebuild them for Seven.
        /// </summary>
        private static RightClickEditor OpenSeven()
        {
            RightClickEditor window = OpenWindow();
            Editor(window).Version = RcEditor.Windows.Seven;
            Editor(window).Generate_Menu_Data();
            return window;
        }

        /// <summary>.txt with the menu "tools" holding the stored command "printtxt".</summary>
        private static void SeedMenu()
        {
            SeedText();
            RegistryKey menu = Seed(@"txtfile\shell\tools");
            menu.SetValue("MUIVerb", "tools");
            menu.SetValue("SubCommands", "printtxt;");
            Registry.LocalMachine.CreateSubKey(Store + "printtxt").SetValue(null, "Print");
            Registry.LocalMachine.CreateSubKey(Store + @"printtxt\command").SetValue(null, "print.exe %1");
        }

        /// <summary>
        /// Returns the raw value, so an empty string and a missing value can be told apart.
        /// </summary>
        private static object SubCommands()
        {
            return Registry.ClassesRoot.OpenSubKey(@"txtfile\shell\tools").GetValue("SubCommands");
        }

        [Fact]
        public void AddNewMenuWritesTheMenuAndShowsItAsANode()
        {
            SeedText();
            RightClickEditor window = OpenSeven();
            Select(window, "Text Document(.txt)");
            AddNewMenu shown = null;
            // Registered before the click, because the click shows the dialog modally and does not
            // return until it closes. The timer fills in the name and presses add from inside that
            // modal loop.
            WhenShown<AddNewMenu>(dialog =>
            {
                shown = dialog;
                Field<TextBox>(dialog, "textBoxName").Text = "tools";
                Field<Button>(dialog, "buttonAddMenu").PerformClick();
            });

            Click(window, "toolStripButtonAddMenu");

            // Closing through the add button also disposes the dialog.
            Assert.True(shown.IsDisposed);
            RegistryKey menu = Registry.ClassesRoot.OpenSubKey(@"txtfile\shell\tools");
            Assert.Equal("tools", menu.GetValue("MUIVerb"));
            // With no icon given, the new menu gets this shell32 icon.
            Assert.Equal(@"%SystemRoot%\System32\shell32.dll,46", menu.GetValue("Icon"));
            Assert.Equal("", menu.GetValue("SubCommands"));
            // The new menu appears as a top-level node next to Hidden.
            Assert.Equal(new[] { "tools", "Hidden" }, Nodes(window));
        }

        [Fact]
        public void AddNewMenuSkipsAnEmptyNameAndAsksAboutAMissingIcon()
        {
            SeedText();
            // Shown modelessly so that the test can click the dialog itself.
            var dialog = new AddNewMenu(new RcEditor(), ".txt");
            dialog.Show();
            Button add = Field<Button>(dialog, "buttonAddMenu");
            // A click with an empty name writes nothing: txtfile\shell still has only edit and
            // open afterwards.
            add.PerformClick();
            // The spaces are padding: the key is later found as tools.
            Field<TextBox>(dialog, "textBoxName").Text = " tools ";
            Field<TextBox>(dialog, "textBoxIcon").Text = "/no/such/icon.ico";
            // Answering No to the missing-icon question cancels the add.
            var shown = Answer("Icon not found", DialogResult.No);
            add.PerformClick();
            Assert.Single(shown);
            Assert.Equal(new[] { "edit", "open" }, Registry.ClassesRoot.OpenSubKey(@"txtfile\shell").GetSubKeyNames().OrderBy(n => n));

            // Answering Yes stores the missing icon path as typed and closes the dialog with OK.
            shown = Answer("Icon not found", DialogResult.Yes);
            add.PerformClick();
            Assert.Single(shown);
            Assert.Equal("/no/such/icon.ico", Registry.ClassesRoot.OpenSubKey(@"txtfile\shell\tools").GetValue("Icon"));
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
        }

        [Fact]
        public void AddToMenuMovesTheCommandToTheStore()
        {
            SeedText();
            Seed(@"txtfile\shell\tools").SetValue("SubCommands", "");
            RightClickEditor window = OpenSeven();
            Open(window, "Text Document(.txt)");
            Select(window, "edit");
            SelectNode(window, "tools");

            // The command moves to the store under its name followed by the extension without its
            // dot: edit for .txt becomes edittxt. It is appended to SubCommands as "edittxt;", and
            // MUIVerb keeps the label edit.
            Click(window, "toolStripButtonAddToMenu");

            Assert.Null(Registry.ClassesRoot.OpenSubKey(@"txtfile\shell\edit"));
            Assert.Equal("edit", Registry.LocalMachine.OpenSubKey(Store + "edittxt").GetValue("MUIVerb"));
            Assert.Equal("edittxt;", SubCommands());
            Assert.Equal(new[] { "tools", "tools/edittxt", "Hidden" }, Nodes(window));
            // open is not among the listed commands, so moving edit leaves the list empty.
            Assert.Empty(Items(window));
        }

        [Fact]
        public void MoveFromMenuPutsTheCommandBack()
        {
            SeedMenu();
            RightClickEditor window = OpenSeven();
            Open(window, "Text Document(.txt)");
            // The child node shows the stored command's default value, Print, not its key name
            // printtxt.
            SelectNode(window, "tools/Print");

            // The command comes back under txtfile\shell as print, its store key is removed, and
            // the list shows it by its label Print.
            Click(window, "toolStripButtonMoveFromMenu");

            Assert.Equal("print.exe %1", Registry.ClassesRoot.OpenSubKey(@"txtfile\shell\print\command").GetValue(null));
            Assert.Null(Registry.LocalMachine.OpenSubKey(Store + "printtxt"));
            Assert.Equal("", SubCommands());
            Assert.Equal(new[] { "edit", "Print" }, Items(window));
        }

        [Fact]
        public void DeleteMenuPutsItsCommandsBackAndDeletesIt()
        {
            SeedMenu();
            RightClickEditor window = OpenSeven();
            Open(window, "Text Document(.txt)");
            SelectNode(window, "tools");

            // The menu's commands are restored to txtfile\shell before the menu key is deleted.
            Click(window, "toolStripButtonDeleteMenu");

            Assert.Null(Registry.ClassesRoot.OpenSubKey(@"txtfile\shell\tools"));
            Assert.NotNull(Registry.ClassesRoot.OpenSubKey(@"txtfile\shell\print\command"));
            Assert.Equal(new[] { "Hidden" }, Nodes(window));
            Assert.Equal(new[] { "edit", "Print" }, Items(window));
        }
    }
}
