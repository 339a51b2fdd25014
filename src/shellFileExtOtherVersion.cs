using Microsoft.Win32;

namespace Right_Click_Editor
{
    public class shellFileExt
    {
        public string extName,     //File type, example: .txt, Directory, *
        keyName,       //The registry Key name of targeted item, example: Extract
        fileType,      //File type, example: jpgfile, txtfile, docfile, Directory
        menuName,      //The name that shown in context menu, example: Extract
        command,       //The command to execute
        typeDescription,
        icon;          //The icon to be shown in the context menu

        public RegistryKey registrySourcePath_Generator()
        {
            // CreateSubKey creates missing keys, so every call writes to the registry; the caller
            // disposes the returned key.
            return Registry.ClassesRoot.CreateSubKey(fileType + @"\shell\" + keyName);
        }

        public RegistryKey registryDestinationPath_Generator()
        {
            if (extName.StartsWith(".")) //If it is file type, drop extName dot
            {
                // Drops the dot and joins the name to keyName, e.g. Extract with .txt gives
                // CommandStore\shell\Extracttxt.
                return Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\CommandStore\shell\" + keyName + extName.Substring(1));
            }
            else //If it is not file type, directly use the extName
            {
                return Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\CommandStore\shell\" + keyName + extName);
            }
        }
        public RegistryKey registryHidePath_Generator()
        {
            // Must stay the same as the path in hiddenItems, or hidden entries cannot be found to
            // restore.
            return Registry.LocalMachine.CreateSubKey(@"SOFTWARE\ZalroVia\Right Click Editor\" + extName + @"\" + keyName);
        }
    }
}
