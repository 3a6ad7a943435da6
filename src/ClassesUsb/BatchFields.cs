/*
 * Byte-sized field identifiers, numbered 0x01 to 0x27 without gaps, each tagged with a
 * Serializer.Coding value and an ObjectType giving the .NET type its value is held in. Code that
 * reads these attributes by reflection can take a field id and learn both the coding tagged on it
 * and the type to produce. BatchStruct.ReplyDescriptors holds an array of these ids. Because the
 * enum is based on byte, each id fits in one byte, and a new member must stay at 0xFF or below.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    /// <summary>
    /// The byte base also makes default(BatchFields) equal 0, which is not a member, since
    /// numbering starts at 0x01.
    /// </summary>
    public enum BatchFields : byte
    {
        /// <summary>
        /// The two info and access timestamps and FLD_STARTTIME use the nullable coding and
        /// DateTime?, so they can hold no value, while FLD_TIME uses the non-nullable coding and
        /// plain DateTime.
        /// </summary>
        [Serializer.SerializedType(Serializer.Coding.NullableDateTime01012001), ObjectType(typeof(DateTime?))]
        [Description("Logger timestamp for mission and text strings")]     FLD_INFO_TIMESTAMP = 0x01,  

        [Serializer.SerializedType(Serializer.Coding.NullableDateTime01012001), ObjectType(typeof(DateTime?))]
        [Description("Logger timestamp for access control system")]         FLD_ACS_TIMESTAMP  = 0x02,

        [Serializer.SerializedType(Serializer.Coding.DateTime01012001), ObjectType(typeof(DateTime))]
        [Description("Logger time")]                                        FLD_TIME           = 0x03,
        
        /// <summary>
        /// The three revision fields share the Struct coding and the Revision type, differing only
        /// in id: 0x04 software, 0x05 hardware, 0x06 bootloader.
        /// </summary>
        [Serializer.SerializedType(Serializer.Coding.Struct), ObjectType(typeof(Revision))]
        [Description("Logger software revision")]                           FLD_SW_REV         = 0x04,

        [Serializer.SerializedType(Serializer.Coding.Struct), ObjectType(typeof(Revision))]
        [Description("Logger hardware revision")]                           FLD_HW_REV         = 0x05,
        
        [Serializer.SerializedType(Serializer.Coding.Struct), ObjectType(typeof(Revision))]
        [Description("Logger bootloader revision")]                         FLD_BOOT_REV       = 0x06,
        
        /// <summary>
        /// Fields like this one, RSSI and the logging periods pair Byte coding with an enum type,
        /// so a read byte is meant to become the enum member of equal value.
        /// </summary>
        [Serializer.SerializedType(Serializer.Coding.Byte), ObjectType(typeof(RFNodeType))]
        [Description("Logger type")]                                        FLD_NODE_TYPE      = 0x07,
        
        [Serializer.SerializedType(Serializer.Coding.Byte), ObjectType(typeof(RSSI))]
        [Description("RF signal strength")]                                 FLD_RSSI           = 0x08,
        
        [Serializer.SerializedType(Serializer.Coding.Struct), ObjectType(typeof(OrrvBatt))]                             
        [Description("Combined ORRV and BATT indicators")]                  FLD_ORRV_BATT      = 0x09,
        
        /// <summary>
        /// Battery voltage and the sensor values are tagged Integer2 and typed uint, while the log
        /// counts at 0x18 to 0x1B use Integer4 with the same uint type, so the ObjectType alone
        /// does not fix the coding.
        /// </summary>
        [Serializer.SerializedType(Serializer.Coding.Integer2), ObjectType(typeof(uint))]
        [Description("Battery voltage")]                                    FLD_BVOLT          = 0x0A,
        
        [Serializer.SerializedType(Serializer.Coding.Integer2), ObjectType(typeof(uint))]
        [Description("Sensor 1 value")]                                     FLD_SNS1_VAL       = 0x0B,

        [Serializer.SerializedType(Serializer.Coding.Integer2), ObjectType(typeof(uint))]
        [Description("Sensor 2 value")]                                     FLD_SNS2_VAL       = 0x0C,

        [Serializer.SerializedType(Serializer.Coding.Integer2), ObjectType(typeof(uint))]
        [Description("Sensor 3 value")]                                     FLD_SNS3_VAL       = 0x0D,

        /// <summary>
        /// Per-sensor fields step by one per sensor: descriptions are 0x0D + n for sensor n (sensor
        /// 3 is 0x10), values 0x0A + n, logging periods 0x10 + n and log counts 0x18 + n.
        /// </summary>
        [Serializer.SerializedType(Serializer.Coding.Struct), ObjectType(typeof(SensorTypeFormat))]                                 
        [Description("Sensor 1 description")]                               FLD_SNS1_DESCR     = 0x0E,

        [Serializer.SerializedType(Serializer.Coding.Struct), ObjectType(typeof(SensorTypeFormat))]                                 
        [Description("Sensor 2 description")]                               FLD_SNS2_DESCR     = 0x0F,

        [Serializer.SerializedType(Serializer.Coding.Struct), ObjectType(typeof(SensorTypeFormat))]                                 
        [Description("Sensor 3 description")]                               FLD_SNS3_DESCR     = 0x10,
        
        [Serializer.SerializedType(Serializer.Coding.Byte), ObjectType(typeof(MeasurementPeriod))]
        [Description("Sensor 1 logging period")]                            FLD_SNS1_PER       = 0x11,

        [Serializer.SerializedType(Serializer.Coding.Byte), ObjectType(typeof(MeasurementPeriod))]
        [Description("Sensor 2 logging period")]                            FLD_SNS2_PER       = 0x12,

        [Serializer.SerializedType(Serializer.Coding.Byte), ObjectType(typeof(MeasurementPeriod))]
        [Description("Sensor 3 logging period")]                            FLD_SNS3_PER       = 0x13,
        
        [Serializer.SerializedType(Serializer.Coding.Integer2), ObjectType(typeof(uint))]
        [Description("Number of pages in the log")]                         FLD_PAGES          = 0x14,
        
        [Serializer.SerializedType(Serializer.Coding.Struct), ObjectType(typeof(RF_Reports))]                                 
        [Description("Logger's RF Report settings")]                        FLD_RF_REPORTS     = 0x15,
        
        /// <summary>
        /// Mission status keeps a raw byte type rather than an enum, so its values are not named
        /// here.
        /// </summary>
        [Serializer.SerializedType(Serializer.Coding.Byte), ObjectType(typeof(byte))]
        [Description("Mission status")]                                     FLD_LOGSTAT        = 0x16,
        
        [Serializer.SerializedType(Serializer.Coding.NullableDateTime01012001), ObjectType(typeof(DateTime?))]
        [Description("Mission start time")]                                 FLD_STARTTIME      = 0x17,

        /// <summary>
        /// Battery takes the first log count, 0x18, and sensors 1 to 3 follow at 0x19 to 0x1B.
        /// </summary>
        [Serializer.SerializedType(Serializer.Coding.Integer4), ObjectType(typeof(uint))]
        [Description("Number of logs - battery")]                           FLD_BATLOG_CNT     = 0x18,
        
        [Serializer.SerializedType(Serializer.Coding.Integer4), ObjectType(typeof(uint))]
        [Description("Number of logs - sensor 1")]                          FLD_SNS1LOG_CNT    = 0x19,
        
        [Serializer.SerializedType(Serializer.Coding.Integer4), ObjectType(typeof(uint))]
        [Description("Number of logs - sensor 2")]                          FLD_SNS2LOG_CNT    = 0x1A,
        
        [Serializer.SerializedType(Serializer.Coding.Integer4), ObjectType(typeof(uint))]
        [Description("Number of logs - sensor 3")]                          FLD_SNS3LOG_CNT    = 0x1B,
        
        /// <summary>
        /// The access-rights fields 0x1C to 0x21 each have a read-back partner exactly 6 higher:
        /// FLD_DOMAIN_AR 0x1C pairs with FLD_DOMAIN_AR_RD 0x22, and FLD_PASS4_AR 0x21 with
        /// FLD_PASS4_AR_RD 0x27. All twelve share Integer2 coding and the Permissions type.
        /// </summary>
        [Serializer.SerializedType(Serializer.Coding.Integer2), ObjectType(typeof(TempReport.API.Permissions))]
        [Description("Domain access rights")]                               FLD_DOMAIN_AR      = 0x1C,
        
        [Serializer.SerializedType(Serializer.Coding.Integer2), ObjectType(typeof(TempReport.API.Permissions))]
        [Description("Alien domain access rights")]                         FLD_ALIEN_DOMAIN_AR= 0x1D,
        
        [Serializer.SerializedType(Serializer.Coding.Integer2), ObjectType(typeof(TempReport.API.Permissions))]
        [Description("Password 1 access rights")]                           FLD_PASS1_AR       = 0x1E,
        
        [Serializer.SerializedType(Serializer.Coding.Integer2), ObjectType(typeof(TempReport.API.Permissions))]
        [Description("Password 2 access rights")]                           FLD_PASS2_AR       = 0x1F,
        
        [Serializer.SerializedType(Serializer.Coding.Integer2), ObjectType(typeof(TempReport.API.Permissions))]
        [Description("Password 3 access rights")]                           FLD_PASS3_AR       = 0x20,
        
        [Serializer.SerializedType(Serializer.Coding.Integer2), ObjectType(typeof(TempReport.API.Permissions))]
        [Description("Password 4 access rights")]                           FLD_PASS4_AR       = 0x21,
        
        /// <summary>
        /// These six are described as rights acquired from the logger; keep the offset of 6 when
        /// adding or moving either group so each field still lines up with its partner.
        /// </summary>
        [Serializer.SerializedType(Serializer.Coding.Integer2), ObjectType(typeof(TempReport.API.Permissions))]
        [Description("Domain access rights acquired from logger")]          FLD_DOMAIN_AR_RD   = 0x22,
        
        [Serializer.SerializedType(Serializer.Coding.Integer2), ObjectType(typeof(TempReport.API.Permissions))]
        [Description("Alien access rights acquired from logger")]           FLD_ALIEN_AR_RD    = 0x23,
        
        [Serializer.SerializedType(Serializer.Coding.Integer2), ObjectType(typeof(TempReport.API.Permissions))]
        [Description("Password 1 access rights acquired from logger")]      FLD_PASS1_AR_RD    = 0x24,

        [Serializer.SerializedType(Serializer.Coding.Integer2), ObjectType(typeof(TempReport.API.Permissions))]
        [Description("Password 2 access rights acquired from logger")]      FLD_PASS2_AR_RD    = 0x25,

        [Serializer.SerializedType(Serializer.Coding.Integer2), ObjectType(typeof(TempReport.API.Permissions))]
        [Description("Password 3 access rights acquired from logger")]      FLD_PASS3_AR_RD    = 0x26,

        [Serializer.SerializedType(Serializer.Coding.Integer2), ObjectType(typeof(TempReport.API.Permissions))]
        [Description("Password 4 access rights acquired from logger")]      FLD_PASS4_AR_RD    = 0x27,
    }
}
