/*
 * Drives the main window through its start-up list, search, opening a file type, Back, the Help
 * menu, About and Exit. Each test checks the labels in the list, the tree nodes or the message
 * boxes and forms that appear. Modal forms are answered by timers set up before the click that
 * shows them.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Right_Click_Editor.Tests
{
    /// <summary>The main window: start, search, open and back, the Help menu and exit.</summary>
    public class StartTests : RegistryTest
    {
        [Fact]
        public void WindowListsFileTypesOnLoad()
        {
            SeedText();
            SeedCommand("*", "scan", "scan.exe %1");

            // Types with no extension, such as "*" and Directory\Background, are listed by their
            // bare names.
            string[] items = Items(OpenWindow());

            Assert.Contains("Text Document(.txt)", items);
            Assert.Contains("*", items);
            Assert.Contains(@"Directory\Background", items);
            Assert.Contains(new RCEditor().shellMenus, menu => menu.keyName == "scan");
        }

        [Fact]
        public void SearchFiltersWithoutCaseAndIsCancelledBySearchingAgainOrEditing()
        {
            SeedText();
            RightClickEditor window = OpenWindow();
            string[] all = Items(window);
            ToolStripTextBox box = Field<ToolStripTextBox>(window, "toolStripSearchBox");

            // A search that matches nothing leaves the full list.
            box.Text = "nothing like it";
            Click(window, "toolStripButtonSearch");
            Assert.Equal(all, Items(window));

            // Matching ignores case: "TEXT" finds "Text Document(.txt)".
            box.Text = "TEXT";
            Click(window, "toolStripButtonSearch");
            Assert.Equal(new[] { "Text Document(.txt)" }, Items(window));
            // Searching again with a filter in place cancels it.
            Click(window, "toolStripButtonSearch");
            Assert.Equal(all, Items(window));

            // The same text filters the list again, and editing the box alone brings the full list
            // back.
            Click(window, "toolStripButtonSearch");
            Assert.Single(Items(window));
            box.Text = "TEX";
            Assert.Equal(all, Items(window));
        }

        [Fact]
        public void OpeningAFileTypeListsItsCommandsAndBackReturnsToIt()
        {
            SeedText();
            SeedCommand("txtfile", "print", "print.exe %1");
            // An entry under the program's HKLM key for .txt appears under Hidden by its default
            // value, Secret.
            SeedHidden(@".txt\secret", "Secret");
            RightClickEditor window = OpenWindow();
            string[] all = Items(window);

            Open(window, "Text Document(.txt)");
            // open is not listed among the commands.
            Assert.Equal(new[] { "edit", "print" }, Items(window));
            Assert.Equal(new[] { "Hidden", "Hidden/Secret" }, Nodes(window));

            Click(window, "BackButton");
            Assert.Equal(all, Items(window));
            // Back restores the full list with the opened type selected again.
            Assert.Equal("Text Document(.txt)", Field<ListBox>(window, "imageListBoxItems").SelectedItem);
        }

        [Fact]
        public void HelpMenuItemsShowTheirWarningWhereNoPageOpens()
        {
            RightClickEditor window = OpenWindow();
            // Each pair is a Help menu item and the caption of the warning it shows when no page
            // can be opened.
            var items = new[]
            {
                new[] { "helpToolStripMenuItem1", "Problem Opening Page" },
                new[] { "onlineHelpToolStripMenuItem", "Problem Opening Page" },
                new[] { "feedbackToolStripMenuItem", "Website can't be opened" },
                new[] { "checkForUpdatesToolStripMenuItem", "Website can't be opened" },
            };
            foreach (string[] item in items)
            {
                // Registered before the click, because the message box blocks until it is
                // answered.
                var shown = Answer(item[1]);
                Click(window, item[0]);
                Assert.Single(shown);
            }
        }

        [Fact]
        public void AboutOpensAndCloses()
        {
            RightClickEditor window = OpenWindow();
            string shown = null;
            AboutBox1 box = null;
            WhenShown<AboutBox1>(about =>
            {
                box = about;
                shown = Field<Label>(about, "labelProductName").Text;
                Field<Button>(about, "okButton").PerformClick();
            });

            Click(window, "aboutToolStripMenuItem");

            // The product name label starts with "RightClickEditor ".
            Assert.StartsWith("RightClickEditor ", shown);
            Assert.True(box.IsDisposed);
        }

        [Fact]
        public void ExitEndsTheProgram()
        {
            var window = new RightClickEditor();
            bool timedOut = false;
            // Runs a real message loop, with Exit clicked once the window is visible. If the
            // program has not ended within ten seconds, the guard closes the window and records
            // the timeout, so the test fails instead of hanging.
            WhenShown<RightClickEditor>(w => Click(w, "exitToolStripMenuItem"));
            var guard = new Timer { Interval = 10000 };
            guard.Tick += (s, e) => { guard.Stop(); timedOut = true; window.Close(); };
            guard.Start();

            Application.Run(window);

            guard.Dispose();
            Assert.False(timedOut);
        }
    }
}
