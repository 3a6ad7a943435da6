/*
 * Device-type codes, carried by FLD_NODE_TYPE as one byte and numbered 0 to 0xF without gaps, so
 * every four-bit value names a member.
 */
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    public enum RFNodeType
    {
        /// <summary>
        /// Unknown is 0 and so the default; a byte of 0 or an unset field reads as Unknown, while a
        /// byte above 0xF gives an unnamed value that ToString prints as its number.
        /// </summary>
        [Description("Unknown")]              Unknown             = 0,
        [Description("Dongle WUSB-03")]       DongleWUSB_03       = 0x1,
        [Description("Logger WEC-01")]        LoggerWEC_01        = 0x2,
        [Description("USB Cable USB-06")]     USBCable_USB_06     = 0x3,
        [Description("Pump Logger PULOG-02")] PumpLogger_PULOG_02 = 0x4,
        [Description("Logger WEC-01-E")]      Logger_WEC_01_E     = 0x5,
        [Description("Logger WEC-01-F")]      Logger_WEC_01_F     = 0x6,
        [Description("Logger WEC-01-C")]      Logger_WEC_01_C     = 0x7,
        [Description("Logger WEC-01-A")]      Logger_WEC_01_A     = 0x8,
        [Description("Logger WEC-01-V")]      Logger_WEC_01_V     = 0x9,
        [Description("Logger WEC-02-P")]      Logger_WEC_02_P     = 0xA,
        [Description("Logger WEC-02-Q")]      Logger_WEC_02_Q     = 0xB,
        [Description("Logger W-816-E")]       Logger_W_816_E      = 0xC,
        [Description("Logger W-816-F")]       Logger_W_816_F      = 0xD,
        [Description("Logger W-816-P")]       Logger_W_816_P      = 0xE,
        [Description("Logger W-816-Q")]       Logger_W_816_Q      = 0xF
    }
}
