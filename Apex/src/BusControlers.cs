using System;
using System.Collections.Generic;

namespace Apex
{
    public class DigitalInputs
    {
        internal DigitalInputItem[] Info;
        /// <summary>
        /// States of digital inputs
        /// </summary>
        public DigitalInputs()
        {
            Info = new DigitalInputItem[Buscache.Maximum.DigitalInputs];
        }

        /// <summary>
        /// States of digital inputs
        /// </summary>
        public void AddControl(IDigital c)
        {
            this[c.Address].AddControl(c);
        }

        /// <summary>
        /// States of digital inputs
        /// </summary>
        public void RemoveControl(IDigital c)
        {
            this[c.Address].RemoveControl(c);
        }

        /// <summary>
        /// An individual digital state
        /// </summary>
        public DigitalInputItem this[int index]
        {
            get
            { 
                // Slots are filled on first access, so any address in range returns a usable item
                // even before the bus has reported it. An address outside 0..999 throws
                // IndexOutOfRangeException.
                if (Info[index] == null)
                {
                    Info[index] = new DigitalInputItem(); //Make sure every control is callable
                }
                return Info[index];
            }
            set
            {
                // The slot filled here is overwritten by the value on the next line at once. A
                // null value leaves the slot null, and the getter refills it on the next read.
                if (Info[index] == null)
                {
                    Info[index] = new DigitalInputItem(); //Make sure every control is callable
                }
                Info[index] = value;
            }
        }

        /// <summary>
        /// An individual digital state
        /// </summary>
        public class DigitalInputItem
        {
            internal List<IDigital> ctrls;
            private bool state;

            /// <summary>
            /// An individual digital state
            /// </summary>
            public DigitalInputItem()
            {
                ctrls = new List<IDigital>();
            }

            /// <summary>
            /// Gets the current state of object, can be set with bus commands internally
            /// </summary>
            public bool State
            {
                get
                {
                    return state;
                }
                internal set
                {
                    state = value;
                    // Every registered control is notified on each set, even when the value has
                    // not changed.
                    foreach (IDigital c in ctrls)
                    {
                        c.SetState(state);
                    }
                }
            }

            /// <summary>
            /// Adds a control to this status, to receive status updates
            /// </summary>
            /// <param name="c">Object that needs status updates</param>
            public void AddControl(IDigital c)
            {
                // Adding the same control twice is ignored. Only the first add pushes the current
                // state.
                if (!ctrls.Contains(c))
                {
                    ctrls.Add(c);
                    // A new control is shown the last known state at once, so it never waits for
                    // the next bus change. Before any bus update this is false.
                    c.SetState (state);
                }
            }

            /// <summary>
            /// Deletes a control to this status, to receive status updates
            /// </summary>
            /// <param name="c">Object that needs status updates</param>
            public void RemoveControl(IDigital c)
            {
                // Removing a control that was never added has no effect.
                ctrls.Remove(c);
            }
        }
    }

    public class DigitalOutputs
    {
        internal DigitalOutputItem[] Info;

        /// <summary>
        /// States of digital outputs
        /// </summary>
        public DigitalOutputs()
        {
            Info = new DigitalOutputItem[Buscache.Maximum.DigitalOutputs];
        }

        /// <summary>
        /// States of digital outputs
        /// </summary>
        public void AddControl(IDigital c)
        {
            this[c.Address].AddControl(c);
        }

        /// <summary>
        /// States of digital outputs
        /// </summary>
        public void RemoveControl(IDigital c)
        {
            this[c.Address].RemoveControl(c);
        }

        /// <summary>
        /// An individual digital state
        /// </summary>
        public DigitalOutputItem this[int index]
        {
            get
            {
                // Slots are filled on first access, so any address in range returns a usable item.
                // An address outside 0..999 throws IndexOutOfRangeException.
                if (Info[index] == null)
                {
                    Info[index] = new DigitalOutputItem(); //Make sure every control is callable
                }
                return Info[index];
            }
            set
            {
                if (Info[index] == null)
                {
                    Info[index] = new DigitalOutputItem(); //Make sure every control is callable
                }
                Info[index] = value;
            }
        }

        /// <summary>
        /// An individual digital state
        /// </summary>
        public class DigitalOutputItem
        {
            internal List<IDigital> ctrls;
            private bool state;

