namespace IpCamGrid
{
	public partial class FormRTSPWizard : global::System.Windows.Forms.Form
	{
		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::IpCamGrid.FormRTSPWizard));
			this.label1 = new global::System.Windows.Forms.Label();
			this.labelPort = new global::System.Windows.Forms.Label();
			this.label3 = new global::System.Windows.Forms.Label();
			this.label4 = new global::System.Windows.Forms.Label();
			this.label5 = new global::System.Windows.Forms.Label();
			this.button1 = new global::System.Windows.Forms.Button();
			this.textBoxRTSPLink = new global::System.Windows.Forms.TextBox();
			this.textBoxPassword = new global::System.Windows.Forms.TextBox();
			this.textBoxUser = new global::System.Windows.Forms.TextBox();
			this.numericUpDownPort = new global::System.Windows.Forms.NumericUpDown();
			this.comboBoxBrand = new global::System.Windows.Forms.ComboBox();
			this.textBoxIPaddress = new global::System.Windows.Forms.TextBox();
			this.labelcameranubmer = new global::System.Windows.Forms.Label();
			this.numericUpDownCameraNumber = new global::System.Windows.Forms.NumericUpDown();
			this.button2 = new global::System.Windows.Forms.Button();
			this.buttonAddtoList = new global::System.Windows.Forms.Button();
			this.label7 = new global::System.Windows.Forms.Label();
			this.button3 = new global::System.Windows.Forms.Button();
			this.button4 = new global::System.Windows.Forms.Button();
			this.comboBoxHikVision = new global::System.Windows.Forms.ComboBox();
			((global::System.ComponentModel.ISupportInitialize)this.numericUpDownPort).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.numericUpDownCameraNumber).BeginInit();
			base.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new global::System.Drawing.Point(34, 43);
			this.label1.Name = "label1";
			this.label1.Size = new global::System.Drawing.Size(55, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "IPAddress";
			this.labelPort.AutoSize = true;
			this.labelPort.Location = new global::System.Drawing.Point(37, 81);
			this.labelPort.Name = "labelPort";
			this.labelPort.Size = new global::System.Drawing.Size(26, 13);
			this.labelPort.TabIndex = 1;
			this.labelPort.Text = "Port";
			this.label3.AutoSize = true;
			this.label3.Location = new global::System.Drawing.Point(37, 118);
			this.label3.Name = "label3";
			this.label3.Size = new global::System.Drawing.Size(35, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "User :";
			this.label4.AutoSize = true;
			this.label4.Location = new global::System.Drawing.Point(40, 152);
			this.label4.Name = "label4";
			this.label4.Size = new global::System.Drawing.Size(59, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Password :";
			this.label5.AutoSize = true;
			this.label5.Location = new global::System.Drawing.Point(37, 12);
			this.label5.Name = "label5";
			this.label5.Size = new global::System.Drawing.Size(41, 13);
			this.label5.TabIndex = 4;
			this.label5.Text = "Brand :";
			this.button1.Location = new global::System.Drawing.Point(37, 252);
			this.button1.Name = "button1";
			this.button1.Size = new global::System.Drawing.Size(171, 28);
			this.button1.TabIndex = 5;
			this.button1.Text = "Make Link with Password";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new global::System.EventHandler(this.button1_Click);
			this.textBoxRTSPLink.Location = new global::System.Drawing.Point(98, 297);
			this.textBoxRTSPLink.Name = "textBoxRTSPLink";
			this.textBoxRTSPLink.Size = new global::System.Drawing.Size(479, 20);
			this.textBoxRTSPLink.TabIndex = 6;
			this.textBoxPassword.Location = new global::System.Drawing.Point(98, 144);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new global::System.Drawing.Size(158, 20);
			this.textBoxPassword.TabIndex = 7;
			this.textBoxPassword.Text = "password";
			this.textBoxUser.Location = new global::System.Drawing.Point(98, 110);
			this.textBoxUser.Name = "textBoxUser";
			this.textBoxUser.Size = new global::System.Drawing.Size(158, 20);
			this.textBoxUser.TabIndex = 8;
			this.textBoxUser.Text = "admin";
			this.numericUpDownPort.Location = new global::System.Drawing.Point(98, 74);
			this.numericUpDownPort.Maximum = new decimal(new int[]
			{
				65535,
				0,
				0,
				0
			});
			this.numericUpDownPort.Name = "numericUpDownPort";
			this.numericUpDownPort.Size = new global::System.Drawing.Size(66, 20);
			this.numericUpDownPort.TabIndex = 16;
			this.numericUpDownPort.Value = new decimal(new int[]
			{
				554,
				0,
				0,
				0
			});
			this.comboBoxBrand.FormattingEnabled = true;
			this.comboBoxBrand.Items.AddRange(new object[]
			{
				"CustomRTSP-LINK",
				"Axis-Mainstream",
				"Axis-Substream",
				"Dahua-Mainstream",
				"Dahua-Substream",
				"Doorbird",
				"Foscam-Mainstream",
				"Foscam-Substream",
				"Grandstream",
				"Grandstream-3672FHD",
				"Grandstream-GDS3710",
				"Grandstream-GVR3550",
				"Hikvision",
				"HIKVision-NVR",
				"HIKVision-2T65G1",
				"Mobotix",
				"Mobotix-T24",
				"Mobotix-T26"
			});
			this.comboBoxBrand.Location = new global::System.Drawing.Point(98, 9);
			this.comboBoxBrand.Name = "comboBoxBrand";
			this.comboBoxBrand.Size = new global::System.Drawing.Size(158, 21);
			this.comboBoxBrand.TabIndex = 17;
			this.comboBoxBrand.SelectedIndexChanged += new global::System.EventHandler(this.comboBoxBrand_SelectedIndexChanged);
			this.textBoxIPaddress.Location = new global::System.Drawing.Point(98, 40);
			this.textBoxIPaddress.Name = "textBoxIPaddress";
			this.textBoxIPaddress.Size = new global::System.Drawing.Size(158, 20);
			this.textBoxIPaddress.TabIndex = 18;
			this.textBoxIPaddress.Text = "192.168.1.100";
			this.textBoxIPaddress.Validating += new global::System.ComponentModel.CancelEventHandler(this.textBoxIPaddress_Validating);
			this.labelcameranubmer.AutoSize = true;
			this.labelcameranubmer.Location = new global::System.Drawing.Point(40, 185);
			this.labelcameranubmer.Name = "labelcameranubmer";
			this.labelcameranubmer.Size = new global::System.Drawing.Size(86, 13);
			this.labelcameranubmer.TabIndex = 19;
			this.labelcameranubmer.Text = "CameraNumber :";
			this.numericUpDownCameraNumber.Location = new global::System.Drawing.Point(190, 178);
			this.numericUpDownCameraNumber.Maximum = new decimal(new int[]
			{
				999,
				0,
				0,
				0
			});
			this.numericUpDownCameraNumber.Name = "numericUpDownCameraNumber";
			this.numericUpDownCameraNumber.Size = new global::System.Drawing.Size(66, 20);
			this.numericUpDownCameraNumber.TabIndex = 20;
			this.numericUpDownCameraNumber.Value = new decimal(new int[]
			{
				101,
				0,
				0,
				0
			});
			this.button2.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new global::System.Drawing.Point(412, 335);
			this.button2.Name = "button2";
			this.button2.Size = new global::System.Drawing.Size(75, 23);
			this.button2.TabIndex = 22;
			this.button2.Text = "Cancel";
			this.button2.UseVisualStyleBackColor = true;
			this.buttonAddtoList.DialogResult = global::System.Windows.Forms.DialogResult.OK;
			this.buttonAddtoList.Location = new global::System.Drawing.Point(502, 335);
			this.buttonAddtoList.Name = "buttonAddtoList";
			this.buttonAddtoList.Size = new global::System.Drawing.Size(75, 23);
			this.buttonAddtoList.TabIndex = 21;
			this.buttonAddtoList.Text = "Add to List";
			this.buttonAddtoList.UseVisualStyleBackColor = true;
			this.buttonAddtoList.Click += new global::System.EventHandler(this.buttonAddtoList_Click);
			this.label7.AutoSize = true;
			this.label7.Location = new global::System.Drawing.Point(34, 300);
			this.label7.Name = "label7";
			this.label7.Size = new global::System.Drawing.Size(65, 13);
			this.label7.TabIndex = 23;
			this.label7.Text = "RTSP Link :";
			this.button3.Location = new global::System.Drawing.Point(263, 144);
			this.button3.Name = "button3";
			this.button3.Size = new global::System.Drawing.Size(75, 23);
			this.button3.TabIndex = 24;
			this.button3.Text = "Show";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new global::System.EventHandler(this.button3_Click);
			this.button4.Location = new global::System.Drawing.Point(224, 252);
			this.button4.Name = "button4";
			this.button4.Size = new global::System.Drawing.Size(171, 28);
			this.button4.TabIndex = 25;
			this.button4.Text = "Make Link No Password";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new global::System.EventHandler(this.button4_Click);
			this.comboBoxHikVision.FormattingEnabled = true;
			this.comboBoxHikVision.Items.AddRange(new object[]
			{
				"101   Channel 1 - Main stream",
				"102   Channel 1 - Sub stream",
				"201   Channel 2 - Main stream",
				"202   Channel 2 - Sub stream",
				"301   Channel 3 - Main stream",
				"302   Channel 3 - Sub stream",
				"401   Channel 4 - Main stream",
				"402   Channel 4 - Sub stream",
				"501   Channel 5 - Main stream",
				"502   Channel 5 - Sub stream",
				"601   Channel 6 - Main stream",
				"602   Channel 6 - Sub stream",
				"701   Channel 7 - Main stream",
				"702   Channel 7 - Sub stream",
				"801   Channel 8 - Main stream",
				"802   Channel 8 - Sub stream"
			});
			this.comboBoxHikVision.Location = new global::System.Drawing.Point(129, 177);
			this.comboBoxHikVision.Name = "comboBoxHikVision";
			this.comboBoxHikVision.Size = new global::System.Drawing.Size(209, 21);
			this.comboBoxHikVision.TabIndex = 26;
			this.comboBoxHikVision.Visible = false;
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new global::System.Drawing.Size(607, 370);
			base.Controls.Add(this.comboBoxHikVision);
			base.Controls.Add(this.button4);
			base.Controls.Add(this.button3);
			base.Controls.Add(this.label7);
			base.Controls.Add(this.button2);
			base.Controls.Add(this.buttonAddtoList);
			base.Controls.Add(this.numericUpDownCameraNumber);
			base.Controls.Add(this.labelcameranubmer);
			base.Controls.Add(this.textBoxIPaddress);
			base.Controls.Add(this.comboBoxBrand);
			base.Controls.Add(this.numericUpDownPort);
			base.Controls.Add(this.textBoxUser);
			base.Controls.Add(this.textBoxPassword);
			base.Controls.Add(this.textBoxRTSPLink);
			base.Controls.Add(this.button1);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.labelPort);
			base.Controls.Add(this.label1);
			base.Icon = (global::System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.Name = "FormRTSPWizard";
			base.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "RTSP Link Creator";
			base.Load += new global::System.EventHandler(this.FormRTSPWizard_Load);
			((global::System.ComponentModel.ISupportInitialize)this.numericUpDownPort).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.numericUpDownCameraNumber).EndInit();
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

		private global::System.Windows.Forms.Label labelPort;

		private global::System.Windows.Forms.Label label3;

		private global::System.Windows.Forms.Label label4;

		private global::System.Windows.Forms.Label label5;

		private global::System.Windows.Forms.Button button1;

		public global::System.Windows.Forms.TextBox textBoxRTSPLink;

		private global::System.Windows.Forms.TextBox textBoxPassword;

		private global::System.Windows.Forms.TextBox textBoxUser;

		public global::System.Windows.Forms.NumericUpDown numericUpDownPort;

		private global::System.Windows.Forms.ComboBox comboBoxBrand;

		private global::System.Windows.Forms.TextBox textBoxIPaddress;

		private global::System.Windows.Forms.Label labelcameranubmer;

		public global::System.Windows.Forms.NumericUpDown numericUpDownCameraNumber;

		private global::System.Windows.Forms.Button button2;

		private global::System.Windows.Forms.Button buttonAddtoList;

		private global::System.Windows.Forms.Label label7;

		private global::System.Windows.Forms.Button button3;

		private global::System.Windows.Forms.Button button4;

		private global::System.Windows.Forms.ComboBox comboBoxHikVision;
	}
}
