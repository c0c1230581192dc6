using System;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;

namespace IpCamGrid
{
    public partial class FormWebbrowser : Form
    {
        private ChromiumWebBrowser browser;

        public FormWebbrowser()
        {
            InitializeComponent();
        }

        public string BrowserUrl { get; set; }

        /// <summary>
        /// Cef can be initialised once in a process; set this for every browser form after the first.
        /// </summary>
        public bool BlockInitialisingCef { get; set; }

        private void FormWebbrowser_Load(object sender, EventArgs e)
        {
            if (!BlockInitialisingCef)
            { Cef.Initialize(new CefSettings()); }
            browser = new ChromiumWebBrowser(BrowserUrl);
            browser.Dock = DockStyle.Fill;
            this.panelforbrowser.Controls.Add(browser);
        }
    }
}