            /// <summary>
            /// An individual digital state
            /// </summary>
            public DigitalOutputItem()
            {
                ctrls = new List<IDigital>();
            }

            /// <summary>
            /// Gets the current state of object, can be set with bus commands internally
            /// </summary>
            public bool State
            {
                get
                {
                    return state;
                }
                internal set
                {
                    state = value;
                    foreach (IDigital c in ctrls)
                    {
                        c.SetState(state);
                    }
                }
            }

            /// <summary>
            /// Adds a control to this status, to receive status updates
            /// </summary>
            /// <param name="c">Object that needs status updates</param>
            public void AddControl(IDigital c)
            {
                // Adding the same control twice is ignored. Only the first add pushes the current
                // state.
                if (!ctrls.Contains(c))
                {
                    ctrls.Add(c);
                    c.SetState(state);
                }
            }

            /// <summary>
            /// Deletes a control to this status, to receive status updates
            /// </summary>
            /// <param name="c">Object that needs status updates</param>
            public void RemoveControl(IDigital c)
            {
                ctrls.Remove(c);
            }
        }
    }

    public class AnalogInputs
    {
        internal AnalogInputItem[] Info;

        /// <summary>
        /// States of analog inputs
        /// </summary>
        public AnalogInputs()
        {
            // This table holds only 40 slots, far fewer than the digital tables, so analog input
            // addresses must lie in 0..39.
            Info = new AnalogInputItem[Buscache.Maximum.AnalogInputs];
        }

        /// <summary>
        /// States of analog inputs
        /// </summary>
        public void AddControl(IAnalog c)
        {
            this[c.Address].AddControl(c);
        }

        /// <summary>
        /// States of analog inputs
        /// </summary>
        public void RemoveControl(IAnalog c)
        {
            this[c.Address].RemoveControl(c);
        }

        /// <summary>
        /// An individual analog input state
        /// </summary>
        public AnalogInputItem this[int index]
        {
            get
            {
                // An address outside 0..39 throws IndexOutOfRangeException here.
                if (Info[index] == null)
                {
                    Info[index] = new AnalogInputItem(); //Make sure every control is callable
                }
                return Info[index];
            }
            set
            {
                if (Info[index] == null)
                {
                    Info[index] = new AnalogInputItem(); //Make sure every control is callable
                }
                Info[index] = value;
            }
        }

        /// <summary>
        /// An individual analog input state
        /// </summary>
        public class AnalogInputItem
        {
            internal List<IAnalog> ctrls;
            private int level;

            /// <summary>
            /// An individual analog input state
            /// </summary>
            public AnalogInputItem()
            {
                ctrls = new List<IAnalog>();
            }

            /// <summary>
            /// Current level of the controller, can be set with internal bus commands
            /// </summary>
            public int Level
            {
                get
                {
                    return level;
                }
                internal set
                {
                    level = value;
                    foreach (IAnalog c in ctrls)
                    {
                        c.SetValue(level);
                    }
                }
            }

            /// <summary>
            /// Adds a control to this status, to receive status updates
            /// </summary>
            /// <param name="c">Object that needs status updates</param>
            public void AddControl(IAnalog c)
            {
                // Adding the same control twice is ignored. The first add pushes the current
                // level, which is 0 before any bus update.
                if (!ctrls.Contains(c))
                {
                    ctrls.Add(c);
                    c.SetValue(level);
                }
            }

            /// <summary>
            /// Deletes a control to this status, to receive status updates
            /// </summary>
            /// <param name="c">Object that needs status updates</param>
            public void RemoveControl(IAnalog c)
            {
                ctrls.Remove(c);
            }
        }
    }

    public class AnalogOutputs
    {
        internal AnalogOutputItem[] Info;

        /// <summary>
        /// States of analog outputs
        /// </summary>
        public AnalogOutputs()
        {
            Info = new AnalogOutputItem[Buscache.Maximum.AnalogOutputs];
        }


        /// <summary>
        /// States of analog outputs
        /// </summary>
        public void AddControl(IAnalog c)
        {
            this[c.Address].AddControl(c);
        }

        /// <summary>
        /// States of analog outputs
        /// </summary>
        public void RemoveControl(IAnalog c)
        {
            this[c.Address].RemoveControl(c);
        }

