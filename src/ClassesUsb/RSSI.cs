/*
 * Only 0, 64 and 128 are named; other FLD_RSSI bytes stay unnamed numbers.
 */
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    public enum RSSI
    {
        [Description("No Signal")]  NoSignal = 0,
        [Description("+31 dBm")]    RSSI_64 = 64,
        [Description("+63 dBm")]    RSSI_128 = 128
    }
}
