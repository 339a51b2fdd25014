using Microsoft.Win32;

namespace Right_Click_Editor
{
    public class hiddenItems
    {
        public string extName,
            keyName,
            menuName;

        public RegistryKey registrySourcePath_Generator()
        {
            // Same path as the hide path built in shellFileExt.
            return Registry.LocalMachine.CreateSubKey(@"SOFTWARE\ZalroVia\Right Click Editor\" + extName + @"\" + keyName);
        }

        public RegistryKey registryUndoHidePath_Generator()
        {
            RegistryKey source = Registry.ClassesRoot.CreateSubKey(extName);
            string ProgID;

            if(extName.StartsWith("."))
            {
                ProgID = extName;
                // The extension's default value names the ProgID, e.g. .txt holding txtfile gives
                // txtfile\shell\Extract; without one the extension itself is used.
                if (source.GetValue(null) != null)
                {
                    ProgID = source.GetValue(null).ToString();
                }
                return Registry.ClassesRoot.CreateSubKey(ProgID + @"\shell\" + keyName);
            }
            else return Registry.ClassesRoot.CreateSubKey(extName + @"\shell\" + keyName);
        }
    }
}
