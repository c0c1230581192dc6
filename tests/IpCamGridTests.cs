using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using CefSharp.WinForms;
using IpCamGrid;
using WebEye.Controls.WinForms.StreamPlayerControl;
using Xunit;

namespace Tests
{
    public class IpCamGridTests
    {
        const string Hikvision = "rtsp://admin:pw@127.0.0.1:554/Streaming/channels/101";
        const string Grandstream = "rtsp://admin:pw@127.0.0.2:554/goform/stream?cmd=get&channel=1";
        const string Mobotix = "rtsp://admin:pw@127.0.0.3:554/stream0/mobotix.mjpeg";
        const string Link = "rtsp://127.0.0.4:554/live";

        /// <summary>
        /// Camera order here is the player order the tests expect. The bus node comes before the
        /// extra nodes.
        /// </summary>
        static Form1 FourCameras(params string[] more)
        {
            Grid.Configure(new[] { Grid.Camera("Hikvision", "127.0.0.1", "101"), Grid.Camera("Grandstream", "rtsp://127.0.0.2", "1"),
                Grid.Camera("Mobotix", "127.0.0.3", "0"), Grid.Camera("RTSP-LINK", Link, "0"), Grid.Bus }.Concat(more).ToArray());
            return new Form1();
        }

        [Fact]
        public void StartLaysOutAPlayerPerCameraWithItsLinkTheButtonsAndTheWindowSettings()
        {
            using (Form1 form = FourCameras(
                "<buttoncontrol input_address=\"12\" name=\"Gate\" soort=\"digitalinput\" image=\"gate.png\" />",
                "<buttoncontrol input_address=\"13\" name=\"Light\" soort=\"digitalinput\" feedback=\"On\" />",
                "<formcamerasetting fullscreen=\"True\" sizable=\"False\" />"))
            {
                Assert.Equal(new[] { Hikvision, Grandstream, Mobotix, Link }, Grid.Players(form).Select(p => (string)p.Tag));
                Size screen = SystemInformation.PrimaryMonitorSize;
                // Full screen with four cameras gives a two-by-two grid of half-screen cells: a
                // 1920x1080 screen gives four 960x540 cells.
                int w = screen.Width / 2, h = screen.Height / 2;
                Assert.Equal(new[] { new Rectangle(0, 0, w, h), new Rectangle(w, 0, w, h), new Rectangle(0, h, w, h), new Rectangle(w, h, w, h) }, Grid.Bounds(form));
                Assert.Equal(new[] { "12", "13" }, Grid.Buttons(form).Select(b => (string)b.Tag));
                // Only the first two labels belong to the two configured buttons.
                Assert.Equal(new[] { "Gate", "Light" }, Grid.Get<Label[]>(form, "buttonlabels").Take(2).Select(l => l.Text));
                Assert.Equal(FormWindowState.Maximized, form.WindowState);
                Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
            }
        }

        [Fact]
        public void OneCameraFillsThePanelAndFiveOrMoreGoThreeToARowAt16To9()
        {
            Grid.Configure(Grid.Camera("RTSP-LINK", Link, "0"), "<formcamerasetting fullscreen=\"False\" sizable=\"True\" />");
            using (Form1 form = new Form1())
            {
                Size panel = Grid.Get<Panel>(form, "panelcameras").Size;
                Assert.Equal(new[] { new Rectangle(Point.Empty, panel) }, Grid.Bounds(form));
                Assert.Equal(FormBorderStyle.Sizable, form.FormBorderStyle);
            }
            Grid.Configure(Enumerable.Range(1, 10).Select(i => Grid.Camera("RTSP-LINK", Link, "0")).ToArray());
            using (Form1 form = new Form1())
            {
                // Five or more cameras go three to a row, w wide and w/1.78 high. A 900-wide panel
                // gives w = 300 and h = Convert.ToInt32(168.5...) = 169. Index 2 ends the first
                // row, 3 starts the second, and 9 sits alone in the fourth.
                int w = Grid.Get<Panel>(form, "panelcameras").Width / 3, h = Convert.ToInt32(w / 1.78);
                Rectangle[] bounds = Grid.Bounds(form);
                Assert.Equal(10, bounds.Length);
                Assert.Equal(new Rectangle(2 * w, 0, w, h), bounds[2]);
                Assert.Equal(new Rectangle(0, h, w, h), bounds[3]);
                Assert.Equal(new Rectangle(0, 2 * h, w, h), bounds[6]);
                Assert.Equal(new Rectangle(0, 3 * h, w, h), bounds[9]);
            }
        }

        [Fact]
        public void TheSecondStartAfterTheFirstRunFileReadsNoCamera()
        {
            File.Delete(Grid.ConfigurationFile);
            // The first start, without a configuration file, leaves the first-run file behind. The
            // second start reads that file.
            new Form1().Dispose();
            using (Form1 form = new Form1())
                Assert.Empty(Grid.Players(form));
        }

