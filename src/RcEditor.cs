/*
 * Reads and rewrites context-menu entries in the Windows registry under HKEY_CLASSES_ROOT.
 * Generate_Paths gathers file extensions and a fixed set of class names. Generate_Menu_Data walks
 * each one's shell verbs and shellex context-menu handlers into the public arrays.
 * get_hidden_items and hidden_shellex_generator read entries parked in the editor's own store
 * under HKEY_LOCAL_MACHINE. Most editing methods move keys between these places or the
 * CommandStore through RegistryIO.registry_move, then re-run Generate_Menu_Data so the arrays
 * match the registry. The constructor fixes the required order: version, then paths, then menu
 * data, then hidden items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Win32;

using Right_Click_Editor.Properties;

namespace Right_Click_Editor {
    /// <summary>
    /// Holds the scanned menu state in public fields, each rebuilt by a fresh scan rather than
    /// patched after an edit.
    /// </summary>
    public class RcEditor {
        /// <summary>
        /// Root keys to scan: every HKEY_CLASSES_ROOT name beginning with a dot, then those
        /// _extraKeys entries that exist; set by Generate_Paths.
        /// </summary>
        public string[] ShellKeys;
        /// <summary>
        /// Plain shell verbs found by the last Generate_Menu_Data(false) run; open and play verbs
        /// and cascading parents are left out.
        /// </summary>
        public ShellFileExt[] ShellMenus;
        /// <summary>
        /// Hidden shell verbs read back from the editor's store by get_hidden_items.
        /// </summary>
        public HiddenItems[] Hiddenitems;
        /// <summary>
        /// Cascading parents found on Seven-class systems, each with its sub-items from
        /// get_items_menu; emptied and refilled on each verb scan.
        /// </summary>
        public List<CascadingMenu> CascadingMenus;
        /// <summary>
        /// Class names scanned besides extensions; a name is used only if HKEY_CLASSES_ROOT has it
        /// as a root key, except Directory\Background, which is nested and so never appears among
        /// the root names.
        /// </summary>
        private readonly string[] _extraKeys = {"AudioCD", "DVD", "Drive", "Directory", "Folder", "WindowsBackupFolderOptions", "NetServer",
                                                "PBrush", "CABFolder", "CompressedFolder", "DesktopBackground", "Unknown", "*", "AllFilesystemObjects",
                                                "opensearchfilefolderresult", "PairingFolderItem", "PairingFolderItemBluetooth", "InternetShortcut", "OpenSearchProvider", "Printers", "MSDASC", "UserLibraryFolder", @"Directory\Background"};

        /// <summary>
        /// Snapshot of all HKEY_CLASSES_ROOT subkey names, taken in Generate_Paths and reused by
        /// Generate_Menu_Data to test whether a ProgID key exists; root keys added later are not
        /// seen until Generate_Paths runs again.
        /// </summary>
        private string[] _allKeys;
        /// <summary>
        /// Shellex context-menu handlers found by Generate_Menu_Data(true); the constructor does
        /// not fill it.
        /// </summary>
        public ShellExt[] ShellExts;
        /// <summary>
        /// Shellex handlers parked under the HiddenExts store, set by hidden_shellex_generator.
        /// </summary>
        public ShellExt[] HiddenShellExts;
        /// <summary>
        /// Decides whether cascading menus are detected and whether Icon values are written by
        /// add_item and edit_item.
        /// </summary>
        public Windows Version;

        /// <summary>
        /// Coarse OS class from get_windows_version; Seven also stands for the later versions it
        /// maps there.
        /// </summary>
        public enum Windows {XP, Vista, Seven}

        /// <summary>
        /// Order matters: Version must be known before the menu scan tests for cascading menus, and
        /// Generate_Paths must fill ShellKeys and _allKeys before Generate_Menu_Data reads them.
        /// </summary>
        public RcEditor() {
            Version = this.get_windows_version();
            this.Generate_Paths();
            this.Generate_Menu_Data();
            this.get_hidden_items();
        }

        /// <summary>
        /// Builds ShellKeys in two passes: every root key that starts with a dot, then the known
        /// class names that exist. For example, a registry holding .txt, txtfile and Directory
        /// gives .txt, Directory and Directory\Background; txtfile is reached later through the
        /// default value of .txt.
        /// </summary>
        public void Generate_Paths() {
            var paths = new List<string>();
            // Kept in a field so the menu scan can test names without reopening the root.
            this._allKeys = Registry.ClassesRoot.GetSubKeyNames();

            foreach (var subKey in _allKeys) {
                if (subKey.StartsWith(".")) {
                    paths.Add(subKey);
                }
            }
            foreach (var subKey in this._extraKeys) {
                // Listed as the registry spells it, so that names read back from it later match.
                var registryName = this._allKeys.FirstOrDefault(k => KeyNameIs(k, subKey));
                // Directory\Background is a subkey path, not a root name, so the lookup always
                // misses it and it is added by its literal name.
                if (registryName != null || subKey == @"Directory\Background") {
                    paths.Add(registryName ?? subKey);
                }
            }
            this.ShellKeys = paths.ToArray();
        }

        /// <summary>
        /// Compares registry key names as the Windows registry does, without case.
        /// </summary>
        private static bool KeyNameIs(string name, string expected) {
            return string.Equals(name, expected, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Scans every ShellKeys entry in one of two modes. With shellExtsCheck false it collects
        /// plain shell verbs into ShellMenus and cascading parents into CascadingMenus. With true
        /// it collects shellex ContextMenuHandlers into ShellExts and refreshes HiddenShellExts.
        /// Each mode leaves the other mode's array untouched.
        /// </summary>
        public void Generate_Menu_Data(bool shellExtsCheck = false) {
            var tmpItemSet = new List<ShellExt>();
            var tmpMenuSet = new List<ShellFileExt>();
            // Only the verb scan adds cascading parents, so only it resets the list; a shellex
            // scan keeps the previous one.
            if (!shellExtsCheck) {
                CascadingMenus = new List<CascadingMenu>();
            }

            foreach (var shellKey in ShellKeys) {
                if (shellKey != null) {// stops from falling over if registry is kicking up a nil name
                    // Starts as the key itself; for an extension it becomes the ProgID named by
                    // the extension's default value, so .txt with default txtfile is read under
                    // txtfile.
                    string shellKeyFileType = shellKey;
                    if (shellKey.StartsWith("."))
                    {
                        RegistryKey shellKeyFile = Registry.ClassesRoot.OpenSubKey(shellKey);
                        if (shellKeyFile != null)
                        {
                            // get Keys that are used as refrence under HKEY_CLASSES_ROOT
                            if (shellKeyFile.GetValue(null) != null)
                            {
                                shellKeyFileType = shellKeyFile.GetValue(null).ToString();
                            }
                        }
                    }

                    // Check against root sub keys and against "Directory\Background" key
                    if (this._allKeys.Contains(shellKeyFileType, StringComparer.OrdinalIgnoreCase) || shellKeyFileType == @"Directory\Background") {
                        // typeKey is the ProgID key, or the extension key itself when the
                        // extension has no default value.
                        RegistryKey typeKey = Registry.ClassesRoot.OpenSubKey(shellKeyFileType);
                        if (!shellExtsCheck) {
                            // Only the exact spellings shell and Shell are tested here.
                            if (typeKey != null && (typeKey.GetSubKeyNames().Contains("shell") || typeKey.GetSubKeyNames().Contains("Shell"))) {
                                // Context menu items
                                RegistryKey shellKeyFolder = typeKey.OpenSubKey("shell") ?? typeKey.OpenSubKey("Shell");
                                if (shellKeyFolder != null && shellKeyFolder.SubKeyCount > 0) {
                                    var commandNames = shellKeyFolder.GetSubKeyNames();
                                    foreach (var commandName in commandNames) {
                                        // Final Command Setup
                                        RegistryKey command = shellKeyFolder.OpenSubKey(commandName);
                                        // Menu Setup - Cascading Menu

                                        if (Version == Windows.Seven) {
                                            // A verb with a SubCommands value is a cascading
                                            // parent: it goes into CascadingMenus with its
                                            // sub-items and the continue keeps it out of
                                            // ShellMenus. On the XP and Vista classes this check
                                            // is skipped, so such a verb falls through to the
                                            // command check below.
                                            if (command != null && command.GetValueNames().Contains("SubCommands")) {
                                                var cascadingMenu = new CascadingMenu {
                                                    ExtName = shellKey,
                                                    CascadingMenuName = commandName,
                                                    Items = this.get_items_menu(commandName, shellKey)
                                                };
                                                CascadingMenus.Add(cascadingMenu);
                                                continue;
                                            }
                                        }

                                        // Other stuff ;)
                                        if (command != null && (command.GetSubKeyNames().Contains("command") || command.GetSubKeyNames().Contains("Command"))) {
                                            // The open and play verbs, in these two spellings
                                            // each, are never listed.
                                            if (!(commandName == "open" || commandName == "Open" || commandName == "play") && commandName != "Play") {
                                                var menuSet = new ShellFileExt();
                                                menuSet.KeyName = commandName;
                                                menuSet.ExtName = shellKey;

                                                // Icon is copied only when the verb key has one;
                                                // otherwise the field keeps whatever ShellFileExt
                                                // starts with.
                                                if (command.GetValue("Icon") != null) {
                                                    menuSet.Icon = command.GetValue("Icon").ToString();
                                                }

                                                RegistryKey command1 = command.OpenSubKey("command");
                                                RegistryKey command2 = command.OpenSubKey("Command");
                                                RegistryKey cmdFile;

                                                // Prefers the default value of the lowercase command
                                                // key; otherwise reads the Command key, storing an
                                                // empty string when it has no default value.
                                                if (command1 != null && command1.GetValue(null) != null) {
                                                    cmdFile = command.OpenSubKey("command");
                                                    if (cmdFile != null)
                                                        menuSet.Command = cmdFile.GetValue(null).ToString();
                                                }
                                                else {
                                                    cmdFile = command.OpenSubKey("Command");
                                                    if (cmdFile != null)
                                                        menuSet.Command = command2 != null && command2.GetValue(null) != null ? cmdFile.GetValue(null).ToString() : "";
                                                }

                                                // FileType is the key that owns the shell key; the
                                                // edit, hide and remove methods build their paths
                                                // from it.
                                                menuSet.FileType = shellKeyFileType;

                                                // The description is the ProgID's default value.
                                                // When there is none, the text after the first dot
                                                // of the extension is upper-cased with File
                                                // appended, so .tar.gz gives TAR File. Class names
                                                // such as Directory get an empty description.
                                                if (shellKey.StartsWith(".")) {
                                                    if (typeKey.GetValue(null) != null && typeKey.GetValue(null).ToString() != "") {
                                                        menuSet.TypeDescription = typeKey.GetValue(null).ToString();
                                                    }
                                                    else if (shellKeyFileType.StartsWith(".")) {
                                                        menuSet.TypeDescription = shellKeyFileType.Split('.')[1].ToUpper() + " File";
                                                    }
                                                    else {
                                                        menuSet.TypeDescription = shellKey.Split('.')[1].ToUpper() + " File";
                                                    }
                                                }
                                                else {
                                                    menuSet.TypeDescription = "";
                                                }

                                                // The verb key's default value is its display text;
                                                // a missing or empty one falls back to the verb's
                                                // key name.
                                                if (command.GetValue(null) != null && command.GetValue(null).ToString() != "") {
                                                    menuSet.MenuName = command.GetValue(null).ToString();
                                                }
                                                else {
                                                    menuSet.MenuName = commandName;
                                                }

                                                tmpMenuSet.Add(menuSet);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // shellEx
                        else {
                            // Shellex mode: four spellings of the shellex key are tested as exact
                            // names.
                            if (
                                typeKey != null && (typeKey.GetSubKeyNames().Contains("shellex") ||
                                 typeKey.GetSubKeyNames().Contains("ShellEx") ||
                                 typeKey.GetSubKeyNames().Contains("Shellex") ||
                                 typeKey.GetSubKeyNames().Contains("shellEx"))) {
                                var shellExFolder = typeKey.OpenSubKey("shellex") ?? typeKey.OpenSubKey("ShellEx") ??
                                                    typeKey.OpenSubKey("Shellex") ?? typeKey.OpenSubKey("shellEx");
                                // ContextMenuHandlers is matched ignoring case but opened by this
                                // one spelling.
                                if (shellExFolder != null && shellExFolder.GetSubKeyNames().Contains("ContextMenuHandlers", StringComparer.OrdinalIgnoreCase)) {
                                    var shellExContextMenuHandlers = shellExFolder.OpenSubKey("ContextMenuHandlers");

                                    if (shellExContextMenuHandlers != null) {
                                        foreach (var shellHandler in shellExContextMenuHandlers.GetSubKeyNames()) {
                                            // TypeDescription is recomputed from the extension
                                            // through generate_FileExtDesc rather than taken from
                                            // typeKey.
                                            var shellExTmp = new ShellExt {
                                                ExtName = shellKey,
                                                FileType = shellKeyFileType,
                                                KeyName = shellHandler,
                                                TypeDescription = this.generate_FileExtDesc(shellKey)
                                            };
                                            // A handler key named in braces, starting with { and
                                            // with its last } as the final character, is itself
                                            // the CLSID. It is kept only when
                                            // HKEY_CLASSES_ROOT\CLSID has that key with a default
                                            // value, which becomes the display name.
                                            if (shellHandler.StartsWith("{") && shellHandler.LastIndexOf("}", StringComparison.Ordinal) == shellHandler.Length - 1) {
                                                shellExTmp.CLSID = shellHandler;
                                                var clsid = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + shellHandler);
                                                if (clsid != null) {
                                                    if (clsid.GetValue(null) != null)
                                                    {
                                                        shellExTmp.Name = clsid.GetValue(null).ToString();
                                                        tmpItemSet.Add(shellExTmp);
                                                    }
                                                }
                                            }
                                            else {
                                                // Otherwise the handler key's default value must
                                                // hold the braced CLSID. Here the handler's key name
                                                // is the fallback display name, so the entry is kept
                                                // whenever the CLSID key exists, even without a
                                                // default value.
                                                var handlerKey = shellExContextMenuHandlers.OpenSubKey(shellHandler);
                                                if (handlerKey != null && handlerKey.GetValue(null) != null) {
                                                    var CLSID = handlerKey.GetValue(null).ToString();
                                                    if (CLSID.StartsWith("{") && CLSID.LastIndexOf("}", StringComparison.Ordinal) == CLSID.Length - 1) {
                                                        shellExTmp.Name = shellHandler;
                                                        shellExTmp.CLSID = CLSID;
                                                        RegistryKey clsid = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + CLSID);
                                                        if (clsid != null) {
                                                            if (clsid.GetValue(null) != null) {
                                                                shellExTmp.Name = clsid.GetValue(null).ToString();
                                                            }
                                                            tmpItemSet.Add(shellExTmp);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Shellex mode also refreshes the hidden handlers, so both arrays come from the same
            // pass.
            if (shellExtsCheck) {
                this.hidden_shellex_generator();
                ShellExts = tmpItemSet.ToArray();
            }
            else {
                ShellMenus = tmpMenuSet.ToArray();
            }
        }


        /// <summary>
        /// Moves a plain verb into a cascading menu. The verb's key goes from the ShellFileExt's
        /// source path to its destination path. When registry_move reports success, the moved key
        /// gets an MUIVerb holding the old display name if it lacks one, and the named parent's
        /// SubCommands gains the moved name.
        /// </summary>
        public void add_to_commandStore(ShellFileExt shellMenu, string menuName) {
            // Read before the move because the destination needs it as its MUIVerb text.
            var title = shellMenu.MenuName;
            try {
                RegistryKey source = shellMenu.registrySourcePath_Generator();
                RegistryKey destination = shellMenu.registryDestinationPath_Generator();
                if (RegistryIO.registry_move(source, destination)) {
                    if (destination != null) {
                        if (!destination.GetValueNames().Contains("MUIVerb")) {
                            destination.SetValue("MUIVerb", title);
                        }
                        // CreateSubKey opens the parent under the ProgID, or creates it if absent.
                        RegistryKey menu = Registry.ClassesRoot.CreateSubKey(shellMenu.FileType + @"\shell\" + menuName);
                        if (menu != null) {
                            string commands = "";
                            if (menu.GetValue("SubCommands") != null) {
                                commands = menu.GetValue("SubCommands").ToString();
                            }
                            if (shellMenu.ExtName.StartsWith(".")) {
                                // The stored name is the verb key plus the extension without its
                                // dot: KeyName print on .txt appends printtxt; to SubCommands, and
                                // move_from_menu later splits it at the last txt. Class names are
                                // appended whole, so edit on Directory gives editDirectory;.
                                commands = commands + shellMenu.KeyName + shellMenu.ExtName.Substring(1) + ";";
                            }
                            else {
                                commands = commands + shellMenu.KeyName + shellMenu.ExtName + ";";
                            }
                            menu.SetValue("SubCommands", commands);
                        }
                        this.Generate_Menu_Data();
                    }
                }
            }
            catch (UnauthorizedAccessException) {
                // Access denial from any registry call in the try is shown in a message box
                // instead of propagating; other exceptions still propagate.
                MessageBox.Show(Resources.RcEditor_Windows_doesn_t_permit_the_operation, Resources.RcEditor_Access_Denied, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }


        /// <summary>
        /// Parks a plain verb at the ShellFileExt's hide path. When registry_move reports success,
        /// both visible and hidden verbs are rescanned so the lists reflect the new place.
        /// </summary>
        public void hide_menu_item(ShellFileExt shellMenu) {
            try {
                RegistryKey source = shellMenu.registrySourcePath_Generator();
                RegistryKey destination = shellMenu.registryHidePath_Generator();
                if (RegistryIO.registry_move(source, destination)) {
                    this.Generate_Menu_Data();
                    this.get_hidden_items();
                }
            }
            catch (UnauthorizedAccessException) {
                MessageBox.Show(Resources.RcEditor_Windows_doesn_t_permit_the_operation, Resources.RcEditor_Access_Denied, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        public void get_hidden_items() {
            var hiddenList = new List<HiddenItems>();
            // The editor's store under HKEY_LOCAL_MACHINE. Each child except HiddenExts is an
            // extension or class name holding hidden verb keys; HiddenExts holds shellex handlers
            // and is read by hidden_shellex_generator.
            RegistryKey hiddenItems = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ZalroVia\Right Click Editor");
            if (hiddenItems != null) {
                foreach (var extName in hiddenItems.GetSubKeyNames()) {
                    if (!KeyNameIs(extName, "HiddenExts")) {
                        RegistryKey ext = hiddenItems.OpenSubKey(extName);
                        if (ext != null) {
                            foreach (var fileType in ext.GetSubKeyNames()) {
                                // Directory\Background is stored nested, as Directory then
                                // Background, so its verbs sit one level deeper; they are read
                                // from that path with ExtName restored to Directory\Background.
                                if (KeyNameIs(extName, "Directory") && KeyNameIs(fileType, "Background")) {
                                    RegistryKey background = hiddenItems.OpenSubKey(@"Directory\Background");
                                    if (background != null) {
                                        foreach (var keyName in background.GetSubKeyNames()) {
                                            var hiddenItem = new HiddenItems();
                                            hiddenItem.ExtName = @"Directory\Background";
                                            hiddenItem.KeyName = keyName;
                                            RegistryKey command = background.OpenSubKey(keyName);
                                            // Display text as in the verb scan: default value,
                                            // else key name.
                                            if (command != null && command.GetValue(null) != null && command.GetValue(null).ToString() != "") {
                                                hiddenItem.MenuName = command.GetValue(null).ToString();
                                            }
                                            else {
                                                hiddenItem.MenuName = keyName;
                                            }
                                            hiddenList.Add(hiddenItem);
                                        }
                                    }
                                }
                                else {
                                    // Any other child of an extension key, including other
                                    // children of Directory, counts as one hidden verb.
                                    var hiddenItem = new HiddenItems();
                                    hiddenItem.ExtName = extName;
                                    hiddenItem.KeyName = fileType;
                                    RegistryKey command = ext.OpenSubKey(fileType);
                                    if (command != null && command.GetValue(null) != null && command.GetValue(null).ToString() != "") {
                                        hiddenItem.MenuName = command.GetValue(null).ToString();
                                    }
                                    else {
                                        hiddenItem.MenuName = fileType;
                                    }
                                    hiddenList.Add(hiddenItem);
                                }
                            }
                        }
                    }
                }
            }

            // Replaced even when the store key is missing, giving an empty array.
            this.Hiddenitems = hiddenList.ToArray();
        }

        /// <summary>
        /// Restores a hidden verb to the path given by the HiddenItems object. Once the move
        /// succeeds and the item's extension key in the store has no children left, that key is
        /// deleted so the store holds no empty entries. Both lists are then rescanned.
        /// </summary>
        public void undo_hide(HiddenItems hiddenItem) {
            try {
                RegistryKey source = hiddenItem.registrySourcePath_Generator();
                RegistryKey destination = hiddenItem.registryUndoHidePath_Generator();
                if (RegistryIO.registry_move(source, destination)) {
                    // For Directory\Background this checks the nested Background key, so the
                    // Directory key itself stays in place.
                    RegistryKey parent = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ZalroVia\Right Click Editor\" + hiddenItem.ExtName);
                    if (parent != null && parent.SubKeyCount == 0) {
                        Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\ZalroVia\Right Click Editor\" + hiddenItem.ExtName);
                    }
                    this.Generate_Menu_Data();
                    this.get_hidden_items();
                }
            }
            catch (UnauthorizedAccessException) {
                MessageBox.Show(Resources.RcEditor_Windows_doesn_t_permit_the_operation, Resources.RcEditor_Access_Denied, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Creates an empty cascading parent under the ProgID's shell key. MUIVerb and Icon carry
        /// the display name and icon, and an empty SubCommands marks it for the cascading scan.
        /// Nothing is created when the ProgID has no shell key, or when a verb of that name exists,
        /// ignoring case.
        /// </summary>
        public void new_Menu(string fileExt, string name, string iconPath = @"%SystemRoot%\System32\shell32.dll,46") {
            name = name.Trim();
            iconPath = iconPath.Trim();
            string ext = fileExt;

            if (fileExt.StartsWith(".")) {
                // Extensions are mapped to their ProgID so the parent sits where the verb scan
                // looks for it.
                ext = this.generate_fileExtName(fileExt);
            }
            if (Registry.ClassesRoot.OpenSubKey(ext + @"\shell\") != null) {
                RegistryKey extShell = Registry.ClassesRoot.OpenSubKey(ext + @"\shell\");

                if (extShell != null && !extShell.GetSubKeyNames().Contains(name, StringComparer.OrdinalIgnoreCase)) {
                    RegistryKey extMenu = Registry.ClassesRoot.CreateSubKey(ext + @"\shell\" + name);
                    if (extMenu != null) {
                        extMenu.SetValue("MUIVerb", name);
                        extMenu.SetValue("Icon", iconPath);
                        extMenu.SetValue("SubCommands", "");
                    }
                }
                // Runs whether or not a key was created.
                this.Generate_Menu_Data();
            }
        }

        /// <summary>
        /// Takes one item out of a cascading menu. It rewrites SubCommands without the item and
        /// moves the item's CommandStore key back under the ProgID's shell key, with the extension
        /// suffix removed from its name.
        /// </summary>
        public void move_from_menu(string menuName, string fileExt, string itemKeyName) {
            string ext = fileExt;

            if (fileExt.StartsWith(".")) {
                ext = this.generate_fileExtName(fileExt);
            }

            var subMenu = Registry.ClassesRoot.CreateSubKey(ext + @"\shell\" + menuName);
            string command = "";
            if (subMenu.GetValue("SubCommands") != null) {
                // Rebuilds the list with ; after each kept name, dropping empty entries and every
                // exact match of itemKeyName: printtxt;edittxt; minus printtxt gives edittxt;.
                string[] commandOptions = subMenu.GetValue("SubCommands").ToString().Split(';');
                foreach (string subCommand in commandOptions) {
                    if (subCommand != "") {
                        if (subCommand != itemKeyName) {
                            command = command + subCommand + ";";
                        }
                    }
                }
            }

            RegistryKey source = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\CommandStore\shell\" + itemKeyName);
            RegistryKey destination;
            if (fileExt.StartsWith(".")) {
                // The verb name is what precedes the last occurrence of the extension without its
                // dot, so printtxt on .txt gives print; if that suffix is absent, the whole name
                // is used.
                int index = itemKeyName.LastIndexOf(fileExt.Substring(1), StringComparison.Ordinal);
                destination = Registry.ClassesRoot.CreateSubKey(ext + @"\shell\" + itemKeyName.Substring(0, index < 0 ? itemKeyName.Length : index));
            }
            else {
                int index = itemKeyName.LastIndexOf(fileExt, StringComparison.Ordinal);
                destination = Registry.ClassesRoot.CreateSubKey(ext + @"\shell\" + itemKeyName.Substring(0, index < 0 ? itemKeyName.Length : index));
            }
            RegistryIO.registry_move(source, destination);
            subMenu.SetValue("SubCommands", command);
            this.Generate_Menu_Data();
        }

        /// <summary>
        /// Deletes a cascading parent after returning each of its items to a plain verb through
        /// move_from_menu. The split list is taken once up front, so the rewrites of SubCommands
        /// inside move_from_menu do not affect this loop.
        /// </summary>
        public void delete_menu(string menuName, string fileExt) {
            string ext = fileExt;

            if (fileExt.StartsWith(".")) {
                ext = this.generate_fileExtName(fileExt);
            }
            var item = Registry.ClassesRoot.CreateSubKey(ext + @"\shell\" + menuName);
            if (item != null) {
                if (item.GetValue("SubCommands") != null) {
                    string[] commandOptions = item.GetValue("SubCommands").ToString().Split(';');
                    foreach (var subCommand in commandOptions) {
                        if (subCommand != "") {
                            this.move_from_menu(menuName, fileExt, subCommand);
                        }
                    }
                }
                // The handle on the parent is released before its tree is deleted.
                item.Close();
                Registry.ClassesRoot.DeleteSubKeyTree(ext + @"\shell\" + menuName);
                this.Generate_Menu_Data();
            }
        }

        /// <summary>
        /// Lists a cascading menu's items. Each non-empty name in the parent's SubCommands is
        /// looked up under the CommandStore shell key, and its default value becomes the display
        /// name, falling back to the name. Order follows SubCommands.
        /// </summary>
        public MenuItems[] get_items_menu(string menuName, string fileExt) {
            var tmpList = new List<MenuItems>();
            string ext = fileExt;

            if (fileExt.StartsWith(".")) {
                ext = this.generate_fileExtName(fileExt);
            }
            // CreateSubKey opens the key or creates it when absent, so a missing parent ends up as
            // an empty key and yields no items.
            var subMenu = Registry.ClassesRoot.CreateSubKey(ext + @"\shell\" + menuName);
            if (subMenu != null) {
                if (subMenu.GetValue("SubCommands") != null) {
                    string[] commandOptions = subMenu.GetValue("SubCommands").ToString().Split(';');
                    foreach (string subCommand in commandOptions)
                    {
                        if (subCommand != "")
                        {
                            // Likewise an item with no CommandStore key is created empty and shown
                            // under its key name.
                            RegistryKey item = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\CommandStore\shell\" + subCommand);
                            MenuItems menuItem = new MenuItems
                            {
                                KeyName = subCommand
                            };
                            if (item != null && item.GetValue(null) != null && item.GetValue(null).ToString() != "")
                                menuItem.MenuName = item.GetValue(null).ToString();
                            else
                                menuItem.MenuName = menuItem.KeyName;
                            tmpList.Add(menuItem);
                        }
                    }
                }
            }
            return tmpList.ToArray();
        }


        /// <summary>
        /// Maps an extension to its ProgID through the extension key's default value, so .txt with
        /// default txtfile gives txtfile. Class names, unknown extensions and extensions without a
        /// default come back unchanged.
        /// </summary>
        public string generate_fileExtName(string fileExt) {
            string ext = fileExt;

            if (fileExt.StartsWith(".")) {
                var fileType = Registry.ClassesRoot.OpenSubKey(fileExt);
                if (fileType != null && fileType.GetValue(null) != null) {
                    ext = fileType.GetValue(null).ToString();
                }
            }
            else {
                ext = fileExt;
            }
            return ext;
        }

        /// <summary>
        /// Describes an extension for display: the ProgID's default value when non-empty, otherwise
        /// the text after the first dot upper-cased with File appended, so .txt gives TXT File.
        /// Anything not starting with a dot, or an extension whose ProgID key is missing, is
        /// returned as given.
        /// </summary>
        public string generate_FileExtDesc(string fileExt) {
            string ext = this.generate_fileExtName(fileExt);
            RegistryKey fileType = Registry.ClassesRoot.OpenSubKey(ext);
            if (fileExt.StartsWith(".")) {
                if (fileType != null) {
                    if (fileType.GetValue(null) != null && fileType.GetValue(null).ToString() != "") {
                        return fileType.GetValue(null).ToString();
                    }
                    else {
                        if (ext.StartsWith(".")) {
                            return ext.Split('.')[1].ToUpper() + " File";
                        }
                        else {
                            return fileExt.Split('.')[1].ToUpper() + " File";
                        }
                    }
                }
                else {
                    return fileExt;
                }
            }
            return fileExt;
        }

        /// <summary>
        /// Maps Environment.OSVersion to the enum: 5.x is XP, 6.0 is Vista, and 6.1 to 6.3 and 10
        /// are Seven. Every other version, including unlisted 6.x minors, falls back to XP.
        /// </summary>
        public Windows get_windows_version() {
            OperatingSystem os = Environment.OSVersion;
            switch (os.Version.Major) {
                case 5:
                    return Windows.XP;
                case 6:
                    switch (os.Version.Minor) {
                        case 0:
                            return Windows.Vista;
                        case 1:
                        case 2:
                        case 3:
                            return Windows.Seven;
                    }
                    break;
                case 10:
                    return Windows.Seven;
            }
            return Windows.XP;
        }

        /// <summary>
        /// Deletes the verb key with its subtree under FileType, only if it exists. ShellMenus is
        /// not rebuilt here, so it keeps listing the item until Generate_Menu_Data runs.
        /// </summary>
        public void remove_shell_item(ShellFileExt shellItem) {
            if (Registry.ClassesRoot.OpenSubKey(shellItem.FileType + @"\shell\" + shellItem.KeyName) != null) {
                try {
                    Registry.ClassesRoot.DeleteSubKeyTree(shellItem.FileType + @"\shell\" + shellItem.KeyName);
                }
                catch (UnauthorizedAccessException) {
                    MessageBox.Show(Resources.RcEditor_Windows_doesn_t_permit_the_operation, Resources.RcEditor_Access_Denied, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }


        /// <summary>
        /// Same pattern for a shellex handler; ShellExts keeps the entry until the next
        /// Generate_Menu_Data(true).
        /// </summary>
        public void remove_shellx_item(ShellExt shellexItem) {
            if (Registry.ClassesRoot.OpenSubKey(shellexItem.FileType + @"\shellex\ContextMenuHandlers\" + shellexItem.KeyName) != null) {
                try {
                    Registry.ClassesRoot.DeleteSubKeyTree(shellexItem.FileType + @"\shellex\ContextMenuHandlers\" + shellexItem.KeyName);
                }
                catch (UnauthorizedAccessException) {
                    MessageBox.Show(Resources.RcEditor_Windows_doesn_t_permit_the_operation, Resources.RcEditor_Access_Denied, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Parks a handler in the HiddenExts store under ExtName, then FileType, then the original
        /// shellex path: .txt, txtfile and handler H land at
        /// HiddenExts\.txt\txtfile\shellex\ContextMenuHandlers\H. For Directory\Background both
        /// parts hold that name, giving
        /// HiddenExts\Directory\Background\Directory\Background\shellex\..., the layout
        /// hidden_shellex_generator reads.
        /// </summary>
        public void hide_shellx_item(ShellExt shellexItem) {
            try {
                // Both ends are opened with CreateSubKey, so a missing source becomes an empty key
                // before the move.
                RegistryKey source = Registry.ClassesRoot.CreateSubKey(shellexItem.FileType + @"\shellex\ContextMenuHandlers\" + shellexItem.KeyName);
                RegistryKey destination = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\ZalroVia\Right Click Editor\HiddenExts\" + shellexItem.ExtName + @"\" + shellexItem.FileType + @"\shellex\ContextMenuHandlers\" + shellexItem.KeyName);
                RegistryIO.registry_move(source, destination);
            }
            catch (UnauthorizedAccessException) {
                MessageBox.Show(Resources.RcEditor_Windows_doesn_t_permit_the_operation, Resources.RcEditor_Access_Denied, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Rebuilds HiddenShellExts by walking HiddenExts two levels deep, extension then ProgID,
        /// and reading each one's shellex\ContextMenuHandlers.
        /// </summary>
        public void hidden_shellex_generator() {
            var shellExsTmp = new List<ShellExt>();
            RegistryKey hiddenItems = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ZalroVia\Right Click Editor\HiddenExts");
            if (hiddenItems != null) {
                foreach (var extName in hiddenItems.GetSubKeyNames()) {
                    var ext = hiddenItems.OpenSubKey(extName);
                    if (ext != null) {
                        foreach (var fileType in ext.GetSubKeyNames()) {
                            RegistryKey handlers;
                            // The doubled Directory\Background path splits as extension Directory
                            // and ProgID Background, so its handlers sit under
                            // Background\Directory\Background rather than Background\shellex.
                            if (KeyNameIs(extName, "Directory") && KeyNameIs(fileType, "Background")) {
                                handlers = ext.OpenSubKey(@"Background\Directory\Background\shellex\ContextMenuHandlers");
                            }
                            else {
                                handlers = ext.OpenSubKey(fileType + @"\shellex\ContextMenuHandlers");
                            }
                            if (handlers != null) {
                                foreach (var keyName in handlers.GetSubKeyNames()) {
                                    // ExtName and FileType are both reset to Directory\Background
                                    // in that case, so undo_hide_shellex_item rebuilds the same
                                    // store path that hide_shellx_item used.
                                    var hiddenShellExt = new ShellExt {ExtName = extName, FileType = fileType, TypeDescription = this.generate_FileExtDesc(extName)};
                                    if (KeyNameIs(extName, "Directory") && KeyNameIs(fileType, "Background")) {
                                        hiddenShellExt.ExtName = @"Directory\Background";
                                        hiddenShellExt.TypeDescription = @"Directory\Background";
                                        hiddenShellExt.FileType = @"Directory\Background";
                                    }
                                    hiddenShellExt.KeyName = keyName;
                                    // Same CLSID rules as the live scan: a braced key name must
                                    // resolve to a CLSID key with a default value. Otherwise the
                                    // key's default value must be braced and its CLSID key must
                                    // exist.
                                    if (keyName.StartsWith("{") && keyName.LastIndexOf("}", StringComparison.Ordinal) == keyName.Length - 1) {
                                        hiddenShellExt.CLSID = keyName;
                                        RegistryKey clsid = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + keyName);
                                        if (clsid != null) {
                                            if (clsid.GetValue(null) != null) {
                                                hiddenShellExt.Name = clsid.GetValue(null).ToString();
                                                shellExsTmp.Add(hiddenShellExt);
                                            }
                                        }
                                    }
                                    else {
                                        var handlerKey = handlers.OpenSubKey(keyName);
                                        if (handlerKey != null && handlerKey.GetValue(null) != null) {
                                            var keyNameValue = handlerKey.GetValue(null).ToString();
                                            if (keyNameValue.StartsWith("{") &&
                                                keyNameValue.LastIndexOf("}", StringComparison.Ordinal) == keyNameValue.Length - 1) {
                                                hiddenShellExt.Name = keyName;
                                                hiddenShellExt.CLSID = keyNameValue;
                                                RegistryKey clsid = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + keyNameValue);
                                                if (clsid != null) {
                                                    if (clsid.GetValue(null) != null) {
                                                        hiddenShellExt.Name = clsid.GetValue(null).ToString();
                                                    }
                                                    shellExsTmp.Add(hiddenShellExt);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            this.HiddenShellExts = shellExsTmp.ToArray();
        }


        /// <summary>
        /// Moves a handler from the HiddenExts store back under its ProgID, building both paths as
        /// hide_shellx_item does. Access denial propagates to the caller here, and no rescan is
        /// run.
        /// </summary>
        public void undo_hide_shellex_item(ShellExt hiddenShellExt) {
            RegistryKey source =
                Registry.LocalMachine.CreateSubKey(
                    @"SOFTWARE\ZalroVia\Right Click Editor\HiddenExts\" + hiddenShellExt.ExtName + @"\" + hiddenShellExt.FileType +
                    @"\shellex\ContextMenuHandlers\" + hiddenShellExt.KeyName);
            RegistryKey destination =
                Registry.ClassesRoot.CreateSubKey(hiddenShellExt.FileType + @"\shellex\ContextMenuHandlers\" + hiddenShellExt.KeyName);
            if (RegistryIO.registry_move(source, destination)) {
                RegistryKey parent =
                    Registry.LocalMachine.OpenSubKey(
                        @"SOFTWARE\ZalroVia\Right Click Editor\HiddenExts\" + hiddenShellExt.ExtName + @"\" + hiddenShellExt.FileType +
                        @"\shellex\ContextMenuHandlers");
                if (parent != null && parent.SubKeyCount == 0) {
                    // Once ContextMenuHandlers in the store is empty, the whole ExtName\FileType
                    // branch goes: for .txt and txtfile this removes HiddenExts\.txt\txtfile and
                    // leaves the .txt key.
                    Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\ZalroVia\Right Click Editor\HiddenExts\" + hiddenShellExt.ExtName + @"\" + hiddenShellExt.FileType);
                }
            }
        }

        /// <summary>
        /// Adds a plain verb under the ProgID's shell key, creating shell if needed. The verb key's
        /// default value is the display name, and its command subkey holds the command line. A name
        /// that already exists, ignoring case, is left alone and no rescan runs.
        /// </summary>
        public void add_item(string fileExt, string name, string command, string arguments, string icon) {
            var ext = this.generate_fileExtName(fileExt);
            RegistryKey exts = Registry.ClassesRoot.CreateSubKey(ext + @"\shell\");

            if (exts != null) {
                var extSubKeys = exts.GetSubKeyNames();
                if (!extSubKeys.Contains(name, StringComparer.OrdinalIgnoreCase)) {
                    RegistryKey menuKey = exts.CreateSubKey(name);
                    if (menuKey != null) {
                        menuKey.SetValue(null, name);
                        // Icon is written only on the Seven class.
                        if (Version == Windows.Seven) {
                            menuKey.SetValue("Icon", icon);
                        }
                        RegistryKey commandKey = menuKey.CreateSubKey("command");
                        if (commandKey != null) {
                            // With arguments, the program path is quoted: C:\x.exe and %1 give
                            // "C:\x.exe" %1. Without arguments the path is written unquoted,
                            // followed by a single space.
                            if (arguments != "") {
                                commandKey.SetValue(null, "\"" + command + "\" " + arguments);
                            }
                            else {
                                commandKey.SetValue(null, command + " " + arguments);
                            }
                        }
                        this.Generate_Menu_Data();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first ShellMenus entry whose ExtName and MenuName match exactly, case
        /// included, or null when none does. The search uses the array from the last verb scan, not
        /// the registry.
        /// </summary>
        public ShellFileExt item_details(string fileExt, string menuname) {
            foreach (var shellMenu in this.ShellMenus) {
                if (shellMenu.ExtName == fileExt) {
                    if (shellMenu.MenuName == menuname) {
                        return shellMenu;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Rewrites an existing verb in place under FileType\shell\KeyName: the display name, Icon
        /// on the Seven class, and the command line with the same quoting as add_item. KeyName is
        /// kept, so a new name changes only the displayed text. Any exception, not only access
        /// denial, is shown as the access-denied message.
        /// </summary>
        public void edit_item(ShellFileExt shellmenu, string name, string command, string arguments, string icon) {
            try {
                RegistryKey key = Registry.ClassesRoot.CreateSubKey(shellmenu.FileType + @"\shell\" + shellmenu.KeyName);
                if (key != null) {
                    key.SetValue(null, name);

                    if (Version == Windows.Seven) {
                        key.SetValue("Icon", icon);
                    }
                    RegistryKey commandKey = key.CreateSubKey("command");
                    if (commandKey != null) {
                        if (arguments != "") {
                            commandKey.SetValue(null, "\"" + command + "\" " + arguments);
                        }
                        else {
                            commandKey.SetValue(null, command + " " + arguments);
                        }
                    }
                    this.Generate_Menu_Data();
                }
            }
            catch (Exception) {
                MessageBox.Show(Resources.RcEditor_Windows_doesn_t_permit_the_operation, Resources.RcEditor_Access_Denied, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
