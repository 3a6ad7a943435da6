/*
 * Watchdog commands 0 to 2; Disable is 0, the default value.
 */
using System.Resources;

namespace ClassesUsb
{
    public enum DongleWatchdogCommands
    {
        Disable = 0,
        Enable = 1,
        Restart = 2
    }
}
