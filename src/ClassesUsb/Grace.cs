/*
 * Grace settings, codes 0 to 10; member names start with an underscore because a C# identifier
 * cannot begin with a digit, and code 0 disables grace.
 */
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    public enum Grace
    {
        [Description("Disabled")] Disabled  = 0,
        [Description("Instant")]  Instant   = 1,
        [Description("2 Minutes")]_2_Min    = 2,
        [Description("5 Minutes")]_5_Min    = 3,
        [Description("10 Minutes")]_10_Min  = 4,
        [Description("30 Minutes")]_30_Min  = 5,
        [Description("1 Hour")]    _1_Hour  = 6,
        [Description("2 Hours")]   _2_Hours = 7,
        [Description("6 Hours")]   _6_Hours = 8,
        [Description("12 Hours")]  _12_Hours= 9,
        [Description("24 Hours")]  _24_Hours= 10
        
    }
}
