namespace IpCamGrid
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.panelcameras = new System.Windows.Forms.Panel();
            this.busClient1 = new Apex.BusClient(this.components);
            this.buscache1 = new Apex.Buscache(this.components);
            this.panelcamcontrol = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.labelbranovex = new System.Windows.Forms.Label();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonPlay = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelbuttons = new System.Windows.Forms.Panel();
            this.timerlongpress = new System.Windows.Forms.Timer(this.components);
            this.panelcamcontrol.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelcameras
            // 
            this.panelcameras.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelcameras.AutoScroll = true;
            this.panelcameras.BackColor = System.Drawing.Color.Black;
            this.panelcameras.Location = new System.Drawing.Point(0, 0);
            this.panelcameras.Name = "panelcameras";
            this.panelcameras.Size = new System.Drawing.Size(856, 549);
            this.panelcameras.TabIndex = 6;
            // 
            // busClient1
            // 
            this.busClient1.Autoreconnect = true;
            this.busClient1.BusserverPassword = "";
            this.busClient1.ExtraInitBusCommands = new string[0];
            this.busClient1.LocalServer = false;
            this.busClient1.NumberofAllegrettostoPoll = 0;
            this.busClient1.Owner = this;
            this.busClient1.PollInterval = 1000;
            this.busClient1.Reconnectinterval = 5000;
            this.busClient1.Remotehost = "192.168.1.61";
            // 
            // buscache1
            // 
            this.buscache1.Busclient = this.busClient1;
            this.buscache1.DigtalInputChanged += new Apex.Buscache.DigtalInputChangedEventHandler(this.buscache1_DigtalInputChanged);
            this.buscache1.DigitalOutputChanged += new Apex.Buscache.DigitalOutputChangedEventHandler(this.buscache1_DigitalOutputChanged);
            this.buscache1.LEDOutputChanged += new Apex.Buscache.LEDOutputChangedEventHandler(this.buscache1_LEDOutputChanged);
            // 
            // panelcamcontrol
            // 
            this.panelcamcontrol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelcamcontrol.BackColor = System.Drawing.Color.Black;
            this.panelcamcontrol.Controls.Add(this.button1);
            this.panelcamcontrol.Controls.Add(this.labelbranovex);
            this.panelcamcontrol.Controls.Add(this.buttonStop);
            this.panelcamcontrol.Controls.Add(this.buttonPlay);
            this.panelcamcontrol.Location = new System.Drawing.Point(857, 0);
            this.panelcamcontrol.Name = "panelcamcontrol";
            this.panelcamcontrol.Size = new System.Drawing.Size(94, 229);
            this.panelcamcontrol.TabIndex = 9;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackgroundImage = global::IpCamGrid.Properties.Resources.logorondwhite60x60;
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(16, 169);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(60, 60);
            this.button1.TabIndex = 12;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // labelbranovex
            // 
            this.labelbranovex.AutoSize = true;
            this.labelbranovex.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelbranovex.ForeColor = System.Drawing.Color.Turquoise;
            this.labelbranovex.Location = new System.Drawing.Point(13, 9);
            this.labelbranovex.Name = "labelbranovex";
            this.labelbranovex.Size = new System.Drawing.Size(69, 15);
            this.labelbranovex.TabIndex = 11;
            this.labelbranovex.Text = "BRANOVEX";
            this.labelbranovex.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelbranovex.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelbranovex_MouseDown);
            this.labelbranovex.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelbranovex_MouseUp);
            // 
            // buttonStop
            // 
            this.buttonStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonStop.BackgroundImage")));
            this.buttonStop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonStop.Location = new System.Drawing.Point(16, 103);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(60, 60);
            this.buttonStop.TabIndex = 10;
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonPlay
            // 
            this.buttonPlay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPlay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPlay.BackgroundImage")));
            this.buttonPlay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonPlay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPlay.Location = new System.Drawing.Point(16, 34);
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.Size = new System.Drawing.Size(60, 60);
            this.buttonPlay.TabIndex = 9;
            this.buttonPlay.UseVisualStyleBackColor = true;
            this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "play.png");
            this.imageList1.Images.SetKeyName(1, "playdown.png");
            this.imageList1.Images.SetKeyName(2, "sequencestopped.png");
            this.imageList1.Images.SetKeyName(3, "stopdown.png");
            this.imageList1.Images.SetKeyName(4, "gate.png");
            this.imageList1.Images.SetKeyName(5, "curtains.png");
            // 
            // panelbuttons
            // 
            this.panelbuttons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelbuttons.BackColor = System.Drawing.Color.Black;
            this.panelbuttons.Location = new System.Drawing.Point(857, 232);
            this.panelbuttons.Name = "panelbuttons";
            this.panelbuttons.Size = new System.Drawing.Size(94, 304);
            this.panelbuttons.TabIndex = 10;
            // 
            // timerlongpress
            // 
            this.timerlongpress.Interval = 2000;
            this.timerlongpress.Tick += new System.EventHandler(this.timerlongpress_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(955, 548);
            this.Controls.Add(this.panelbuttons);
            this.Controls.Add(this.panelcamcontrol);
            this.Controls.Add(this.panelcameras);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Branovex Home Control  :  Smart Camera Grid V3.1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.panelcamcontrol.ResumeLayout(false);
            this.panelcamcontrol.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelcameras;
        private Apex.BusClient busClient1;
        private Apex.Buscache buscache1;
        private System.Windows.Forms.Panel panelcamcontrol;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel panelbuttons;
        private System.Windows.Forms.Button buttonPlay;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Label labelbranovex;
        private System.Windows.Forms.Timer timerlongpress;
        private System.Windows.Forms.Button button1;
    }
}
