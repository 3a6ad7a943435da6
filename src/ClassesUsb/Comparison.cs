/*
 * Direction of a threshold test; LessThan is 0, so it is the default.
 */
using System;
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    public enum Comparison
    {
        [Description("Less Than")]      LessThan    = 0,
        [Description("Greater Than")]   GreaterThan = 1
    }
}
