/*
 * Plays one camera's stream over the whole window, starting from RtspLink when the form is shown
 * and stopping when it closes.
 */
using System;
using System.Windows.Forms;

namespace IpCamGrid
{
    public partial class FormOneCamera : Form
    {
        public FormOneCamera()
        {
            InitializeComponent();
        }

        public string RtspLink { get; set; }

        private void FormOneCamera_Shown(object sender, EventArgs e)
        {
            // RtspLink must be set before showing, because new Uri throws on null or a malformed
            // link.
            streamPlayerControl1.StartPlay(new Uri(RtspLink));
        }

        private void FormOneCamera_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (streamPlayerControl1.IsPlaying)
            { streamPlayerControl1.Stop(); }
        }
    }
}
