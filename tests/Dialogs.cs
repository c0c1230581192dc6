using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Works a modal dialog as a user would: a timer on the test's thread ticks inside the
    /// dialog's modal loop, finds the open form and hands it to the test.
    /// </summary>
    static class Dialogs
    {
        public static IDisposable WhenShown<T>(Action<T> act) where T : Form
        {
            return WhenShown(f => f is T, f => act((T)f));
        }

        public static IDisposable WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form == null)
                    return;
                timer.Stop();
                act(form);
            };
            timer.Start();
            return timer;
        }

        /// <summary>Closes the next message box and hands its text to the test.</summary>
        public static IDisposable WhenMessage(Action<string> read)
        {
            return WhenShown(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                // Mono's message box keeps its text in a private field
                read(string.Join("|", f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(field => field.FieldType == typeof(string)).Select(field => field.GetValue(f))));
                f.Close();
            });
        }

        /// <summary>Runs the message loop until the condition holds, ten seconds at most.</summary>
        public static void Pump(Func<bool> until)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(until(), "the condition did not come true");
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
