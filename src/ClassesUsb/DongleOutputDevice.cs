/*
 * Dongle output devices numbered 0 to 2; FrontLed is 0 and so the default.
 */
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    public enum DongleOutputDevice
    {
        [Description("Front LED")]  FrontLed = 0,
        [Description("PCB LED")]    PCBLed   = 1,
        [Description("Buzzer")]     Buzzer   = 2
    }
}
