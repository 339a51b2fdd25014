/*
 * Tests helpers directly, outside any user action. RegistryIO.registry_move is found by reflection
 * and called as a static method. The window's generate_fileExt is called through
 * RegistryTest.Call, while RcEditor.generate_FileExtDesc and the two dialogs' name_extractor are
 * called directly.
 */
using System.Reflection;
using Microsoft.Win32;
using Xunit;

namespace Right_Click_Editor.Tests
{
    /// <summary>The helpers the jobs rest on: the registry move, labels and descriptions, names from paths.</summary>
    public class RulesTests : RegistryTest
    {
        [Fact]
        public void RegistryMoveCarriesValuesAndSubkeysAndRemovesTheSource()
        {
            RegistryKey source = Seed(@"txtfile\shell\edit", "Edit");
            // A DWORD value, to check that the move keeps each value's kind as well as its data.
            source.SetValue("Flags", 7, RegistryValueKind.DWord);
            Seed(@"txtfile\shell\edit\command", "editor.exe %1");
            RegistryKey destination = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Moved\edit");
            // The type is looked up by its full name in RcEditor's assembly.
            MethodInfo move = typeof(RcEditor).Assembly.GetType("Right_Click_Editor.RegistryIO").GetMethod("registry_move");

            // The move reports success with true.
            Assert.True((bool)move.Invoke(null, new object[] { source, destination }));

            Assert.Null(Registry.ClassesRoot.OpenSubKey(@"txtfile\shell\edit"));
            RegistryKey moved = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Moved\edit");
            Assert.Equal("Edit", moved.GetValue(null));
            Assert.Equal(RegistryValueKind.DWord, moved.GetValueKind("Flags"));
            Assert.Equal(7, moved.GetValue("Flags"));
            Assert.Equal("editor.exe %1", moved.OpenSubKey("command").GetValue(null));
        }

        [Fact]
        public void ListLabelsGiveBackTheirExtension()
        {
            RightClickEditor window = OpenWindow();

            // The extension is taken from the last parenthesised part, so "(beta)" earlier in the
            // label is ignored. A label without parentheses is returned unchanged.
            Assert.Equal(".txt", Call(window, "generate_fileExt", "Text Document(.txt)"));
            Assert.Equal(".abc", Call(window, "generate_fileExt", "Tool (beta)(.abc)"));
            Assert.Equal(@"Directory\Background", Call(window, "generate_fileExt", @"Directory\Background"));
        }

        [Fact]
        public void DescriptionsComeFromTheFileTypeOrTheExtension()
        {
            SeedText();
            Seed(".abc");
            Seed(".xyz", "xyzfile");
            Seed("xyzfile");
            Seed(".gone", "gonefile");
            var editor = new RcEditor();

            // The file type key's default value is used when present. With no type, or a type
            // without a description, the extension is upper-cased without its dot and followed by
            // " File". When the named type key does not exist, the extension itself is returned. A
            // name that is not an extension comes back unchanged.
            Assert.Equal("Text Document", editor.generate_FileExtDesc(".txt"));
            Assert.Equal("ABC File", editor.generate_FileExtDesc(".abc"));
            Assert.Equal("XYZ File", editor.generate_FileExtDesc(".xyz"));
            Assert.Equal(".gone", editor.generate_FileExtDesc(".gone"));
            Assert.Equal("Directory", editor.generate_FileExtDesc("Directory"));
        }

        [Fact]
        public void NameExtractorTakesTheLastSegmentWithoutItsExtension()
        {
            // Both dialogs carry their own name_extractor, so each is checked against the same
            // cases.
            foreach (System.Func<string, string, string> extract in new System.Func<string, string, string>[] { CommandDialog.name_extractor, EditCommandDialog.name_extractor })
            {
                // "file" drops only the last extension, "folder" keeps the whole last segment, and
                // a drive root gives just its letter.
                Assert.Equal("my.app", extract(@"C:\Tools\my.app.exe", "file"));
                Assert.Equal("my.app.exe", extract(@"C:\Tools\my.app.exe", "folder"));
                Assert.Equal("C", extract(@"C:\", "file"));
            }
        }
    }
}
