/*
 * A fixed tool-window dialog that shows a request key in a read-only box, with an OK button that
 * closes it with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RegistrationManager
{
    public class RequestForm : Form
    {

        private System.ComponentModel.IContainer components;
        private TextBox textBoxrequestkey;
        private Button buttonok;
        private Label label1;

        public RequestForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only, and usable only after the constructor, since it writes to the text box that
        /// InitializeComponent creates.
        /// </summary>
        public string RequestKey
        {
            set { textBoxrequestkey.Text = value; }
        }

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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxrequestkey = new System.Windows.Forms.TextBox();
            this.buttonok = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxrequestkey
            // 
            this.textBoxrequestkey.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxrequestkey.Location = new System.Drawing.Point(15, 26);
            this.textBoxrequestkey.Name = "textBoxrequestkey";
            this.textBoxrequestkey.ReadOnly = true;
            this.textBoxrequestkey.Size = new System.Drawing.Size(264, 22);
            this.textBoxrequestkey.TabIndex = 0;
            // 
            // buttonok
            // 
            this.buttonok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonok.Location = new System.Drawing.Point(204, 60);
            this.buttonok.Name = "buttonok";
            this.buttonok.Size = new System.Drawing.Size(75, 23);
            this.buttonok.TabIndex = 1;
            this.buttonok.Text = "OK";
            this.buttonok.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(252, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Send this Request Key to get your Registration Key";
            // 
            // RequestForm
            // 
            this.AcceptButton = this.buttonok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(294, 95);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonok);
            this.Controls.Add(this.textBoxrequestkey);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "RequestForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Request Key...";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
