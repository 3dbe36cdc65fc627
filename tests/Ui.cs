using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>Each test gets a temporary folder; MLTool.ini beside the test host is removed before and after.</summary>
    public abstract class WindowTest
    {
        protected string dir;

        internal static string IniPath { get { return Application.StartupPath + "\\MLTool.ini"; } }

        [NUnit.Framework.SetUp]
        public void MakeDir()
        {
            dir = Mp3Maker.TempDir();
            File.Delete(IniPath);
        }

        [NUnit.Framework.TearDown]
        public void RemoveDir()
        {
            File.Delete(IniPath);
            Directory.Delete(dir, true);
        }
    }

    /// <summary>Drives the program's forms in tests: message boxes are answered and their texts kept.</summary>
    static class Ui
    {
        /// <summary>
        /// Runs act; each dialog it opens is handed to drive once (when given), and each message
        /// box is closed, its text kept.
        /// </summary>
        public static List<string> Messages(Action act, Action<Form> drive = null)
        {
            List<string> texts = new List<string>();
            List<Form> driven = new List<Form>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !driven.Contains(f)).ToList())
                {
                    if (f.GetType().Name != "MessageBoxForm")
                    {
                        driven.Add(f);
                        f.BeginInvoke(new Action(() => drive(f)));
                        continue;
                    }
                    texts.Add(f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                        .Where(x => x.FieldType == typeof(string) && x.DeclaringType == f.GetType()).Select(x => (string)x.GetValue(f)).First());
                    f.Close();
                }
            };
            timer.Start();
            try { act(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        public static T Get<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }
    }
}
