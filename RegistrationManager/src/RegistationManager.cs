using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Security.Cryptography;
using System.Management;
using System.Windows.Forms;

namespace RegistrationManager
{
    public class RegistationManager
    {
        #region <Private Method(s)>

        private string XmlPath
        {
            // The drive holding this file also decides which volume serial number ThisMachineID
            // and ShortMachineID read.
            get { return Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "microsoftapplications.cfg"); }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public RegistationManager()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="appname"></param>
        public RegistationManager(string appname)
        {
            // Names are stored upper-cased, so callers differing only in case share one
            // Application node.
            string application = appname.ToUpper();

            // open/create registration file
            XmlDocument RegXml = new XmlDocument();

            // create file if not existing
            if (!File.Exists(XmlPath))
            {
                RegXml.AppendChild(RegXml.CreateXmlDeclaration("1.0", "utf-8", null));
                RegXml.AppendChild(RegXml.CreateElement("root"));

                // create node for this machine
                XmlElement xMachine = RegXml.CreateElement("Machine");
                //add id attribute
                xMachine.Attributes.Append(RegXml.CreateAttribute("id"));
                //set id to this machine
                xMachine.Attributes["id"].Value = ThisMachineID;
                //Append to main document
                RegXml.DocumentElement.AppendChild(xMachine);

                // Saved and then reloaded below, so a new file goes through the same machine check
                // as an existing one.
                RegXml.Save(XmlPath);
            }

            // regxml exists. Open and read
            RegXml.Load(XmlPath);

            // check if the node for the current machine not deleted or chaged
            if (RegXml.DocumentElement["Machine"].Attributes["id"].Value != ThisMachineID) throw new Exception("Tampering Detected");

            // check if the node where to store the key based on appname is there !
            XmlNode regnode = null;
            // The first Application node whose name attribute matches wins; nodes without a name
            // attribute are skipped.
            foreach (XmlNode appnode in RegXml.DocumentElement.SelectNodes("Application"))
            {
                if (appnode.Attributes["name"] != null && appnode.Attributes["name"].Value == application)
                {
                    regnode = appnode;
                    break;
                }
            }

            // node is not in the correct location...
            if (regnode == null)
            {
                // create node under machine
                XmlElement xRegApplication = RegXml.CreateElement("Application");

                // create the node storing the application name
                xRegApplication.Attributes.Append(RegXml.CreateAttribute("name"));
                xRegApplication.Attributes["name"].Value = application;

                // create the node storing the requestkey
                string requestkey = GetRequestKey(application);
                xRegApplication.Attributes.Append(RegXml.CreateAttribute("reqkey"));
                // After saving, this path always ends in an exception, so an application's first
                // run never registers; the key is entered on a later run.
                xRegApplication.Attributes["reqkey"].Value = requestkey;

                // store the element (with all attributes) in the machine node
                RegXml.DocumentElement.AppendChild(xRegApplication);

                // store changes in the original reg file
                RegXml.Save(XmlPath);

                // show the requestkey
                ShowRequestKey(requestkey);

                // inform user appliucation not registered
                throw new Exception("Software Is Not Yet Registered");
            }
            else
            {
                // application is known. check the attributes. reqkey and regkey.

                string sReqkey = null;
                string sRegkey = null;
                // Stays false when there is no regkey attribute, which sends the user to the key
                // prompt.
                bool IsRegisted = false;

                // check attributes
                if (regnode.Attributes["reqkey"] != null) sReqkey = regnode.Attributes["reqkey"].Value;
                else throw new Exception("Tampering Detected");

                if (regnode.Attributes["regkey"] != null)
                {
                    sRegkey = regnode.Attributes["regkey"].Value;
                    // Dashes are removed here; VerifyCodes upper-cases both inputs itself, so the
                    // stored lower-case hex still matches the upper-case key the user was shown.
                    IsRegisted = VerifyCodes(appname, sRegkey, sReqkey.Replace("-", ""));
                }
                // if no valid regcode,  get it from user
                if (!IsRegisted)
                {
                    // A cancelled dialog returns an empty string, which fails the 16-character
                    // check below.
                    string code = GetUnlockkey(sReqkey);
                    if (code != null)
                    {
                        // 16 characters are read as 8 hex pairs in VerifyCodes; a non-hex letter,
                        // which the mask allows, makes Convert.ToByte throw FormatException.
                        if (code.Length != 16) throw new Exception("Invalid key: The Software Is Not Registered !!!");
                        if (VerifyCodes(appname, code, sReqkey.Replace("-", "")))
                        {
                            // create new attribute and save
                            regnode.Attributes.Append(RegXml.CreateAttribute("regkey"));
                            regnode.Attributes["regkey"].Value = code;
                            // Stored only after it verifies, so later runs pass without prompting;
                            // the mail goes out on a separate thread.
                            RegXml.Save(XmlPath);
                            // notify me of registration
                            SendBGMail();
                        }
                        else throw new Exception("Invalid key: The Software Is Not Registered !!!!");
                    }
                }
            }
        }