        [Fact]
        public void AnUnregisteredLoadShowsTheMessageAndClosesWithoutConnectingOrPlaying()
        {
            string registration = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "microsoftapplications.cfg");
            // Without this file the load counts as unregistered.
            File.Delete(registration);
            string message = null;
            using (BusPeer peer = new BusPeer())
            using (Form1 form = FourCameras())
            using (Dialogs.WhenShown<RegistrationManager.RequestForm>(f => f.AcceptButton.PerformClick()))
            using (Dialogs.WhenMessage(text => message = text))
            {
                // The players are taken before Show, because the form disposes itself during the
                // load.
                StreamPlayerControl[] players = Grid.Players(form);
                form.Show();
                Dialogs.Pump(() => form.IsDisposed);
                Assert.Contains("Software Is Not Yet Registered", message);
                Assert.DoesNotContain(players, p => p.IsPlaying);
                // No pending connection within half a second shows that the form never started the
                // bus client.
                Task<System.Net.Sockets.TcpClient> accepting = Grid.Get<System.Net.Sockets.TcpListener>(peer, "listener").AcceptTcpClientAsync();
                Assert.False(accepting.Wait(500), "the bus was connected");
            }
        }

        [Fact]
        public void TheBusClientLogsInWithTheConfiguredPasswordAndAFailedLoginIsShown()
        {
            using (BusPeer peer = new BusPeer())
            {
                using (Form1 form = FourCameras())
                    Grid.Connect(form, peer);
                string message = null;
                using (Form1 form = FourCameras())
                using (Dialogs.WhenMessage(text => message = text))
                {
                    // The failure message is shown while StartBusClient runs on another task.
                    // Pumping here lets the WhenMessage timer tick until both have happened.
                    Task connecting = Task.Run(() => Grid.Call(form, "StartBusClient"));
                    peer.Accept("LOGIN FAILED");
                    Dialogs.Pump(() => connecting.IsCompleted && message != null);
                    Assert.Contains("Cannot connect to the masterboard", message);
                }
            }
            // This configuration has no busclient node, so the password keeps its empty default.
            Grid.Configure(Grid.Camera("RTSP-LINK", Link, "0"));
            using (Form1 form = new Form1())
            {
                // no password is built into the program: it comes from the configuration
                Assert.Equal("", Grid.Get<Apex.BusClient>(form, "busClient1").BusserverPassword);
            }
        }

        [Fact]
        public void PlayAllStopAllAndAClickOnAPlayerOpensItAlone()
        {
            using (Form1 form = FourCameras())
            {
                StreamPlayerControl[] players = Grid.Players(form);
                Grid.Call(form, "buttonPlay_Click", form, EventArgs.Empty);
                // A playing player carries its URL as Text, in configuration order.
                Assert.Equal(new[] { Hikvision, Grandstream, Mobotix, Link }, players.Select(p => p.IsPlaying ? p.Text : null));
                Grid.Call(form, "buttonStop_Click", form, EventArgs.Empty);
                // Stop also hides every player.
                Assert.DoesNotContain(players, p => p.IsPlaying || p.Visible);

                StreamPlayerControl alone = null;
                string playing = null;
                using (Dialogs.WhenShown<FormOneCamera>(f =>
                {
                    alone = f.Controls.OfType<StreamPlayerControl>().Single();
                    playing = alone.Text;
                    f.Close();
                }))
                {
                    // A click on the second player opens it alone in a FormOneCamera. Once that
                    // form is closed, its player no longer plays.
                    Grid.Call(players[1], "OnClick", EventArgs.Empty);
                }
                Assert.Equal(Grandstream, playing);
                Assert.False(alone.IsPlaying);
            }
            // a camera whose stream cannot start does not keep the ones after it from playing
            Grid.Configure(Grid.Camera("Unknown", "127.0.0.5", "0"), Grid.Camera("RTSP-LINK", Link, "0"));
            // The message for the unknown brand is swallowed so the test is not held by the box.
            using (Dialogs.WhenMessage(text => { }))
            using (Form1 form = new Form1())
            {
                Grid.Call(form, "buttonPlay_Click", form, EventArgs.Empty);
                Assert.Equal(new[] { false, true }, Grid.Players(form).Select(p => p.IsPlaying));
            }
        }

        [Fact]
        public void ABusButtonIsPressedOnTheBusWhileItIsHeld()
        {
            using (BusPeer peer = new BusPeer())
            using (Form1 form = FourCameras("<buttoncontrol input_address=\"12\" name=\"Gate\" soort=\"digitalinput\" />"))
            {
                Grid.Connect(form, peer);
                Form1.ApexButton button = Grid.Buttons(form).Single();
                Grid.Call(button, "OnMouseDown", Grid.Press);
                // Holding the button sends ON for its input_address, and releasing it sends OFF.
                Assert.Equal("SIMULATEBUTTON 12 ON", peer.ReadLine());
                Grid.Call(button, "OnMouseUp", Grid.Press);
                Assert.Equal("SIMULATEBUTTON 12 OFF", peer.ReadLine());
            }
        }

