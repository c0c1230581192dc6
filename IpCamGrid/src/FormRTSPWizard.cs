namespace IpCamGrid{
	using System;
	using System.Windows.Forms;

public partial class FormRTSPWizard : Form
	{
		FormSettings fs = new FormSettings();
		public FormRTSPWizard()
		{
			this.InitializeComponent();
		}
		
		private void button1_Click(object sender, EventArgs e)
		{
			this.textBoxRTSPLink.Text = this.makertsplink(true);
		}

		private string makertsplink(bool withpassword)
		{
			// Brands are matched by exact text. A name typed into the combo that matches no case
			// gets no path, only the scheme, host and port.
			string text = this.comboBoxBrand.Text;
			string text2 = "";
			if (withpassword)
			{
				// The user and password are escaped, so characters such as '@' or ':' stay theirs.
				text2 = string.Concat(new string[]
				{
					"rtsp://",
					Uri.EscapeDataString(this.textBoxUser.Text),
					":",
					Uri.EscapeDataString(this.textBoxPassword.Text),
					"@",
					this.textBoxIPaddress.Text
				});
			}
			else
			{
				text2 = "rtsp://" + this.textBoxIPaddress.Text;
			}
			// The port is added only while its box is visible. AvailableSettings makes it visible
			// on every brand change, so a link always carries an explicit port.
			if (this.numericUpDownPort.Visible)
			{
				text2 = text2 + ":" + this.numericUpDownPort.Value.ToString();
			}
			if (text == "Grandstream" || text == "Grandstream-3672FHD")
			{
				text2 = text2 + "/goform/stream?cmd=get&channel=" + this.numericUpDownCameraNumber.Value.ToString();
			}
			if (text == "Grandstream-GDS3710")
			{
				text2 = text2 + "/" + this.numericUpDownCameraNumber.Value.ToString();
			}
			if (text == "Grandstream-GVR3550")
			{
				text2 = text2 + "/monitor/" + this.numericUpDownCameraNumber.Value.ToString();
			}
			if (text == "HIKVision-NVR" || text == "Hikvision" || text == "HIKVision-2T65G1")
			{
				string channel = this.comboBoxHikVision.Text;
				// Hikvision list items start with a three-digit stream id, so only those digits
				// are kept. For example, "201   Channel 2 - Main stream" gives
				// "/Streaming/channels/201". Text shorter than three characters is used whole.
				text2 = text2 + "/Streaming/channels/" + (channel.Length >= 3 ? channel.Substring(0, 3) : channel);
			}
			if (text == "Mobotix" || text == "Mobotix-T24" || text == "Mobotix-T26")
			{
				text2 = text2 + "/stream" + this.numericUpDownCameraNumber.Value.ToString() + "/mobotix.mjpeg";
			}
			// Any Foscam name other than Foscam-Mainstream falls through to the substream path.
			// Axis and Dahua follow the same rule.
			if (text.Contains("Foscam"))
			{
				if (text == "Foscam-Mainstream")
				{
					text2 += "/videoMain";
				}
				else
				{
					text2 += "/videoSub";
				}
			}
			if (text.Contains("Axis"))
			{
				if (text == "Axis-Mainstream")
				{
					text2 += "/axis-media/media.amp";
				}
				else
				{
					text2 += "/axis-media/media.amp?videocodec=h264&resolution=640x480";
				}
			}
			if (text.Contains("Dahua"))
			{
				if (text == "Dahua-Mainstream")
				{
					text2 = text2 + "/cam/realmonitor?channel=" + this.numericUpDownCameraNumber.Value.ToString() + "&subtype=0";
				}
				else
				{
					text2 = text2 + "/cam/realmonitor?channel=" + this.numericUpDownCameraNumber.Value.ToString() + "&subtype=1";
				}
			}
			if (text == "Doorbird")
			{
				text2 += "/mpeg/media.amp";
			}
			if (text == "CustomRTSP-LINK")
			{
				text2 = text2 + "/Streaming/channels/" + this.numericUpDownCameraNumber.Value.ToString();
			}
			return text2;
		}

		private void AvailableSettings(string camerabrand)
		{
			this.labelcameranubmer.Visible = true;
			this.numericUpDownCameraNumber.Visible = true;
			this.comboBoxHikVision.Visible = false;
			this.labelPort.Visible = true;
			this.numericUpDownPort.Visible = true;
			// Every brand change resets the port to 554 before the brand checks run. Doorbird's
			// 8557 is set afterwards, so that reset must stay first.
			this.numericUpDownPort.Value = 554m;
			if (camerabrand == "Grandstream" || camerabrand == "Grandstream-3672FHD")
			{
				// Grandstream, Mobotix and the custom link start counting at 0, and Dahua at 1.
				this.numericUpDownCameraNumber.Value = 0m;
			}
			if (camerabrand == "Grandstream-GDS3710")
			{
				this.numericUpDownCameraNumber.Value = 0m;
			}
			if (camerabrand == "Grandstream-GVR3550")
			{
				this.numericUpDownCameraNumber.Value = 0m;
			}
			if (camerabrand == "HIKVision-NVR" || camerabrand == "Hikvision" || camerabrand == "HIKVision-2T65G1")
			{
				this.labelcameranubmer.Visible = true;
				this.numericUpDownCameraNumber.Visible = false;
				this.comboBoxHikVision.Visible = true;
				// Each Hikvision-family selection returns the channel choice to 101, whatever was
				// picked before.
				this.comboBoxHikVision.SelectedIndex = 0;
			}
			if (camerabrand == "Mobotix" || camerabrand == "Mobotix-T24" || camerabrand == "Mobotix-T26")
			{
				this.numericUpDownCameraNumber.Value = 0m;
			}
			if (camerabrand.Contains("Foscam"))
			{
				this.labelcameranubmer.Visible = false;
				this.numericUpDownCameraNumber.Visible = false;
			}
			if (camerabrand.Contains("Axis"))
			{
				this.labelcameranubmer.Visible = false;
				this.numericUpDownCameraNumber.Visible = false;
			}
			if (camerabrand.Contains("Dahua"))
			{
				this.numericUpDownCameraNumber.Value = 1m;
			}
			if (camerabrand == "Doorbird")
			{
				this.labelcameranubmer.Visible = false;
				this.numericUpDownCameraNumber.Visible = false;
				this.numericUpDownPort.Value = 8557m;
			}
			if (camerabrand == "CustomRTSP-LINK")
			{
				this.numericUpDownCameraNumber.Value = 0m;
			}
		}

		private void FormRTSPWizard_Load(object sender, EventArgs e)
		{
			// Setting the index raises SelectedIndexChanged, which applies the CustomRTSP-LINK
			// defaults. The channel list is then set to its first entry, 101.
			this.comboBoxBrand.SelectedIndex = 0;
			this.comboBoxHikVision.SelectedIndex = 0;
		}

		private void button3_Click(object sender, EventArgs e)
		{
			if (this.textBoxPassword.PasswordChar == '*')
			{
				// A '\0' PasswordChar shows the password as plain text, and the next click masks
				// it again.
				this.textBoxPassword.PasswordChar = '\0';
				return;
			}
			this.textBoxPassword.PasswordChar = '*';
		}

		private void textBoxIPaddress_Validating(object sender, global::System.ComponentModel.CancelEventArgs e)
		{
			if (!this.fs.IsValidIPAddress(this.textBoxIPaddress.Text))
			{
				MessageBox.Show("Ip Address NOT valid");
			}
		}

		private void buttonAddtoList_Click(object sender, EventArgs e)
		{
			if (!this.fs.IsValidIPAddress(this.textBoxIPaddress.Text))
			{
				MessageBox.Show("Ip Address NOT valid");
			}
		}

		private void button4_Click(object sender, EventArgs e)
		{
			this.textBoxRTSPLink.Text = this.makertsplink(false);
		}

		private void comboBoxBrand_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.AvailableSettings(this.comboBoxBrand.Text);
		}
	}
}
