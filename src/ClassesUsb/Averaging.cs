/*
 * Averaging codes where code n stands for the label 1/2^n, so OneOf8 is 3 because 2^3 = 8; code 0
 * turns averaging off and is the default value.
 */
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    public enum Averaging
    {
        [Description("No Averaging")]   NoAveraging = 0,
        [Description("1/2")]            OneOf2      = 1,
        [Description("1/4")]            OneOf4      = 2,
        [Description("1/8")]            OneOf8      = 3,
        [Description("1/16")]           OneOf16     = 4,
        [Description("1/32")]           OneOf32     = 5,
        [Description("1/64")]           OneOf64     = 6,
        [Description("1/128")]          OneOf128    = 7
    }
}
