/*
 * Numbers four data kinds, 1 to 4, each with a Description attribute giving its readable name.
 */
using System.ComponentModel;

namespace ClassesUsb
{
    public enum UDBType
    {
        [Description("Text Data")]      TextData    = 1,
        [Description("Binary Data")]    BinaryData  = 2,
        [Description("Tasks")]          Tasks       = 3,
        [Description("Logs")]           Logs        = 4
    }
}
