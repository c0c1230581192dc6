/*
 * Edits the configuration file that Form1 reads. Load lists the camera elements and fills the bus
 * server address and password. Add appends wizard results to the in-memory document only, and OK
 * validates the address, writes the busclient attributes and saves the whole document. So added
 * cameras reach the file only through OK, and Cancel discards them.
 */
namespace IpCamGrid{
	using System;
	using System.Globalization;
	using System.IO;
	using System.Windows.Forms;
	using System.Xml;

public partial class FormSettings : Form
	{
		// The configuration file that Form1 reads, loaded when the dialog is shown.
		private XmlDocument configuration;
		/// <summary>
		/// The first cameras element anywhere in the document, or the root when there is none; new
		/// cameras are appended here.
		/// </summary>
		private XmlNode camerasnode;

		public FormSettings()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// True for four numbers 0-255 separated by dots, for example "192.168.1.61".
		/// </summary>
		public bool IsValidIPAddress(string ipaddress)
		{
			string[] parts = ipaddress.Split('.');
			// For example "192.168.1" gives three parts and fails.
			if (parts.Length != 4)
			{
				return false;
			}
			foreach (string part in parts)
			{
				byte number;
				// NumberStyles.None rejects signs and spaces, byte limits each part to 0-255 so
				// "256" fails, and the length check rejects padded parts such as "0001".
				if (part.Length == 0 || part.Length > 3 || !byte.TryParse(part, NumberStyles.None, CultureInfo.InvariantCulture, out number))
				{
					return false;
				}
			}
			return true;
		}

		private void FormSettings_Load(object sender, EventArgs e)
		{
			this.configuration = new XmlDocument();
			this.configuration.Load(Form1.configurationfile);
			this.camerasnode = this.configuration.SelectSingleNode("//cameras") ?? this.configuration.DocumentElement;
			foreach (XmlElement camera in this.camerasnode.SelectNodes("camera"))
			{
				this.AddToList(camera);
			}
			XmlElement busclient = this.configuration.SelectSingleNode("//busclient") as XmlElement;
			if (busclient != null)
			{
				this.textBoxBusAddress.Text = busclient.GetAttribute("ip_address");
				this.textBoxBusPassword.Text = busclient.GetAttribute("password");
			}
		}

		private void AddToList(XmlElement camera)
		{
			// Shown as brand, url, "port N" and "camera M", separated by three spaces.
			this.listBoxCameras.Items.Add(camera.GetAttribute("Brand") + "   " + camera.GetAttribute("url_local") + "   port " + camera.GetAttribute("port") + "   camera " + camera.GetAttribute("cameranumber"));
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			FormRTSPWizard wizard = new FormRTSPWizard();
			if (wizard.ShowDialog() == DialogResult.OK)
			{
				XmlElement camera = this.configuration.CreateElement("camera");
				camera.SetAttribute("Brand", "RTSP-LINK");
				camera.SetAttribute("url_local", wizard.textBoxRTSPLink.Text);
				camera.SetAttribute("port", wizard.numericUpDownPort.Value.ToString());
				camera.SetAttribute("cameranumber", wizard.numericUpDownCameraNumber.Value.ToString());
				this.camerasnode.AppendChild(camera);
				this.AddToList(camera);
			}
			// Disposed whether the wizard was accepted or not.
			wizard.Dispose();
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (!this.IsValidIPAddress(this.textBoxBusAddress.Text))
			{
				MessageBox.Show("Ip Address NOT valid");
				// The dialog stays open, and nothing is saved.
				return;
			}
			XmlElement busclient = this.configuration.SelectSingleNode("//busclient") as XmlElement;
			if (busclient == null)
			{
				// Created under the root element when the file has none.
				busclient = (XmlElement)this.configuration.DocumentElement.AppendChild(this.configuration.CreateElement("busclient"));
			}
			busclient.SetAttribute("ip_address", this.textBoxBusAddress.Text);
			busclient.SetAttribute("password", this.textBoxBusPassword.Text);
			this.configuration.Save(Form1.configurationfile);
			// buttonOK carries no DialogResult of its own, so only this line closes the dialog.
			base.DialogResult = DialogResult.OK;
		}
	}
}
