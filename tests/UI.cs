using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share one display and the stand-in reads its files from the environment.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalteRex.Tests
{
    /// <summary>Drives the forms as the program wires them: their own controls and handlers.</summary>
    static class UI
    {
        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Raises a protected On... method, such as OnClick, so the event reaches its handler.</summary>
        public static void Raise(object control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        public static void Click(Control control)
        {
            Raise(control, "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Runs act; each modal dialog that opens meanwhile is handed to answer, or closed when
        /// answer is null. Returns the dialogs' texts: a message box's message, else the caption.
        /// </summary>
        public static List<string> Dialogs(Action act, Action<Form> answer = null)
        {
            List<string> texts = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            Exception error = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && !seen.Contains(f));
                if (dialog == null)
                    return;
                seen.Add(dialog);
                FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                texts.Add(message != null ? (string)message.GetValue(dialog) : dialog.Text);
                if (answer == null || message != null)
                {
                    dialog.Close();
                    return;
                }
                // Answered after this tick, so that the timer ticks again for dialogs it opens.
                dialog.BeginInvoke((MethodInvoker)(() =>
                {
                    try
                    {
                        answer(dialog);
                    }
                    catch (Exception x)
                    {
                        error = x;
                        dialog.Close();
                    }
                }));
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                timer.Dispose();
            }
            if (error != null)
                throw error;
            return texts;
        }
    }
}
