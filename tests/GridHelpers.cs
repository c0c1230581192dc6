/*
 * Drives Form1 from tests through reflection. The configuration path is read from the form's
 * private static field, so Configure writes the cameras XML exactly where the form reads it. Call
 * and Get reach non-public methods and fields, Players and Buttons pick the typed children of two
 * panels, and Connect starts the form's bus client against a BusPeer.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using IpCamGrid;
using WebEye.Controls.WinForms.StreamPlayerControl;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Builds Form1 from a configuration written into the test's HOME, as the program starts it
    /// behind the licence check, and reaches its members and handlers.
    /// </summary>
    static class Grid
    {
        public static readonly string ConfigurationFile = (string)typeof(Form1).GetField("configurationfile", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        public static string Camera(string brand, string address, string number)
        {
            // Every camera gets the same user, password and port; only number, brand and address
            // vary.
            return "<camera cameranumber=\"" + number + "\" Brand=\"" + brand + "\" url_local=\"" + address + "\" user=\"admin\" password=\"pw\" port=\"554\" />";
        }

        public static void Configure(params string[] nodes)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigurationFile));
            File.WriteAllText(ConfigurationFile, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<cameras>\n  " + string.Join("\n  ", nodes) + "\n</cameras>\n");
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrowing the inner exception lets a test assert on the exception the called
                // method threw, not on the reflection wrapper.
                throw ex.InnerException;
            }
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        public static StreamPlayerControl[] Players(Form1 form)
        {
            return Get<Panel>(form, "panelcameras").Controls.OfType<StreamPlayerControl>().ToArray();
        }

        public static Form1.ApexButton[] Buttons(Form1 form)
        {
            return Get<Panel>(form, "panelbuttons").Controls.OfType<Form1.ApexButton>().ToArray();
        }

        public static Rectangle[] Bounds(Form1 form)
        {
            return Players(form).Select(p => p.Bounds).ToArray();
        }

        /// <summary>Starts the form's bus client (as its Load does) against the peer.</summary>
        public static void Connect(Form1 form, BusPeer peer)
        {
            // It runs on a task so the peer can answer the login on this thread while the call
            // waits.
            Task connecting = Task.Run(() => Call(form, "StartBusClient"));
            Assert.Equal("LOGIN gridpass", peer.Accept("LOGIN OK"));
            connecting.Wait();
        }

        /// <summary>
        /// A single left-button click at x 5, y 5, with no wheel movement.
        /// </summary>
        public static readonly MouseEventArgs Press = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);

        /// <summary>
        /// Its password matches the LOGIN gridpass line that Connect expects.
        /// </summary>
        public const string Bus = "<busclient ip_address=\"127.0.0.1\" password=\"gridpass\" />";
    }
}
