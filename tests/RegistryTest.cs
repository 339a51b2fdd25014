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
        private static readonly System.Collections.Generic.List<Timer> Timers = new System.Collections.Generic.List<Timer>();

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
            // A modal form that no test answers would block the run: it is cancelled after a while,
            // so that the test fails instead.
            var watchdog = new Timer { Interval = 3000 };
            Timers.Add(watchdog);
            watchdog.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    form.DialogResult = DialogResult.Cancel;
                }
            };
            watchdog.Start();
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
            Timers.ForEach(t => t.Dispose());
            Timers.Clear();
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

        /// <summary>An empty file of this name in a fresh temporary folder.</summary>
        protected static string TempFile(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), "rce-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, "");
            return path;
        }

        /// <summary>Creates HKLM\SOFTWARE\ZalroVia\Right Click Editor\path, as a hide leaves it.</summary>
        protected static RegistryKey SeedHidden(string path, string value = null)
        {
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\ZalroVia\Right Click Editor\" + path);
            if (value != null)
            {
                key.SetValue(null, value);
            }
            return key;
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

        /// <summary>Selects a label in the main window's list, as a click does.</summary>
        protected static void Select(RightClickEditor window, string label)
        {
            Field<ListBox>(window, "imageListBoxItems").SelectedItem = label;
        }

        /// <summary>Selects a file type and double-clicks it, showing its commands.</summary>
        protected static void Open(RightClickEditor window, string label)
        {
            Select(window, label);
            Call(window, "imageListBoxItems_DoubleClick");
        }

        /// <summary>Clicks a toolbar button or menu item; a disabled one does nothing, as for a user.</summary>
        protected static void Click(Form form, string item)
        {
            Field<ToolStripItem>(form, item).PerformClick();
        }

        /// <summary>The tree's nodes as "Parent" or "Parent/Child" paths.</summary>
        protected static string[] Nodes(RightClickEditor window)
        {
            return Field<TreeView>(window, "treeViewMenus").Nodes.Cast<TreeNode>()
                .SelectMany(n => new[] { n.Text }.Concat(n.Nodes.Cast<TreeNode>().Select(c => n.Text + "/" + c.Text))).ToArray();
        }

        /// <summary>Selects the tree node at a path given as in Nodes.</summary>
        protected static void SelectNode(RightClickEditor window, string path)
        {
            TreeView tree = Field<TreeView>(window, "treeViewMenus");
            string[] parts = path.Split('/');
            TreeNode node = tree.Nodes.Cast<TreeNode>().First(n => n.Text == parts[0]);
            if (parts.Length > 1)
            {
                node = node.Nodes.Cast<TreeNode>().First(n => n.Text == parts[1]);
            }
            tree.SelectedNode = node;
        }

        protected static RcEditor Editor(RightClickEditor window)
        {
            return Field<RcEditor>(window, "_rcEditor");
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
        /// Runs act on the next open form of type T (and caption, when one is given), from inside
        /// the modal loop that shows it.
        /// </summary>
        protected static void WhenShown<T>(Action<T> act, string caption = null) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            Timers.Add(timer);
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (caption == null || f.Text == caption));
                if (form != null)
                {
                    timer.Stop();
                    act(form);
                }
            };
            timer.Start();
        }

        /// <summary>Answers the next message box with this caption; the list grows once it was shown.</summary>
        protected static System.Collections.Generic.List<string> Answer(string caption, DialogResult answer = DialogResult.OK)
        {
            var shown = new System.Collections.Generic.List<string>();
            WhenShown<Form>(box => { shown.Add(box.Text); box.DialogResult = answer; }, caption);
            return shown;
        }
    }
}
