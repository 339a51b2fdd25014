/*
 * Covers the window's context-menu handler mode, entered and left with toolStripButtonShellExt. In
 * this mode the list shows each handler by its CLSID name. The tree shows the types where the
 * handler is active, plus a Hidden node for types whose handler key was moved under HiddenExts in
 * the program's HKLM key. Toolbar buttons hide, undo hiding and remove the handler for the
 * selected type.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using Xunit;

namespace Right_Click_Editor.Tests
{
    /// <summary>Context-menu handlers: list, hide, undo hide and remove.</summary>
    public class ShellExtensionTests : RegistryTest
    {
        /// <summary>
        /// The handler keys and the CLSID key must hold the same string for the handler to be
        /// named.
        /// </summary>
        private const string Clsid = "{4A7D3C10-9E2B-4F61-8C55-2B1D0E6F7A93}";
        /// <summary>
        /// For "*", the extension part and the type part of the hidden path are both "*".
        /// </summary>
        private const string Hidden = @"HiddenExts\*\*\shellex\ContextMenuHandlers\Sharing";

        /// <summary>The handler "Sharing", named "Sharing Menu", active for * and .txt.</summary>
        private static RightClickEditor OpenHandlers()
        {
            SeedText();
            Seed(@"CLSID\" + Clsid, "Sharing Menu");
            Seed(@"*\shellex\ContextMenuHandlers\Sharing", Clsid);
            Seed(@"txtfile\shellex\ContextMenuHandlers\Sharing", Clsid);
            RightClickEditor window = OpenWindow();
            // Switches the list from file types to handlers. Selecting a handler then fills the
            // tree with its types.
            Click(window, "toolStripButtonShellExt");
            Select(window, "Sharing Menu");
            return window;
        }

        /// <summary>The tree's nodes in ordinal order, since types come in the registry's order.</summary>
        private static string[] SortedNodes(RightClickEditor window)
        {
            // Ordinal order puts "*" before "Hidden" and the "Hidden/" paths before "Text
            // Document".
            return Nodes(window).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        private static RegistryKey Active()
        {
            return Registry.ClassesRoot.OpenSubKey(@"*\shellex\ContextMenuHandlers\Sharing");
        }

        [Fact]
        public void ShellExtensionsListHandlersWithTheirActiveAndHiddenTypes()
        {
            Seed(".jpg", "jpegfile");
            Seed("jpegfile", "JPEG Image");
            // A hidden type is shown under Hidden with the same label as in the file type list.
            SeedHidden(@"HiddenExts\.jpg\jpegfile\shellex\ContextMenuHandlers\Sharing", Clsid);
            RightClickEditor window = OpenHandlers();

            Assert.Equal(new[] { "Sharing Menu" }, Items(window));
            Assert.Equal(new[] { "*", "Hidden", "Hidden/JPEG Image(.jpg)", "Text Document(.txt)" }, SortedNodes(window));

            // A second click returns to the file type list.
            Click(window, "toolStripButtonShellExt");
            Assert.Contains("Text Document(.txt)", Items(window));
        }

        [Fact]
        public void HideMovesTheHandlerUnderHiddenExts()
        {
            RightClickEditor window = OpenHandlers();
            SelectNode(window, "*");

            // In handler mode this button hides the handler for the selected type.
            Click(window, "toolStripButtonAddToMenu");

            Assert.Null(Active());
            Assert.Equal(Clsid, Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ZalroVia\Right Click Editor\" + Hidden).GetValue(null));
            // Only the handler for "*" is hidden; the one for .txt stays active.
            Assert.Equal(new[] { "Hidden", "Hidden/*", "Text Document(.txt)" }, SortedNodes(window));
        }

        [Fact]
        public void UndoHideMovesTheHandlerBack()
        {
            // For Directory\Background, the type path appears twice, once as the extension part
            // and once as the type part.
            const string Background = @"HiddenExts\Directory\Background\Directory\Background\shellex\ContextMenuHandlers\Sharing";
            SeedHidden(Hidden, Clsid);
            SeedHidden(@"HiddenExts\Directory\Directory\shellex\ContextMenuHandlers\Sharing", Clsid);
            SeedHidden(Background, Clsid);
            RightClickEditor window = OpenHandlers();
            // With the Hidden parent node selected, the click restores nothing.
            SelectNode(window, "Hidden/*");
            SelectNode(window, "Hidden");
            Click(window, "toolStripButtonMoveFromMenu");
            SelectNode(window, "Hidden/*");

            Click(window, "toolStripButtonMoveFromMenu");
            // This node's text is in lower case.
            SelectNode(window, "Hidden/directory");
            Click(window, "toolStripButtonMoveFromMenu");

            Assert.Equal(Clsid, Active().GetValue(null));
            // Restoring Directory leaves the hidden Directory\Background handler in place,
            // although its path starts with the same name.
            Assert.NotNull(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ZalroVia\Right Click Editor\" + Background));
            Assert.Equal(new[] { "*", "Hidden", @"Hidden/Directory\Background", "Text Document(.txt)" }, SortedNodes(window));

            SeedHidden(@"HiddenExts\Directory\Directory\shellex\ContextMenuHandlers\Sharing", Clsid);
            new RCEditor().undo_hide_shellex_item(new shellExt { extName = "Directory", fileType = "Directory", keyName = "Sharing" });
            Assert.NotNull(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ZalroVia\Right Click Editor\" + Background));
        }

        [Fact]
        public void RemoveDeletesTheHandlerForTheSelectedType()
        {
            RightClickEditor window = OpenHandlers();
            SelectNode(window, "*");

            // Deletes only the key for the selected type. The Hidden node stays even when it has
            // no children.
            Click(window, "toolStripButtonRemove");

            Assert.Null(Active());
            Assert.NotNull(Registry.ClassesRoot.OpenSubKey(@"txtfile\shellex\ContextMenuHandlers\Sharing"));
            Assert.Equal(new[] { "Hidden", "Text Document(.txt)" }, SortedNodes(window));
        }
    }
}
