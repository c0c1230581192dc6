using System;

namespace Apex
{
    partial class Buscache
{
    #region Events
    public event DigtalInputChangedEventHandler DigtalInputChanged;
    public event DigitalOutputChangedEventHandler DigitalOutputChanged;
    public event AnalogInputChangedEventHandler AnalogInputChanged;
    public event AnalogOutputChangedEventHandler AnalogOutputChanged;
    public event TempZoneChangedEventHandler TempZoneChanged;
    public event TempZoneSetpointChangedEventHandler TempZoneSetpointChanged;
    public event TempZoneControlChangedEventHandler TempZoneControlChanged;
    public event TempZoneTemperatureChangedEventHandler TempZoneTemperatureChanged;
    public event TempZoneErrorEventHandler TempZoneError;
    public event LEDOutputChangedEventHandler LEDOutputChanged;
    public event FeedbackBeepEventHandler FeedbackBeep;
    public event AudioPowerStateChangedHandler AudioPowerStateChanged;
    public event AudioMuteChangedHandler AudioMuteChanged;
    public event AudioVolumeChangedHandler AudioVolumeChanged;
    public event AudioBalanceChangedHandler AudioBalanceChanged;
    public event AudioTrebleChangedHandler AudioTrebleChanged;
    public event AudioBassChangedHandler AudioBassChanged;
    public event AudioSourceChangedHandler AudioSourceChanged;
    public event IrDataReceivedHandler IrDataReceived;
    public event KeyPadFeedBackHandler KeyPadFeedBackEvent;
    public event RFIDFeedBackHandler RFIDFeedBackEvent;
    #endregion
    #region Component Designer generated code
    /// <summary>
    /// Cleanup all used resources
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Initialize the component
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
    }
    #endregion
    #region Variables
    private System.ComponentModel.IContainer components;
    private DigitalInputs diginst;
    private DigitalOutputs digoutst;
    private AnalogOutputs dimout;
    private AnalogInputs aninst;
    private TemperatureZones tzones;
    private LEDOutputs leds;
    private AudioSystems audiosystem;
    #endregion
    #region Declaration
    internal class Maximum
    {
        public const int DigitalInputs=1000;
        public const int Leds=1000;
        public const int AnalogInputs=40;
        public const int DigitalOutputs = 1000;
        public const int AnalogOutputs = 1000;
        public const int TemperatureZones = 50;
        public const int Audiosystems = 8;
    }
    #endregion
    #region Buscachehandlers
    /// <summary>
    /// handles the arguments for a DigitalInputEventArgs if handledby the envent handler,you get the adres of the digitalinput,the oldstate and the newstate
    /// </summary>
    public class DigitalInputEventArgs : EventArgs
    {
        public bool oldstate;
        public bool newstate;
        public int adr;
        /// <summary>
        /// constructor for the DigitalInputEventArgs
        /// </summary>
        /// <param name="adr"></param>
        /// <param name="oldstate"></param>
        /// <param name="newstate"></param>
        public DigitalInputEventArgs(int adr, bool oldstate, bool newstate)
        {
            this.oldstate = oldstate;
            this.newstate = newstate;
            this.adr = adr;
        }
    }
    public delegate void DigtalInputChangedEventHandler(object sender, DigitalInputEventArgs e);

    /// <summary>
    /// handles the arguments for a DigitalOutputEventArgs if handledby the envent handler,you get the adres of the digitaloutput,the oldstate and the newstate
    /// </summary>
    public class DigitalOutputEventArgs : EventArgs
    {
        public bool oldstate;
        public bool newstate;
        public int adr;
        /// <summary>
        /// constructor for the DigitalOutputEventArgs
        /// </summary>
        /// <param name="adr"></param>
        /// <param name="oldstate"></param>
        /// <param name="newstate"></param>
        public DigitalOutputEventArgs(int adr, bool oldstate, bool newstate)
        {
            this.oldstate = oldstate;
            this.newstate = newstate;
            this.adr = adr;
        }
    }
    public delegate void DigitalOutputChangedEventHandler(object sender, DigitalOutputEventArgs e);
    /// <summary>
    /// this object handles the analoginput changed event
    /// the eventhandler gives you the adres of the analoginput that changed and the oldvalue and the newvalue
    /// </summary>
    public class AnalogInputEventArgs : EventArgs
    {
        public int oldvalue;
        public int newvalue;
        public int adr;
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="adr"></param>
        /// <param name="oldstate"></param>
        /// <param name="newstate"></param>
        public AnalogInputEventArgs(int adr, int oldstate, int newstate)
        {
            this.oldvalue = oldstate;
            this.newvalue = newstate;
            this.adr = adr;
        }
    }
    public delegate void AnalogInputChangedEventHandler(object sender, AnalogInputEventArgs e);
    /// <summary>
    /// this object handle the analogoutput changed event
    /// the eventhandler give you the adres of the analog output and the oldvalue and the newvalue
    /// </summary>
    public class AnalogOutputEventArgs : EventArgs
    {
        public int oldvalue;
        public int newvalue;
        public int adr;
        public AnalogOutputEventArgs(int adr, int oldstate, int newstate)
        {
            this.oldvalue = oldstate;
            this.newvalue = newstate;
            this.adr = adr;
        }
    }
    public delegate void AnalogOutputChangedEventHandler(object sender, AnalogOutputEventArgs e);

