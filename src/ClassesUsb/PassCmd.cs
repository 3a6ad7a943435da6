/*
 * Access-control command codes: 0x00 to 0x06 read or query time stamps and rights, and 0x08 to
 * 0x0E set the home domain, its rights and passwords.
 */
using System.ComponentModel;

namespace ClassesUsb
{
    public enum PassCmd
    {
        [Description("Read access control time stamp")]  RD_ACS_TIMESTAMP         = 0x00,
        [Description("Read domain access rights")]       RD_DOMAIN_AR              = 0x01,
        [Description("Query passsword access rights")]   QRY_PASS                  = 0x02,
        /// <summary>
        /// Read commands for password n are 0x03 + n, so password 2 is 0x05.
        /// </summary>
        [Description("Read access rights for master password")]  RD_PASS_0_AR     = 0x03,
        [Description("Read access rights for password 1")]   RD_PASS_1_AR         = 0x04,
        [Description("Read access rights for password 2")]   RD_PASS_2_AR         = 0x05,
        [Description("Read access rights for password 3")]   RD_PASS_3_AR         = 0x06,
        [Description("Set home domain")]                 WR_DOMAIN                = 0x08,
        [Description("Set access rights for the home domain")]  WR_DOMAIN_AR      = 0x09,
        [Description("Set access rights for alien domains")]    WR_ALIEN_AR       = 0x0A,
        /// <summary>
        /// Write commands for password n are 0x0B + n, so password 3 is 0x0E; password 0 is
        /// described as the master password.
        /// </summary>
        [Description("Set/clear password 0 (master password)")]  WR_PASS_0        = 0x0B,
        [Description("Set/clear password 1 and assign its access rights")]   WR_PASS_1    = 0x0C,
        [Description("Set/clear password 2 and assign its access rights")]   WR_PASS_2    = 0x0D,
        [Description("Set/clear password 3 and assign its access rights")]   WR_PASS_3    = 0x0E
    }
}
