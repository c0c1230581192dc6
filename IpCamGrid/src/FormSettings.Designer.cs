namespace IpCamGrid
{
	public partial class FormSettings : global::System.Windows.Forms.Form
	{
		private void InitializeComponent()
		{
			this.label1 = new global::System.Windows.Forms.Label();
			this.listBoxCameras = new global::System.Windows.Forms.ListBox();
			this.buttonAdd = new global::System.Windows.Forms.Button();
			this.label2 = new global::System.Windows.Forms.Label();
			this.textBoxBusAddress = new global::System.Windows.Forms.TextBox();
			this.label3 = new global::System.Windows.Forms.Label();
			this.textBoxBusPassword = new global::System.Windows.Forms.TextBox();
			this.buttonCancel = new global::System.Windows.Forms.Button();
			this.buttonOK = new global::System.Windows.Forms.Button();
			base.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new global::System.Drawing.Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new global::System.Drawing.Size(54, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Cameras :";
			this.listBoxCameras.FormattingEnabled = true;
			this.listBoxCameras.HorizontalScrollbar = true;
			this.listBoxCameras.Location = new global::System.Drawing.Point(15, 30);
			this.listBoxCameras.Name = "listBoxCameras";
			this.listBoxCameras.Size = new global::System.Drawing.Size(562, 160);
			this.listBoxCameras.TabIndex = 1;
			this.buttonAdd.Location = new global::System.Drawing.Point(502, 196);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new global::System.Drawing.Size(75, 23);
			this.buttonAdd.TabIndex = 2;
			this.buttonAdd.Text = "Add...";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new global::System.EventHandler(this.buttonAdd_Click);
			this.label2.AutoSize = true;
			this.label2.Location = new global::System.Drawing.Point(12, 240);
			this.label2.Name = "label2";
			this.label2.Size = new global::System.Drawing.Size(113, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Bus server IPAddress :";
			this.textBoxBusAddress.Location = new global::System.Drawing.Point(140, 237);
			this.textBoxBusAddress.Name = "textBoxBusAddress";
			this.textBoxBusAddress.Size = new global::System.Drawing.Size(158, 20);
			this.textBoxBusAddress.TabIndex = 4;
			this.label3.AutoSize = true;
			this.label3.Location = new global::System.Drawing.Point(12, 274);
			this.label3.Name = "label3";
			this.label3.Size = new global::System.Drawing.Size(116, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Bus server Password :";
			this.textBoxBusPassword.Location = new global::System.Drawing.Point(140, 271);
			this.textBoxBusPassword.Name = "textBoxBusPassword";
			this.textBoxBusPassword.PasswordChar = '*';
			this.textBoxBusPassword.Size = new global::System.Drawing.Size(158, 20);
			this.textBoxBusPassword.TabIndex = 6;
			this.buttonCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new global::System.Drawing.Point(412, 315);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new global::System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonOK.Location = new global::System.Drawing.Point(502, 315);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new global::System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 7;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new global::System.EventHandler(this.buttonOK_Click);
			base.AcceptButton = this.buttonOK;
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.CancelButton = this.buttonCancel;
			this.ClientSize = new global::System.Drawing.Size(607, 350);
			base.Controls.Add(this.buttonOK);
			base.Controls.Add(this.buttonCancel);
			base.Controls.Add(this.textBoxBusPassword);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.textBoxBusAddress);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.buttonAdd);
			base.Controls.Add(this.listBoxCameras);
			base.Controls.Add(this.label1);
			base.Name = "FormSettings";
			base.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Settings";
			base.Load += new global::System.EventHandler(this.FormSettings_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private global::System.ComponentModel.IContainer components = null;

		private global::System.Windows.Forms.Label label1;

		private global::System.Windows.Forms.ListBox listBoxCameras;

		private global::System.Windows.Forms.Button buttonAdd;

		private global::System.Windows.Forms.Label label2;

		private global::System.Windows.Forms.TextBox textBoxBusAddress;

		private global::System.Windows.Forms.Label label3;

		private global::System.Windows.Forms.TextBox textBoxBusPassword;

		private global::System.Windows.Forms.Button buttonCancel;

		private global::System.Windows.Forms.Button buttonOK;
	}
}
