/*
 * Command codes numbered 0x01 to 0x10 without gaps, each labelled by a Description; they fit one
 * byte, and 0 is not a member, so default(PrescriptCommand) names no command and Enum.IsDefined
 * returns false for it.
 */
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    public enum PrescriptCommand
    {
        [Description("Ping")]                 Ping                  = 0x01,
        [Description("Sleep")]                Sleep                 = 0x02,
        [Description("End Session")]          EndSession            = 0x03,
        [Description("Lock")]                 Lock                  = 0x04,
        [Description("Erase Info")]           EraseInfo             = 0x05,
        [Description("Set Transmit Power")]   SetTransmitPower      = 0x06,
        [Description("RF Report")]            RFReport              = 0x07,
        [Description("RF Datalog Report")]    RFDatalogReport       = 0x08,
        [Description("Beep and Blink")]       BeepAndBlink          = 0x09,
        [Description("Set Beep Tone")]        SetBeepTone           = 0x0A,
        [Description("StopOrRun")]            StopOrRun             = 0x0B,
        [Description("Clear Alarms")]         ClearAlarms           = 0x0C,
        [Description("RF TX Test")]           RFTXTest              = 0x0D,
        [Description("Calibrate")]            Calibrate             = 0x0E,
        [Description("Rewrite Flash")]        RewriteFlash          = 0x0F,
        /// <summary>
        /// 0x10 is the highest code, so a range check for a valid command covers 0x01 to 0x10.
        /// </summary>
        [Description("Clear EEPROM")]         ClearEEPROM           = 0x10
    }
}
