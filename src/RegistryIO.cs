/*
 * Copies and moves registry key trees between open keys. registry_copy writes every value and
 * subkey of a source key into a destination key, recursively. registry_move finds the source key's
 * hive from its full name and checks write access there. It then calls registry_copy and deletes
 * the source tree. The caller opens both keys and keeps them; if access is denied, the user sees a
 * warning and the move returns false.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace Right_Click_Editor
{
    class RegistryIO
    {
        //For registry inner copy
        public static void registry_copy(RegistryKey sourceKey, RegistryKey destinationKey)
        {
            // If either key is null, the call does nothing.
            if (sourceKey != null && destinationKey != null)
            {
                if (sourceKey.ValueCount > 0)
                {
                    foreach (string valueName in sourceKey.GetValueNames())
                    {
                        // Reading with DoNotExpandEnvironmentNames and writing back with the
                        // source's value kind keeps an ExpandString such as %SystemRoot%\x.exe
                        // unexpanded and of the same type, instead of becoming a resolved plain
                        // string.
                        destinationKey.SetValue(valueName, sourceKey.GetValue(valueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames), sourceKey.GetValueKind(valueName));
                    }
                }

                if (sourceKey.SubKeyCount > 0)
                {
                    foreach (string subkeyName in sourceKey.GetSubKeyNames())
                    {
                        // CreateSubKey opens the destination subkey if it already exists, so
                        // same-named values are overwritten while others stay; the source subkey
                        // is opened read-only because it is only read.
                        RegistryKey destinationSubKey = destinationKey.CreateSubKey(subkeyName);
                        RegistryKey sourceSubKey = sourceKey.OpenSubKey(subkeyName);
                        // Depth-first recursion copies the whole tree; both handles are closed
                        // once the child is done, so open handles do not pile up per visited key.
                        registry_copy(sourceSubKey, destinationSubKey);
                        destinationSubKey.Close();
                        sourceSubKey.Close();
                    }
                }
            }
        }

        //For registry inner move
        public static bool registry_move(RegistryKey sourceKey, RegistryKey destinationKey)
        {
            // Drops the hive name from the full key path: "HKEY_CURRENT_USER\Software\A\B" splits
            // into four parts, and the loop joins parts 1 to 3 as "Software\A\B", with a backslash
            // after every part but the last.
            string[] subKeyTreeArray = sourceKey.Name.Split('\\');
            string subKeyTree = "";
            for (int i = 1; i < subKeyTreeArray.Length; i++)
            {
                if (i == subKeyTreeArray.Length - 1)
                {
                    subKeyTree += subKeyTreeArray[i];
                }
                else
                {
                    subKeyTree = subKeyTree + subKeyTreeArray[i] + "\\";
                }
            }

            // Each block handles one hive, and only the block matching the first path part acts; a
            // key that no longer exists is skipped, and the method still returns true.
            if (subKeyTreeArray[0].Contains("HKEY_CLASSES_ROOT"))
            {
                if (Registry.ClassesRoot.OpenSubKey(subKeyTree) != null)
                {
                    try
                    {
                        // Opening the existing key for writing throws UnauthorizedAccessException
                        // without sufficient rights, so the move stops before anything is copied
                        // or deleted.
                        Registry.ClassesRoot.CreateSubKey(subKeyTree);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        MessageBox.Show(Properties.Resources.RcEditor_Windows_doesn_t_permit_the_operation, Properties.Resources.RcEditor_Access_Denied, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    // The copy must finish before DeleteSubKeyTree removes the source key and all
                    // its subkeys; the reverse order would lose the data.
                    registry_copy(sourceKey, destinationKey);
                    Registry.ClassesRoot.DeleteSubKeyTree(subKeyTree);
                }


            }

            if (subKeyTreeArray[0].Contains("HKEY_LOCAL_MACHINE"))
            {
                if (Registry.LocalMachine.OpenSubKey(subKeyTree) != null)
                {
                    try
                    {
                        Registry.LocalMachine.CreateSubKey(subKeyTree);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        MessageBox.Show(Properties.Resources.RcEditor_Windows_doesn_t_permit_the_operation, Properties.Resources.RcEditor_Access_Denied, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    registry_copy(sourceKey, destinationKey);
                    Registry.LocalMachine.DeleteSubKeyTree(subKeyTree);
                }
            }

            if (subKeyTreeArray[0].Contains("HKEY_CURRENT_USER"))
            {
                if (Registry.CurrentUser.OpenSubKey(subKeyTree) != null)
                {
                    try
                    {
                        Registry.CurrentUser.CreateSubKey(subKeyTree);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        MessageBox.Show(Properties.Resources.RcEditor_Windows_doesn_t_permit_the_operation, Properties.Resources.RcEditor_Access_Denied, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    registry_copy(sourceKey, destinationKey);
                    Registry.CurrentUser.DeleteSubKeyTree(subKeyTree);
                }
            }

            if (subKeyTreeArray[0].Contains("HKEY_CURRENT_CONFIG"))
            {
                if (Registry.CurrentConfig.OpenSubKey(subKeyTree) != null)
                {
                    try
                    {
                        Registry.CurrentConfig.CreateSubKey(subKeyTree);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        MessageBox.Show(Properties.Resources.RcEditor_Windows_doesn_t_permit_the_operation, Properties.Resources.RcEditor_Access_Denied, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    registry_copy(sourceKey, destinationKey);
                    Registry.CurrentConfig.DeleteSubKeyTree(subKeyTree);
                }
            }

            if (subKeyTreeArray[0].Contains("HKEY_USERS"))
            {
                if (Registry.Users.OpenSubKey(subKeyTree) != null)
                {
                    try
                    {
                        Registry.Users.CreateSubKey(subKeyTree);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        MessageBox.Show(Properties.Resources.RcEditor_Windows_doesn_t_permit_the_operation, Properties.Resources.RcEditor_Access_Denied, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    registry_copy(sourceKey, destinationKey);
                    Registry.Users.DeleteSubKeyTree(subKeyTree);
                }
            }

            return true;
        }
    }
}