        /// <summary>
        /// An individual analog output state
        /// </summary>
        public AnalogOutputItem this[int index]
        {
            get
            {
                // Slots are filled on first access. An address outside 0..999 throws
                // IndexOutOfRangeException.
                if (Info[index] == null)
                {
                    Info[index] = new AnalogOutputItem(); //Make sure every control is callable
                }
                return Info[index];
            }
            set
            {
                if (Info[index] == null)
                {
                    Info[index] = new AnalogOutputItem(); //Make sure every control is callable
                }
                Info[index] = value;
            }
        }

        /// <summary>
        /// An individual analog output state
        /// </summary>
        public class AnalogOutputItem
        {
            internal List<IAnalog> ctrls;
            private int level;
            private bool switchedOn;

            /// <summary>
            /// An individual analog output state
            /// </summary>
            public AnalogOutputItem()
            {
                ctrls = new List<IAnalog>();
            }
            
            /// <summary>
            /// Gets if the device is currently switched on or off
            /// </summary>
            public bool SwitchedOn 
            {
                get
                {
                    return switchedOn;
                }
                // Setting this leaves the stored level unchanged, so switching back on restores
                // the last positive level.
                internal set
                {
                    switchedOn = value;
                    foreach (IAnalog c in ctrls)
                    {
                        UpdateControl(c);
                    }
                }
            }
            /// <summary>
            /// Current level of the controller, exept for BUS_SET_OUTPUT_LEVEL can only be used internally
            /// </summary>
            public int Level
            {
                get
                {
                    return level;
                }
                internal set
                {
                    // Zero or a negative level only marks the output off and keeps the stored
                    // level. Example: at level 60, setting 0 shows 0, and switching back on shows
                    // 60 again.
                    if (value > 0)
                    {
                        level = value;
                        switchedOn = true;
                    }
                    else
                    {
                        switchedOn = false;
                    }

                    foreach (IAnalog c in ctrls)
                    {
                        UpdateControl(c);
                    }
                }
            }

            /// <summary>
            /// Adds a control to this status, to receive status updates
            /// </summary>
            /// <param name="c">Object that needs status updates</param>
            public void AddControl(IAnalog c)
            {
                if (!ctrls.Contains(c))
                {
                    ctrls.Add(c);
                    UpdateControl(c);
                }
            }

            /// <summary>
            /// Deletes a control to this status, to receive status updates
            /// </summary>
            /// <param name="c">Object that needs status updates</param>
            public void RemoveControl(IAnalog c)
            {
                ctrls.Remove(c);
            }

            private void UpdateControl(IAnalog c)
            {
                // While switched off, controls are always shown 0, whatever level is stored.
                if (switchedOn)
                {
                    c.SetValue(level);
                }
                else
                {
                    c.SetValue(0);
                }
            }
        }
    }

    public class TemperatureZones
    {
        internal TemperatureZoneItem[] Info;

        private enum UpdateType
        {
            control = 1,
            setpoint = 2,
            temp = 4,
            all = 7
        }

        /// <summary>
        /// States of temperature zones
        /// </summary>
        public TemperatureZones()
        {
            // Zone addresses must lie in 0..49.
            Info = new TemperatureZoneItem[Buscache.Maximum.TemperatureZones];
        }

        /// <summary>
        /// States of temperature zones
        /// </summary>
        public void AddControl(ITemperature c)
        {
            this[c.Address].AddControl(c);
        }

        /// <summary>
        /// States of temperature zones
        /// </summary>
        public void RemoveControl(ITemperature c)
        {
            this[c.Address].RemoveControl(c);
        }

        /// <summary>
        /// An individual temperature zone state
        /// </summary>
        public TemperatureZoneItem this[int index]
        {
            get
            {
                // An address outside 0..49 throws IndexOutOfRangeException here.
                if (Info[index] == null)
                {
                    Info[index] = new TemperatureZoneItem(); //Make sure every control is callable
                }
                return Info[index];
            }
            set
            {
                if (Info[index] == null)
                {
                    Info[index] = new TemperatureZoneItem(); //Make sure every control is callable
                }
                Info[index] = value;
            }
        }

        /// <summary>
        /// An individual temperature zone state
        /// </summary>
        public class TemperatureZoneItem
        {
            internal List<ITemperature> ctrls;
            private Buscache.ControlMode controlstatus;
            private bool inerror;
            private float currenttemp;
            private float setpointtemp;

