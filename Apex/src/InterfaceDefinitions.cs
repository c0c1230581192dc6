/*
 * Callback contracts for controls that mirror bus state: a control registers with the matching
 * status collection, which picks a slot by Address, or by SystemAdr and Zonenr, then calls the
 * control's Set method once on registration and again on each change.
 */
namespace Apex
{
    public interface IAnalog
    {
        Buscache Buscache { get; set; }
        /// <summary>
        /// Indexes the status array, so it must stay below the Buscache.Maximum count for its kind.
        /// </summary>
        int Address { get; }
        /// <summary>
        /// Analog outputs pass 0 while switched off but keep their level, so switching on resends
        /// it.
        /// </summary>
        void SetValue(int value);
    }

    public interface IAudioBalance
    {
        Buscache Buscache { get; set; }
        /// <summary>
        /// Must be 0 to 7, since each amplifier holds eight zones.
        /// </summary>
        int Zonenr { get; set; }
        int SystemAdr { get; set; }
        void SetBalance(int value);
    }

    public interface IAudioHighTone
    {
        Buscache Buscache { get; set; }
        int Zonenr { get; set; }
        int SystemAdr { get; set; }
        void SetTreble(int value);
    }

    public interface IAudioLowTone
    {
        Buscache Buscache { get; set; }
        int Zonenr { get; set; }
        int SystemAdr { get; set; }
        void SetBass(int value);
    }

    public interface IAudioMute
    {
        Buscache Buscache { get; set; }
        int Zonenr { get; set; }
        int SystemAdr { get; set; }
        void SetMute(bool value);
    }

    public interface IAudioPower
    {
        Buscache Buscache { get; set; }
        int SystemAdr { get; set; }
        void SetPower(bool poweredon);
    }

    public interface IAudioSource
    {
        Buscache Buscache { get; set; }
        int Zonenr { get; set; }
        int SystemAdr { get; set; }
        void SetSource(int value);
    }

    public interface IAudioVolume
    {
        Buscache Buscache { get; set; }
        int Zonenr { get; set; }
        int SystemAdr { get; set; }
        void SetVolume(int value);
    }

    public interface IDigital
    {
        Buscache Buscache { get; set; }
        int Address { get; }
        void SetState(bool state);
    }

    /// <summary>
    /// LED controls receive the status with the Batt flag removed, on changes and when they are
    /// first registered.
    /// </summary>
    public interface ILEDOut
    {
        Buscache Buscache { get; set; }
        int Address { get; }
        void SetState(Buscache.LedStatus value);
    }

    public interface ITemperature
    {
        Buscache Buscache { get; set; }
        int Address { get; }

        /// <summary>
        /// A newly added control gets all three calls; later changes send only the changed value.
        /// </summary>
        void SetControlState(Buscache.ControlMode state);
        void SetActualTemp(float temp);
        void SetSetpointTemp(float temp);
    }
}