    public enum ControlMode
    {
        Off,Cooling,Heating
    }

    /// <summary>
    /// can be used if you want to know when the status ofthe control changed
    /// it will tell you the adres setpoint currentemp and mode of the temperaturezone
    /// </summary>
    public class TemperatureZoneEventArgs : EventArgs
    {
        public float setpoint;
        public float currenttemp;
        public int adr;
        public ControlMode mode;
        public TemperatureZoneEventArgs(int adr, float setpoint, float currenttemp, ControlMode mode)
        {
            this.setpoint = setpoint;
            this.currenttemp = currenttemp;
            this.mode = mode;
            this.adr = adr;
        }
    }
    public delegate void TempZoneChangedEventHandler(object sender, TemperatureZoneEventArgs e);

    /// <summary>
    /// this object gives you the setpoint the adres of the temperaturezone when this event occurs
    /// </summary>
    public class TemperatureSetpointEventArgs : EventArgs
    {
        public float setpoint;
        public int adr;
        public TemperatureSetpointEventArgs(int adr, float setpoint)
        {
            this.setpoint = setpoint;
            this.adr = adr;
        }
    }
    public delegate void TempZoneSetpointChangedEventHandler(object sender, TemperatureSetpointEventArgs e);

    /// <summary>
    /// this object gives the adres of the temperaturezone and the currentmode to the eventhandler when the event is triggered
    /// </summary>
    public class TemperatureControlEventArgs : EventArgs
    {
        public int adr;
        public ControlMode mode;
        public TemperatureControlEventArgs(int adr, ControlMode mode)
        {
            this.mode = mode;
            this.adr = adr;
        }
    }
    public delegate void TempZoneControlChangedEventHandler(object sender, TemperatureControlEventArgs e);

    /// <summary>
    /// gives the adres of the temperaturezone and the currenttemperature to the eventhandler when the event is triggered
    /// </summary>
    public class TemperatureActualEventArgs : EventArgs
    {
        public float currenttemp;
        public int adr;
        public TemperatureActualEventArgs(int adr, float currenttemp)
        {
            this.currenttemp = currenttemp;
            this.adr = adr;
        }
    }
    public delegate void TempZoneTemperatureChangedEventHandler(object sender, TemperatureActualEventArgs e);

    /// <summary>
    /// this object is used when the status of the zone has change
    /// it gives you the adres of the temperaturezone
    /// and if it is in eror or not.
    /// </summary>
    public class TemperatureZoneErrorEventArgs : EventArgs
    {
        public bool error;
        public int adr;
        public TemperatureZoneErrorEventArgs(int adr, bool inerror)
        {
            this.error = inerror;
            this.adr = adr;
        }

    }
    public delegate void TempZoneErrorEventHandler(object sender, TemperatureZoneErrorEventArgs e);

    public enum LedStatus
    {
        Off = 0, On = 1, Blinking = 2, Beep = 4, Batt = 8
    }

    /// <summary>
    /// gives the adres of the leds the newstate of the leds to the eventhandler
    /// </summary>
    public class LEDOutputEventArgs : EventArgs
    {
        public LedStatus newstate;
        public int adr;
        public LEDOutputEventArgs(int adr, LedStatus newstate)
        {
            this.newstate = newstate;
            this.adr = adr;
        }
    }
    public delegate void LEDOutputChangedEventHandler(object sender, LEDOutputEventArgs e);

    /// <summary>
    /// gives the adres of the led that is beeping and the state of the led to the eventhandler
    /// </summary>
    public class FeedbackBeepEventArgs :EventArgs
    {
        public bool beeping;
        public int adr;
        public FeedbackBeepEventArgs(int adr, bool beeping)
        {
            this.beeping = beeping;
            this.adr = adr;
        }
    }
    public delegate void FeedbackBeepEventHandler(object sender, FeedbackBeepEventArgs e);

