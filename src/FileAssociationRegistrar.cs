/*
 * Adds Windows Explorer context-menu commands by writing keys under HKEY_CLASSES_ROOT. Both
 * methods build a type\shell\entry key whose default value is the menu title. They add an Icon
 * value only on Windows 7 or 8, write the launch line into a command subkey, then call
 * GenerateRegFile(false). RegisterExtension skips the write when an entry with the same title
 * already exists, while RegisterFileType writes into the key named by the item and overwrites it.
 * Only RegisterFileType catches failures, reporting them in a message box.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;


public sealed partial class FileAssociationRegistrar
{
    public void RegisterExtension(string argStrKeyName, string argStrMenuTitle, string argStrFilePath, string argStrExtraParam, string argStrIconPath)
    {
        string fileType = Add_ExtraOptionForFileLink(argStrKeyName);


        // CreateSubKey opens the shell key if it exists or creates it, so a type with no shell key
        // still gets one.
        RegistryKey key = Registry.ClassesRoot.CreateSubKey(fileType + "\\" + @"shell");

        if (key != null)
        {
            string[] keyNames = key.GetSubKeyNames();
            // The check is by menu title, so a second call with the same title leaves the first
            // command and icon untouched.
            bool sameitem = keyNames.Contains(argStrMenuTitle);
            if (!sameitem)//no this item.
            {
                RegistryKey rk = key.CreateSubKey(
                                     argStrMenuTitle);
                Debug.Assert(rk != null, @"rk != null");
                rk.SetValue(null, argStrMenuTitle);

                if (windowsVersion.Equals(WindowsVersion.Seven) || windowsVersion.Equals(WindowsVersion.Eight))
                {

                    rk.SetValue("Icon", argStrIconPath);
                }

                RegistryKey cmd = rk.CreateSubKey(
                                      @"command");

                // A non-empty extra parameter gets the executable path wrapped in quotes, e.g.
                // C:\Tools\app.exe with "%1" becomes "C:\Tools\app.exe" "%1".
                if (argStrExtraParam != string.Empty)
                {

                    Debug.Assert(cmd != null, @"cmd != null");
                    cmd.SetValue(null, "\"" + argStrFilePath + "\"" + " " + argStrExtraParam);
                }
                else
                {

                    Debug.Assert(cmd != null, @"cmd != null");
                    cmd.SetValue(null, argStrFilePath + " " + argStrExtraParam);
                }

                // Subkeys are closed before the regfile is generated.
                cmd.Close();
                rk.Close();
                GenerateRegFile(false);
            }

            key.Close();
        }
    }

    public void RegisterFileType(FileAssociationInfo item, string argStrMenuTitle, string argStrFilePath, string argStrExtraParam, string argStrIconPath)
    {
        try
        {
            // Here the entry key is named by item.KeyName rather than by the menu title, and any
            // existing values under it are overwritten.
            RegistryKey rk = Registry.ClassesRoot.CreateSubKey(item.FileType + @"\" + @"shell" + @"\" +
                                                               item.KeyName);

            Debug.Assert(rk != null, @"rk != null");
            rk.SetValue(null, argStrMenuTitle);


            if (windowsVersion.Equals(WindowsVersion.Seven) || windowsVersion.Equals(WindowsVersion.Eight))
            {

                rk.SetValue("Icon", argStrIconPath);
            }


            RegistryKey cmd = rk.CreateSubKey(
                                  @"command");

            if (argStrExtraParam != string.Empty)
            {

                Debug.Assert(cmd != null, @"cmd != null");
                cmd.SetValue(null, "\"" + argStrFilePath + "\"" + " " + argStrExtraParam);
            }
            else
            {

                Debug.Assert(cmd != null, @"cmd != null");
                cmd.SetValue(null, argStrFilePath + " " + argStrExtraParam);
            }
            cmd.Close();
            rk.Close();

            GenerateRegFile(false);
        }

        catch (Exception)


        {
            // Failures are reported here and not rethrown.
            MessageBox.Show(ErrorMessages.RegistryErrorText(), ErrorMessages.ErrorTitle(),
                              MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }



}