            /// <summary>
            /// An individual temperature zone state
            /// </summary>
            public TemperatureZoneItem()
            {
                ctrls = new List<ITemperature>();
            }

            
            /// <summary>
            /// Gets the current control status of object, can be set with bus commands internally
            /// </summary>
            public Buscache.ControlMode ControlStatus
            {
                get
                {
                    return controlstatus;
                }
                internal set
                {
                    controlstatus = value;
                    foreach (ITemperature c in ctrls)
                    {
                        UpdateControl(c, UpdateType.control);
                    }
                }
            }

            /// <summary>
            /// Gets if the zone has a temperature proble error, can not be set externally
            /// </summary>
            public bool InError
            {
                get
                {
                    return inerror;
                }
                // Setting the error flag notifies no control, so a screen learns of it only by
                // reading InError.
                internal set
                {
                    inerror = value;
                }
            }

            /// <summary>
            /// Gets the current temperature of zone, can be set with bus commands internally
            /// </summary>
            public float CurrentTemp
            {
                get
                {
                    return currenttemp;
                }
                internal set
                {
                    currenttemp = value;
                    foreach (ITemperature c in ctrls)
                    {
                        UpdateControl(c, UpdateType.temp);
                    }
                }
            }

            /// <summary>
            /// Gets the current setpoint in degrees
            /// </summary>
            public float SetpointTemp
            {
                get
                {
                    return setpointtemp;
                }
                internal set
                {
                    setpointtemp = value;
                    foreach (ITemperature c in ctrls)
                    {
                        UpdateControl(c, UpdateType.setpoint);
                    }
                }
            }

            /// <summary>
            /// Adds a control to this status, to receive status updates
            /// </summary>
            /// <param name="c">Object that needs status updates</param>
            public void AddControl(ITemperature c)
            {
                // Adding the same control twice is ignored. The first add pushes every value at
                // once.
                if (!ctrls.Contains(c))
                {
                    ctrls.Add(c);
                    UpdateControl(c, UpdateType.all);
                }
            }

            /// <summary>
            /// Deletes a control to this status, to receive status updates
            /// </summary>
            /// <param name="c">Object that needs status updates</param>
            public void RemoveControl(ITemperature c)
            {
                ctrls.Remove(c);
            }

            private void UpdateControl(ITemperature c, UpdateType updtype)
            {
                // The update type is a bit mask. "all" is 7 (1 | 2 | 4), so a new control gets
                // control state, actual temperature and setpoint in that order.
                if ((updtype & UpdateType.control) != 0)
                {
                    c.SetControlState(controlstatus);
                }
                if ((updtype & UpdateType.temp) != 0)
                {
                    c.SetActualTemp(currenttemp);
                }
                if ((updtype & UpdateType.setpoint) != 0)
                {
                    c.SetSetpointTemp(setpointtemp);
                }
            }
        }
    }

    public class LEDOutputs
    {
        internal LedItem[] Info;

        /// <summary>
        /// States of LED outputs
        /// </summary>
        public LEDOutputs()
        {
            // LED addresses must lie in 0..999.
            Info = new LedItem[Buscache.Maximum.Leds];
        }

        /// <summary>
        /// States of LED outputs
        /// </summary>
        public void AddControl(ILEDOut c)
        {
            this[c.Address].AddControl(c);
        }

        /// <summary>
        /// States of LED outputs
        /// </summary>
        public void RemoveControl(ILEDOut c)
        {
            this[c.Address].RemoveControl(c);
        }

        /// <summary>
        /// An individual LED output state
        /// </summary>
        public LedItem this[int index]
        {
            get
            {
                if (Info[index] == null)
                {
                    Info[index] = new LedItem (); //Make sure every control is callable
                }
                return Info[index];
            }
            set
            {
                if (Info[index] == null)
                {
                    Info[index] = new LedItem(); //Make sure every control is callable
                }
                Info[index] = value;
            }
        }

        /// <summary>
        /// An individual LED output state
        /// </summary>
        public class LedItem
        {
            internal List<ILEDOut> ctrls;
            private Buscache.LedStatus level;

