/*
 * RF power levels whose values do not follow label order: VeryHigh is 0, Extreme 4, High 16, and
 * Private 55.
 */
using System;
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    public enum Range
    {
        [Description("Private")]   Private   = 55,
        [Description("Low")]       Low       = 48,
        [Description("Medium")]    Medium    = 32,
        [Description("High")]      High      = 16,
        [Description("Very High")] VeryHigh  = 0,
        [Description("Extreme")]   Extreme   = 4
    }
}