     /// <summary>
    /// gives the systemid and it's powerstate to the evenhandler
    /// </summary>
    public class PowerStateEventArgs : EventArgs
    {
        public int systemid;
        public bool powered;
        public PowerStateEventArgs(int systemid, bool powered)
        {
            this.powered = powered;
            this.systemid = systemid;
        }
    }
    public delegate void AudioPowerStateChangedHandler(object sender, PowerStateEventArgs e);

    /// <summary>
    /// gives the systemid, zone and the mutestate to the evenhandler
    /// </summary>
    public class MuteEventArgs : EventArgs
    {
        public int systemid;
        public int zonenr;
        public bool muted;
        public MuteEventArgs(int systemid, int zone,bool muted)
        {
            this.muted = muted;
            this.systemid = systemid;
            this.zonenr = zone;
        }
    }
    public delegate void AudioMuteChangedHandler(object sender, MuteEventArgs e);

    /// <summary>
    /// gives the systemid,zone and Volumelevel to the evenhandler
    /// </summary>
    public class VolumeEventArgs : EventArgs
    {
        public int systemid;
        public int zonenr;
        public int volume;
        public VolumeEventArgs(int systemid, int zone, int volume)
        {
            this.volume = volume;
            this.systemid = systemid;
            this.zonenr = zone;
        }
    }
    public delegate void AudioVolumeChangedHandler(object sender, VolumeEventArgs e);

    /// <summary>
    /// gives the systemid,zone and balance to the evenhandler
    /// </summary>
    public class BalanceEventArgs : EventArgs
    {

        public int systemid;
        public int zonenr;
        public int balance;
        public BalanceEventArgs(int systemid, int zone, int balance)
        {
            this.balance = balance;
            this.systemid = systemid;
            this.zonenr = zone;
        }
    }
    public delegate void AudioBalanceChangedHandler(object sender, BalanceEventArgs e);

    /// <summary>
    /// gives the systemid,zone and treblevalue to the evenhandler
    /// </summary>
    public class TrebleEventArgs : EventArgs
    {
        public int systemid;
        public int zonenr;
        public int treble;
        public TrebleEventArgs(int systemid, int zone, int treble)
        {
            this.treble = treble;
            this.systemid = systemid;
            this.zonenr = zone;
        }
    }
    public delegate void AudioTrebleChangedHandler(object sender, TrebleEventArgs e);

    /// <summary>
    /// gives the systemid,zone and basslevel to the evenhandler
    /// </summary>
    public class BassEventArgs : EventArgs
    {
         public int systemid;
         public int zonenr;
         public int bass;
         public BassEventArgs(int systemid, int zone, int bass)
         {
             this.bass = bass;
             this.systemid = systemid;
             this.zonenr = zone;
         }
     }
    public delegate void AudioBassChangedHandler(object sender, BassEventArgs e);

    /// <summary>
    /// gives the systemid,zone and sourceid to the evenhandler
    /// </summary>
    public class SourceEventArgs : EventArgs
    {
        public int systemid;
        public int zonenr;
        public int source;
        public SourceEventArgs(int systemid,int zone, int source)
        {
            this.source = source;
            this.systemid = systemid;
            this.zonenr = zone;
        }
    }
    public delegate void AudioSourceChangedHandler(object sender, SourceEventArgs e);

    /// <summary>
    /// gives the adres, group, command and whether the button is pushed to the evenhandler
    /// </summary>
    public class IrDataEventArgs : EventArgs
    {
        public int command;
        public int group;
        public int adr;
        public bool pushed;
        public IrDataEventArgs(int adr,int group, int command,bool pushed)
        {
            this.group = group;
            this.command = command;
            this.pushed = pushed;
            this.adr = adr;
        }
    }
    public delegate void IrDataReceivedHandler(object sender, IrDataEventArgs e);

    /// <summary>
    /// gives the adres of the keypad and if the feedback was ok or not
    /// </summary>
    public class KeyPadFeedBackEventArgs : EventArgs
    {
        public int adr;
        public bool passed;
        public KeyPadFeedBackEventArgs(int adr, bool passed)
        {
            this.adr = adr;
            this.passed = passed;
        }
    }
    public delegate void KeyPadFeedBackHandler(object sender, KeyPadFeedBackEventArgs e);
    public class RFIDFeedBackEventArgs : EventArgs
    {
        public int adr;
        public string rfidcode;
        public RFIDFeedBackEventArgs(int adr, string rfidcode)
        {
            this.adr = adr;
            this.rfidcode = rfidcode;
        }
    }
    public delegate void RFIDFeedBackHandler(object sender, RFIDFeedBackEventArgs e);
    #endregion
}
}
