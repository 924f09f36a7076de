using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Client.Tests
{
    /// <summary>Drives a form through its own fields and handlers, answering the dialogs it opens.</summary>
    internal static class FormDriver
    {
        internal const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        internal static object Get(object target, string name) => target.GetType().GetField(name, Any).GetValue(target);
        internal static void Set(object target, string name, object value) => target.GetType().GetField(name, Any).SetValue(target, value);
        internal static object Call(object target, string name, params object[] args) => target.GetType().GetMethod(name, Any).Invoke(target, args);
        internal static void Click(object target, string name) => Call(target, name, null, EventArgs.Empty);
        internal static T Field<T>(object target, string name) where T : class => Get(target, name) as T;

        /// <summary>Keeps the files' contents; the returned action puts them back, deleting those that were not there.</summary>
        internal static Action Keep(params string[] files)
        {
            var old = files.ToDictionary(f => f, f => File.Exists(f) ? File.ReadAllBytes(f) : null);
            return () => { foreach (var o in old) if (o.Value == null) File.Delete(o.Key); else File.WriteAllBytes(o.Key, o.Value); };
        }

        /// <summary>Runs act while a timer answers each modal window once: message boxes get their first button (OK or Yes),
        /// or with cancel their last, and their text is returned; other dialogs go to handle.</summary>
        internal static List<string> WithDialogs(Action act, Action<Form> handle = null, bool cancel = false)
        {
            var texts = new List<string>();
            var seen = new HashSet<Form>();
            var t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || !f.Visible || !seen.Add(f)) continue;
                    FieldInfo msg = f.GetType().GetField("msgbox_text", Any);
                    if (msg == null) { handle?.Invoke(f); continue; }
                    texts.Add((string)msg.GetValue(f));
                    var buttons = f.Controls.OfType<Button>().OrderBy(x => x.TabIndex);
                    Button b = cancel ? buttons.LastOrDefault() : buttons.FirstOrDefault();   // OK or Yes; Cancel
                    if (b != null) b.PerformClick(); else f.Close();
                }
            };
            t.Start();
            try { act(); } finally { t.Dispose(); }
            return texts;
        }
    }
}
