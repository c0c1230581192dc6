/*
 * Builds an RTSP stream address from the chosen camera brand, IP address, port, optional
 * credentials and a camera number or Hikvision channel, and puts it in the public link box for the
 * caller to read. Changing the brand runs AvailableSettings, which resets which inputs are shown
 * and their defaults; the two "Make Link" buttons then call makertsplink, which reads those same
 * controls. Loading the form selects the first brand, so the settings are applied before any link
 * is made.
 */
namespace IpCamGrid{
	using System;
	using System.Windows.Forms;

public partial class FormRTSPWizard : Form
	{
		/// <summary>
		/// Used only for its IsValidIPAddress check on the IP text box.
		/// </summary>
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
			string brand = this.comboBoxBrand.Text;
			string link = "";
			if (withpassword)
			{
				// The user and password are escaped, so characters such as '@' or ':' stay theirs.
				link = "rtsp://" + Uri.EscapeDataString(this.textBoxUser.Text) + ":" + Uri.EscapeDataString(this.textBoxPassword.Text) + "@" + this.textBoxIPaddress.Text;
			}
			else
			{
				link = "rtsp://" + this.textBoxIPaddress.Text;
			}
			if (this.numericUpDownPort.Visible)
			{
				link = link + ":" + this.numericUpDownPort.Value.ToString();
			}
			if (brand == "Grandstream" || brand == "Grandstream-3672FHD")
			{
				link = link + "/goform/stream?cmd=get&channel=" + this.numericUpDownCameraNumber.Value.ToString();
			}
			if (brand == "Grandstream-GDS3710")
			{
				link = link + "/" + this.numericUpDownCameraNumber.Value.ToString();
			}
			if (brand == "Grandstream-GVR3550")
			{
				link = link + "/monitor/" + this.numericUpDownCameraNumber.Value.ToString();
			}
			if (brand == "HIKVision-NVR" || brand == "Hikvision" || brand == "HIKVision-2T65G1")
			{
				string channel = this.comboBoxHikVision.Text;
				// The combo items begin with a three-digit stream id, so "101   Channel 1 - Main
				// stream" yields "/Streaming/channels/101"; shorter typed text is used whole.
				link = link + "/Streaming/channels/" + (channel.Length >= 3 ? channel.Substring(0, 3) : channel);
			}
			if (brand == "Mobotix" || brand == "Mobotix-T24" || brand == "Mobotix-T26")
			{
				link = link + "/stream" + this.numericUpDownCameraNumber.Value.ToString() + "/mobotix.mjpeg";
			}
			// Contains is case-sensitive, so any brand text holding "Foscam" other than exactly
			// "Foscam-Mainstream" gets the substream path.
			if (brand.Contains("Foscam"))
			{
				if (brand == "Foscam-Mainstream")
				{
					link += "/videoMain";
				}
				else
				{
					link += "/videoSub";
				}
			}
			if (brand.Contains("Axis"))
			{
				if (brand == "Axis-Mainstream")
				{
					link += "/axis-media/media.amp";
				}
				else
				{
					link += "/axis-media/media.amp?videocodec=h264&resolution=640x480";
				}
			}
			if (brand.Contains("Dahua"))
			{
				if (brand == "Dahua-Mainstream")
				{
					link = link + "/cam/realmonitor?channel=" + this.numericUpDownCameraNumber.Value.ToString() + "&subtype=0";
				}
				else
				{
					link = link + "/cam/realmonitor?channel=" + this.numericUpDownCameraNumber.Value.ToString() + "&subtype=1";
				}
			}
			if (brand == "Doorbird")
			{
				link += "/mpeg/media.amp";
			}
			if (brand == "CustomRTSP-LINK")
			{
				link = link + "/Streaming/channels/" + this.numericUpDownCameraNumber.Value.ToString();
			}
			return link;
		}

		/// <summary>
		/// Resets all shared inputs to visible with port 554 before applying brand overrides, so a
		/// previous brand's hidden fields or port do not carry over.
		/// </summary>
		private void AvailableSettings(string camerabrand)
		{
			this.labelcameranubmer.Visible = true;
			this.numericUpDownCameraNumber.Visible = true;
			this.comboBoxHikVision.Visible = false;
			this.labelPort.Visible = true;
			this.numericUpDownPort.Visible = true;
			this.numericUpDownPort.Value = 554m;
			if (camerabrand == "Grandstream" || camerabrand == "Grandstream-3672FHD")
			{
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
				// Doorbird overrides the 554 set above.
				this.numericUpDownPort.Value = 8557m;
			}
			if (camerabrand == "CustomRTSP-LINK")
			{
				this.numericUpDownCameraNumber.Value = 0m;
			}
		}

		private void FormRTSPWizard_Load(object sender, EventArgs e)
		{
			// Setting the index raises SelectedIndexChanged, which applies AvailableSettings for
			// the first brand.
			this.comboBoxBrand.SelectedIndex = 0;
			// Ensures the Hikvision combo has text, since makertsplink reads it directly.
			this.comboBoxHikVision.SelectedIndex = 0;
		}

		private void button3_Click(object sender, EventArgs e)
		{
			// Toggles masking; '\0' shows the password as plain text.
			if (this.textBoxPassword.PasswordChar == '*')
			{
				this.textBoxPassword.PasswordChar = '\0';
				return;
			}
			this.textBoxPassword.PasswordChar = '*';
		}

		private void textBoxIPaddress_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only warns; e.Cancel is left unset, so focus can still leave the box.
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
