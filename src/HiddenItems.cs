/*
 * Opens, creating if absent, registry keys for a hidden context-menu item. One key sits under the
 * app's own local-machine store; the other is the item's shell verb under its file type.
 */
using Microsoft.Win32;

namespace Right_Click_Editor
{
    public class HiddenItems
    {
        public string ExtName,
            KeyName,
            MenuName;

        public RegistryKey registrySourcePath_Generator()
        {
            return Registry.LocalMachine.CreateSubKey(@"SOFTWARE\ZalroVia\Right Click Editor\" + ExtName + @"\" + KeyName);
        }

        public RegistryKey registryUndoHidePath_Generator()
        {
            RegistryKey source = Registry.ClassesRoot.CreateSubKey(ExtName);
            string ProgID;

            // For ".txt" with default value "txtfile", this returns txtfile\shell\KeyName; without
            // a default value it uses .txt\shell\KeyName.
            if(ExtName.StartsWith("."))
            {
                ProgID = ExtName;
                if (source.GetValue(null) != null)
                {
                    ProgID = source.GetValue(null).ToString();
                }
                source.Close();
                return Registry.ClassesRoot.CreateSubKey(ProgID + @"\shell\" + KeyName);
            }
            source.Close();
            // Non-dot names such as Directory are used directly as the class key.
            return Registry.ClassesRoot.CreateSubKey(ExtName + @"\shell\" + KeyName);
        }
    }
}
