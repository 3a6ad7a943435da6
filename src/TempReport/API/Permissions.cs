/*
 * Defines a set of access rights as bit flags, where each single right takes its own power of two
 * so any mix of rights fits in one integer. ReadOnly and Full are preset combinations, and
 * NoAccess is the empty set. A check for one right masks that right's bit.
 */
using System;
using System.ComponentModel;

namespace TempReport.API
{
     /// <summary>
     /// ReadOnly adds rights with distinct bits, so the sum equals their bitwise OR: 1 + 128 + 256
     /// = 385. Full is 65535, which sets all 16 low bits and so covers every right defined here.
     /// NoAccess is 0, so HasFlag(NoAccess) returns true for any value.
     /// </summary>
     [Flags]
        public enum Permissions
        {
            /// <summary>
            /// 1
            /// </summary>
            [Description("General Read Access")]
            GeneralRead = 1,
            /// <summary>
            /// 2
            /// </summary>
            [Description("Start Logger Access")]
            StartLogger = 2,
            /// <summary>
            /// 4
            /// </summary>
            [Description("Stop Logger Access")]
            StopLogger = 4,
            /// <summary>
            /// 8
            /// </summary>
            [Description("Change Reports Access")]
            ChangeReports = 8,
            /// <summary>
            /// 16
            /// </summary>
            [Description("Stop Alarm Access")]
            StopAlarm = 16,
            /// <summary>
            /// 32
            /// </summary>
            [Description("Change Alarm Access")]
            ChangeAlarm = 32,
            /// <summary>
            /// 64
            /// </summary>
            [Description("Change Security Access")]
            ChangeSecurity = 64,
            /// <summary>
            /// 128
            /// </summary>
            [Description("Download Log Access")]
            DownloadLog = 128,
            /// <summary>
            /// 256
            /// </summary>
            [Description("View Logs Access (Software)")]
            ViewLogs = 256,
            /// <summary>
            /// 385
            /// </summary>
            [Description("Read Only Access")]
            ReadOnly = GeneralRead + DownloadLog + ViewLogs,
            /// <summary>
            /// 65535
            /// </summary>
            [Description("Full Access")]
            Full =ushort.MaxValue,
            /// <summary>
            /// 0
            /// </summary>
            [Description("No Access")]
            NoAccess = 0
        }
}
