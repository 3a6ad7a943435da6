/*
 * Dongle status bit flags; the first three bits equal 1 << n for the DongleOutputDevice of value
 * n, e.g. Buzzer 2 gives 0x04.
 */
using System;
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    [Flags]
    public enum DongleStatusFlags
    {
        [Description("Front LED")]          FrontLed     = 0x01,
        [Description("PCB LED")]            PCBLed       = 0x02,
        [Description("Buzzer")]             Buzzer       = 0x04,
        [Description("Relay")]              Relay        = 0x08,
        [Description("Relay Feedback")]     RelayFeedback= 0x10,
        [Description("Is Watchdog working")]IsWatchDogWorking = 0x20
    }
}
