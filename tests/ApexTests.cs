/*
 * Checks the Apex bus library end to end over a real loopback socket. The Buscache tests push text
 * lines through a BusLink and compare, in order, the events the cache raises and the calls a
 * Recorder control receives. The BusClient tests play the server side with a BusPeer to check
 * failed connects, login, init commands, audio polling, reconnects, button simulation and the
 * thread that ReceiveEvent is raised on. Each test disposes its link or peer so the next one can
 * listen on the same port again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Apex;
using Xunit;

namespace Tests
{
    /// <summary>A control of every kind that records what the Buscache gives it.</summary>
    class Recorder : IDigital, IAnalog, ITemperature, ILEDOut, IAudioVolume, IAudioPower
    {
        /// <summary>
        /// Every setter appends one string here, so a test can compare the exact order and values
        /// the Buscache pushed, including the state pushed on registration.
        /// </summary>
        public readonly List<string> Calls = new List<string>();
        public Buscache Buscache { get; set; }
        public int Address { get; set; }
        public int Zonenr { get; set; }
        public int SystemAdr { get; set; }

        public void SetState(bool state) { Calls.Add("state " + state); }
        public void SetValue(int value) { Calls.Add("value " + value); }
        public void SetControlState(Buscache.ControlMode state) { Calls.Add("mode " + state); }
        /// <summary>
        /// Invariant culture keeps a value such as 21.5 from printing as 21,5, so the expected
        /// strings hold under any system culture.
        /// </summary>
        public void SetActualTemp(float temp) { Calls.Add("temp " + temp.ToString(CultureInfo.InvariantCulture)); }
        public void SetSetpointTemp(float temp) { Calls.Add("setpoint " + temp.ToString(CultureInfo.InvariantCulture)); }
        /// <summary>
        /// This SetState overload takes the LED status. A combined status prints as its number, as
        /// the expected "led 5" shows.
        /// </summary>
        public void SetState(Buscache.LedStatus value) { Calls.Add("led " + value); }
        public void SetVolume(int value) { Calls.Add("volume " + value); }
        public void SetPower(bool poweredon) { Calls.Add("power " + poweredon); }
    }

    public class BuscacheTests
    {
        [Fact]
        public void DigitalInputsAndOutputsReportOldAndNewState()
        {
            using (BusLink link = new BusLink())
            {
                List<string> events = new List<string>();
                link.Cache.DigtalInputChanged += (s, e) => events.Add("in " + e.adr + " " + e.oldstate + ">" + e.newstate);
                link.Cache.DigitalOutputChanged += (s, e) => events.Add("out " + e.adr + " " + e.oldstate + ">" + e.newstate);
                Recorder control = new Recorder { Address = 5 };
                link.Cache.DigitalInState.AddControl(control);

                // The second DIGITALOUT 7 ON repeats the current state, yet the test expects an
                // event for it anyway, reported as True>True.
                link.Send("DIGITALIN 5 ON", "DIGITALIN 5 OFF", "DIGITALOUT 7 ON", "DIGITALOUT 7 ON");

                Assert.Equal(new[] { "in 5 False>True", "in 5 True>False", "out 7 False>True", "out 7 True>True" }, events);
                // The first call is the cached state given on AddControl. Output 7 reaches no
                // control because only input 5 has one registered.
                Assert.Equal(new[] { "state False", "state True", "state False" }, control.Calls);
                Assert.True(link.Cache.DigitalOutState[7].State);
            }
        }

        [Fact]
        public void AnalogOutputSwitchedOffShowsZeroAndKeepsItsLevel()
        {
            using (BusLink link = new BusLink())
            {
                List<string> events = new List<string>();
                link.Cache.AnalogInputChanged += (s, e) => events.Add("in " + e.adr + " " + e.oldvalue + ">" + e.newvalue);
                link.Cache.AnalogOutputChanged += (s, e) => events.Add("out " + e.adr + " " + e.oldvalue + ">" + e.newvalue);
                Recorder control = new Recorder { Address = 9 };
                link.Cache.AnalogOutState.AddControl(control);

                link.Send("ANALOGIN 3 40", "ANALOGOUT 9 60", "ANALOGOUT 9 0");
                Assert.Equal(60, link.Cache.AnalogOutState[9].Level);
                Assert.False(link.Cache.AnalogOutState[9].SwitchedOn);
                link.Send("ANALOGOUT 9 30");

                // After the off, the next change reports its old value as 0 rather than the kept
                // 60, so the events follow what the output showed.
                Assert.Equal(new[] { "in 3 0>40", "out 9 0>60", "out 9 60>0", "out 9 0>30" }, events);
                Assert.Equal(new[] { "value 0", "value 60", "value 0", "value 30" }, control.Calls);
                Assert.Equal(40, link.Cache.AnalogInState[3].Level);
            }
        }

        [Fact]
        public void TemperatureZonesKeepModeSetpointTemperatureAndError()
        {
            using (BusLink link = new BusLink())
            {
                List<string> events = new List<string>();
                link.Cache.TempZoneControlChanged += (s, e) => events.Add("mode " + e.mode);
                link.Cache.TempZoneSetpointChanged += (s, e) => events.Add("setpoint " + e.setpoint.ToString(CultureInfo.InvariantCulture));
                link.Cache.TempZoneTemperatureChanged += (s, e) => events.Add("temp " + e.currenttemp.ToString(CultureInfo.InvariantCulture));
                link.Cache.TempZoneError += (s, e) => events.Add("error " + e.error);
                Recorder control = new Recorder { Address = 2 };
                link.Cache.TemperatureZoneState.AddControl(control);

                // The UNKNOWN setpoint and UNKNOWN temperature are expected to change nothing: no
                // event, no control call, and the setpoint stays 21.5.
                link.Send("TEMPCONTROL 2 1 1", "TEMPCONTROL 2 0 1", "TEMPSETPOINT 2 21.5", "TEMPSETPOINT 2 UNKNOWN",
                    "TEMPERATURE 2 97.5", "TEMPERATURE 2 97.5", "TEMPERATURE 2 UNKNOWN", "TEMPERATURE 2 20");

                // A temperature event comes for each reading, even the repeated 97.5. The error
                // event comes once, after the first 97.5, and clears only with the reading of 20.
                Assert.Equal(new[] { "mode Heating", "mode Cooling", "setpoint 21.5", "temp 97.5", "error True", "temp 97.5", "temp 20", "error False" }, events);
                // Registration pushes mode, temperature and setpoint in that order, as Off, 0 and
                // 0, before any bus line is sent.
                Assert.Equal(new[] { "mode Off", "temp 0", "setpoint 0", "mode Heating", "mode Cooling", "setpoint 21.5", "temp 97.5", "temp 97.5", "temp 20" }, control.Calls);
                Assert.Equal(21.5f, link.Cache.TemperatureZoneState[2].SetpointTemp);
                Assert.False(link.Cache.TemperatureZoneState[2].InError);
            }
        }

        [Fact]
        public void LedsReportTheirStateAndTheBeep()
        {
            using (BusLink link = new BusLink())
            {
                List<string> events = new List<string>();
                link.Cache.LEDOutputChanged += (s, e) => events.Add("led " + e.adr + " " + e.newstate);
                link.Cache.FeedbackBeep += (s, e) => events.Add("beep " + e.beeping);
                Recorder control = new Recorder { Address = 4 };
                link.Cache.FeedbackState.AddControl(control);

                // SBEEP sets the LED on together with the beep flag, and the control receives both
                // as one combined value.
                link.Send("LED 4 SBEEP");
                Assert.Equal(Buscache.LedStatus.On | Buscache.LedStatus.Beep, link.Cache.FeedbackState[4].Level);
                link.Send("LED 4 OFF", "LED 4 OFF", "LED 4 SHORTBLINK", "LED 4 LONG");

                // Only a change of the beep flag raises FeedbackBeep. The first OFF clears the
                // flag, so the second OFF raises just the LED event.
                Assert.Equal(new[] { "led 4 On", "beep True", "led 4 Off", "beep False", "led 4 Off", "led 4 Blinking", "led 4 On" }, events);
                Assert.Equal(new[] { "led Off", "led 5", "led Off", "led Off", "led Blinking", "led On" }, control.Calls);
            }
        }

        [Fact]
        public void AudioZonesCountFromOneOnTheBusAndFromZeroInTheCache()
        {
            using (BusLink link = new BusLink())
            {
                List<string> events = new List<string>();
                // The bus counts zones from one and the cache from zero. Bus zone 2 arrives as
                // zone 1 in the event, in the Zone array and at the Recorder whose Zonenr is 1.
                link.Cache.AudioVolumeChanged += (s, e) => events.Add("volume " + e.systemid + " " + e.zonenr + " " + e.volume);
                link.Cache.AudioMuteChanged += (s, e) => events.Add("mute " + e.muted);
                link.Cache.AudioPowerStateChanged += (s, e) => events.Add("power " + e.systemid + " " + e.powered);
                Recorder volume = new Recorder { SystemAdr = 1, Zonenr = 1 };
                link.Cache.Allegretto.AddVolumeControl(volume);
                Recorder power = new Recorder { SystemAdr = 1 };
                link.Cache.Allegretto.AddPowerControl(power);

                // SETSRC, SETBAL, SETHIGH and SETLOW have no subscribed event here. The test reads
                // them back from the zone instead: HIGH is stored as Treble, LOW as Bass, and the
                // balance keeps its sign.
                link.Send("MRAUDIOSETVOLFB 1 2 30", "MRAUDIOMUTEFB 1 2 1", "MRAUDIOSETSRCFB 1 2 3", "MRAUDIOSETBALFB 1 2 -4",
                    "MRAUDIOSETHIGHFB 1 2 5", "MRAUDIOSETLOWFB 1 2 6", "MRAUDIOPOWERFB 1 1", "MRAUDIOPOWERFB 1 0");

                Assert.Equal(new[] { "volume 1 1 30", "mute True", "power 1 True", "power 1 False" }, events);
                Assert.Equal(new[] { "volume 0", "volume 30" }, volume.Calls);
                Assert.Equal(new[] { "power False", "power True", "power False" }, power.Calls);
                AudioSystems.AudioSystemItem.AudioZonestatus zone = link.Cache.Allegretto[1].Zone[1];
                Assert.Equal(new[] { 30, 3, -4, 5, 6 }, new[] { zone.Volume, zone.Source, zone.Balance, zone.Treble, zone.Bass });
                Assert.True(zone.Muted);
            }
        }

        [Fact]
        public void IrRfidAndKeypadFeedbackAreRaisedAndShortLinesIgnored()
        {
            using (BusLink link = new BusLink())
            {
                List<string> events = new List<string>();
                link.Cache.IrDataReceived += (s, e) => events.Add("ir " + e.adr + " " + e.group + " " + e.command + " " + e.pushed);
                link.Cache.RFIDFeedBackEvent += (s, e) => events.Add("rfid " + e.adr + " " + e.rfidcode);
                link.Cache.KeyPadFeedBackEvent += (s, e) => events.Add("keypad " + e.adr + " " + e.passed);
                link.Cache.DigtalInputChanged += (s, e) => events.Add("digital");

                // The bare DIGITALIN and the DIGITALIN with only an address raise no digital
                // event. The MARK after them still arrives, so they do not stop the handling of
                // later lines.
                link.Send("IRSTART 3 1 12", "IRSTOP 3 1 12", "IDCODE 6 04A1B2", "IDCODEFB 6 OK", "SERIALID 6 NOK", "DIGITALIN", "DIGITALIN 5");

                // IRSTART and IRSTOP differ only in pushed. IDCODEFB and SERIALID both report
                // keypad results, with OK as passed and NOK as not passed.
                Assert.Equal(new[] { "ir 3 1 12 True", "ir 3 1 12 False", "rfid 6 04A1B2", "keypad 6 True", "keypad 6 False" }, events);
            }
        }

        [Fact]
        public void ControlsGetTheCachedStateWhenRegisteredAndNothingAfterClearControls()
        {
            using (BusLink link = new BusLink())
            {
                link.Send("DIGITALIN 8 ON", "ANALOGIN 1 12");
                Recorder digital = new Recorder { Address = 8 };
                Recorder analog = new Recorder { Address = 1 };
                link.Cache.DigitalInState.AddControl(digital);
                // Registering the same control twice is expected to give it the cached state only
                // once.
                link.Cache.DigitalInState.AddControl(digital);
                link.Cache.AnalogInState.AddControl(analog);
                Assert.Equal(new[] { "state True" }, digital.Calls);
                Assert.Equal(new[] { "value 12" }, analog.Calls);

                // After ClearControls the cache keeps following the bus, as the last two asserts
                // show, but no control is called.
                link.Cache.ClearControls();
                link.Send("DIGITALIN 8 OFF", "ANALOGIN 1 13");

                Assert.Single(digital.Calls);
                Assert.Single(analog.Calls);
                Assert.False(link.Cache.DigitalInState[8].State);
                Assert.Equal(13, link.Cache.AnalogInState[1].Level);
            }
        }
    }

    public class BusClientTests
    {
        [Fact]
        public void ConnectSaysWhyItFails()
        {
            // The first Connect runs before any peer listens, so it fails at the socket. The
            // second fails at login.
            BusClient client = new BusClient { Remotehost = "127.0.0.1", BusserverPassword = "wrong" };
            Exception refusedconnection = Assert.Throws<Exception>(() => client.Connect());
            Assert.Contains("Cannot connect", refusedconnection.Message);
            using (BusPeer peer = new BusPeer())
            {
                // Connect blocks until the login is answered, so it runs on another task while the
                // peer answers. Record.Exception hands back its exception instead of faulting the
                // task.
                Task<Exception> connecting = Task.Run(() => Record.Exception(() => client.Connect()));
                Assert.Equal("LOGIN wrong", peer.Accept("LOGIN FAILED"));
                Assert.Contains("refused the login", connecting.Result.Message);
            }
        }

        [Fact]
        public void AfterLoginTheInitCommandsAreSentAndTheAudioSystemsPolled()
        {
            // No BusserverPassword is set, so the login line carries none. The init commands
            // follow the login in the given order, and with two audio systems polled every 200 ms
            // the peer is expected to read two full rounds of MRAUDIOPOLL 0 and 1.
            using (BusPeer peer = new BusPeer())
            using (BusClient client = new BusClient { LocalServer = true, ExtraInitBusCommands = new[] { "FIRST 1", "SECOND 2" }, NumberofAllegrettostoPoll = 2, PollInterval = 200 })
            {
                Task connecting = Task.Run(() => client.Connect());
                Assert.Equal("LOGIN ", peer.Accept("LOGIN OK"));
                connecting.Wait();
                Assert.Equal(new[] { "FIRST 1", "SECOND 2", "MRAUDIOPOLL 0", "MRAUDIOPOLL 1", "MRAUDIOPOLL 0", "MRAUDIOPOLL 1" },
                    new[] { peer.ReadLine(), peer.ReadLine(), peer.ReadLine(), peer.ReadLine(), peer.ReadLine(), peer.ReadLine() });
            }
        }

        [Fact]
        public void TheClientReconnectsAfterAFailedConnectAndALostConnection()
        {
            using (BusClient client = new BusClient { Remotehost = "127.0.0.1", Autoreconnect = true, Reconnectinterval = 200 })
            {
                // This Connect throws, yet with Autoreconnect the client retries every 200 ms. The
                // peer opened afterwards therefore gets a login without another call to Connect,
                // and after Drop the client logs in again the same way.
                Assert.Throws<Exception>(() => client.Connect());
                using (BusPeer peer = new BusPeer())
                {
                    Assert.Equal("LOGIN ", peer.Accept("LOGIN OK"));
                    peer.Drop();
                    Assert.Equal("LOGIN ", peer.Accept("LOGIN OK"));
                }
            }
        }

        [Fact]
        public void SimulateButtonSendsPressAndReleaseOnlyWhileConnected()
        {
            using (BusPeer peer = new BusPeer())
            using (BusClient client = new BusClient { Remotehost = "127.0.0.1" })
            {
                // Pressed before any connection, button 3 is expected to send nothing: the first
                // line the peer reads is for button 12.
                client.SimulateButton(3, true);
                Task connecting = Task.Run(() => client.Connect());
                peer.Accept("LOGIN OK");
                connecting.Wait();
                client.SimulateButton(12, true);
                client.SimulateButton(12, false);
                Assert.Equal("SIMULATEBUTTON 12 ON", peer.ReadLine());
                Assert.Equal("SIMULATEBUTTON 12 OFF", peer.ReadLine());
            }
        }

        [Fact]
        public void ReceivedLinesAreRaisedOnTheOwnersThread()
        {
            using (Form owner = new Form())
            using (BusPeer peer = new BusPeer())
            using (BusClient client = new BusClient { Remotehost = "127.0.0.1", Owner = owner })
            {
                // Reading Handle forces the owner's window to be created before any line arrives.
                Assert.NotEqual(IntPtr.Zero, owner.Handle);
                string[] received = null;
                int thread = 0;
                client.ReceiveEvent += (s, words) => { received = words; thread = Thread.CurrentThread.ManagedThreadId; };
                Task connecting = Task.Run(() => client.Connect());
                peer.Accept("LOGIN OK");
                connecting.Wait();
                peer.Send("LED 4 LONG");
                DateTime until = DateTime.Now.AddSeconds(10);
                // The handler is expected to run through the owner's message queue, so the test
                // pumps messages on its own thread until the line arrives or ten seconds pass.
                while (received == null && DateTime.Now < until)
                    Application.DoEvents();
                Assert.Equal(new[] { "LED", "4", "LONG" }, received);
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, thread);
            }
        }
    }
}
