/*
 * Domain-or-password choice; Domain is 0 and so the default.
 */
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    public enum DomPass
    {
        [Description("Domain")]     Domain   = 0,
        [Description("Password")]   Password = 1
    }
}