        [Fact]
        public void AnLedLineSwapsTheImageOfTheButtonWithFeedback()
        {
            // A fresh folder per run keeps the images apart. It ends with a slash because file
            // names are appended to it directly.
            string images = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + "/";
            Directory.CreateDirectory(images);
            new Bitmap(3, 3).Save(images + "on.png");
            using (BusPeer peer = new BusPeer())
            using (Form1 form = FourCameras(
                "<buttoncontrol input_address=\"12\" name=\"Gate\" soort=\"digitalinput\" imageOn=\"on.png\" />",
                "<buttoncontrol input_address=\"13\" name=\"Light\" soort=\"digitalinput\" imageOn=\"on.png\" imageOff=\"missing.png\" feedback=\"On\" />"))
            {
                // The program's image folder is written with backslashes, which Mono's image loading
                // does not map; the test points it at a folder of its own.
                typeof(Form1).GetField("imagepath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, images);
                Grid.Connect(form, peer);
                Form1.ApexButton gate = Grid.Buttons(form).Single(b => (string)b.Tag == "12"), light = Grid.Buttons(form).Single(b => (string)b.Tag == "13");
                Image gateimage = gate.BackgroundImage;
                peer.Send("LED 12 LONG");
                peer.Send("LED 13 LONG");
                // Only Light has feedback, so only its image swaps to the 3x3 on.png. Gate keeps
                // the image it had.
                Dialogs.Pump(() => light.BackgroundImage.Size == new Size(3, 3));
                Assert.Same(gateimage, gate.BackgroundImage);
                peer.Send("LED 13 OFF");
                // Light's imageOff file does not exist, and OFF then leaves it with an image of
                // the image list's size.
                Dialogs.Pump(() => light.BackgroundImage.Size == Grid.Get<ImageList>(form, "imageList1").ImageSize);
            }
        }

        [Fact]
        public void ADigitalInputOrOutputOfAPopupMaximizesTheWindow()
        {
            using (BusPeer peer = new BusPeer())
            using (Form1 form = FourCameras("<popupcontrol address=\"20\" name=\"Bell\" soort=\"digitalinput\" />", "<popupcontrol address=\"21\" name=\"Door\" soort=\"relay\" />"))
            {
                Grid.Connect(form, peer);
                // 21 is a relay popup and 22 has none, so DIGITALOUT 21 is the line meant to
                // maximize here.
                peer.Send("DIGITALIN 21 ON");
                peer.Send("DIGITALIN 22 ON");
                peer.Send("DIGITALOUT 21 ON");
                Dialogs.Pump(() => form.WindowState == FormWindowState.Maximized);
                // Going back to Normal lets the next Pump show that DIGITALIN 20 maximizes the
                // window again.
                form.WindowState = FormWindowState.Normal;
                peer.Send("DIGITALIN 20 ON");
                Dialogs.Pump(() => form.WindowState == FormWindowState.Maximized);
            }
        }

        [Fact]
        public void AResizeInSizableModeLaysTheGridOutAgainAndPlays()
        {
            using (Form1 form = FourCameras("<formcamerasetting fullscreen=\"False\" sizable=\"True\" />"))
            {
                StreamPlayerControl[] old = Grid.Players(form);
                form.Size = new Size(form.Width + 300, form.Height + 200);
                // A resize in sizable mode throws away the old players and builds new ones.
                Assert.All(old, p => Assert.True(p.IsDisposed));
                Size panel = Grid.Get<Panel>(form, "panelcameras").Size;
                Assert.True(panel.Width > 856 + 200, "the panel did not grow with the window");
                // With four cameras, the fourth player takes the bottom-right quarter of the grown
                // panel.
                Assert.Equal(new Rectangle(panel.Width / 2, panel.Height / 2, panel.Width / 2, panel.Height / 2), Grid.Bounds(form)[3]);
                Assert.All(Grid.Players(form), p => Assert.True(p.IsPlaying));
            }
        }

        [Fact]
        public void TheLogoButtonOpensTheBrowserAndCefIsInitialisedOnlyOnce()
        {
            using (Form1 form = FourCameras("<formbrowsersetting fullscreen=\"False\" sizable=\"False\" webpageurl=\"http://127.0.0.1:8080/\" width=\"640\" height=\"400\" />"))
            {
                // The browser opens twice, so the second opening must work without initialising
                // Cef a second time.
                for (int open = 0; open < 2; open++)
                {
                    string shown = null;
                    Size panel = Size.Empty;
                    int width = 0;
                    using (Dialogs.WhenShown<FormWebbrowser>(f =>
                    {
                        shown = f.panelforbrowser.Controls.OfType<ChromiumWebBrowser>().Single().Text;
                        panel = f.panelforbrowser.Size;
                        width = f.Width;
                        f.Close();
                    }))
                    {
                        Grid.Call(form, "button1_Click", form, EventArgs.Empty);
                    }
                    Assert.Equal("http://127.0.0.1:8080/", shown);
                    Assert.Equal(new Size(640, 400), panel);
                    // The window is 200 wider than the browser panel: 640 + 200 = 840.
                    Assert.Equal(840, width);
                }
            }
        }
    }
}
