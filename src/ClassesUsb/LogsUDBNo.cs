/*
 * Numbers of log data blocks, 1 to 3; the default value 0 names none.
 */
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    public enum LogsUDBNo
    {
        [Description("Power-Up Logs")]     PowerUpLogs      = 1,
        [Description("Device Logs")]       DeviceLogs       = 2,
        [Description("Data Logs")]         DataLogs         = 3
    }
}
