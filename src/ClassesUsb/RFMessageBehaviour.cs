/*
 * How a node sends RF alarm messages, codes 0 to 7: 0 sends none, 1 limits by count to 3 sends, 2
 * to 6 limit by time, and 7 repeats until reception is confirmed.
 */
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    public enum RFMessageBehaviour
    {
        [Description("no RF messages on alarm")]         Off = 0,
        [Description("send alarm up to 3 times")]        UpTo3Times = 1,
        [Description("send alarm for up to 1 min")]      UpTo1Minute = 2,
        [Description("send alarm for up to 10 min")]     UpTo10Minutes = 3,
        [Description("send alarm for up to 1 hr")]       UpTo1Hour = 4,
        [Description("send alarm for up to 6 hr")]       UpTo6Hours = 5,
        [Description("send alarm for up to 24 hr")]      UpTo24Hours = 6,
        [Description("keep sending alarm until reception confirmed")] UntilConfirmation = 7
    }
}