            /// <summary>
            /// An individual LED output state
            /// </summary>
            public LedItem()
            {
                ctrls = new List<ILEDOut>();
            }

            /// <summary>
            /// Current level of the controller, can be set with internal bus commands
            /// </summary>
            public Buscache.LedStatus Level
            {
                get
                {
                    return level;
                }
                internal set
                {
                    level = value;
                    foreach (ILEDOut c in ctrls)
                    {
                        // Controls are never sent the Batt flag, here nor in AddControl below.
                        c.SetState (level & ~Buscache.LedStatus.Batt); //isBatt is controler only
                    }
                }
            }

            /// <summary>
            /// Adds a control to this status, to receive status updates
            /// </summary>
            /// <param name="c">Object that needs status updates</param>
            public void AddControl(ILEDOut c)
            {
                if (!ctrls.Contains(c))
                {
                    ctrls.Add(c);
                    c.SetState(level & ~Buscache.LedStatus.Batt); //isBatt is controler only
                }
            }

            /// <summary>
            /// Deletes a control to this status, to receive status updates
            /// </summary>
            /// <param name="c">Object that needs status updates</param>
            public void RemoveControl(ILEDOut c)
            {
                ctrls.Remove(c);
            }
        }
    }

    public class AudioSystems
    {
        internal AudioSystemItem[] Info;

        /// <summary>
        /// States of Audio133 amplifiers
        /// </summary>
        public AudioSystems()
        {
            // At most 8 amplifiers are held, so SystemAdr must lie in 0..7.
            Info = new AudioSystemItem[Buscache.Maximum.Audiosystems];
        }

        /// <summary>
        /// States of Audio133 amplifiers
        /// </summary>
        public AudioSystemItem this[int index]
        {
            get
            {
                // An amplifier address outside 0..7 throws IndexOutOfRangeException.
                if (Info[index] == null)
                {
                    Info[index] = new AudioSystemItem(); //Make sure every control is callable
                }
                return Info[index];
            }
            set
            {
                if (Info[index] == null)
                {
                    Info[index] = new AudioSystemItem(); //Make sure every control is callable
                }
                Info[index] = value;
            }
        }

        /// <summary>
        /// Adds a control to the zone it is attached to
        /// </summary>
        public void AddPowerControl(IAudioPower c)
        {
            this[c.SystemAdr].AddControl(c);
        }

        /// <summary>
        /// Removes a control to the zone it is attached to
        /// </summary>
        public void RemovePowerControl(IAudioPower c)
        {
            this[c.SystemAdr].RemoveControl(c);
        }

        /// <summary>
        /// Adds a control to the zone it is attached to
        /// </summary>
        public void AddVolumeControl(IAudioVolume c)
        {
            // Zonenr must lie in 0..7, because every amplifier is created with exactly 8 zones.
            this[c.SystemAdr].Zone[c.Zonenr].AddControl(c);
        }

        /// <summary>
        /// Removes a control to the zone it is attached to
        /// </summary>
        public void RemoveVolumeControl(IAudioVolume c)
        {
            this[c.SystemAdr].Zone[c.Zonenr].RemoveControl(c);
        }

        /// <summary>
        /// Adds a control to the zone it is attached to
        /// </summary>
        public void AddMuteControl(IAudioMute c)
        {
            this[c.SystemAdr].Zone[c.Zonenr].AddControl(c);
        }

        /// <summary>
        /// Removes a control to the zone it is attached to
        /// </summary>
        public void RemoveMuteControl(IAudioMute c)
        {
            this[c.SystemAdr].Zone[c.Zonenr].RemoveControl(c);
        }

        /// <summary>
        /// Adds a control to the zone it is attached to
        /// </summary>
        public void AddBassControl(IAudioLowTone c)
        {
            // This uses the internal zone array directly, which is the same array the Zone
            // property returns.
            this[c.SystemAdr].zone[c.Zonenr].AddControl(c);
        }

        /// <summary>
        /// Removes a control to the zone it is attached to
        /// </summary>
        public void RemoveBassControl(IAudioLowTone c)
        {
            this[c.SystemAdr].zone[c.Zonenr].RemoveControl(c);
        }

        /// <summary>
        /// Adds a control to the zone it is attached to
        /// </summary>
        public void AddTrebleControl(IAudioHighTone c)
        {
            this[c.SystemAdr].zone[c.Zonenr].AddControl(c);
        }

