using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Right_Click_Editor.Tests
{
    /// <summary>
    /// Base of every test: Mono's registry is pointed at a temporary folder (unless
    /// MONO_REGISTRY_PATH already names one), and HKEY_CLASSES_ROOT and HKEY_LOCAL_MACHINE are
    /// emptied before each test. Also helpers that reach a form's private parts by name.
    /// </summary>
    public abstract class RegistryTest : IDisposable
    {
        static RegistryTest()
        {
            if (Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") == null)
            {
                string path = Path.Combine(Path.GetTempPath(), "rce-registry-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(path);
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", path);
            }
        }

        protected RegistryTest()
        {
            foreach (RegistryKey root in new[] { Registry.ClassesRoot, Registry.LocalMachine })
            {
                foreach (string name in root.GetSubKeyNames())
                {
                    root.DeleteSubKeyTree(name);
                }
            }
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                f.Dispose();
            }
        }

        /// <summary>Creates HKCR\path, with its default value when one is given.</summary>
        protected static RegistryKey Seed(string path, string value = null)
        {
            RegistryKey key = Registry.ClassesRoot.CreateSubKey(path);
            if (value != null)
            {
                key.SetValue(null, value);
            }
            return key;
        }

        /// <summary>A command "name" under HKCR\type\shell.</summary>
        protected static void SeedCommand(string type, string name, string command)
        {
            Seed(type + @"\shell\" + name + @"\command", command);
        }

        /// <summary>.txt naming txtfile, described "Text Document", with an open and an edit command.</summary>
        protected static void SeedText()
        {
            Seed(".txt", "txtfile");
            Seed("txtfile", "Text Document");
            SeedCommand("txtfile", "open", "notepad.exe %1");
            SeedCommand("txtfile", "edit", "\"/usr/bin/editor\" \"%1\"");
        }

        /// <summary>The main window, shown, so that its Load has run.</summary>
        protected static RightClickEditor OpenWindow()
        {
            var window = new RightClickEditor();
            window.Show();
            return window;
        }

        /// <summary>The labels in the main window's list.</summary>
        protected static string[] Items(RightClickEditor window)
        {
            return Field<ListBox>(window, "imageListBoxItems").Items.Cast<string>().ToArray();
        }

        protected static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        protected static object Call(object owner, string method, params object[] args)
        {
            MethodInfo m = owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (args.Length == 0 && m.GetParameters().Length == 2)
            {
                args = new object[] { owner, EventArgs.Empty };
            }
            return m.Invoke(owner, args);
        }

        /// <summary>
        /// Runs act on the next open form of type T, from inside the modal loop that shows it.
        /// </summary>
        protected static void WhenShown<T>(Action<T> act) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    timer.Stop();
                    act(form);
                }
            };
            timer.Start();
        }
    }
}