        /// <summary>
        /// Hashes upper-cased reqkey + app name with SHA-256 and checks that byte i of regkey
        /// equals hash[4*i]. regkey must be at least 16 characters.
        /// </summary>
        private bool VerifyCodes(string applicationnname, string regkey, string reqkey)
        {
            bool result = true;
            ASCIIEncoding ae = new ASCIIEncoding();
            byte[] bytes = ae.GetBytes(reqkey.ToUpper() + applicationnname.ToUpper());
            SHA256Managed sha256 = new SHA256Managed();
            byte[] hash = sha256.ComputeHash(bytes);
            // no "-" must be placed in the unlockcode
            byte[] calculatedkey = new byte[8];

            for (int i = 0; i < 8; i++)
            {
                // Base-16 Convert.ToByte accepts the "0x" prefix; "0x3F" becomes 63.
                calculatedkey[i] = System.Convert.ToByte("0x" + regkey.Substring(2 * i, 2), 16);
            }

            // we only compare every fourth byte of our hash against the key sent to the user
            for (int i = 0; i < calculatedkey.Length; i++)
            {
                // Only hash[0], hash[4], ... hash[28] are compared, eight of the 32 bytes.
                if (hash[i * 4] != calculatedkey[i])
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        private string GetUnlockkey(string reqcode)
        {
            // Starts as "" so Replace below never runs on null; Cancel yields "".
            string returnkey = "";
            EnterCodeForm inputkey = new EnterCodeForm();
            inputkey.Sentkey = reqcode;
            if (inputkey.ShowDialog() == DialogResult.OK)
            {
                returnkey = inputkey.AnswerKey;
            }
            inputkey.Dispose();
            return returnkey.Replace("-", "");
        }

        /// <summary>
        /// Show a form with the request key to send to the producer of the program!
        /// </summary>
        /// <param name="appid"></param>
        private void ShowRequestKey(string appid)
        {
            RequestForm requestform = new RequestForm();
            requestform.RequestKey = appid.ToUpper();
            requestform.ShowDialog();
            requestform.Dispose();
        }

		/// <summary>
		/// Get the request key string.
		/// </summary>
		private string GetRequestKey(string APP)
		{
			// Builds "xxxx-xxxx-yyyy-yyyy": bytes 0, 8, 16 and 24 of the app-name hash as hex,
			// with a dash before byte 16, then ShortMachineID.
			ASCIIEncoding ae = new ASCIIEncoding();
			byte[] bytes = ae.GetBytes(APP);
			SHA256Managed sha256 = new SHA256Managed();
			
			byte[] hash = sha256.ComputeHash(bytes);			
			
			StringBuilder sb = new StringBuilder();
			// resulting string is hexadecimal formatted to take 8 hex per 4 byte
			for (int i = 0; i < hash.Length; i = i + 8)
			{
				if (i == 16) sb.Append("-");
                // Two lower-case hex digits per byte, e.g. 10 becomes "0a".
                sb.Append(string.Format("{0:x02}",hash[i]));					
			}
			sb.Append("-");
			sb.Append(ShortMachineID);

            return sb.ToString();
		}

        /// <summary>
        /// Get MachineID -> based on volume serial number
        /// </summary>
        private string ThisMachineID
        {
            // Full 64-hex-digit SHA-256 of the volume serial number; a new volume or a moved
            // profile changes it and the constructor then throws "Tampering Detected".
            get
            {
                // use Volumeserialnumber
                string disk = Path.GetPathRoot(XmlPath).Substring(0, 1);
                // WMI path for the logical disk, e.g. deviceid="C:".
                ManagementObject disk_obj = new ManagementObject("win32_logicaldisk.deviceid=\"" + disk + ":\"");
                disk_obj.Get();
                string volumeserialnumber = disk_obj["VolumeSerialNumber"].ToString();

                string text = volumeserialnumber;
                ASCIIEncoding ae = new ASCIIEncoding();
                byte[] bytes = ae.GetBytes(text);
                SHA256Managed sha256 = new SHA256Managed();
                byte[] hash = sha256.ComputeHash(bytes);
                StringBuilder sb = new StringBuilder();
                foreach(byte H in hash )
                    sb.Append(string.Format("{0:x02}", H));

                return sb.ToString();
            }
        }

        /// <summary>
        /// Shorter ID ( more crap )
        /// </summary>
        private string ShortMachineID
        {
            // Hashes the first processor's processorID followed by the volume serial number, then
            // keeps bytes 0, 8, 16 and 24 as "xxxx-xxxx".
            get
            {
                // use Volumeserialnumber
                string disk = Path.GetPathRoot(XmlPath).Substring(0, 1);
                ManagementObject disk_obj = new ManagementObject("win32_logicaldisk.deviceid=\"" + disk + ":\"");
                disk_obj.Get();
                string volumeserialnumber = disk_obj["VolumeSerialNumber"].ToString();

                string text = string.Empty;

                ManagementClass managementClass = new ManagementClass("win32_processor");
                ManagementObjectCollection managementObjectCollection = managementClass.GetInstances();

                foreach (ManagementObject managementObject in
                managementObjectCollection)
                {
                    // Only the first processor returned is used; the break ends the loop.
                    if (text == "")
                    {
                        text = managementObject.Properties["processorID"].Value.ToString();
                        break;
                    }
                }

                text += volumeserialnumber;
                ASCIIEncoding ae = new ASCIIEncoding();
                byte[] bytes = ae.GetBytes(text);
                SHA256Managed sha256 = new SHA256Managed();
                byte[] hash = sha256.ComputeHash(bytes);
                StringBuilder sb = new StringBuilder();
                // resulting string is hexadecimal formatted to take 8 hex per 4 byte
                for (int i = 0; i < hash.Length; i = i + 8)
                {
                    if (i == 16) sb.Append("-");
                    sb.Append(string.Format("{0:x02}", hash[i]));
                }

                return sb.ToString();
            }
        }

        #endregion


        #region <Public Methods>


        public string CreateKey(string requestkey, string applicationnname)
        {
            return "dummy";
        }

        #endregion


        #region <Additional code used to send an email message to the developper provider>


        /// <summary>
        /// A new thread is a foreground thread by default, so process exit waits until the mail
        /// attempts finish or time out.
        /// </summary>
        public void SendBGMail()
        {
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadProc));
            thread.Start();
        }

