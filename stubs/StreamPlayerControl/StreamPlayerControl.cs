// Stand-in for WebEye.Controls.WinForms.StreamPlayerControl, a video player control that no
// registry here serves; the decoding and drawing of the stream (a renderer) is not rebuilt.
// A plain control with the members IpCamGrid calls: StartPlay starts it, Stop stops it, and
// while it plays it shows the address it plays (its Text).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WebEye.Controls.WinForms.StreamPlayerControl
{
    public class StreamPlayerControl : Control
    {
        private Uri address;

        public bool IsPlaying
        {
            get { return address != null; }
        }

        public void StartPlay(Uri uri)
        {
            address = uri;
            Text = uri.ToString();
            Invalidate();
        }

        public void Stop()
        {
            address = null;
            Text = "";
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (IsPlaying)
                TextRenderer.DrawText(e.Graphics, "playing " + Text, Font, ClientRectangle, Color.White,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
