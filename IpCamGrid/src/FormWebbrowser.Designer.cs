namespace IpCamGrid
{
    partial class FormWebbrowser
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
            this.panelforbrowser = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelforbrowser
            // 
            this.panelforbrowser.Location = new System.Drawing.Point(0, 0);
            this.panelforbrowser.Name = "panelforbrowser";
            this.panelforbrowser.Size = new System.Drawing.Size(784, 461);
            this.panelforbrowser.TabIndex = 0;
            // 
            // FormWebbrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(984, 461);
            this.Controls.Add(this.panelforbrowser);
            this.Name = "FormWebbrowser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Browser";
            this.Load += new System.EventHandler(this.FormWebbrowser_Load);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Panel panelforbrowser;
    }
}
