/*
 * ResetEvent holds bit flags for timer and sent events per trigger, combinable with |, e.g.
 * AT1_DLY | AT1_SENT = 5; ResetOption is a plain, non-flag choice of three timer setups.
 */
using System;
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    [Flags]
    public enum ResetEvent
    { 
        [Description("RST-timer output, a pulse generated 23 hours after trigger AT1 was set")]   AT1_DLY   = 1,
        [Description("RST-timer output, a pulse generated 23 hours after trigger AT2 was set")]   AT2_DLY   = 2,
        [Description("when trigger AT1 notification has been sent to RF")]                        AT1_SENT  = 4,
        [Description("when trigger AT2 notification has been sent to RF")]                        AT2_SENT  = 8
    }
    /// <summary>
    /// These values are not bits and should not be combined; Off is 0 and the default.
    /// </summary>
    public enum ResetOption
    { 
        [Description("both INH-timer and RST-timer are not used")]          Off             = 0,
        [Description("INH-timer set to 1 min, RST-timer is set to 23 hours")]   INH1Min_RST23Hrs = 1,
        [Description("INH-timer set to 1 min, RST-timer is not used")]          INH1Min_RSTOff  = 2
    }
}
