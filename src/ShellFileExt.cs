/*
 * Holds the fields for one context-menu entry and builds the three registry keys it involves, all
 * through CreateSubKey, so each path is created if missing and returned open for writing.
 */
using Microsoft.Win32;

namespace Right_Click_Editor
{
    public class ShellFileExt
    {
        public string ExtName;
        public string KeyName;
        public string FileType;
        public string MenuName;
        public string Command;
        public string TypeDescription;
        public string Icon;

        public RegistryKey registrySourcePath_Generator()
        {
            return Registry.ClassesRoot.CreateSubKey(FileType + "\\shell\\" + KeyName);
        }

        public RegistryKey registryDestinationPath_Generator()
        {
            // A leading dot is dropped before the extension is appended, so KeyName "Open" with
            // ExtName ".txt" or "txt" both give the key name "Opentxt".
            if (ExtName.StartsWith("."))
            {
                return Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\CommandStore\\shell\\" + KeyName + ExtName.Substring(1));
            }
            else
            {
                return Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\CommandStore\\shell\\" + KeyName + ExtName);
            }
        }

        public RegistryKey registryHidePath_Generator()
        {
            return Registry.LocalMachine.CreateSubKey("SOFTWARE\\ZalroVia\\Right Click Editor\\" + ExtName + "\\" + KeyName);
        }
    }
}
