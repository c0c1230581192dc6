/*
 * Builds a window that shows a grid of RTSP camera streams beside a column of buttons that drive a
 * bus client, all set up from an XML file in the user's documents folder. The constructor reads
 * that file first because the camera, button and popup counts, the link list and the window flags
 * it fills are what formsettings, CreateStreamPlayers and CreateButtons then use. Load checks
 * registration, connects the bus client and starts every stream. Bus cache events then swap button
 * icons on LED changes and maximize the window for configured inputs or relays. A two-second press
 * on the label opens the settings dialog, and the round button opens a browser form.
 */
using System;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using RegistrationManager;
using Apex;
using WebEye.Controls.WinForms.StreamPlayerControl;

namespace IpCamGrid
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Becomes true after the first browser form is opened, so openwebform can treat that first
        /// form differently from all later ones.
        /// </summary>
        private bool eerstemaal;
        /// <summary>
        /// Folder for the configuration file and the imagelib icons; Readconfiguration creates it
        /// on first run.
        /// </summary>
        private static string backuppath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BranovexGuiProjects\\IpCam";
        internal static string configurationfile = System.IO.Path.Combine(backuppath, "cameralist.xml");
        private RegistationManager regcheck;
        private int cam_count = 0;
        private const int max_cameras = 32;
        /// <summary>
        /// Entry i is the link for stream player i; CreateStreamPlayers copies it into that
        /// player's Tag.
        /// </summary>
        private string[] cam_rtsp_list = new string[max_cameras];
        /// <summary>
        /// Ends with a backslash, so icon file names from the configuration are appended directly.
        /// </summary>
        private string imagepath = backuppath + "\\imagelib\\";
        private int button_count = 0;
        private const int max_buttons = 5;
        private const int max_popups = 10;
        private int popup_count = 0;

        /// <summary>
        /// The order matters: the configuration must be read before the window flags are applied
        /// and before the players and buttons are built from cam_count and button_count.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            Readconfiguration();
            formsettings();
            CreateStreamPlayers(cam_count, formcamerasetting_sizable);
            
            CreateButtons(button_count);           
        }

        /// <summary>
        /// Fills the camera links, bus client target, button and popup lists and the form and
        /// browser settings from the XML file; if the file does not exist, it writes a new one and
        /// leaves the defaults as they are.
        /// </summary>
        private void Readconfiguration()
        {
            string backup_file = configurationfile;
            XmlDocument backup_xml = new XmlDocument();
            if (System.IO.File.Exists(backup_file))
            {
                backup_xml.Load(backup_file);
                // The // axis matches camera elements under a cameras element anywhere in the
                // document.
                XmlNodeList camNodes = backup_xml.DocumentElement.SelectNodes("//cameras/camera");
                // cam_rtsp_list has room for max_cameras (32) entries; the camera nodes after
                // those are not read.
                cam_count = Math.Min(camNodes.Count, max_cameras);
                Console.WriteLine("het aantal cameras is " + cam_count.ToString());
                int i = 0;
                foreach (XmlNode node in camNodes)
                {
                    if (i == cam_count)
                    { break; }
                    Console.WriteLine(node.Name);
                    Console.WriteLine(node.Attributes["cameranumber"].Value);
                    string camera_brand = node.Attributes["Brand"].Value;
                    string cur_ip = node.Attributes["url_local"].Value.Replace("rtsp://", "");
                    string cur_rtsp = "";
                    // Each Brand value matches at most one of these independent checks, and each
                    // check builds the path format for that device family; RTSP-LINK instead uses
                    // url_local unchanged.
                    if (camera_brand == "Grandstream" || camera_brand == "Grandstream-3672FHD")
                    {
                        cur_rtsp = "rtsp://" + node.Attributes["user"].Value + ":" + node.Attributes["password"].Value + "@" + cur_ip + ":" + node.Attributes["port"].Value + "/goform/stream?cmd=get&channel=" + node.Attributes["cameranumber"].Value;
                    }
                    if (camera_brand == "Grandstream-GDS3710" )
                    {
                        cur_rtsp = "rtsp://" + node.Attributes["user"].Value + ":" + node.Attributes["password"].Value + "@" + cur_ip + ":" + node.Attributes["port"].Value + "/" + node.Attributes["cameranumber"].Value ; 
                    }
                    if (camera_brand == "Grandstream-GVR3550")
                    {
                        cur_rtsp = "rtsp://" + node.Attributes["user"].Value + ":" + node.Attributes["password"].Value + "@" + cur_ip + ":" + node.Attributes["port"].Value + "/monitor/" + node.Attributes["cameranumber"].Value;
                    }
                    if (camera_brand == "HIKVision-NVR" || camera_brand == "Hikvision" || camera_brand == "HIKVision-2T65G1")
                    {
                        cur_rtsp = "rtsp://" + node.Attributes["user"].Value + ":" + node.Attributes["password"].Value + "@" + cur_ip + ":" + node.Attributes["port"].Value + "/Streaming/channels/" + node.Attributes["cameranumber"].Value;
                    }
                    if (camera_brand == "Mobotix" || camera_brand == "Mobotix-T24" || camera_brand == "Mobotix-T26")
                    {
                        cur_rtsp = "rtsp://" + node.Attributes["user"].Value + ":" + node.Attributes["password"].Value + "@" + cur_ip + ":" + node.Attributes["port"].Value + "/stream" + node.Attributes["cameranumber"].Value + "/mobotix.mjpeg" ;
                    }
                    if (camera_brand == "Doorbird")
                    {
                        cur_rtsp = "rtsp://" + node.Attributes["user"].Value + ":" + node.Attributes["password"].Value + "@" + cur_ip + ":" + node.Attributes["port"].Value + "/mpeg/media.amp" ;
                    }
                    if (camera_brand == "RTSP-LINK" )
                    {
                        cur_rtsp = node.Attributes["url_local"].Value ;
                    }
                    // For a Brand that no check matches, the message is shown for that camera and
                    // an empty link is still stored; playAllcams later reports that player as
                    // failing to start.
                    if (cur_rtsp == "")
                    { MessageBox.Show("The RTSP Protocol For this NVR/Camera has not been integrated yet !!!"); }

                    // Each camera node needs the Brand, url_local and cameranumber attributes, and
                    // most brands also need user, password and port; reading an absent attribute
                    // throws out of the constructor.
                    cam_rtsp_list[i] = cur_rtsp;
                    Console.WriteLine(camera_brand);
                    i ++;
                }
                // When there are several busclient nodes, the last one sets the host and password;
                // with none, the designer values stay.
                foreach (XmlNode node in backup_xml.DocumentElement.SelectNodes("//busclient"))
                {
                    //lees de busclientconnection saved locations in the xml file
                    Console.WriteLine(node.Name);
                    busClient1.Remotehost = node.Attributes["ip_address"].Value;
                    busClient1.BusserverPassword = node.Attributes["password"].Value;
                }

                XmlNodeList buttonNodes = backup_xml.DocumentElement.SelectNodes("//buttoncontrol");
                // buttonitem_list has room for max_buttons (5) entries; the buttoncontrol nodes
                // after those are not read.
                button_count = Math.Min(buttonNodes.Count, max_buttons);
                i = 0;
                foreach (XmlNode node in buttonNodes)
                {
                    if (i == button_count)
                    { break; }
                    Console.WriteLine(node.Name);
                    // input_address, name and soort are required, and input_address must hold an
                    // integer because the button's mouse handlers convert it.
                    buttonitem_list[i].Adres = node.Attributes["input_address"].Value;
                    buttonitem_list[i].Name = node.Attributes["name"].Value;
                    buttonitem_list[i].Soort = node.Attributes["soort"].Value;
                    // The image attributes and feedback are optional: a missing image becomes
                    // "none", which later fails to load as a file and falls back to the gate icon
                    // at imageList1 index 4, and a missing feedback becomes "Off".
                    try { buttonitem_list[i].Image = node.Attributes["image"].Value; }
                    catch (Exception) { buttonitem_list[i].Image = "none"; }
                    try { buttonitem_list[i].ImageOn = node.Attributes["imageOn"].Value; }
                    catch (Exception) { buttonitem_list[i].ImageOn = "none"; }
                    try { buttonitem_list[i].ImageOff = node.Attributes["imageOff"].Value; }
                    catch (Exception) { buttonitem_list[i].ImageOff = "none"; }
                    try { buttonitem_list[i].Feedback = node.Attributes["feedback"].Value; }
                    catch (Exception) { buttonitem_list[i].Feedback = "Off"; }

                    i++;
                }

                XmlNodeList popupNodes = backup_xml.DocumentElement.SelectNodes("//popupcontrol");
                // popup_list has room for max_popups (10) entries; the popupcontrol nodes after
                // those are not read.
                popup_count = Math.Min(popupNodes.Count, max_popups);
                i = 0;
                foreach (XmlNode node in popupNodes)
                {
                    if (i == popup_count)
                    { break; }
                    Console.WriteLine(node.Name);
                    // Popups fill only the address, name and kind; checkpopup compares soort with
                    // "digitalinput" or "relay" and converts address to an integer.
                    popup_list[i].Adres = node.Attributes["address"].Value;
                    popup_list[i].Name = node.Attributes["name"].Value;
                    popup_list[i].Soort = node.Attributes["soort"].Value;
                    
                    i++;
                }

                // The last formcamerasetting node wins; with none, the field defaults "false" and
                // "true" stay, and since the checks compare with "True" exactly, these give a
                // normal, borderless window.
                XmlNodeList setting = backup_xml.DocumentElement.SelectNodes("//formcamerasetting");
                i = 0;
                foreach (XmlNode node in setting)
                {
                    Console.WriteLine(node.Name);
                    formcamerasetting_fullscreen = node.Attributes["fullscreen"].Value;
                    formcamerasetting_sizable = node.Attributes["sizable"].Value;
                  
                }

                foreach (XmlNode node in backup_xml.DocumentElement.SelectNodes("//formbrowsersetting"))
                {
                    Console.WriteLine(node.Name);
                    formbrowsersetting_fullscreen = node.Attributes["fullscreen"].Value;
                    formbrowsersetting_sizable = node.Attributes["sizable"].Value;
                    formbrowsersetting_webpageurl = node.Attributes["webpageurl"].Value;
                    formbrowsersetting_width = node.Attributes["width"].Value;
                    formbrowsersetting_height = node.Attributes["height"].Value;

                }





            }
            else
            {
                //prepare a new backup file
                if (!System.IO.Directory.Exists(backuppath))
                { System.IO.Directory.CreateDirectory(backuppath); }
                
                // The first-run file holds only an empty cameras element, so the next start reads no
                // camera.
                backup_xml.AppendChild(backup_xml.CreateXmlDeclaration("1.0", "UTF-8", null));
                
                backup_xml.AppendChild(backup_xml.CreateElement("cameras"));
                // The new file is written right away, so the next start takes the reading branch.
                backup_xml.Save(backup_file);


            }
        }

        /// <summary>
        /// A failed connect only shows a message with the exception text; the form keeps running
        /// and the streams still start.
        /// </summary>
        private void StartBusClient()
        {
            //start the busclient
            try
            {
                busClient1.Connect();

            }
            catch (Exception ex)
            {
                MessageBox.Show("Cannot connect to the masterboard, check the IP address and the password" + ex);
            }

        }


        /// <summary>
        /// Creates quantity players, names each after its index, sizes and positions it in a grid,
        /// gives it its link as Tag and adds it to panelcameras; the players only start when
        /// playAllcams runs.
        /// </summary>
        private void CreateStreamPlayers(int quantity, string sizable)
        {
            int area_width;
            int area_height;
            int left_start = 0;
            int width = 0;
            int height = 0;
            // When sizable is exactly "False" the grid fills the whole primary monitor; any other
            // value, including the lower-case default "true", sizes it to panelcameras.
            if (sizable == "False")
            {
                //kijk wat de resolutie is van de primary scherm
                area_width = SystemInformation.PrimaryMonitorSize.Width;
                area_height  = SystemInformation.PrimaryMonitorSize.Height;
            }
            else
            {
                area_width = this.panelcameras.Width;
                area_height = this.panelcameras.Height;
            }

            // With a quantity of zero, nothing is created and the panel stays empty.
            StreamPlayerControl[] streamPlayerControl = new StreamPlayerControl[quantity];
            for (int i = 0; i < quantity; i++)
            {
                int current_left = 0;
                int current_top = 0;
                // A single camera fills the whole area; left_start is always zero here, so it has
                // no effect on any width.
                if (quantity == 1)
                {
                    width = area_width - left_start;
                    height = area_height;
                    current_top = 0;
                    current_left = (i * width);

                }
                else if ((quantity > 1) && (quantity < 5))
                {
                    // Two to four cameras use a two-by-two grid; with the 856 by 549 design panel,
                    // each player is 428 by 274, and player 2 sits at left 0, top 274.
                    width = (area_width - left_start) / 2;
                    height = area_height / 2;


                    if (i < 2)
                    {

                        current_top = 0;
                        current_left = (i * width);
                    }
                    else
                    {
                        current_top = height;
                        current_left = ((i - 2) * width);
                    }
                }
                else if (quantity > 4)
                {
                    // Five or more use three columns, each with a height near a 16:9 ratio; with
                    // width 856, each player is 285 wide and Convert.ToInt32(285 / 1.78) gives
                    // 160, so player 6 sits at top 320.
                    width = (area_width - left_start) / 3;
                    height = System.Convert.ToInt32((width) / 1.78);


                    // Rows hold three players each; from index 6 on, player i goes to row i / 3
                    // and column i % 3, and the panel scrolls to the rows below its edge.
                    if (i < 3)
                    {
                        current_top = 0;
                        current_left = (i * width);
                    }
                    else if (i < 6)
                    {
                        current_top = height;
                        current_left = ((i - 3) * width);

                    }
                    else
                    {
                        current_top = (height * (i / 3));
                        current_left = ((i % 3) * width);
                    }
                }

                streamPlayerControl[i] = new StreamPlayerControl();
                streamPlayerControl[i].Name = "streamPlayerControl" + i.ToString();
                streamPlayerControl[i].Width = width;
                streamPlayerControl[i].Height = height;
                streamPlayerControl[i].Left = current_left;
                streamPlayerControl[i].Top = current_top;
                streamPlayerControl[i].BackColor = Color.Black;
                // The link travels in Tag so that playAllcams and CreateOneCamForm can read it
                // from the control itself.
                streamPlayerControl[i].Tag = cam_rtsp_list[i];
                // Clicking a player opens a single-camera view of its stream.
                streamPlayerControl[i].Click += CreateOneCamForm;
                this.panelcameras.Controls.Add(streamPlayerControl[i]);

            }
        }

        /// <summary>
        /// A button that carries its LED feedback settings, so checkallbuttonsforLedfeedback can
        /// find the icon names and the flag on the control.
        /// </summary>
        public class ApexButton : Button
        {
            public string ImageOnName { get; set; }
            public string ImageOffName { get; set; }
            public string Feedback{get; set;}
        }

        /// <summary>
        /// One configuration entry, used for both buttons and popups; popups fill only Adres, Soort
        /// and Name.
        /// </summary>
        public struct ButtonItem
        {
            public string Adres;
            public string Soort;
            public string Name;
            public string Image;
            public string ImageOn;
            public string ImageOff;
            public string Feedback;          
        }

        /// <summary>
        /// Array elements are structs, so Readconfiguration sets their fields in place by index;
        /// entries beyond the counts stay all null.
        /// </summary>
        ButtonItem[] buttonitem_list = new ButtonItem[max_buttons];
        ButtonItem[] popup_list = new ButtonItem[max_popups];
        Label[] buttonlabels = new Label[max_buttons];
        /// <summary>
        /// Stacks quantity buttons upward from the bottom of panelbuttons, each with a name label
        /// over its lower edge.
        /// </summary>
        private void CreateButtons(int quantity)
        {
            ApexButton[] apexButtons = new ApexButton[quantity];
            for (int i = 0; i < quantity; i++)
            {
                int height = 60;
                int gap = 20;
                int width = 60;
                // Buttons are 60 tall with a 20-pixel margin at the bottom and no space between
                // them; at the 304 design height, button 0 sits at top 224 and button 1 at top
                // 164, both at left (94 - 60) / 2 = 17.
                int current_top = panelbuttons.Height-height-gap-i*height;
                int current_left = (this.panelbuttons.Width - width)/ 2;
                // The label starts 14 pixels above the button's bottom, so it covers the lower
                // strip of the button.
                int label_top = current_top + height - 14;
                int label_left = (this.panelbuttons.Width - width) / 2;
                string filepath = imagepath + buttonitem_list[i].Image;
                
                apexButtons[i] = new ApexButton();
                apexButtons[i].Text = "";
                // The bus address is kept as a string in Tag and converted to an integer on each
                // press and for each LED match.
                apexButtons[i].Tag = buttonitem_list[i].Adres;
                apexButtons[i].Width = width;
                apexButtons[i].Height = height;
                apexButtons[i].Left = current_left;
                apexButtons[i].Top = current_top;
                apexButtons[i].BackColor = Color.Black;
                // A missing or unreadable icon file falls back to the gate image.
                try { apexButtons[i].BackgroundImage = Image.FromFile(filepath); }
                catch (Exception) { apexButtons[i].BackgroundImage = imageList1.Images[4]; };

                apexButtons[i].ImageOnName = buttonitem_list[i].ImageOn;
                apexButtons[i].ImageOffName = buttonitem_list[i].ImageOff;
                apexButtons[i].Feedback = buttonitem_list[i].Feedback;

                apexButtons[i].BackgroundImageLayout = ImageLayout.Center;

                apexButtons[i].FlatStyle = FlatStyle.Flat;
                apexButtons[i].UseVisualStyleBackColor = true;
                apexButtons[i].MouseDown += MouseDownfunction;
                apexButtons[i].MouseUp += MouseUpfunction;
                this.panelbuttons.Controls.Add(apexButtons[i]);

                buttonlabels[i] = new Label();
                buttonlabels[i].AutoSize = false;
                buttonlabels[i].BackColor = Color.Black;
                buttonlabels[i].ForeColor = Color.White;
                buttonlabels[i].Width = width;
                buttonlabels[i].Left = label_left;
                buttonlabels[i].Top = label_top;
                buttonlabels[i].Name = "label" + i.ToString();
                buttonlabels[i].Text = buttonitem_list[i].Name;
                buttonlabels[i].TextAlign = ContentAlignment.TopCenter;
                buttonlabels[i].Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

                this.panelbuttons.Controls.Add(buttonlabels[i]);
                // Brings the label in front of the button it overlaps, so its text stays visible.
                buttonlabels[i].BringToFront();
            }
        }
        /// <summary>
        /// Opens a modal view of the clicked player's link, sized 80 pixels shorter and 220
        /// narrower than this form; the call returns only after it is closed.
        /// </summary>
        private void CreateOneCamForm(object sender, EventArgs e)
        {
            var currentPlayer = sender as StreamPlayerControl;
            FormOneCamera formOneCamera = new FormOneCamera();
            formOneCamera.RtspLink = currentPlayer.Tag.ToString() ;
            formOneCamera.Height = this.Height-80;
            formOneCamera.Width = this.Width - 220;
            formOneCamera.ShowDialog();
        }

        /// <summary>
        /// Starts every player from its Tag link; the outer catch swallows errors from enumerating
        /// the controls.
        /// </summary>
        private void playAllcams()
        {
            try
            {

                foreach (StreamPlayerControl scontrol in this.panelcameras.Controls.OfType<StreamPlayerControl>())
                {
                    // Shows the player again, since stopAllCams hides each player it stops.
                    scontrol.Visible = true;
                    // A stream that fails to start is reported, and the players after it still start.
                    try { scontrol.StartPlay(new Uri(scontrol.Tag.ToString())); }
                    catch (Exception ex) { Console.WriteLine("cannot play " + scontrol.Name + ": " + ex.Message); } }
                
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Stops the streams and hides their players, keeping the controls so playAllcams can start
        /// them again.
        /// </summary>
        private void stopAllCams()
        {
            try
            {

                foreach (StreamPlayerControl scontrol in this.panelcameras.Controls.OfType<StreamPlayerControl>())
                {
                   // Only players that are playing are stopped and hidden; one that failed to
                   // start stays visible.
                   if (scontrol.IsPlaying)
                    { scontrol.Stop();
                        scontrol.Visible = false;
                    }
                }
                
            }
            catch (Exception) { }
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
            // Layout is rebuilt only in sizable mode, the string "True". Every Resize event stops
            // all streams, disposes the players, recreates them and restarts playback.
            if (this.formcamerasetting_sizable == "True")
            {
                try
                {
                    // Streams stop before their players are disposed, and the players are disposed
                    // from a ToArray snapshot so the changes to the panel's collection do not
                    // disturb the loop.
                    stopAllCams();
                    // The old players are disposed, which also takes them off the panel.
                    foreach (StreamPlayerControl scontrol in panelcameras.Controls.OfType<StreamPlayerControl>().ToArray())
                    { scontrol.Dispose(); }
                    panelcameras.Controls.Clear();
                    // The players are rebuilt from the panel's new size, since any sizable value
                    // other than "False" takes the panel size.
                    CreateStreamPlayers(this.cam_count, formcamerasetting_sizable);
                    this.Refresh();
                    playAllcams();
                    
                }
                catch (Exception) { }

            }
        }

        /// <summary>
        /// Runs after the constructor has built the controls, so the streams can start here.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        { 
          try
            {
                // If registration fails, the form is closed without connecting the bus or starting
                // the streams.
                regcheck = new RegistationManager(Application.ProductName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                this.Close();
                return;
            }
            StartBusClient();
            playAllcams();

        }

        /// <summary>
        /// Turns the button gray and sends a press for its address to the bus; MouseUpfunction
        /// sends the release, so the bus sees press and release as a pair.
        /// </summary>
        private void MouseDownfunction(object sender, MouseEventArgs e)
        {
            Button btn = sender as Button;
            btn.BackColor = Color.LightGray;
            // An address that is not an integer throws here.
            busClient1.SimulateButton(Convert.ToInt32(btn.Tag), true);
        }

        private void MouseUpfunction(object sender, MouseEventArgs e)
        {
            Button btn = sender as Button;
            btn.BackColor = Color.Black;
            busClient1.SimulateButton(Convert.ToInt32(btn.Tag), false);
        }

        private void checkallbuttonsforLedfeedback(int ledaddress, string ledstatus)
              {
            // Reloads the icon of each feedback button whose address matches the LED address.
            foreach (ApexButton scontrol in this.panelbuttons.Controls.OfType<ApexButton>())
            {
                // Only buttons configured with feedback "On" react, and matching is by the same
                // address the button sends. Icons are reloaded from disk on every LED change,
                // and the image they replace is disposed.
                if ((scontrol.Feedback == "On") && (System.Convert.ToInt32(scontrol.Tag) == ledaddress))
                {
                    // The old image is kept so it can be disposed after the new one has been set.
                    Image oldimage = scontrol.BackgroundImage;
                    if (ledstatus == "On")
                        { try { scontrol.BackgroundImage = Image.FromFile(imagepath + scontrol.ImageOnName); } catch (Exception) { scontrol.BackgroundImage = imageList1.Images[4]; }; }
                    else
                        { try { scontrol.BackgroundImage = Image.FromFile(imagepath + scontrol.ImageOffName); } catch (Exception) { scontrol.BackgroundImage = imageList1.Images[4]; }; }
                    if (oldimage != null)
                    { oldimage.Dispose(); }

                }
            }
        }
        

        
        private void buttonPlay_Click(object sender, EventArgs e)
        {
            playAllcams();
        }





        private void buttonStop_Click(object sender, EventArgs e)
        {
            stopAllCams();
        }




        /// <summary>
        /// A digital input change maximizes the window for a matching popup entry.
        /// </summary>
        private void buscache1_DigtalInputChanged(object sender, Buscache.DigitalInputEventArgs e)
        {
            checkpopup("digitalinput", e.adr);
        }

        /// <summary>
        /// Compares every popup entry with the event kind and address; for example, an entry with
        /// soort "relay" and address "12" matches a relay change at address 12, whatever the new
        /// state.
        /// </summary>
        private void checkpopup(String soort, int ontvangenadres)
        {
            for (int i = 0; i < popup_count; i++)
            {
                 if ((popup_list[i].Soort == soort) && (System.Convert.ToInt32(popup_list[i].Adres) == ontvangenadres))
                {
                    // A window that is already maximized is left as it is.
                    if ((this.WindowState == FormWindowState.Minimized)||(this.WindowState == FormWindowState.Normal))
                    { this.WindowState = FormWindowState.Maximized; }
                }
            }
        }

        private void buscache1_DigitalOutputChanged(object sender, Buscache.DigitalOutputEventArgs e)
        {
            checkpopup("relay", e.adr);
        }

        /// <summary>
        /// The new state is passed in its string form, and the on icon is used only when that
        /// string is exactly "On".
        /// </summary>
        private void buscache1_LEDOutputChanged(object sender, Buscache.LEDOutputEventArgs e)
        {
            checkallbuttonsforLedfeedback(e.adr, e.newstate.ToString());
        }

        private void button2_Click_1(object sender, EventArgs e)
        {
            FormSettings formSettings = new FormSettings();
            formSettings.ShowDialog();
        }

        /// <summary>
        /// The defaults are lower case, while every check compares with "True" or "False", so the
        /// defaults match neither.
        /// </summary>
        string formcamerasetting_fullscreen = "false" ;
        string formcamerasetting_sizable = "true";
        string formbrowsersetting_fullscreen = "false";
        string formbrowsersetting_sizable = "true";
        string formbrowsersetting_webpageurl = "https://www.google.com";
        string formbrowsersetting_width="1920";
        string formbrowsersetting_height="1080";

        /// <summary>
        /// Applies the camera window flags read from the file; only the exact string "True"
        /// maximizes the window or gives it a sizable border.
        /// </summary>
        private void formsettings()
        {
            if (formcamerasetting_fullscreen == "True")
            { this.WindowState = FormWindowState.Maximized; }
            else
            {
                this.WindowState = FormWindowState.Normal;
            }

            if (formcamerasetting_sizable == "True")
            { this.FormBorderStyle = FormBorderStyle.Sizable; }
            else
            {
                this.FormBorderStyle = FormBorderStyle.None;
            }


        }

        /// <summary>
        /// Opens a modal browser form set from the formbrowsersetting values.
        /// </summary>
        private void openwebform()
        {
            FormWebbrowser webform = new FormWebbrowser();

            if (formbrowsersetting_fullscreen == "True")
            { webform.WindowState = FormWindowState.Maximized; }
            else
            {
                webform.WindowState = FormWindowState.Normal;
            }

            if (formbrowsersetting_sizable == "True")
            { webform.FormBorderStyle = FormBorderStyle.Sizable; }
            else
            {
                webform.FormBorderStyle = FormBorderStyle.None;
            }

            webform.BrowserUrl = formbrowsersetting_webpageurl;
            // Only the first browser form in this Form1's lifetime gets BlockInitialisingCef
            // false; each later one gets true.
            if (!eerstemaal)
            { eerstemaal = true;
                webform.BlockInitialisingCef = false;
            }
            else
            {
                webform.BlockInitialisingCef = true;
            }
            
            // width and height must hold integers, or int.Parse throws; the form is 200 pixels
            // wider than the panel, so a width of 1920 gives 2120.
            webform.panelforbrowser.Width = int.Parse(formbrowsersetting_width);
            webform.panelforbrowser.Height = int.Parse(formbrowsersetting_height);
            webform.Width = webform.panelforbrowser.Width + 200;
            webform.ShowDialog();
        }

        /// <summary>
        /// Starts a long-press check: the timer ticks after 2000 ms, and MouseUp cancels it if
        /// released sooner.
        /// </summary>
        private void labelbranovex_MouseDown(object sender, MouseEventArgs e)
        {
            timerlongpress.Enabled = true;
            timerlongpress.Start();
            // Tag is set after Start, but the timer ticks on the UI thread, so Tick cannot run
            // before it is set.
            timerlongpress.Tag = "true";
        }

        private void labelbranovex_MouseUp(object sender, MouseEventArgs e)
        {
            timerlongpress.Stop();
            timerlongpress.Enabled = false;
            timerlongpress.Tag = "false";
        }



        /// <summary>
        /// Disabling the timer right away makes it fire once per press; the Tag check ignores a
        /// tick that arrives after release.
        /// </summary>
        private void timerlongpress_Tick(object sender, EventArgs e)
        {
            timerlongpress.Enabled = false;
            if (timerlongpress.Tag.ToString() == "true")
            {
                timerlongpress.Tag = "false";
                FormSettings formSettings = new FormSettings();
                // When the settings dialog returns OK, whichever form is active at that moment is
                // closed.
                if (formSettings.ShowDialog() == DialogResult.OK)
                { Form.ActiveForm.Close(); }
            }
        }

        /// <summary>
        /// The round logo button opens the browser form.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            openwebform();
        }
    }
}
