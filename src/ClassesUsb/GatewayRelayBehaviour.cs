/*
 * Gateway relay actions, codes 0 to 7 that fit in three bits; 0 leaves the relay off, 1 to 6
 * switch it on for rising fixed times, and 7 is named ForeverOn.
 */
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    public enum GatewayRelayBehaviour
    {
        [Description("do not switch relay ON")]     Off = 0,
        [Description("switch relay ON for 1 min")]  OnFor1Min = 1,
        [Description("switch relay ON for 10 min")] OnFor10Min = 2,
        [Description("switch relay ON for 30 min")] OnFor30Min = 3,
        [Description("switch relay ON for 2 hours")] OnFor2Hours = 4,
        [Description("switch relay ON for 8 hours")] OnFor8Hours = 5,
        [Description("switch relay ON for 24 hours")]OnFor24Hours = 6,
        [Description("switch relay ON for 1 min")]  ForeverOn = 7
    }
}
