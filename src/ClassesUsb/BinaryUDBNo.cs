/*
 * Numbers of binary data blocks, starting at 1; default(BinaryUDBNo) is therefore 0, which names
 * no block.
 */
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    public enum BinaryUDBNo
    {
        [Description("Device Info")]             DeviceInfo              = 1,
        [Description("Persistent Device Info")]  PersistentDeviceInfo    = 2,
        [Description("EEPROM")]                  EEPROM                  = 3,
        [Description("Crash Log")]               CrashLog                = 4
    }
}
