/*
 * Reads and rewrites Explorer context-menu entries in HKEY_CLASSES_ROOT, and keeps hidden ones
 * under custom_settings_path in HKEY_LOCAL_MACHINE. The constructor sets version, fills shellKeys
 * and allKeys, scans them into shellMenus and cascadingMenus, and loads hiddenitems;
 * Generate_Menu_Data(true) fills shellExts and hiddenShellExts instead. Hiding, unhiding and
 * grouping move whole keys with RegistryIO.registry_move. A cascading menu names its members,
 * which live in the Explorer CommandStore, in a semicolon-separated SubCommands value. Most
 * shell-verb editors end with a rescan, while remove_shell_item and the shellex editors leave
 * refreshing to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Security;

namespace Right_Click_Editor
{
    /// <summary>
    /// Scan results sit in public arrays and lists that are replaced wholesale on every rescan and
    /// never updated in place, so a reference taken before a refresh keeps the old contents.
    /// </summary>
    public class RCEditor
    {
        //Registries that will be shown in the treeView control
        public string[] shellKeys;
        //Store shellFileExt object which contain information about shell menus
        public shellFileExt[] shellMenus;
        //Store HiddenItems object
        public HiddenItems[] hiddenitems;
        //Store list of cascadingMenus object
        public List<cascadingMenu> cascadingMenus;

        //Registries that are not contain "."
        private string[] extraKeys =
            { "AudioCD","DVD","Drive","Directory", "Folder", "WindowsBackupFolderOptions", "NetServer", "PBrush",
            "CABFolder","CompressedFolder","DesktopBackground","Unknown","*","AllFilesystemObjects","opensearchfilefolderresult", 
            "PairingFolderItem", "PairingFolderItemBluetooth","InternetShortcut","OpenSearchProvider",
            "Printers","MSDASC","UserLibraryFolder","Directory\\Background"};
        // All keys in the Classes Root (HKEY_CLASSES_ROOT); filled by "Generate_Paths"
        private string[] allKeys;

        // Registry path (HKEY_LOCAL_MACHINE) that keeps the hidden items
        private const string custom_settings_path = "SOFTWARE\\ZalroVia\\Right Click Editor";
        // Registry path (HKEY_LOCAL_MACHINE) of the Explorer command store
        private const string commandstore_location = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\CommandStore\\shell\\";

        //To show items which can add items to
        public shellExt[] shellExts;
        //To show hidden shellex items from
        public shellExt[] hiddenShellExts;

        // Windows version which you are using (as XP is identical to 2000, we use XP).
        public Windows version;
        // Defining Windows version
        public enum Windows { XP, Vista, Seven };

        /// <summary>
        /// Runs a full scan at construction, so creating an instance reads much of
        /// HKEY_CLASSES_ROOT as well as the settings key.
        /// </summary>
        public RCEditor()
        {
            // Set first because Generate_Menu_Data recognises cascading menus only when version is
            // Seven.
            version = get_windows_version();

            // Must run before Generate_Menu_Data, which iterates shellKeys and checks resolved
            // types against allKeys.
            Generate_Paths();
            // The default false fills shellMenus and cascadingMenus; shellExts and hiddenShellExts
            // stay null until Generate_Menu_Data(true) is called.
            Generate_Menu_Data();
            // Independent of the scan above; it reads only the settings key in HKEY_LOCAL_MACHINE.
            get_hidden_items();
        }

        /// <summary>
        /// Builds shellKeys from every top-level HKEY_CLASSES_ROOT name that starts with a dot, in
        /// registry order, followed by the extraKeys entries that exist there. allKeys keeps the
        /// full top-level list for the validity checks in Generate_Menu_Data, so calling this again
        /// is what picks up newly registered types.
        /// </summary>
        public void Generate_Paths()
        {
            List<string> mergedKeys = new List<string>();

            //Finding subkeys
            allKeys = Registry.ClassesRoot.GetSubKeyNames();
            

            //Adding subkeys which start with '.' to paths
            foreach (string s in allKeys)
            {
                // Only dotted names count as extensions here. The types they point to are reached
                // later through each extension's default value, so they are not added as separate
                // entries.
                if (s.StartsWith("."))
                {
                    mergedKeys.Add(s);
                }
            }

            //Adding extra paths (without '.')
            foreach (string s in extraKeys)
            {
                // Directory\\Background is a nested path rather than a top-level name, so it can
                // never appear in allKeys and is added unconditionally. Contains compares
                // ordinally, so any other extra key is kept only when the registry reports it with
                // the same casing.
                if (allKeys.Contains<string>(s) || s == "Directory\\Background")
                {
                    mergedKeys.Add(s);
                }
            }
            //Put to shellKeys
            shellKeys = mergedKeys.ToArray();

        }

        /// <summary>
        /// Scans shellKeys in one of two modes. With false it collects shell verbs into shellMenus
        /// and, on Seven, menus that carry a SubCommands value into cascadingMenus. With true it
        /// collects shellex ContextMenuHandlers into shellExts and also rebuilds hiddenShellExts.
        /// cascadingMenus is reset in both modes, so after a true call it is empty while shellMenus
        /// keeps its earlier contents.
        /// </summary>
        public void Generate_Menu_Data(bool shellExtsCheck = false)
        {
            List<shellExt> shellExtList = new List<shellExt>();

            List<shellFileExt> tempList = new List<shellFileExt>();

            cascadingMenus = new List<cascadingMenu>();

            //Looping through all paths
            foreach (string key in shellKeys)
            {
                //Looping through all file extensions
                if ((key != null))
                {
                    // An extension's verbs live under the type named by its default value: key
                    // .txt with default txtfile gives fileType txtfile. An extension without a
                    // default is searched directly, and non-dotted keys are their own type.
                    string fileType = key;
                    //Checking File extensions
                    if (key.StartsWith("."))
                    {
                        //Openning path
                        RegistryKey fileType_RGKey = Registry.ClassesRoot.OpenSubKey(key);

                        if (fileType_RGKey != null)
                        {
                            if (fileType_RGKey.GetValue(null) != null)
                            {
                                fileType = fileType_RGKey.GetValue(null).ToString();
                            }
                        }
                    }

                    //Checking Valid paths
                    if (allKeys.Contains<string>(fileType) || fileType == "Directory\\Background")
                    {
                        // The key is opened by its resolved name; a type that is absent at this
                        // point, such as Directory\\Background on a system without it, is skipped.
                        RegistryKey type_RGkey = Registry.ClassesRoot.OpenSubKey(fileType);
                        if (type_RGkey == null)
                            continue;

                        //Display Shell item
                        if (!shellExtsCheck)
                        {
                            //Checking "shell" path
                            if (type_RGkey.GetSubKeyNames().Contains("shell") || type_RGkey.GetSubKeyNames().Contains("Shell"))
                            {
                                // The name test above is case-sensitive, so both spellings are
                                // checked there; the open tries lowercase first and falls back to
                                // Shell.
                                RegistryKey shell_RGKey = type_RGkey.OpenSubKey("shell");
                                if (shell_RGKey == null)
                                {
                                    shell_RGKey = type_RGkey.OpenSubKey("Shell");
                                }


                                //Number of subkeys in "Shell"
                                if (shell_RGKey.SubKeyCount > 0)
                                {
                                    //Looping through subkeys of shell
                                    string[] subkeys = shell_RGKey.GetSubKeyNames();
                                    // Each verb key yields at most one entry: a cascading menu, a
                                    // shellFileExt, or nothing.
                                    foreach (string s in subkeys)
                                    {
                                        RegistryKey subkey_RGKey = shell_RGKey.OpenSubKey(s);
                                        //WIN7 - Menu item that contain submenu items
                                        if (version == Windows.Seven)
                                        {
                                            // A SubCommands value, even an empty one, marks a
                                            // cascading menu, and continue keeps it out of
                                            // shellMenus. Its members are read by get_items_menu
                                            // using the original shellKeys entry, not the resolved
                                            // type.
                                            if (subkey_RGKey.GetValueNames().Contains<string>("SubCommands"))
                                            {
                                                cascadingMenu cMenu = new cascadingMenu();
                                                cMenu.extName = key;
                                                cMenu.cascadingMenuName = s;
                                                cMenu.items = get_items_menu(s, key);

                                                cascadingMenus.Add(cMenu);

                                                continue;
                                            }
                                        }

                                        //Checking "Command" path
                                        if (subkey_RGKey.GetSubKeyNames().Contains("command") || subkey_RGKey.GetSubKeyNames().Contains("Command"))
                                        {
                                            //Don't accept "open" and "play" menu
                                            if ((s != "open" && s != "Open" && s != "play") && s != "Play")
                                            {
                                                // The open/play exclusion compares exact strings, so
                                                // only open, Open, play and Play are dropped; a verb
                                                // named OPEN would still be listed.
                                                shellFileExt shellMenu = new shellFileExt();
                                                // keyName is the registry verb name used to rebuild
                                                // paths later. extName keeps the shellKeys entry, so
                                                // a verb under a type shared by two extensions
                                                // appears once for each extension.
                                                shellMenu.keyName = s;
                                                shellMenu.extName = key;

                                                //Menu icon (if exists)
                                                if (subkey_RGKey.GetValue("Icon") != null)
                                                    shellMenu.icon = subkey_RGKey.GetValue("Icon").ToString();

                                                //Menu commands
                                                RegistryKey command_RGKey = subkey_RGKey.OpenSubKey("command");
                                                RegistryKey command_RGKey2 = subkey_RGKey.OpenSubKey("Command");

                                                // The default value of the lowercase command key
                                                // wins, and the capitalised one is consulted only
                                                // when that is null. A verb whose command key has no
                                                // default gets an empty command.
                                                if (command_RGKey.GetValue(null) != null)
                                                {
                                                    shellMenu.command = subkey_RGKey.OpenSubKey("command").GetValue(null).ToString();
                                                }
                                                else if (command_RGKey2.GetValue(null) != null)
                                                {
                                                    shellMenu.command = subkey_RGKey.OpenSubKey("Command").GetValue(null).ToString();
                                                }
                                                else
                                                {
                                                    shellMenu.command = "";
                                                }


                                                //File type
                                                shellMenu.fileType = fileType;

                                                //type description
                                                if (key.StartsWith("."))
                                                {
                                                    // type_RGkey is the resolved type key, whose default
                                                    // value is the readable description. When that is
                                                    // missing or empty, a label is made from the text
                                                    // after the first dot: .log becomes LOG File and
                                                    // .tar.gz becomes TAR File.
                                                    if (type_RGkey.GetValue(null) != null && type_RGkey.GetValue(null).ToString() != "")
                                                    {
                                                        shellMenu.typeDescription = type_RGkey.GetValue(null).ToString();
                                                    }
                                                    else
                                                    {
                                                        if (fileType.StartsWith("."))
                                                        {
                                                            shellMenu.typeDescription = fileType.Split('.')[1].ToUpper() + " File";
                                                        }
                                                        else
                                                        {
                                                            shellMenu.typeDescription = key.Split('.')[1].ToUpper() + " File";
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Non-extension keys such as Directory get an empty
                                                    // description.
                                                    shellMenu.typeDescription = "";
                                                }


                                                //Menu Name
                                                if (subkey_RGKey.GetValue(null) != null && subkey_RGKey.GetValue(null).ToString() != "")
                                                {
                                                    // The display name is the verb key's default value
                                                    // when that is non-empty, otherwise the key name
                                                    // itself.
                                                    shellMenu.menuName = subkey_RGKey.GetValue(null).ToString();
                                                }
                                                else
                                                {
                                                    shellMenu.menuName = s;
                                                }


                                                //Adding information about shell menus to tempList
                                                tempList.Add(shellMenu);
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        //Otherwise display ShellEx item
                        else
                        {
                            //Checking path "shellex"
                            if ((type_RGkey.GetSubKeyNames().Contains("shellex") || type_RGkey.GetSubKeyNames().Contains("ShellEx")
                             || type_RGkey.GetSubKeyNames().Contains("Shellex") || type_RGkey.GetSubKeyNames().Contains("shellEx")))
                            {
                                // The existence test is case-sensitive, so four spellings are
                                // accepted; the open then tries them in the same order until one
                                // returns a key.
                                RegistryKey shellex_RGKey = type_RGkey.OpenSubKey("shellex");
                                if (shellex_RGKey == null)
                                {
                                    shellex_RGKey = type_RGkey.OpenSubKey("ShellEx");
                                    if (shellex_RGKey == null)
                                    {
                                        shellex_RGKey = type_RGkey.OpenSubKey("Shellex");
                                        if (shellex_RGKey == null)
                                        {
                                            shellex_RGKey = type_RGkey.OpenSubKey("shellEx");
                                        }
                                    }
                                }

                                //Checking path "ContextMenuHandlers"
                                if (shellex_RGKey.GetSubKeyNames().Contains("ContextMenuHandlers"))
                                {
                                    // Each subkey of ContextMenuHandlers is one handler. ext, type
                                    // and description are filled in before deciding whether to
                                    // keep it.
                                    RegistryKey contextMenuHandlers_RGKey = shellex_RGKey.OpenSubKey("ContextMenuHandlers");

                                    foreach (string path in contextMenuHandlers_RGKey.GetSubKeyNames())
                                    {
                                        shellExt shellExt = new shellExt();
                                        shellExt.extName = key;
                                        shellExt.fileType = fileType;
                                        shellExt.keyName = path;
                                        // The description comes from the extension through
                                        // generate_FileExtDesc, which applies the same fallback
                                        // labelling as the shell-verb branch.
                                        shellExt.typeDescription = generate_FileExtDesc(key);


                                        //If key name is "-{CLSID}"
                                        if (path.StartsWith("{") && path.LastIndexOf("}") == path.Length - 1)
                                        {
                                            // A handler named by its own CLSID is kept only if
                                            // HKEY_CLASSES_ROOT\\CLSID has that class with a
                                            // default value, which becomes the display name;
                                            // otherwise it is dropped silently.
                                            shellExt.CLSID = path;
                                            RegistryKey CLSID_RGKey = Registry.ClassesRoot.OpenSubKey("CLSID\\" + path);
                                            if (CLSID_RGKey != null)
                                            {
                                                if (CLSID_RGKey.GetValue(null) != null)
                                                {
                                                    shellExt.name = CLSID_RGKey.GetValue(null).ToString();
                                                    shellExtList.Add(shellExt);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Otherwise the handler key name is a label and its
                                            // default value must hold a brace-delimited CLSID;
                                            // handlers whose default is missing or in another form
                                            // are dropped.
                                            RegistryKey keyname_RGKey = contextMenuHandlers_RGKey.OpenSubKey(path);

                                            //If default value of the key is {CLSID}
                                            if (keyname_RGKey.GetValue(null) != null)
                                            {
                                                String ext_CLSID = keyname_RGKey.GetValue(null).ToString();
                                                if (ext_CLSID.StartsWith("{") && ext_CLSID.LastIndexOf("}") == ext_CLSID.Length - 1)
                                                {

                                                    // The handler name is the fallback label, replaced
                                                    // by the class's default value when there is one.
                                                    // Unlike the branch above, the entry is kept
                                                    // whenever the CLSID key exists, even without a
                                                    // default.
                                                    shellExt.name = path;
                                                    shellExt.CLSID = ext_CLSID;
                                                    RegistryKey CLSID_RGKey = Registry.ClassesRoot.OpenSubKey("CLSID\\" + ext_CLSID);
                                                    if (CLSID_RGKey != null)
                                                    {
                                                        if (CLSID_RGKey.GetValue(null) != null)
                                                        {
                                                            shellExt.name = CLSID_RGKey.GetValue(null).ToString();
                                                        }
                                                        shellExtList.Add(shellExt);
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


            // Only the chosen mode's array is replaced; the other keeps whatever the previous call
            // left.
            if (shellExtsCheck)
            {
                hidden_shellex_generator();

                //Put shell extension items to shellExts
                shellExts = shellExtList.ToArray();
            }
            else
            {
                //Put shell menu items to shellMenus
                shellMenus = tempList.ToArray();
            }
        }

        /// <summary>
        /// Moves one verb into the cascading menu menuName on the same type. The verb key is moved
        /// to the key returned by registryDestinationPath_Generator, and its list name is appended
        /// to the menu's SubCommands value. Nothing is listed if the move reports failure.
        /// </summary>
        public void add_to_commandStore(shellFileExt shellMenu, string menuName)
        {
            //Backup
            string backupMenuName = shellMenu.menuName;
            try
            {
                //Making information for transferring shell menus from registry to another
                RegistryKey registrySource = shellMenu.registrySourcePath_Generator();
                RegistryKey registryDestination = shellMenu.registryDestinationPath_Generator();

                //Transferring operation
                if (RegistryIO.registry_move(registrySource, registryDestination))
                {
                    //Set MUIVerb value in the command store
                    if (registryDestination != null)
                    {
                        // backupMenuName was captured before the move and becomes MUIVerb only
                        // when the moved key has none; an existing MUIVerb is left alone.
                        if (!registryDestination.GetValueNames().Contains<string>("MUIVerb"))
                        {
                            registryDestination.SetValue("MUIVerb", backupMenuName);
                        }

                        //Defining new submenu
                        RegistryKey submenu_RGKey = Registry.ClassesRoot.CreateSubKey(shellMenu.fileType + "\\shell\\" + menuName);
                        // CreateSubKey opens the menu key or creates it, so adding to a menu that
                        // does not exist yet creates one without Icon or MUIVerb.
                        if (submenu_RGKey != null)
                        {
                            string menuItems = "";
                            if (submenu_RGKey.GetValue("SubCommands") != null)
                                menuItems = submenu_RGKey.GetValue("SubCommands").ToString();
                            // The list entry is keyName plus extName without its dot: Print on
                            // .txt appends Printtxt; and Print on Directory appends
                            // PrintDirectory;. move_from_menu later cuts that suffix off to
                            // recover the verb name.
                            if (shellMenu.extName.StartsWith("."))
                                menuItems = menuItems + shellMenu.keyName + shellMenu.extName.Substring(1) + ";";
                            else
                                menuItems = menuItems + shellMenu.keyName + shellMenu.extName + ";";
                            // Existing entries are kept and the new one appended, with no
                            // duplicate check, so adding the same verb twice lists it twice.
                            submenu_RGKey.SetValue("SubCommands", menuItems);
                        }

                        //Making new tree
                        Generate_Menu_Data(false);
                    }
                }
            }
            catch (System.UnauthorizedAccessException)
            {
                // Only access errors are caught here; other exceptions reach the caller.
                MessageBox.Show("Windows doesn't permit the operation.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Hides a verb by moving its key to the key returned by registryHidePath_Generator. It
        /// then refreshes both shellMenus and hiddenitems so the item moves between the lists;
        /// nothing is refreshed if the move reports failure.
        /// </summary>
        public void hide_menu_item(shellFileExt shellMenu)
        {
            try
            {
                //Making information for transferring shell menus from registry to another
                RegistryKey registrySource = shellMenu.registrySourcePath_Generator();
                RegistryKey registryDestination = shellMenu.registryHidePath_Generator();

                //Transferring operation
                if (RegistryIO.registry_move(registrySource, registryDestination))
                {
                    Generate_Menu_Data(false);
                    get_hidden_items();
                }
            }
            catch (System.UnauthorizedAccessException)
            {
                MessageBox.Show("Windows doesn't permit the operation.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Rebuilds hiddenitems from the settings key, where each hidden verb sits at
        /// custom_settings_path\\&lt;ext&gt;\\&lt;verb&gt;. HiddenExts is skipped because it holds
        /// hidden shellex handlers, which hidden_shellex_generator reads.
        /// </summary>
        public void get_hidden_items()
        {
            //Empty list to push to hiddenItems
            List<HiddenItems> hidden_items = new List<HiddenItems>();

            //Opening path that include hiiden item(shell menu)
            RegistryKey hiddenItems_RGKey = Registry.LocalMachine.OpenSubKey(custom_settings_path);
            // With no settings key, hiddenitems becomes an empty array rather than null.
            if (hiddenItems_RGKey != null)
            {
                //Loop through fileExts( * , .jpg , .txt)
                foreach (string extName in hiddenItems_RGKey.GetSubKeyNames())
                {
                    if (extName != "HiddenExts")
                    {
                        //Open path of fileExt
                        RegistryKey ext_RGKey = hiddenItems_RGKey.OpenSubKey(extName);
                        if (ext_RGKey != null)
                        {
                            //Loop through shellFiles
                            foreach (string keyName in ext_RGKey.GetSubKeyNames())
                            {
                                // Directory\\Background is stored one level deeper, so a
                                // Background subkey under Directory is treated as a container and
                                // its children are listed with ExtName Directory\\Background. A
                                // Directory verb actually named Background is read the same way.
                                if (extName == "Directory" && keyName == "Background")
                                {
                                    RegistryKey background_RGKey = hiddenItems_RGKey.OpenSubKey(@"Directory\Background");
                                    foreach (string backgroundshellItem in background_RGKey.GetSubKeyNames())
                                    {
                                        HiddenItems hiddenItem = new HiddenItems();
                                        hiddenItem.ExtName = @"Directory\Background";
                                        hiddenItem.KeyName = backgroundshellItem;

                                        if (background_RGKey.OpenSubKey(backgroundshellItem).GetValue(null) != null && background_RGKey.OpenSubKey(backgroundshellItem).GetValue(null).ToString() != "")
                                        {
                                            hiddenItem.MenuName = background_RGKey.OpenSubKey(backgroundshellItem).GetValue(null).ToString();
                                        }
                                        else
                                        {
                                            hiddenItem.MenuName = backgroundshellItem;
                                        }
                                        hidden_items.Add(hiddenItem);
                                    }
                                }
                                else
                                {
                                    HiddenItems hiddenItem = new HiddenItems();
                                    hiddenItem.ExtName = extName;
                                    hiddenItem.KeyName = keyName;
                                    

                                    // The display name is the hidden key's default value when
                                    // non-empty, otherwise its key name, the same rule as for
                                    // visible verbs.
                                    if (ext_RGKey.OpenSubKey(keyName).GetValue(null) != null && ext_RGKey.OpenSubKey(keyName).GetValue(null).ToString() != "")
                                    {
                                        hiddenItem.MenuName = ext_RGKey.OpenSubKey(keyName).GetValue(null).ToString();
                                    }
                                    else
                                    {
                                        hiddenItem.MenuName = keyName;
                                    }
                                    hidden_items.Add(hiddenItem);
                                }

                            }
                        }

                    }
                }
            }

            //Converting custom list to array and pushing to hiddenItems
            hiddenitems = hidden_items.ToArray();
        }

        /// <summary>
        /// Moves a hidden verb back through registryUndoHidePath_Generator. It then deletes the ext
        /// container in the settings key once it holds no more subkeys, and refreshes both lists.
        /// </summary>
        public void undo_hide(HiddenItems hiddenItem)
        {
            try
            {
                //Moving menus
                RegistryKey registrySource = hiddenItem.registrySourcePath_Generator();
                RegistryKey registryDestination = hiddenItem.registryUndoHidePath_Generator();

                if (RegistryIO.registry_move(registrySource, registryDestination))
                {
                    //Deleting empty fileExt item from "HKEY_LOCAL_MACHINE\SOFTWARE\ZalroVia\Right Click Editor"
                    RegistryKey ext_RGKey = Registry.LocalMachine.OpenSubKey(custom_settings_path + "\\" + hiddenItem.ExtName);
                    // For ExtName Directory\\Background this checks and deletes only the
                    // Background container, leaving Directory in place.
                    if (ext_RGKey.SubKeyCount == 0)
                    {
                        Registry.LocalMachine.DeleteSubKeyTree(custom_settings_path + "\\" + hiddenItem.ExtName);
                    }

                    //Making new tree
                    Generate_Menu_Data(false);
                    get_hidden_items();
                }
            }
            catch (System.UnauthorizedAccessException)
            {
                MessageBox.Show("Windows doesn't permit the operation.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Creates an empty cascading menu at &lt;type&gt;\\shell\\&lt;name&gt; with MUIVerb, Icon
        /// and an empty SubCommands value; on Seven, that value is what makes the scan list it as a
        /// cascading menu. Nothing is created and no rescan happens when the type has no shell key.
        /// An existing name is left untouched but still triggers a rescan. The default icon applies
        /// only when the caller omits the argument.
        /// </summary>
        public void new_Menu(string fileExt, string name, string iconPath = "%SystemRoot%\\System32\\shell32.dll,46")
        {
            //Trim for delete unnecessary whitespaces
            name = name.Trim();
            // Name and icon are trimmed here, so callers may pass raw text-box contents.
            iconPath = iconPath.Trim();

            //Get the file type
            string accessPath = fileExt;
            // An extension is resolved to its type, because the menu must sit under the type's
            // shell key.
            if (fileExt.StartsWith("."))
            {
                accessPath = generate_fileExtName(fileExt);
            }

            //Checking "//shell// Expand path
            if (Registry.ClassesRoot.OpenSubKey(accessPath + @"\shell\") != null)
            {
                //Checking if exist a item which is named "name"
                if (Registry.ClassesRoot.OpenSubKey(accessPath + @"\shell\").GetSubKeyNames().Contains<string>(name) == false)
                {
                    //Creating new menu in the "//shell// Expand path
                    RegistryKey newMenu = Registry.ClassesRoot.CreateSubKey(accessPath + @"\shell\" + name);
                    newMenu.SetValue("MUIVerb", name);
                    newMenu.SetValue("Icon", iconPath);
                    newMenu.SetValue("SubCommands", "");
                }
                // Runs whether or not a new key was created, as long as the shell key exists.
                Generate_Menu_Data();
            }
        }

        /// <summary>
        /// Takes one item out of a cascading menu: it removes itemKeyName from SubCommands and
        /// moves the item's command-store key back to an ordinary verb under &lt;type&gt;\\shell.
        /// The verb name is itemKeyName cut at the last occurrence of the extension text, so
        /// Printtxt on .txt gives Print; a name without that text is kept whole.
        /// </summary>
        public void move_from_menu(string menuName, string fileExt, string itemKeyName)
        {
            //Get the file type
            string accessPath = fileExt;
            if (fileExt.StartsWith("."))
            {
                accessPath = generate_fileExtName(fileExt);
            }
            // CreateSubKey also creates the menu key if it is missing.
            RegistryKey main_RGKey = Registry.ClassesRoot.CreateSubKey(accessPath + @"\shell\" + menuName);
            string subcommands_text = "";

            // The list is rebuilt without itemKeyName, and the empty segment left by the trailing
            // semicolon is dropped. For example, Printtxt;Edittxt; minus Printtxt becomes
            // Edittxt;, and every copy of itemKeyName is removed.
            if (main_RGKey.GetValue("SubCommands") != null)
            {
                string[] subcommands = main_RGKey.GetValue("SubCommands").ToString().Split(';');
                foreach (string subcommand in subcommands)
                {
                    if (subcommand != "")
                    {
                        if (subcommand != itemKeyName)
                        {
                            subcommands_text += subcommand + ";";
                        }
                    }
                }
            }
            // The source is looked up by the full list entry, for example
            // CommandStore\\shell\\Printtxt under HKEY_LOCAL_MACHINE.
            RegistryKey src_RGKey = Registry.LocalMachine.OpenSubKey(commandstore_location + itemKeyName);
            RegistryKey des_RGKey;
            if (fileExt.StartsWith("."))
            {
                // The dot is dropped, so .txt gives txt. LastIndexOf takes the final match, so
                // txtPrinttxt becomes txtPrint.
                int pos = itemKeyName.LastIndexOf(fileExt.Substring(1));
                des_RGKey = Registry.ClassesRoot.CreateSubKey(accessPath + @"\shell\" + itemKeyName.Substring(0, pos < 0 ? itemKeyName.Length : pos));
            }
            else
            {
                // A non-extension key uses its whole name as the suffix: OpenHereDirectory on
                // Directory gives OpenHere.
                int pos = itemKeyName.LastIndexOf(fileExt);
                des_RGKey = Registry.ClassesRoot.CreateSubKey(accessPath + @"\shell\" + itemKeyName.Substring(0, pos < 0 ? itemKeyName.Length : pos));
            }
            RegistryIO.registry_move(src_RGKey, des_RGKey);

            // Writing the shortened list detaches the item from the menu, and the rescan then
            // shows it as an ordinary verb.
            main_RGKey.SetValue("SubCommands", subcommands_text);
            Generate_Menu_Data();


        }

        /// <summary>
        /// Dissolves a cascading menu: each listed item is moved back to an ordinary verb through
        /// move_from_menu, then the menu key and everything below it are deleted. The subcommands
        /// array is read once up front, so the list rewrites inside move_from_menu do not disturb
        /// the loop; each of those calls also rescans.
        /// </summary>
        public void delete_menu(string menuName, string fileExt)
        {
            //Get the file type
            string accessPath = fileExt;
            if (fileExt.StartsWith("."))
            {
                accessPath = generate_fileExtName(fileExt);
            }
            // CreateSubKey creates the key when it is absent, so on success the null check passes
            // and a missing menu is created and then deleted.
            RegistryKey main_RGKey = Registry.ClassesRoot.CreateSubKey(accessPath + @"\shell\" + menuName);

            if (main_RGKey != null)
            {

                if (main_RGKey.GetValue("SubCommands") != null)
                {
                    string[] subcommands = main_RGKey.GetValue("SubCommands").ToString().Split(';');
                    foreach (string subcommand in subcommands)
                    {
                        if (subcommand != "")
                        {
                            move_from_menu(menuName, fileExt, subcommand);
                        }
                    }
                }
                // The handle is closed before DeleteSubKeyTree removes the same key.
                main_RGKey.Close();
                Registry.ClassesRoot.DeleteSubKeyTree(accessPath + @"\shell\" + menuName);
                Generate_Menu_Data();
            }

        }

        /// <summary>
        /// Returns the members of one cascading menu in list order, one entry per non-empty
        /// SubCommands segment. keyName is the list entry, and menuName is the command-store key's
        /// default value when non-empty, otherwise the entry itself. A menu without SubCommands
        /// yields an empty array.
        /// </summary>
        public menuItems[] get_items_menu(string menuName, string fileExt)
        {
            List<menuItems> menuItemList = new List<menuItems>();

            //Get the file type
            string accessPath = fileExt;
            if (fileExt.StartsWith("."))
            {
                accessPath = generate_fileExtName(fileExt);
            }
            // CreateSubKey opens the menu key for writing and creates it if missing; a new key has
            // no SubCommands, so the result is empty.
            RegistryKey main_RGKey = Registry.ClassesRoot.CreateSubKey(accessPath + @"\shell\" + menuName);

            if (main_RGKey.GetValue("SubCommands") != null)
            {
                string[] subcommands = main_RGKey.GetValue("SubCommands").ToString().Split(';');
                foreach (string subcommand in subcommands)
                {
                    if (subcommand != "")
                    {
                        // A listed name with no command-store key gets an empty key created under
                        // HKEY_LOCAL_MACHINE, and its display name falls back to the list entry.
                        RegistryKey src_RGKey = Registry.LocalMachine.CreateSubKey(commandstore_location + subcommand);
                        menuItems item = new menuItems();
                        item.keyName = subcommand;
                        if (src_RGKey.GetValue(null) != null && src_RGKey.GetValue(null).ToString() != "")
                        {
                            item.menuName = src_RGKey.GetValue(null).ToString();
                        }
                        else
                        {
                            item.menuName = item.keyName;
                        }
                        menuItemList.Add(item);

                    }
                }
            }
            return menuItemList.ToArray();
        }

        //Converting file extension to file type description (".zip" -> "CompressedFile")
        //If you already have the file type, it return the file type
        public string generate_fileExtName(string fileExt)
        {
            // An extension with no key of its own, or whose key has no default value, comes back
            // unchanged, so callers then work under the extension key itself.
            string accessPath = fileExt;
            if (fileExt.StartsWith("."))
            {
                RegistryKey src_RGKey = Registry.ClassesRoot.OpenSubKey(fileExt);
                if (src_RGKey != null)
                {
                    if (src_RGKey.GetValue(null) != null)
                    {
                        accessPath = src_RGKey.GetValue(null).ToString();
                    }
                }
            }
            else
            {
                accessPath = fileExt;
            }
            return accessPath;
        }

        /// <summary>
        /// Returns a readable label for a type: the default value of the type key that an extension
        /// resolves to. Non-dotted names, and extensions whose resolved key does not exist, come
        /// back as given.
        /// </summary>
        public string generate_FileExtDesc(string fileExt)
        {
            string accessPath = generate_fileExtName(fileExt);
            RegistryKey src_RGKey = Registry.ClassesRoot.OpenSubKey(accessPath);

            if (fileExt.StartsWith("."))
            {
                if (src_RGKey != null)
                {
                    if (src_RGKey.GetValue(null) != null && src_RGKey.GetValue(null).ToString() != "")
                    {
                        return src_RGKey.GetValue(null).ToString();
                    }
                    else
                    {
                        // When the extension had no default, accessPath is still the extension and
                        // src_RGKey is the extension key itself. The label is then the text after
                        // the first dot in upper case, so .txt gives TXT File.
                        if (accessPath.StartsWith("."))
                        {
                            return accessPath.Split('.')[1].ToUpper() + " File";
                        }
                        else
                        {
                            return fileExt.Split('.')[1].ToUpper() + " File";
                        }
                    }
                }
                else
                {
                    return fileExt;
                }
            }
            else
            {
                return fileExt;
            }
        }

        /// <summary>
        /// Maps Environment.OSVersion onto three menu styles: 5.1 is XP, 6.0 is Vista, and 6.1 to
        /// 6.3 or any 10.x is Seven. Every other version, such as 5.0 or 5.2, falls back to XP,
        /// which turns off cascading-menu detection and the Icon writes in add_item and edit_item.
        /// </summary>
        public Windows get_windows_version()
        {
            OperatingSystem osInfo = System.Environment.OSVersion;
            // get major version
            int VersionMajor = osInfo.Version.Major;
            // get minor version
            int VersionMinor = osInfo.Version.Minor;

            // compare with win XP
            if (VersionMajor == 5 && VersionMinor == 1)
            {
                return Windows.XP;
            }

            // compare with win Vista
            else if (VersionMajor == 6 && VersionMinor == 0)
            {
                return Windows.Vista;
            }

            // compare with win 7 (8, 8.1 and 10 have its menus too)
            else if ((VersionMajor == 6 && VersionMinor >= 1 && VersionMinor <= 3) || VersionMajor == 10)
            {
                return Windows.Seven;
            }

            // default value is win XP
            return Windows.XP;
        }

        /// <summary>
        /// Deletes the verb under the resolved type rather than the extension, so it disappears for
        /// every extension that points to that type. shellMenus is not refreshed, and a missing key
        /// is a silent no-op.
        /// </summary>
        public void remove_shell_item(shellFileExt shellItem)
        {
            // remove specified item from system
            if (Registry.ClassesRoot.OpenSubKey(shellItem.fileType + "\\shell\\" + shellItem.keyName) != null)
            {
                try
                {
                    Registry.ClassesRoot.DeleteSubKeyTree(shellItem.fileType + "\\shell\\" + shellItem.keyName);
                }
                catch(System.UnauthorizedAccessException)
                {
                    MessageBox.Show("Windows doesn't permit the operation.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

        }

        /// <summary>
        /// Same pattern for a handler key under shellex\\ContextMenuHandlers. The lowercase path
        /// also finds the other spellings, because registry key names are case-insensitive.
        /// </summary>
        public void remove_shellx_item(shellExt shellexItem)
        {
            // remove specified item from registry
            if (Registry.ClassesRoot.OpenSubKey(shellexItem.fileType + "\\shellex\\ContextMenuHandlers\\" + shellexItem.keyName) != null)
            {
                try
                {
                    Registry.ClassesRoot.DeleteSubKeyTree(shellexItem.fileType + "\\shellex\\ContextMenuHandlers\\" + shellexItem.keyName);
                }
                catch(System.UnauthorizedAccessException)
                {
                    MessageBox.Show("Windows doesn't permit the operation.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Hides a handler by moving it to
        /// custom_settings_path\\HiddenExts\\&lt;extName&gt;\\&lt;fileType&gt;\\shellex\\ContextMenuHandlers\\&lt;keyName&gt;,
        /// the layout that hidden_shellex_generator walks. The source is opened with CreateSubKey,
        /// so a handler that is already gone gets an empty key first. No rescan is done here.
        /// </summary>
        public void hide_shellx_item(shellExt shellexItem)
        {
            try
            {
                // hide specified item from system
                RegistryKey registrySource_RGKey = Registry.ClassesRoot.CreateSubKey(shellexItem.fileType + "\\shellex\\ContextMenuHandlers\\" + shellexItem.keyName);
                // For a handler on .txt with type txtfile, this is
                // HiddenExts\\.txt\\txtfile\\shellex\\... . For Directory\\Background both parts
                // are that path, giving
                // HiddenExts\\Directory\\Background\\Directory\\Background\\shellex\\..., which is
                // read back as ext Directory with type Background.
                RegistryKey registryDestination_RGKey = Registry.LocalMachine.CreateSubKey(custom_settings_path + "\\HiddenExts\\" + shellexItem.extName + "\\" + shellexItem.fileType + "\\shellex\\ContextMenuHandlers\\" + shellexItem.keyName);

                RegistryIO.registry_move(registrySource_RGKey, registryDestination_RGKey);
            }
            catch(System.UnauthorizedAccessException)
            {
                MessageBox.Show("Windows doesn't permit the operation.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// Rebuilds hiddenShellExts from the HiddenExts tree, stored as ext, then type, then
        /// shellex\\ContextMenuHandlers. It applies the same CLSID rules as the live scan, so
        /// hidden and visible handlers get the same labels, and it runs as part of
        /// Generate_Menu_Data(true).
        /// </summary>
        public void hidden_shellex_generator()
        {
            //Empty list to push to shellExt
            List<shellExt> shellExtList = new List<shellExt>();

            //Opening path that include hiiden item(shellex menu)
            RegistryKey hiddenExts_RGKey = Registry.LocalMachine.OpenSubKey(custom_settings_path + "\\HiddenExts");
            // Without a HiddenExts key, hiddenShellExts becomes an empty array.
            if (hiddenExts_RGKey != null)
            {
                //Loop through fileExts( * , .jpg , .txt)
                foreach (string extName in hiddenExts_RGKey.GetSubKeyNames())
                {
                    RegistryKey ext_RGKey = hiddenExts_RGKey.OpenSubKey(extName);
                    //Loop through shellFiles
                    foreach (string fileType in ext_RGKey.GetSubKeyNames())
                    {
                        RegistryKey contextmenuhandlers_RGKey;
                        // In the nested Directory\\Background layout, ext is Directory and type is
                        // Background, and the real handler key sits below
                        // Background\\Directory\\Background; this rebuilds that path.
                        if (extName == "Directory" && fileType == "Background")
                        {
                            contextmenuhandlers_RGKey = ext_RGKey.OpenSubKey(@"Background\Directory\Background\shellex\ContextMenuHandlers");
                        }
                        else
                        {
                            contextmenuhandlers_RGKey = ext_RGKey.OpenSubKey(fileType + @"\shellex\ContextMenuHandlers");
                        }

                        if (contextmenuhandlers_RGKey != null)
                        {
                            foreach (string key in contextmenuhandlers_RGKey.GetSubKeyNames())
                            {
                                shellExt shellExt = new shellExt();
                                shellExt.extName = extName;
                                shellExt.fileType = fileType;
                                shellExt.typeDescription = generate_FileExtDesc(extName);
                                // Entries from that layout take Directory\\Background as ext, type
                                // and description, so undo_hide_shellex_item rebuilds exactly the
                                // paths that hide_shellx_item wrote.
                                if (extName == "Directory" && fileType == "Background")
                                {
                                    shellExt.extName = @"Directory\Background";
                                    shellExt.typeDescription = @"Directory\Background";
                                    shellExt.fileType = @"Directory\Background";
                                }
                                shellExt.keyName = key;

                                //If key name is "-{CLSID}"
                                if (key.StartsWith("{") && key.LastIndexOf("}") == key.Length - 1)
                                {
                                    // A handler named by its own CLSID is kept only when its class
                                    // key has a default value.
                                    shellExt.CLSID = key;
                                    RegistryKey CLSID_RGKey = Registry.ClassesRoot.OpenSubKey("CLSID\\" + key);
                                    if (CLSID_RGKey != null)
                                    {
                                        if (CLSID_RGKey.GetValue(null) != null)
                                        {
                                            shellExt.name = CLSID_RGKey.GetValue(null).ToString();
                                            shellExtList.Add(shellExt);
                                        }
                                    }
                                }
                                else
                                {
                                    RegistryKey keyname_RGKey = contextmenuhandlers_RGKey.OpenSubKey(key);

                                    //If default value of the key is {CLSID}
                                    if (keyname_RGKey.GetValue(null) != null)
                                    {
                                        String ext_CLSID = keyname_RGKey.GetValue(null).ToString();
                                        if (ext_CLSID.StartsWith("{") && ext_CLSID.LastIndexOf("}") == ext_CLSID.Length - 1)
                                        {
                                            // Here the entry is kept whenever the class key
                                            // exists, with the handler name as the fallback label.
                                            shellExt.name = key;
                                            shellExt.CLSID = ext_CLSID;
                                            RegistryKey CLSID_RGKey = Registry.ClassesRoot.OpenSubKey("CLSID\\" + ext_CLSID);
                                            if (CLSID_RGKey != null)
                                            {
                                                if (CLSID_RGKey.GetValue(null) != null)
                                                {
                                                    shellExt.name = CLSID_RGKey.GetValue(null).ToString();
                                                }
                                                shellExtList.Add(shellExt);
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }

            //Converting custom list to array and pushing to shellExt
            hiddenShellExts = shellExtList.ToArray();


        }

        /// <summary>
        /// Moves a hidden handler back to &lt;fileType&gt;\\shellex\\ContextMenuHandlers in
        /// HKEY_CLASSES_ROOT. Once the hidden ContextMenuHandlers key is empty, it deletes that
        /// ext\\type branch of HiddenExts. Nothing is caught and nothing is refreshed here, so
        /// callers handle both.
        /// </summary>
        public void undo_hide_shellex_item(shellExt hiddenShellExt)
        {
            //Moving menus
            RegistryKey registrySource_RGKey = Registry.LocalMachine.CreateSubKey(custom_settings_path + "\\HiddenExts\\" + hiddenShellExt.extName + "\\" + hiddenShellExt.fileType + "\\shellex\\ContextMenuHandlers\\" + hiddenShellExt.keyName);
            RegistryKey registryDestination_RGKey = Registry.ClassesRoot.CreateSubKey(hiddenShellExt.fileType + "\\shellex\\ContextMenuHandlers\\" + hiddenShellExt.keyName);

            if (RegistryIO.registry_move(registrySource_RGKey, registryDestination_RGKey))
            {
                //Deleting empty fileType item from "HKEY_LOCAL_MACHINE\Software\ZalroVia\Right Click Editor\HiddenExts\<fileExt>"
                RegistryKey contextmenuhandlers_RGKey = Registry.LocalMachine.OpenSubKey(custom_settings_path + "\\HiddenExts\\" + hiddenShellExt.extName + "\\" + hiddenShellExt.fileType + @"\shellex\ContextMenuHandlers");
                // Deletion stops at the type level, so an ext key left with no types stays in
                // HiddenExts; hidden_shellex_generator simply finds nothing under it.
                if (contextmenuhandlers_RGKey.SubKeyCount == 0)
                {
                    Registry.LocalMachine.DeleteSubKeyTree(custom_settings_path + "\\HiddenExts\\" + hiddenShellExt.extName + "\\" + hiddenShellExt.fileType);
                }

            }
        }

        /// <summary>
        /// Creates a plain verb at &lt;type&gt;\\shell\\&lt;name&gt;, creating the shell key if
        /// needed. The default value holds the display name, Icon is written on Seven only, and a
        /// command subkey holds the command. An existing name is left unchanged and skips the
        /// rescan.
        /// </summary>
        public void add_item(string fileExt, string name, string command, string arguments, string Icon)
        {
            string accessPath = generate_fileExtName(fileExt);

            RegistryKey main_subkey_RGKey = Registry.ClassesRoot.CreateSubKey(accessPath + "\\shell\\");
            if (main_subkey_RGKey != null)
            {
                //Checking if exist a item which is named "name"
                string[] subkeys = main_subkey_RGKey.GetSubKeyNames();
                if (subkeys.Contains<string>(name) == false)
                {
                    RegistryKey subkey_RGKey = main_subkey_RGKey.CreateSubKey(name);
                    subkey_RGKey.SetValue(null, name);
                    if (version == Windows.Seven) { subkey_RGKey.SetValue("Icon", Icon); }
                    RegistryKey command_RGKey = subkey_RGKey.CreateSubKey("command");
                    // With arguments the program path is quoted: C:\\Tools\\x.exe with %1 is
                    // stored as "C:\\Tools\\x.exe" %1. Without arguments the command is stored
                    // unquoted with a trailing space.
                    if (arguments != "")
                    {
                        command_RGKey.SetValue(null, "\"" + command + "\" " + arguments);
                    }
                    else
                    {
                        command_RGKey.SetValue(null, command + " " + arguments);
                    }

                    //Making new tree
                    Generate_Menu_Data(false);
                }
            }

        }

        //Finding shellFileExt object from name and type
        public shellFileExt item_details(string fileExt, string menuname)
        {
            // Matches on the display menuName, not keyName, so two verbs of one extension with the
            // same display name resolve to whichever the last scan listed first.
            foreach (shellFileExt shellMenu in shellMenus)
            {
                if (shellMenu.extName == fileExt)
                {
                    if (shellMenu.menuName == menuname)
                    {
                        return shellMenu;
                    }
                }
            }
            // Returns null when no entry matches both values.
            return null;
        }

        /// <summary>
        /// Rewrites an existing verb in place. keyName stays, so only the display name, the icon
        /// (on Seven) and the command change, with the same quoting rule as add_item. Any
        /// exception, not only an access error, is reported as Access Denied.
        /// </summary>
        public void edit_item(shellFileExt shellmenu, string name, string command, string arguments, string icon)
        {
            try
            {
                //Editing value
                RegistryKey ext_fileType_shellmenu_RGKey = Registry.ClassesRoot.CreateSubKey(shellmenu.fileType + @"\shell\" + shellmenu.keyName);
                // Sets the default value, which the scan prefers as the display name, so renaming
                // here never renames the key itself.
                ext_fileType_shellmenu_RGKey.SetValue(null, name);
                if (version == Windows.Seven) { ext_fileType_shellmenu_RGKey.SetValue("Icon", icon); }
                RegistryKey command_RGKey = ext_fileType_shellmenu_RGKey.CreateSubKey("command");
                if (arguments != "")
                {
                    command_RGKey.SetValue(null, "\"" + command + "\" " + arguments);
                }
                else
                {
                    command_RGKey.SetValue(null, command + " " + arguments);
                }

                //Making new tree
                Generate_Menu_Data(false);
            }
            catch (Exception)
            {
                MessageBox.Show("Windows doesn't permit the operation.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
