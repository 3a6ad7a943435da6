/*
 * Bit flags naming which of two alarms has fired; both together read as 0x3, and none as 0.
 */
using System;
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    [Flags]
    public enum AlarmFlags
    {
        [Description("Is Alarm 1 Triggered")]
        IsAlarm1Triggered = 0x1, 
        [Description("Is Alarm 2 Triggered")]
        IsAlarm2Triggered = 0x2
    }
}
