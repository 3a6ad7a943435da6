/*
 * Cumulative grace modes 0 to 3; NonCumulative is 0 and so the default value, and Infinite is the
 * highest.
 */
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    public enum CumulativeGrace
    {
        [Description("Non-Cumulative")]     NonCumulative   = 0,
        [Description("24 hours")]           Grace24Hours    = 1,
        [Description("User-Defined period")]UserDefined     = 2,
        [Description("Infinite")]           Infinite        = 3
    }
}
