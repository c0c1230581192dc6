// Stand-in for CefSharp (the Chromium browser control), which no registry here serves; Chromium
// itself, a renderer, is not rebuilt. Only the members FormWebbrowser calls: like Cef, it can be
// initialised once in a process, and its browser control, which needs that, shows the address
// it is on as its Text.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CefSharp
{
    public class CefSettings
    {
    }

    public static class Cef
    {
        internal static bool initialized;

        public static bool Initialize(CefSettings settings)
        {
            if (initialized)
                throw new Exception("Cef can only be initialized once per process.");
            initialized = true;
            return true;
        }
    }
}

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control
    {
        public ChromiumWebBrowser(string address)
        {
            if (!Cef.initialized)
                throw new InvalidOperationException("Cef.Initialize must be called first.");
            Text = address;
            BackColor = Color.White;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Color.Black,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
