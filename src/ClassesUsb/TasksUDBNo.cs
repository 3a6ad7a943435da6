/*
 * Numbers of task data blocks, 1 to 3; default(TasksUDBNo) is 0, which names none of them.
 */
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    public enum TasksUDBNo
    {
        [Description("EEPROM partition map")]          EEPROMPartitionMap          = 1,
        [Description("Current Logger Task And Status")]CurrentLoggerTaskAndStatus  = 2,
        [Description("Current alarm task")]            CurrentAlarmTask            = 3

    }
}
