/*
 * Runs RcEditor against a seeded HKEY_CLASSES_ROOT whose key names may come back in a different
 * case. Each test seeds keys through the RegistryTest helpers, builds a fresh RcEditor and checks
 * its lists (ShellExts, HiddenShellExts, Hiddenitems, ShellMenus, CascadingMenus) after hide and
 * undo steps. In the handler test, the lists are rebuilt with Generate_Menu_Data(true) and
 * get_hidden_items after each batch of changes, so the checks read the registry's new state.
 */
using System.Linq;
using Microsoft.Win32;
using Xunit;

namespace Right_Click_Editor.Tests
{
    /// <summary>
    /// Key names come back from Mono's registry in lower case; RcEditor must match them without
    /// case, as the Windows registry does.
    /// </summary>
    public class KeyNameTests : RegistryTest
    {
        /// <summary>
        /// Registers a handler key whose default value is the CLSID, and gives the CLSID key a
        /// name, so the handler is listed under clsidName rather than under its key name.
        /// </summary>
        private static void SeedHandler(string type, string name, string clsid, string clsidName)
        {
            Seed(type + @"\shellex\ContextMenuHandlers\" + name, clsid);
            Seed(@"CLSID\" + clsid, clsidName);
        }

        [Fact]
        public void HandlersAreListedHiddenAndRestoredWithoutAHiddenExtsType()
        {
            SeedText();
            // Both types have no file extension: "*" and Directory\Background check hiding where
            // no extension maps to the type.
            SeedHandler("*", "Scanner", "{11111111-2222-3333-4444-555555555555}", "Virus Scanner");
            SeedHandler(@"Directory\Background", "Sharing", "{66666666-2222-3333-4444-555555555555}", "Share Here");
            var editor = new RcEditor();
            editor.Generate_Menu_Data(true);
            // The expected names are the CLSID names, in the order the handlers were seeded.
            Assert.Equal(new[] { "Virus Scanner", "Share Here" }, editor.ShellExts.Select(x => x.Name));

            foreach (ShellExt handler in editor.ShellExts)
            {
                editor.hide_shellx_item(handler);
            }
            editor.Generate_Menu_Data(true);
            editor.get_hidden_items();
            Assert.Empty(editor.ShellExts);
            // Sorted so that the check does not depend on the order in which hidden handlers are
            // read back.
            Assert.Equal(new[] { "*", @"Directory\Background" }, editor.HiddenShellExts.Select(x => x.ExtName).OrderBy(x => x));
            // Hiding handlers leaves the hidden commands list untouched.
            Assert.Empty(editor.Hiddenitems);

            foreach (ShellExt handler in editor.HiddenShellExts)
            {
                editor.undo_hide_shellex_item(handler);
            }
            editor.Generate_Menu_Data(true);
            editor.get_hidden_items();
            Assert.Equal(2, editor.ShellExts.Length);
            Assert.Empty(editor.HiddenShellExts);
            Assert.Empty(editor.Hiddenitems);
        }

        /// <summary>
        /// Directory and Word.Document.8 are seeded with capitals, and .doc points at the
        /// capitalised type, so matching must ignore case.
        /// </summary>
        [Fact]
        public void ExtraKeysAndCapitalisedFileTypesAreListedAndTheirHiddenCommandsRestored()
        {
            SeedCommand("Directory", "terminal", "term.exe");
            SeedCommand(@"Directory\Background", "here", "here.exe");
            Seed(".doc", "Word.Document.8");
            SeedCommand("Word.Document.8", "print", "print.exe %1");
            var editor = new RcEditor();
            // The key may be listed in any case, so it is found without case and that exact string
            // is reused below.
            string directory = editor.ShellKeys.Single(k => k.ToLower() == "directory");
            Assert.Contains(editor.ShellMenus, m => m.ExtName == ".doc" && m.KeyName == "print");

            // ShellMenus and Hiddenitems are checked straight after each call, with no
            // Generate_Menu_Data in between.
            foreach (string type in new[] { directory, @"Directory\Background" })
            {
                ShellFileExt command = editor.ShellMenus.Single(m => m.ExtName == type);
                editor.hide_menu_item(command);
                HiddenItems hidden = editor.Hiddenitems.Single(h => h.ExtName == type);
                Assert.DoesNotContain(editor.ShellMenus, m => m.ExtName == type);

                editor.undo_hide(hidden);
                // The restored command keeps the key name it had before it was hidden.
                Assert.Contains(editor.ShellMenus, m => m.ExtName == type && m.KeyName == command.KeyName);
                Assert.Empty(editor.Hiddenitems);
            }
        }

        [Fact]
        public void ExistingNamesAreNotOverwrittenAndMenusOutliveShellExtensionMode()
        {
            SeedText();
            var editor = new RcEditor { Version = RcEditor.Windows.Seven };
            // The second new_Menu with the same name must leave the SubCommands written in
            // between: "edittxt;" is still read back.
            editor.new_Menu(".txt", "Tools");
            Registry.ClassesRoot.OpenSubKey(@"txtfile\shell\Tools", true).SetValue("SubCommands", "edittxt;");
            editor.new_Menu(".txt", "Tools");
            Assert.Equal("edittxt;", Registry.ClassesRoot.OpenSubKey(@"txtfile\shell\Tools").GetValue("SubCommands"));

            // The stored command joins the quoted program path and the arguments: "/usr/bin/cc"
            // and "%1" (quoted) give "\"/usr/bin/cc\" \"%1\"". The second add_item with the same
            // name does not replace it.
            editor.add_item(".txt", "Compile", "/usr/bin/cc", "\"%1\"", "");
            editor.add_item(".txt", "Compile", "/usr/bin/other", "", "");
            Assert.Equal("\"/usr/bin/cc\" \"%1\"", Registry.ClassesRoot.OpenSubKey(@"txtfile\shell\Compile\command").GetValue(null));

            // After Generate_Menu_Data(true), the Tools menu is still listed as the one cascading
            // menu.
            editor.Generate_Menu_Data(true);
            Assert.Single(editor.CascadingMenus);
        }
    }
}