        /// <summary>
        /// The second server is tried only if the first throws; all failures are swallowed, so
        /// registration never depends on the mail.
        /// </summary>
        private void ThreadProc()
        {
            try
            {
                // first try agent1
                SendMail("relay.skynet.be");
            }
            catch 
            {
                // if not available try other server
                try
                {
                    SendMail("uit.telenet.be");
                }
                catch
                {}
                
            }
        }

        private void SendMail(string smtpserver)
        {
            string mailto = "registration@vendor.example";
            string emailtoname = "Vendor CTO";
            string from = "software@vendor.example";
            string fromname = "Software Registration";

            System.Net.Mail.SmtpClient sm = new System.Net.Mail.SmtpClient(smtpserver);
            // wait max 10 seconds before aborting
            sm.Timeout = 10000;

            System.Net.Mail.MailAddress fromadress = new System.Net.Mail.MailAddress(from, fromname);
            System.Net.Mail.MailAddress toadress = new System.Net.Mail.MailAddress(mailto, emailtoname);
            System.Net.Mail.MailMessage MM = new System.Net.Mail.MailMessage(fromadress, toadress);

            // message body
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The body carries machine name, OS, runtime version, user name and product name and
            // version.
            sb.Append("\rThe software is registered on ");
            sb.Append(System.Environment.MachineName);
            sb.Append("\n");

            sb.Append("\r\rThe software is running on ");
            sb.Append(Environment.OSVersion);
            sb.Append("\n");

            sb.Append("\r\rDot Net Version ");
            sb.Append(Environment.Version);
            sb.Append("\n");

            sb.Append("\r\rThe username is ");
            sb.Append(Environment.UserName);
            sb.Append("\n");

            sb.Append("\r\rRegistered software : ");
            sb.Append(Application.ProductName);
            sb.Append("\n");

            sb.Append("Version ");
            sb.Append(Application.ProductVersion);

            MM.Body = sb.ToString();
            MM.IsBodyHtml = false;
            MM.BodyEncoding = System.Text.Encoding.UTF8;
            MM.Subject = "Registration " + Application.ProductName;
            MM.SubjectEncoding = System.Text.Encoding.UTF8;
            sm.Send(MM);
            MM.Dispose();

        }

        #endregion

    }



}
