/*
 * Keeps an in-memory copy of bus device states and turns text commands from a BusClient into cache
 * updates and typed events. Assigning the Busclient property subscribes busclient_ReceiveEvent.
 * That handler receives each command as an array of tokens, switches on the first token, parses
 * the address and values, updates the matching cache and raises the matching event. The seven
 * caches are created once in the constructor and exposed through read-only properties, so the
 * receive handler, ClearControls and outside callers all share the same instances. IR, ID code and
 * keypad feedback commands only raise events and store nothing. Errors while handling a command
 * are caught and logged, so one bad command does not stop later ones.
 */
using System;
using System.ComponentModel;
namespace Apex
{
    /// <summary>
    /// this object store the state of the bus they are called buscaches 
    /// </summary>
    public partial class Buscache : Component
    {
        /// <summary>
        /// Backing field for Busclient. The setter uses it to unsubscribe the previous client
        /// before the new one is stored, so it must only be changed through the property.
        /// </summary>
        BusClient busclient;
        #region Constructor\Destructor
        /// <summary>
        /// constructor of the buscache object
        /// </summary>
        public Buscache()
        {
            // Creates the components container that the designer Dispose override disposes. It
            // runs before the caches are built.
            InitializeComponent();
            // Each cache is created exactly once here and never replaced. The state properties
            // therefore hand out references that stay valid for the life of this object, and
            // ClearControls can walk every Info collection without checking the cache itself for
            // null.
            diginst = new DigitalInputs();
            digoutst = new DigitalOutputs();
            dimout = new AnalogOutputs();
            aninst = new AnalogInputs();
            tzones = new TemperatureZones();
            leds = new LEDOutputs();
            audiosystem = new AudioSystems();
        }