        /// <summary>
        /// Removes a control to the zone it is attached to
        /// </summary>
        public void RemoveTrebleControl(IAudioHighTone c)
        {
            this[c.SystemAdr].zone[c.Zonenr].RemoveControl(c);
        }

        /// <summary>
        /// Adds a control to the zone it is attached to
        /// </summary>
        public void AddBalanceControl(IAudioBalance c)
        {
            this[c.SystemAdr].zone[c.Zonenr].AddControl(c);
        }

        /// <summary>
        /// Removes a control to the zone it is attached to
        /// </summary>
        public void RemoveBalanceControl(IAudioBalance c)
        {
            this[c.SystemAdr].zone[c.Zonenr].RemoveControl(c);
        }

        /// <summary>
        /// Adds a control to the zone it is attached to
        /// </summary>
        public void AddSourceControl(IAudioSource c)
        {
            this[c.SystemAdr].zone[c.Zonenr].AddControl(c);
        }

        /// <summary>
        /// Removes a control to the zone it is attached to
        /// </summary>
        public void RemoveSourceControl(IAudioSource c)
        {
            this[c.SystemAdr].zone[c.Zonenr].RemoveControl(c);
        }

        /// <summary>
        /// State of an Audio133 amplifier
        /// </summary>
        public class AudioSystemItem
        {
            internal List<IAudioPower> pwrctrls;
            private bool power;

            /// <summary>
            /// All 8 zones are created in the constructor, so an entry is never null.
            /// </summary>
            internal AudioZonestatus[] zone; //Needs to be accessed by outside --> Info[systemnr].Zone[zonenr].Muted = true;

            /// <summary>
            /// Power of Audio133 amplifier, can be set with bus commands internally
            /// </summary>
            public bool Power
            {
                get
                {
                    return power;
                }
                internal set
                {
                    power = value;
                    foreach (IAudioPower c in pwrctrls)
                    {
                        UpdateControl(c);
                    }
                }
            }

            /// <summary>
            /// Audio133 zone specific values
            /// </summary>
            public AudioZonestatus[] Zone
            {
                get
                {
                    return zone;
                }
            }

            /// <summary>
            /// State of an Audio133 amplifier
            /// </summary>
            public AudioSystemItem()
            {
                pwrctrls = new List<IAudioPower>();
                // The zone count is fixed at 8, matching the loop below.
                zone = new AudioZonestatus[8];
                for (int c = 0; c < 8; c++)
                {
                    zone[c] = new AudioZonestatus();
                }
            }

            /// <summary>
            /// Adds a control to this status, to receive status updates
            /// </summary>
            /// <param name="c">Object that needs status updates</param>
            internal void AddControl(IAudioPower c)
            {
                // Adding the same control twice is ignored. The first add pushes the current power
                // state.
                if (!pwrctrls.Contains(c))
                {
                    pwrctrls.Add(c);
                    UpdateControl(c);
                }
            }

            /// <summary>
            /// Removes a control from this object
            /// </summary>
            /// <param name="c">Object to be removed</param>
            internal void RemoveControl(IAudioPower c)
            {
                pwrctrls.Remove(c);
            }

            private void UpdateControl(IAudioPower c)
            {
                c.SetPower(power);
            }

            /// <summary>
            /// Zone specific values of an Audio133 amplifier
            /// </summary>
            public class AudioZonestatus
            {
                internal List<IAudioMute> mutectrls;    
                internal List<IAudioVolume> volumectrls;
                internal List<IAudioLowTone> bassctrls;
                internal List<IAudioHighTone> treblectrls;
                internal List<IAudioBalance> balancectrls;
                internal List<IAudioSource> sourcectrls;

                private bool muted;
                private int source;
                private int balance;
                private int volume;
                private int hightone;
                private int bass;

                internal void AddControl(IAudioMute c)
                {
                    // Each control list ignores duplicate adds, and the first add pushes the
                    // current value at once.
                    if (!mutectrls.Contains(c))
                    {
                        mutectrls.Add(c);
                        c.SetMute(muted);
                    }
                }
                internal void RemoveControl(IAudioMute c)
                {
                    mutectrls.Remove(c);
                }

