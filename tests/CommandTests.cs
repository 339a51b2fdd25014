/*
 * Tests drive the editor's command dialogs and toolbar buttons against the registry and check the
 * keys and values written under the file class's shell key. Each test seeds a text file type,
 * opens the main window or builds a dialog directly, and uses Fill to type into the dialog and
 * press its add button. Dialog handlers given to WhenShown must be registered before the toolbar
 * click that opens the dialog. Refused input is expected to raise a message box, answered No, and
 * to leave the dialog open with DialogResult None.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Right_Click_Editor.Tests
{
    /// <summary>Commands of a file type: add, edit, remove, hide and undo hide, and the dialogs' checks.</summary>
    public class CommandTests : RegistryTest
    {
        /// <summary>
        /// Reads the default value of the path's command subkey, or returns null when that subkey
        /// is absent, so tests can tell a removed command from an empty one.
        /// </summary>
        private static string Command(string path)
        {
            RegistryKey key = Registry.ClassesRoot.OpenSubKey(path + @"\command");
            return key == null ? null : (string)key.GetValue(null);
        }

        /// <summary>
        /// Both CommandDialog and EditCommandDialog are filled through these field names, including
        /// the shared buttonAddCommand. Null arguments or icon leave those boxes as the dialog
        /// loaded them, which matters for the edit dialog.
        /// </summary>
        private static void Fill(Form dialog, string name, string command, string arguments = null, string icon = null)
        {
            Field<TextBox>(dialog, "textBoxName").Text = name;
            Field<TextBox>(dialog, "textBoxCommand").Text = command;
            if (arguments != null)
            {
                Field<TextBox>(dialog, "textBoxArguments").Text = arguments;
            }
            if (icon != null)
            {
                Field<TextBox>(dialog, "textBoxIcon").Text = icon;
            }
            Field<Button>(dialog, "buttonAddCommand").PerformClick();
        }

        [Fact]
        public void AddCommandWritesTheQuotedProgramAndArguments()
        {
            SeedText();
            string program = TempFile("tool.exe");
            RightClickEditor window = OpenWindow();
            Select(window, "Text Document(.txt)");
            CommandDialog shown = null;
            // The dialog is created by the window's click, so the callback captures it in shown
            // for the later disposal check.
            WhenShown<CommandDialog>(dialog => Fill(shown = dialog, "Run Tool", program));

            Click(window, "toolStripButtonAddCommand");

            Assert.True(shown.IsDisposed);
            // With the arguments box left untouched, the program path is quoted and a quoted %1
            // follows, e.g. "C:\t\tool.exe" "%1".
            Assert.Equal("\"" + program + "\" \"%1\"", Command(@"txtfile\shell\Run Tool"));
            Assert.Equal("Run Tool", Registry.ClassesRoot.OpenSubKey(@"txtfile\shell\Run Tool").GetValue(null));
        }

        [Fact]
        public void AddCommandRefusesMissingAndDisallowedFilesAndEmptyNamesAndChecksTheIcon()
        {
            SeedText();
            var editor = new RcEditor { Version = RcEditor.Windows.Seven };
            string text = TempFile("notes.txt");
            string batch = TempFile("job.bat");
            // Each row holds the name, the command, the icon and the expected message text; a null
            // message means no message box is expected, as for the empty name.
            var cases = new[]
            {
                new[] { "missing", "/no/such/tool.exe", "", "File not found" },
                new[] { "text", text, "", "File not allowed" },
                new[] { "", batch, "", null },
                new[] { "icon", batch, "/no/such/icon.ico", "Icon not found" },
            };
            foreach (string[] c in cases)
            {
                var dialog = new CommandDialog(".txt", editor);
                dialog.Show();
                // Answer is set up before Fill because the message box is raised during the button
                // click; the count then shows whether the message was seen.
                var shown = c[3] == null ? null : Answer(c[3], DialogResult.No);
                Fill(dialog, c[0], c[1], "", c[2]);
                Assert.Equal(c[3] == null ? 0 : 1, shown == null ? 0 : shown.Count);
                Assert.Equal(DialogResult.None, dialog.DialogResult);
            }
            // After all four refusals only the seeded edit and open keys exist, so nothing was
            // written; names are sorted because subkey order is not relied on.
            Assert.Equal(new[] { "edit", "open" }, Registry.ClassesRoot.OpenSubKey(@"txtfile\shell").GetSubKeyNames().OrderBy(n => n));

            var accepted = new CommandDialog(".txt", editor);
            accepted.Show();
            Fill(accepted, "cmd", "cmd /c dir", "");
            // A command that is not a file path is accepted as typed, and the empty arguments give
            // a trailing space with no quoting and no %1.
            Assert.Equal("cmd /c dir ", Command(@"txtfile\shell\cmd"));
            Assert.Equal(DialogResult.OK, accepted.DialogResult);
        }

        [Fact]
        public void EditCommandShowsTheSplitCommandAndRewritesNameCommandAndIcon()
        {
            SeedText();
            string program = TempFile("new.exe");
            RightClickEditor window = OpenWindow();
            Editor(window).Version = RcEditor.Windows.Seven;
            Open(window, "Text Document(.txt)");
            Select(window, "edit");
            string[] shown = null;
            EditCommandDialog edited = null;
            WhenShown<EditCommandDialog>(dialog =>
            {
                edited = dialog;
                // Reads the boxes before Fill overwrites them, to check how the stored command was
                // split on load.
                shown = new[] { Field<TextBox>(dialog, "textBoxCommand").Text, Field<TextBox>(dialog, "textBoxArguments").Text };
                Fill(dialog, "Edit It", program, "-n %1", @"%SystemRoot%\System32\shell32.dll,3");
            });

            Click(window, "toolStripButtonEdit");

            Assert.True(edited.IsDisposed);
            // The seeded quoted command "/usr/bin/editor" "%1" loads as the bare program and the
            // remaining text.
            Assert.Equal(new[] { "/usr/bin/editor", "\"%1\"" }, shown);
            RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"txtfile\shell\edit");
            Assert.Equal("Edit It", key.GetValue(null));
            Assert.Equal(@"%SystemRoot%\System32\shell32.dll,3", key.GetValue("Icon"));
            // The new program is quoted and the typed arguments are appended unchanged.
            Assert.Equal("\"" + program + "\" -n %1", Command(@"txtfile\shell\edit"));
            Assert.Equal(new[] { "Edit It" }, Items(window));
        }

        [Fact]
        public void EditDialogSplitsUnquotedCommandsAfterTheirProgram()
        {
            SeedText();
            SeedCommand("txtfile", "run", @"C:\tools\run.exe --fast %1");
            SeedCommand("txtfile", "batch", @"C:\b.bat %1");
            SeedCommand("txtfile", "plain", "notepad");
            var editor = new RcEditor();
            // Unquoted commands split after the program path: "C:\tools\run.exe --fast %1" gives
            // "C:\tools\run.exe" and "--fast %1", and "notepad" gives empty arguments.
            var cases = new[]
            {
                new[] { "run", @"C:\tools\run.exe", "--fast %1" },
                new[] { "batch", @"C:\b.bat", "%1" },
                new[] { "plain", "notepad", "" },
            };
            foreach (string[] c in cases)
            {
                var dialog = new EditCommandDialog(".txt", c[0], editor);
                dialog.Show();
                Assert.Equal(c[1], Field<TextBox>(dialog, "textBoxCommand").Text);
                Assert.Equal(c[2], Field<TextBox>(dialog, "textBoxArguments").Text);
            }
        }

        [Fact]
        public void EditCommandRefusesMissingAndDisallowedFilesAndChecksTheIcon()
        {
            SeedText();
            var editor = new RcEditor { Version = RcEditor.Windows.Seven };
            string text = TempFile("notes.txt");
            string program = TempFile("new.exe");
            var cases = new[]
            {
                new[] { "/no/such/tool.exe", "", "File not found" },
                new[] { text, "", "File not allowed" },
                new[] { program, "/no/such/icon.ico", "Icon not found" },
            };
            foreach (string[] c in cases)
            {
                var dialog = new EditCommandDialog(".txt", "edit", editor);
                dialog.Show();
                var shown = Answer(c[2], DialogResult.No);
                Fill(dialog, "Changed", c[0], "", c[1]);
                Assert.Single(shown);
                Assert.Equal(DialogResult.None, dialog.DialogResult);
            }
            // The edit key's default value is still null, so the name "Changed" was never written
            // by any refused case.
            Assert.Null(Registry.ClassesRoot.OpenSubKey(@"txtfile\shell\edit").GetValue(null));
        }

        [Fact]
        public void RemoveDeletesTheCommandKey()
        {
            SeedText();
            RightClickEditor window = OpenWindow();
            Open(window, "Text Document(.txt)");
            Select(window, "edit");

            Click(window, "toolStripButtonRemove");

            Assert.Null(Registry.ClassesRoot.OpenSubKey(@"txtfile\shell\edit"));
            Assert.Empty(Items(window));
        }

        [Fact]
        public void HideMovesTheCommandUnderHidden()
        {
            SeedText();
            // The icon is stored as an expandable string so the later read can show that its raw
            // text was carried over.
            Seed(@"txtfile\shell\edit").SetValue("Icon", "%HOME%.ico", RegistryValueKind.ExpandString);
            RightClickEditor window = OpenWindow();
            Open(window, "Text Document(.txt)");
            Select(window, "edit");
            // Selecting the Hidden node before the click picks the destination for the move.
            SelectNode(window, "Hidden");

            Click(window, "toolStripButtonAddToMenu");

            Assert.Null(Registry.ClassesRoot.OpenSubKey(@"txtfile\shell\edit"));
            // The hidden copy sits under the extension rather than the file class, keeping the
            // command's key name.
            Assert.Equal("\"/usr/bin/editor\" \"%1\"", Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ZalroVia\Right Click Editor\.txt\edit\command").GetValue(null));
            // Read without expansion, so the assertion sees the stored text rather than an
            // expanded path.
            Assert.Equal("%HOME%.ico", Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ZalroVia\Right Click Editor\.txt\edit").GetValue("Icon", null, RegistryValueOptions.DoNotExpandEnvironmentNames));
            Assert.Equal(new[] { "Hidden", "Hidden/edit" }, Nodes(window));
            Assert.Empty(Items(window));
        }

        [Fact]
        public void UndoHideMovesTheCommandBack()
        {
            SeedText();
            // The hidden entry's key is print while its display name is Print.
            SeedHidden(@".txt\print", "Print");
            SeedHidden(@".txt\print\command", "print.exe %1");
            RightClickEditor window = OpenWindow();
            Open(window, "Text Document(.txt)");
            SelectNode(window, "Hidden/Print");

            Click(window, "toolStripButtonMoveFromMenu");

            // The command returns under the class's shell key with the key name print.
            Assert.Equal("print.exe %1", Command(@"txtfile\shell\print"));
            // Once its last hidden command is moved back, the whole .txt key is gone from the
            // hidden store.
            Assert.Null(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ZalroVia\Right Click Editor\.txt"));
            Assert.Equal(new[] { "Hidden" }, Nodes(window));
            // The restored command is listed by its display name Print next to the seeded edit.
            Assert.Equal(new[] { "edit", "Print" }, Items(window));
        }
    }
}
