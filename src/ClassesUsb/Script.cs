/*
 * Script numbers 0x01 to 0x1F with no gaps. After the five standalone scripts 0x01 to 0x05, each
 * command script has an even code and its reply script the next odd code, so a reply is command +
 * 1: TIME_CMD_SCR 0x10 pairs with TIME_RPLY_SCR 0x11.
 */
using System.Resources;

namespace ClassesUsb
{
    public enum Script
    {
        POWERUP_SCR                     = 0x01,
        ABORT_SCR                       = 0x02,
        FINISH_SCR                      = 0x03,
        SET_RX_SCR                      = 0x04,  
        LISTEN_SCR                      = 0x05,
        /// <summary>
        /// The pairing holds for all thirteen pairs from 0x06 to 0x1F; adding a pair out of this
        /// order would break the command + 1 relation.
        /// </summary>
        COLLECT_CMD_SCR                 = 0x06,
        COLLECT_RPLY_SCR                = 0x07,
        REV_CMD_SCR                     = 0x08,
        REV_RPLY_SCR                    = 0x09,
        STATUS_CMD_SCR                  = 0x0A,
        STATUS_RPLY_SCR                 = 0x0B,
        SERNO_CMD_SCR                   = 0x0C,
        SERNO_RPLY_SCR                  = 0x0D,
        GROUP_CMD_SCR                   = 0x0E,
        GROUP_RPLY_SCR                  = 0x0F,
        TIME_CMD_SCR                    = 0x10,
        TIME_RPLY_SCR                   = 0x11,
        PRESCRIPT_CMD_SCR               = 0x12,
        PRESCRIPT_RPLY_SCR              = 0x13,
        UDB_RD_CMD_SCR                  = 0x14,
        UDB_RD_RPLY_SCR                 = 0x15,
        UDB_WR_CMD_SCR                  = 0x16,
        UDB_WR_RPLY_SCR                 = 0x17,
        PASSWORD_CMD_SCR                = 0x18,
        PASSWORD_RPLY_SCR               = 0x19,
        WAKEUP_CMD_SCR                  = 0x1A,
        WAKEUP_RPLY_SCR                 = 0x1B,
        ALARM_CMD_SCR                   = 0x1C,
        ALARM_RPLY_SCR                  = 0x1D,
        RF_REPORT_CMD_SCR               = 0x1E,
        RF_REPORT_RPLY_SCR              = 0x1F
  
    }
}