                internal void AddControl(IAudioSource c)
                {
                    if (!sourcectrls.Contains(c))
                    {
                        sourcectrls.Add(c);
                        c.SetSource(source);
                    }
                }
                internal void RemoveControl(IAudioSource c)
                {
                    sourcectrls.Remove(c);
                }

                internal void AddControl(IAudioVolume c)
                {
                    if (!volumectrls.Contains(c))
                    {
                        volumectrls.Add(c);
                        c.SetVolume(volume);
                    }
                }
                internal void RemoveControl(IAudioVolume c)
                {
                    volumectrls.Remove(c);
                }

                internal void AddControl(IAudioBalance c)
                {
                    if (!balancectrls.Contains(c))
                    {
                        balancectrls.Add(c);
                        c.SetBalance(balance);
                    }
                }
                internal void RemoveControl(IAudioBalance c)
                {
                    balancectrls.Remove(c);
                }

                internal void AddControl(IAudioLowTone c)
                {
                    if (!bassctrls.Contains(c))
                    {
                        bassctrls.Add(c);
                        c.SetBass(bass);
                    }
                }
                internal void RemoveControl(IAudioLowTone c)
                {
                    bassctrls.Remove(c);
                }

                internal void AddControl(IAudioHighTone c)
                {
                    if (!treblectrls.Contains(c))
                    {
                        treblectrls.Add(c);
                        c.SetTreble(hightone);
                    }
                }
                internal void RemoveControl(IAudioHighTone c)
                {
                    treblectrls.Remove(c);
                }

                /// <summary>
                /// Current mute state of a zone, can be set with bus commands internally
                /// </summary>
                public bool Muted
                {
                    get
                    {
                        return muted;
                    }
                    internal set
                    {
                        muted = value;
                        foreach (IAudioMute c in mutectrls)
                        {
                            c.SetMute(muted);
                        }
                    }
                }

                /// <summary>
                /// Current source of a zone, can be set with bus commands internally
                /// </summary>
                public int Source
                {
                    get
                    {
                        return source;
                    }
                    internal set
                    {
                        source = value;
                        foreach (IAudioSource c in sourcectrls)
                        {
                            c.SetSource(source);
                        }
                    }
                }

                /// <summary>
                /// Current balance of a zone, can be set with bus commands internally
                /// </summary>
                public int Balance
                {
                    get
                    {
                        return balance;
                    }
                    internal set
                    {
                        balance = value;
                        foreach (IAudioBalance c in balancectrls)
                        {
                            c.SetBalance(balance);
                        }
                    }
                }

                /// <summary>
                /// Current volume of a zone, can be set with bus commands internally
                /// </summary>
                public int Volume
                {
                    get
                    {
                        return volume;
                    }
                    internal set
                    {
                        volume = value;
                        foreach (IAudioVolume c in volumectrls)
                        {
                            c.SetVolume(volume);
                        }
                    }
                }

                /// <summary>
                /// Current treble of a zone, can be set with bus commands internally
                /// </summary>
                public int Treble
                {
                    get
                    {
                        return hightone;
                    }
                    internal set
                    {
                        hightone = value;
                        foreach (IAudioHighTone c in treblectrls)
                        {
                            c.SetTreble(hightone);
                        }
                    }
                }

                /// <summary>
                /// Current bass of a zone, can be set with bus commands internally
                /// </summary>
                public int Bass
                {
                    get
                    {
                        return bass;
                    }
                    internal set
                    {
                        bass = value;
                        foreach (IAudioLowTone c in bassctrls)
                        {
                            c.SetBass(bass);
                        }
                    }
                }

                /// <summary>
                /// Zone specific values of an Audio133 amplifier
                /// </summary>
                public AudioZonestatus()
                {
                    // Every zone starts unmuted, with source, balance, volume, treble and bass all
                    // at 0 until the bus reports otherwise.
                    muted = false;
                    source = 0;
                    balance = 0;
                    volume = 0;
                    hightone = 0;
                    bass = 0;

                    mutectrls = new List<IAudioMute>();
                    volumectrls = new List<IAudioVolume>();
                    bassctrls = new List<IAudioLowTone>();
                    treblectrls = new List<IAudioHighTone>();
                    balancectrls = new List<IAudioBalance>();
                    sourcectrls = new List<IAudioSource>();
                }
            }
        }
    }
}
