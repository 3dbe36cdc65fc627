using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>Drives the program's forms in tests: message boxes are answered and their texts kept.</summary>
    static class Ui
    {
        public static List<string> Messages(Action act)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    texts.Add(f.GetType().Name + ":" + f.Text);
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