        /// <summary>
        /// constructor with component
        /// </summary>
        /// <param name="container">component</param>
        public Buscache(System.ComponentModel.IContainer container) : this()
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
        }
        #endregion
        #region restts
        /// <summary>
        /// clears the registered controls of all buscaches
        /// </summary>
        public void ClearControls()
        {
            // Empties only the registered control lists. The cached states and levels stay as they
            // are, so later bus commands still update the cache correctly. Entries in Info may be
            // null, and they are skipped, as are items whose ctrls list is null.
            foreach (DigitalInputs.DigitalInputItem inp in diginst.Info)
            {
                if (inp != null && inp.ctrls != null)
                    inp.ctrls.Clear();
            }
            foreach (DigitalOutputs.DigitalOutputItem inp in digoutst.Info)
            {
                if (inp != null && inp.ctrls != null)
                    inp.ctrls.Clear();
            }
            foreach (AnalogOutputs.AnalogOutputItem inp in dimout.Info)
            {
                if (inp != null && inp.ctrls != null)
                    inp.ctrls.Clear();
            }
            foreach (AnalogInputs.AnalogInputItem inp in aninst.Info)
            {
                if (inp != null && inp.ctrls != null)
                inp.ctrls.Clear();
            }
            foreach (TemperatureZones.TemperatureZoneItem inp in tzones.Info)
            {
                if(inp!=null && inp.ctrls != null)
                    inp.ctrls.Clear();
            }
            foreach (LEDOutputs.LedItem inp in leds.Info)
            {
                if (inp != null && inp.ctrls != null)
                    inp.ctrls.Clear();
            }
            // Audio systems hold one power control list per system and six control lists per zone,
            // so they are cleared in two levels rather than through a single ctrls list.
            foreach (AudioSystems.AudioSystemItem inp in audiosystem.Info)
            {
                if (inp != null)
                {
                    if (inp.pwrctrls != null)
                        inp.pwrctrls.Clear();
                    if (inp.Zone != null)
                    {
                        // Each zone clears its balance, bass, mute, source, treble and volume
                        // lists, skipping any that are null.
                        foreach (AudioSystems.AudioSystemItem.AudioZonestatus z in inp.Zone)
                        {
                            if (z.balancectrls != null)
                                z.balancectrls.Clear();
                            if (z.bassctrls != null)
                                z.bassctrls.Clear();
                            if (z.mutectrls != null)
                                z.mutectrls.Clear();
                            if (z.sourcectrls != null)
                                z.sourcectrls.Clear();
                            if (z.treblectrls != null)
                                z.treblectrls.Clear();
                            if (z.volumectrls != null)
                                z.volumectrls.Clear();
                        }

                    }
                }
            }

        }
        #endregion
        #region properties
        /// <summary>
        /// link use to the busclient object
        /// when the property is not set a messagebox will appeare
        /// bij setting it the receiveevent handler is added and registered to the busclient the eventhandler will handle the buscommands that are received from the bus
        /// </summary>
        [Description("Busconnection object")]
        [Browsable(true)]
        [Category("Buscomm")]
        public BusClient Busclient
        {
            get { return busclient; }
            set
            {
                // The old client's handler is removed first, so only the new client feeds this
                // cache. The field is set before the null check, so assigning null drops the link
                // and shows a message box, which blocks the calling thread until closed.
                if (busclient != null)
                    busclient.ReceiveEvent -= new BusClient.ReceiveEventHandler(busclient_ReceiveEvent);
                busclient = value;
                if (value == null)
                {
                    System.Windows.Forms.MessageBox.Show("The Busclient property of the buscache is not set\n(use the busclient object)");
                }
                else
                    busclient.ReceiveEvent += new BusClient.ReceiveEventHandler(busclient_ReceiveEvent);
            }
        }
        #endregion
        #region events
        /// <summary>
        /// eventhandler that handles the incoming buscommands, when the buscommands are handled the evenhandler raises a changed event
        /// </summary>
        /// <param name="buscommando"></param>
        private void busclient_ReceiveEvent(object sender, string[] buscommando)
        {
            // Only commands with at least an address token are handled. A case that reads token 2
            // or 3 on a shorter array throws IndexOutOfRangeException, which the catch below logs,
            // leaving the cache unchanged for that command.
            if (buscommando.Length > 1)
            {
                int bits, adr;
                System.Globalization.NumberFormatInfo provider = new System.Globalization.NumberFormatInfo();
                provider.NumberDecimalSeparator = ".";
                try
                {
                    // A first token that matches no case falls through the switch, so the command
                    // is silently ignored.
                    switch (buscommando[0])
                    {
                        case "DIGITALIN":
                            // The address is parsed with the current culture. A non-numeric token
                            // throws FormatException and is logged by the catch.
                            adr = Convert.ToInt32(buscommando[1]);
                            // Only "ON" and "OFF" are acted on. Any other third token leaves the
                            // cached state unchanged and raises no event.
                            switch (buscommando[2])
                            {
                                case "ON":
                                    // The event is raised before the state is written, so the old
                                    // state is read from the cache and handlers still see the old
                                    // value while they run. For example, if input 12 is off,
                                    // "DIGITALIN 12 ON" raises (12, false, true) and then stores
                                    // true. Repeating ON raises (12, true, true), so handlers must
                                    // compare the two values themselves. If a handler throws, the
                                    // assignment below is skipped.
                                    if (DigtalInputChanged != null)
                                        DigtalInputChanged(this, new DigitalInputEventArgs(adr, diginst[adr].State, true));
                                    diginst[adr].State = true;
                                    break;
                                case "OFF":
                                    if (DigtalInputChanged != null)
                                        DigtalInputChanged(this, new DigitalInputEventArgs(adr, diginst[adr].State, false));
                                    diginst[adr].State = false;
                                    break;
                            }
                            break;
                        case "DIGITALOUT":
                            adr = Convert.ToInt32(buscommando[1]);
                            switch (buscommando[2])
                            {
                                case "ON":
                                    if (DigitalOutputChanged != null)
                                        DigitalOutputChanged(this, new DigitalOutputEventArgs(adr, digoutst[adr].State, true));
                                    digoutst[adr].State = true;
                                    break;
                                case "OFF":
                                    if (DigitalOutputChanged != null)
                                        DigitalOutputChanged(this, new DigitalOutputEventArgs(adr, digoutst[adr].State, false));
                                    digoutst[adr].State = false;
                                    break;
                            }

                            break;
                        case "ANALOGIN":
                            adr = Convert.ToInt32(buscommando[1]);
                            // The analog level must be an integer token. A value such as "12.5"
                            // throws here and is logged, leaving the cached level as it was.
                            bits = Convert.ToInt32(buscommando[2], provider);
                            if (AnalogInputChanged != null)
                                AnalogInputChanged(this, new AnalogInputEventArgs(adr, aninst[adr].Level, bits));
                            aninst[adr].Level = bits;
                            break;
                        case "ANALOGOUT":
                            adr = Convert.ToInt32(buscommando[1]);
                            bits = Convert.ToInt32(buscommando[2], provider);
                            if (AnalogOutputChanged != null)
                            {
                                // When the cached output is not switched on, the old value is
                                // reported as 0 instead of the stored Level. For example, an
                                // output at Level 80 that is off and receives "ANALOGOUT 4 60"
                                // reports (4, 0, 60).
                                if (dimout[adr].SwitchedOn)
                                    AnalogOutputChanged(this, new AnalogOutputEventArgs(adr, dimout[adr].Level, bits));
                                else
                                    AnalogOutputChanged(this, new AnalogOutputEventArgs(adr, 0, bits));
                            }
                            // The new level is stored even when no handler is subscribed, so the
                            // cache stays current whether or not anything listens.
                            dimout[adr].Level = bits;
                            break;
                        case "TEMPCONTROL":
                            adr = Convert.ToInt32(buscommando[1]);
                            // Token 2 is the heating flag and token 3 the cooling flag, and
                            // heating wins. "TEMPCONTROL 3 1 1" gives Heating, "TEMPCONTROL 3 0 1"
                            // gives Cooling and "TEMPCONTROL 3 0 0" gives Off. Token 3 is read
                            // only when token 2 is not "1".
                            if (buscommando[2] == "1")
                                tzones[adr].ControlStatus = ControlMode.Heating;
                            else if (buscommando[3] == "1")
                                tzones[adr].ControlStatus = ControlMode.Cooling;
                            else
                                tzones[adr].ControlStatus = ControlMode.Off;
                            // Unlike the digital cases, temperature state is written before any
                            // event fires, so both events carry the new values. The combined zone
                            // event is raised first, then the specific one.
                            if (TempZoneChanged != null)
                                TempZoneChanged(this, new TemperatureZoneEventArgs(adr, tzones[adr].SetpointTemp, tzones[adr].CurrentTemp, tzones[adr].ControlStatus));
                            if (TempZoneControlChanged != null)
                                TempZoneControlChanged(this, new TemperatureControlEventArgs(adr, tzones[adr].ControlStatus));
                            break;
                        case "TEMPSETPOINT":
                            adr = Convert.ToInt32(buscommando[1]);
                            // An "UNKNOWN" setpoint is skipped entirely. The cached setpoint stays
                            // unchanged and no event is raised.
                            if (buscommando[2] == "UNKNOWN")
                                break;
                            // The value is parsed as a double with the dot separator and narrowed
                            // to float, so "21.5" becomes 21.5f.
                            float setpoint = (float)Convert.ToDouble(buscommando[2], provider);
                            tzones[adr].SetpointTemp = setpoint;
                            if (TempZoneChanged != null)
                                TempZoneChanged(this, new TemperatureZoneEventArgs(adr, tzones[adr].SetpointTemp, tzones[adr].CurrentTemp, tzones[adr].ControlStatus));
                            if (TempZoneSetpointChanged != null)
                                TempZoneSetpointChanged(this, new TemperatureSetpointEventArgs(adr, tzones[adr].SetpointTemp));
                            break;
                        case "TEMPERATURE":
                            adr = Convert.ToInt32(buscommando[1]);
                            if (buscommando[2] == "UNKNOWN")
                                break;
                            float currenttemp = (float)Convert.ToDouble(buscommando[2], provider);
                            tzones[adr].CurrentTemp = currenttemp;
                            if (TempZoneChanged != null)
                                TempZoneChanged(this, new TemperatureZoneEventArgs(adr, tzones[adr].SetpointTemp, tzones[adr].CurrentTemp, tzones[adr].ControlStatus));

                            if (TempZoneTemperatureChanged != null)
                                TempZoneTemperatureChanged(this, new TemperatureActualEventArgs(adr, tzones[adr].CurrentTemp));

                            bool inerror;
                            // The zone counts as in error only when the parsed reading equals 97.5
                            // exactly. 97.5 is exactly representable as a float, so the token
                            // "97.5" matches this comparison. That reading has already been stored
                            // and reported as the current temperature above.
                            if (currenttemp == 97.5)
                                inerror = true;
                            else
                                inerror=false;

                            // The error event fires only when the error flag flips. A zone that
                            // keeps reporting 97.5 raises TempZoneError once, and again only when
                            // a different reading clears it.
                            if (inerror == tzones[adr].InError)
                                break;

                            tzones[adr].InError = inerror;
                            if (TempZoneError != null)
                                TempZoneError(this, new TemperatureZoneErrorEventArgs(adr,inerror));

                            break;
                        case "LED":
                            adr = Convert.ToInt32(buscommando[1]);
                            // The bus LED modes are reduced to the LedStatus flags. The LONG, BOTH
                            // and SHORT modes become On, the two blink modes become Blinking, and
                            // the beep modes become On plus Beep. Any other mode is ignored.
                            switch (buscommando[2])
                            {
                                case "LONG":
                                case "BOTH":
                                case "SHORT":
                                    if (LEDOutputChanged != null)
                                        LEDOutputChanged(this, new LEDOutputEventArgs(adr, LedStatus.On));
                                    leds[adr].Level = LedStatus.On;
                                    break;
                                case "LONGBLINK":
                                case "SHORTBLINK":
                                    if (LEDOutputChanged != null)
                                        LEDOutputChanged(this, new LEDOutputEventArgs(adr, LedStatus.Blinking));
                                    leds[adr].Level = LedStatus.Blinking;
                                    break;
                                case "OFF":
                                    if (LEDOutputChanged != null)
                                        LEDOutputChanged(this, new LEDOutputEventArgs(adr, LedStatus.Off));
                                    // The previous Level must be checked before it is overwritten
                                    // below. Only an LED whose cached Level carries the Beep flag
                                    // raises a FeedbackBeep(false) when it turns off.
                                    if ((leds[adr].Level & LedStatus.Beep) != 0 && FeedbackBeep != null)
                                        FeedbackBeep(this, new FeedbackBeepEventArgs(adr, false));
                                    leds[adr].Level = LedStatus.Off;
                                    break;
                                case "SBEEP":
                                case "LBEEP":
                                    if (LEDOutputChanged != null)
                                        LEDOutputChanged(this, new LEDOutputEventArgs(adr, LedStatus.On));
                                    // The cache stores On|Beep (value 5), while LEDOutputChanged
                                    // reports plain On. Keeping the Beep flag in the cache is what
                                    // lets a later OFF raise the beep-off event.
                                    leds[adr].Level = LedStatus.On | LedStatus.Beep;
                                    if (FeedbackBeep != null)
                                        FeedbackBeep(this, new FeedbackBeepEventArgs(adr, true));
                                    break;
                            }
                            break;
                        case "MRAUDIOSETVOLFB":
                            {
                                // The bus numbers zones from 1, while the zone array and the
                                // raised events use 0-based indexes. For example, "MRAUDIOSETVOLFB
                                // 1 2 30" stores volume 30 in system 1, Zone[1], and the event
                                // reports zone 1. The event value is read back from the cache
                                // after it is stored.
                                int systemid = Convert.ToInt32(buscommando[1]); int zone = Convert.ToInt32(buscommando[2]) - 1;
                                audiosystem[systemid].Zone[zone].Volume = Convert.ToInt32(buscommando[3]);
                                if (AudioVolumeChanged != null)
                                    AudioVolumeChanged(this, new VolumeEventArgs(systemid, zone, audiosystem[systemid].Zone[zone].Volume));
                            }
                            break;
                        case "MRAUDIOSETHIGHFB":
                            {
                                // Same pattern as volume: the 1-based bus zone becomes a 0-based
                                // index, the value is cached, then the event reports the cached
                                // treble.
                                int zone = Convert.ToInt32(buscommando[2]) - 1; int systemid = Convert.ToInt32(buscommando[1]);
                                audiosystem[systemid].Zone[zone].Treble = Convert.ToInt32(buscommando[3]);
                                if (AudioTrebleChanged != null)
                                    AudioTrebleChanged(this, new TrebleEventArgs(systemid, zone, audiosystem[systemid].Zone[zone].Treble));
                            }
                            break;
                        case "MRAUDIOSETLOWFB":
                            {
                                int zone = Convert.ToInt32(buscommando[2]) - 1; int systemid = Convert.ToInt32(buscommando[1]);
                                audiosystem[systemid].Zone[zone].Bass = Convert.ToInt32(buscommando[3]);
                                if (AudioBassChanged != null)
                                    AudioBassChanged(this, new BassEventArgs(systemid, zone, audiosystem[systemid].Zone[zone].Bass));
                            }
                            break;
                        case "MRAUDIOSETBALFB":
                            {
                                int zone = Convert.ToInt32(buscommando[2]) - 1; int systemid = Convert.ToInt32(buscommando[1]);
                                audiosystem[systemid].Zone[zone].Balance = Convert.ToInt32(buscommando[3]);
                                if (AudioBalanceChanged != null)
                                    AudioBalanceChanged(this, new BalanceEventArgs(systemid, zone, audiosystem[systemid].Zone[zone].Balance));
                            }
                            break;
                        case "MRAUDIOMUTEFB":
                            {
                                int zone = Convert.ToInt32(buscommando[2]) - 1;
                                int systemid = Convert.ToInt32(buscommando[1]);
                                // Any token other than "0" counts as muted, so "1" and "2" both
                                // mute the zone.
                                audiosystem[systemid].Zone[zone].Muted = buscommando[3] != "0";
                                if (AudioMuteChanged != null)
                                    AudioMuteChanged(this, new MuteEventArgs(systemid, zone, audiosystem[systemid].Zone[zone].Muted));
                            }
                            break;
                        case "MRAUDIOSETSRCFB":
                            {
                                int zone = Convert.ToInt32(buscommando[2]) - 1; int systemid = Convert.ToInt32(buscommando[1]);
                                audiosystem[systemid].Zone[zone].Source = Convert.ToInt32(buscommando[3]);
                                if (AudioSourceChanged != null)
                                    AudioSourceChanged(this, new SourceEventArgs(systemid, zone, audiosystem[systemid].Zone[zone].Source));
                            }
                            break;
                        case "MRAUDIOPOWERFB":
                            {

                                int systemid = Convert.ToInt32(buscommando[1]);
                                // Power follows the same rule as mute: every value except "0"
                                // means powered.
                                audiosystem[systemid].Power = (buscommando[2] != "0");
                                if (AudioPowerStateChanged != null)
                                    AudioPowerStateChanged(this, new PowerStateEventArgs(systemid, audiosystem[systemid].Power));
                            }
                            break;
                        // IR commands are passed straight through as events and are not cached.
                        // IRSTART reports pushed as true, and IRSTOP reports it as false with the
                        // same address, group and command fields.
                        case "IRSTART":
                            {
                                adr = Convert.ToInt32(buscommando[1]);
                                int group = Convert.ToInt32(buscommando[2]);
                                int command = Convert.ToInt32(buscommando[3]);
                                if (IrDataReceived != null)
                                    IrDataReceived(this, new IrDataEventArgs(adr, group, command, true));
                            }
                            break;
                        case "IRSTOP":
                            {
                                adr = Convert.ToInt32(buscommando[1]);
                                int group = Convert.ToInt32(buscommando[2]);
                                int command = Convert.ToInt32(buscommando[3]);
                                if (IrDataReceived != null)
                                    IrDataReceived(this, new IrDataEventArgs(adr, group, command, false));
                            }
                            break;
                        // The code token is handed on as the raw string without parsing, so
                        // leading zeros or letters reach handlers unchanged.
                        case "IDCODE":
                            {
                                adr = Convert.ToInt32(buscommando[1]);
                                if (RFIDFeedBackEvent != null)
                                    RFIDFeedBackEvent(this, new RFIDFeedBackEventArgs(adr,buscommando[2]));
                            }
                            break;
                        // Both keywords raise the same keypad feedback event. Only the exact token
                        // "OK" counts as passed, and anything else, including "ok", reports false.
                        case "IDCODEFB":
                        case "SERIALID":
                            {
                                adr = Convert.ToInt32(buscommando[1]);
                                bool pass;
                                if (buscommando[2] == "OK")
                                    pass = true;
                                else
                                    pass = false;
                                if (KeyPadFeedBackEvent != null)
                                    KeyPadFeedBackEvent(this, new KeyPadFeedBackEventArgs(adr, pass));
                            }
                            break;
                    }
                }
                catch (Exception r)
                {
                    // Catches parse errors, index errors and exceptions thrown by event handlers
                    // alike. Cache writes made before the failure remain, and the command is
                    // otherwise dropped with only a console line.
                    System.Console.WriteLine("error in data " + r.Message);
                }
            }
        }
        #endregion
        #region getting the buscaches from outside the system
        /// <summary>
        /// Hidden from designer serialization and the property grid because it returns the live
        /// cache object rather than a settable value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        /// <summary>
        /// this function returns the list of digitalinput buscaches
        /// </summary>
        public DigitalInputs DigitalInState
        {
            get { return diginst; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        /// <summary>
        /// returns the list of digitaloutputbuscaches
        /// </summary>
        public DigitalOutputs DigitalOutState
        {
            get { return digoutst; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        /// <summary>
        /// returns the list of analogoutputbuscaches
        /// </summary>
        public AnalogOutputs AnalogOutState
        {
            get { return dimout; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        /// <summary>
        /// returns the list of analoginputbuscaches
        /// </summary>
        public AnalogInputs AnalogInState
        {
            get { return aninst; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        /// <summary>
        /// returns the list of temperaturezonebuscaches
        /// </summary>
        public TemperatureZones TemperatureZoneState
        {
            get { return tzones; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        /// <summary>
        /// returns the list of feedbackbuscaches
        /// </summary>
        public LEDOutputs FeedbackState
        {
            get { return leds; }
        }
        /// <summary>
        /// Returns the shared audio cache that the receive handler updates in place, so readers see
        /// later changes without calling again.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        /// <summary>
        /// returns the list of the Allegretto audiobuscaches
        /// </summary>
        public AudioSystems Allegretto
        {
            get { return audiosystem; }
        }
        #endregion
    }
}
