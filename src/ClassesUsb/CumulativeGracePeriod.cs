/*
 * Period codes for cumulative grace: 1 to 14 run from 1 hr to 12 months, 0 is a default labelled
 * 24 hr, and 255 stands apart as Until Reset.
 */
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    public enum CumulativeGracePeriod
    {
        /// <summary>
        /// Default (0) and CumulativeFor24hr (5) both carry a 24 hr label but are different values,
        /// so comparing against one does not match the other.
        /// </summary>
        [Description("24 hr (default)")] Default            = 0,
        [Description("1 hr")]            CumulativeFor1hr   = 1,
        [Description("2 hr")]            CumulativeFor2hr   = 2,
        [Description("6 hr")]            CumulativeFor6hr   = 3,
        [Description("12 hr")]           CumulativeFor12hr  = 4,
        [Description("24 hr")]           CumulativeFor24hr  = 5,
        [Description("48 hr")]           CumulativeFor48hr  = 6,
        [Description("72 hr")]           CumulativeFor72hr  = 7,
        [Description("1 week")]          CumulativeFor1w    = 8,
        [Description("2 weeks")]         CumulativeFor2w    = 9,
        [Description("1 month")]         CumulativeFor1m    = 10,
        [Description("2 months")]        CumulativeFor2m    = 11,
        [Description("3 month")]         CumulativeFor3m    = 12,
        [Description("6 month")]         CumulativeFor6m    = 13,
        [Description("12 month")]        CumulativeFor12m   = 14,
        /// <summary>
        /// 255 is the largest one-byte value and leaves a gap after 14, so range checks over 0 to
        /// 14 do not include it.
        /// </summary>
        [Description("Until Reset")]     UntilReset         = 255
    }
}
