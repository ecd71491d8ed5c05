using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace JalvaTor.Tests {

    /// <summary>
    /// What the user sees of a form: its controls by name, and the texts of the message boxes
    /// that open while an action runs, each read and closed as the user would.
    /// </summary>
    public static class Ui {

        public static T Find<T>(Control parent, string name) where T : Control {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// The other windows that open meanwhile go to handle, which answers whether it dealt with one.
        /// </summary>
        public static List<string> Messages(Action action, Func<Form, bool> handle = null) {
            List<string> shown = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) => {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) {
                    if (seen.Contains(form)) {
                        continue;
                    }
                    if (form.GetType().Name == "MessageBoxForm") {
                        seen.Add(form);
                        shown.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        form.Close();
                    }
                    else if (handle != null && form.Visible) {
                        // Marked first: handle may open a message box, read on a nested tick.
                        seen.Add(form);
                        if (!handle(form)) seen.Remove(form);
                    }
                }
            };
            timer.Start();
            try {
                action();
            }
            finally {
                timer.Stop();
                timer.Dispose();
            }
            return shown;
        }
    }
}
