/*
 * Defines four batch request layouts that share one header and differ only in the section after
 * it: reading security, writing security settings and passwords, starting a logger mission, and
 * setting an alarm task. Each property carries a SerializedType tag naming its Coding, for use by
 * the Serializer library. The classes contain only auto-properties and constant getters, with no
 * logic of their own. Getter-only properties fix the command byte and the section marker, so
 * callers cannot change them. Callers fill the settable properties before sending.
 */
using System;
using TempReport.API;
using Serializer;
using USBGatewayFactory;


namespace ClassesUsb
{   
    /// <summary>
    /// The header from Command through ReplyDescriptors is repeated property for property in all
    /// four batch classes in this file. A change to one header field must be copied to the other
    /// three, or their layouts drift apart.
    /// </summary>
    public class ReadSecurityBatchRequest : SerializedStuct, BatchStruct
    {
        /// <summary>
        /// Getter-only, so no caller can change it. All four batch classes here return 0x45, so
        /// they are told apart only by the marker byte after ReplyDescriptors.
        /// </summary>
        [SerializedType(Coding.Byte)]
        public byte Command //Constant "45h"
        {
            get { return 0x45; }
        }
        [SerializedType(Coding.Byte)]
        public byte Group //field
        {
            get;
            set;
        }
        /// <summary>
        /// Tagged Integer3, unlike the Integer4 used by the other uint fields here. This matches
        /// the Integer3 coding of NodeSerialID in the node revision and status requests.
        /// </summary>
        [SerializedType(Coding.Integer3)]
        public uint NodeSerialID
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public Range RFPower
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public byte WakeupDiration
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public DomPass DomPass
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint DomainOrPassword
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public byte BatchNumber
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public byte WkpRtrLim
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public byte NumberOfRetries
        {
            get;
            set;
        }
        /// <summary>
        /// Every DateTime in these requests is tagged DateTime01012001. The only exception is
        /// MissionTimeStamp in the logger request, which uses the nullable variant.
        /// </summary>
        [SerializedType(Coding.DateTime01012001)]
        public DateTime InfoTimeStamp
        {
            get;
            set;
        }
        [SerializedType(Coding.DateTime01012001)]
        public DateTime SecurityTimeStamp
        {
            get;
            set;
        }
        /// <summary>
        /// The security check values are numbered 1 to 4. The passwords written by
        /// WriteSecurityBatchRequest are numbered 0 to 3, so the digits do not line up between the
        /// two sets.
        /// </summary>
        [SerializedType(Coding.Integer4)]
        public uint SecurityCheckDomain
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint SecurityCheckPassword1
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint SecurityCheckPassword2
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint SecurityCheckPassword3
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint SecurityCheckPassword4
        {
            get;
            set;
        }
        [SerializedType(Coding.DateTime01012001)]
        public DateTime NewDateTime
        {
            get;
            set;
        }
        /// <summary>
        /// An array of BatchFields tagged LengthAndBytes, the same coding this file uses for the
        /// byte[] comment and text fields.
        /// </summary>
        [SerializedType(Coding.LengthAndBytes)]
        public BatchFields[] ReplyDescriptors // array of record
        {
            get;
            set;
        }
        /// <summary>
        /// Section marker that follows the header. It is 5 here, 6 in WriteSecurityBatchRequest, 2
        /// in StartLoggerBatchRequest and 3 in SetAlarmBatchRequest.
        /// </summary>
        [SerializedType(Coding.Byte)]
        public byte OptionalFieldType // constant = 5
        {
            get { return 5; }
        }
        /// <summary>
        /// Two more fixed bytes after the marker. Both are getter-only, so every read request
        /// carries 14 and 63 here.
        /// </summary>
        [SerializedType(Coding.Byte)]
        public byte StaticByte1 // constant = 14
        {
            get { return 14; }
        }
        [SerializedType(Coding.Byte)]
        public byte StaticByte2  // constant = 63
        {
            get { return 63; }
        }
    }

    /// <summary>
    /// Same header as ReadSecurityBatchRequest, then marker 6, a Mask byte, and a domain and
    /// password table with access rights and comments.
    /// </summary>
    public class WriteSecurityBatchRequest : SerializedStuct, BatchStruct
    {
        [SerializedType(Coding.Byte)]

        public byte Command //Constant "45h"
        {
            get { return 0x45; }
        }
        [SerializedType(Coding.Byte)]
        public byte Group //field
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer3)]
        public uint NodeSerialID
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public Range RFPower
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public byte WakeupDiration
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public DomPass DomPass
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint DomainOrPassword
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public byte BatchNumber
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public byte WkpRtrLim
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public byte NumberOfRetries
        {
            get;
            set;
        }
        [SerializedType(Coding.DateTime01012001)]
        public DateTime InfoTimeStamp
        {
            get;
            set;
        }
        [SerializedType(Coding.DateTime01012001)]
        public DateTime SecurityTimeStamp
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint SecurityCheckDomain
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint SecurityCheckPassword1
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint SecurityCheckPassword2
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint SecurityCheckPassword3
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint SecurityCheckPassword4
        {
            get;
            set;
        }
        [SerializedType(Coding.DateTime01012001)]
        public DateTime NewDateTime
        {
            get;
            set;
        }
        [SerializedType(Coding.LengthAndBytes)]
        public BatchFields[] ReplyDescriptors // array of record
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public byte OptionalFieldType // constant = 0x06
        {
            get { return 6; }
        }
        [SerializedType(Coding.Byte)]
        public byte Mask // OptionalFields: Mask
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint Domain 
        {
            get;
            set;
        }
        /// <summary>
        /// Each Permissions value is tagged Integer2, while the enum-typed fields in the header use
        /// Coding.Byte.
        /// </summary>
        [SerializedType(Coding.Integer2)]
        public Permissions DomainAccessRights
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer2)]
        public Permissions AlienDomainAccessRights 
        {
            get;
            set;
        }
        /// <summary>
        /// Each password is followed directly by its rights, Password0 through Password3 in order.
        /// The four comments come after the whole table rather than beside their passwords.
        /// </summary>
        [SerializedType(Coding.Integer4)]
        public uint Password0 
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer2)]
        public Permissions Password0AccessRights 
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint Password1 
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer2)]
        public Permissions Password1AccessRights 
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint Password2 
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer2)]
        public Permissions Password2AccessRights 
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint Password3 
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer2)]
        public Permissions Password3AccessRights 
        {
            get;
            set;
        }
        /// <summary>
        /// Plain bytes with no text conversion in this class, so the caller decides how a comment
        /// becomes bytes.
        /// </summary>
        [SerializedType(Coding.LengthAndBytes)]
        public byte[] Password0Comment
        {
            get;
            set;
        }
        [SerializedType(Coding.LengthAndBytes)]
        public byte[] Password1Comment
        {
            get;
            set;
        }
        [SerializedType(Coding.LengthAndBytes)]
        public byte[] Password2Comment
        {
            get;
            set;
        }
        [SerializedType(Coding.LengthAndBytes)]
        public byte[] Password3Comment
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Same header, then marker 2 and a mission section: start time, one measurement period per
    /// sensor, then location and comment bytes.
    /// </summary>
    public class StartLoggerBatchRequest : SerializedStuct, BatchStruct
    {
        [SerializedType(Coding.Byte)]

        public byte Command //Constant "45h"
        {
            get { return 0x45; }
        }
        [SerializedType(Coding.Byte)]
        public byte Group //field
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer3)]
        public uint NodeSerialID
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public Range RFPower
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public byte WakeupDiration
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public DomPass DomPass
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint DomainOrPassword
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public byte BatchNumber
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public byte WkpRtrLim
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public byte NumberOfRetries
        {
            get;
            set;
        }
        [SerializedType(Coding.DateTime01012001)]
        public DateTime InfoTimeStamp
        {
            get;
            set;
        }
        [SerializedType(Coding.DateTime01012001)]
        public DateTime SecurityTimeStamp
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint SecurityCheckDomain
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint SecurityCheckPassword1
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint SecurityCheckPassword2
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint SecurityCheckPassword3
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint SecurityCheckPassword4
        {
            get;
            set;
        }
        [SerializedType(Coding.DateTime01012001)]
        public DateTime NewDateTime
        {
            get;
            set;
        }
        [SerializedType(Coding.LengthAndBytes)]
        public BatchFields[] ReplyDescriptors // array of record
        {
            get;
            set;
        }
        /// <summary>
        /// This is the logger's marker, 2, even though it is named SetAlarmOptionalField; the alarm
        /// request's marker is 3.
        /// </summary>
        [SerializedType(Coding.Byte)]
        public byte SetAlarmOptionalField // constant - 2 
        {
            get { return 2; }
        }
        /// <summary>
        /// The only nullable DateTime in this file, tagged NullableDateTime01012001 so that null
        /// can be supplied instead of a start time.
        /// </summary>
        [SerializedType(Coding.NullableDateTime01012001)]
        public DateTime? MissionTimeStamp
        {
            get;
            set;
        }
        /// <summary>
        /// One period per sensor slot, in the same 1-to-3 order as Sensor1 through Sensor3 in
        /// GetNodeStatusAnswer.
        /// </summary>
        [SerializedType(Coding.Byte)]
        public MeasurementPeriod Sensor1Interval
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public MeasurementPeriod Sensor2Interval
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public MeasurementPeriod Sensor3Interval
        {
            get;
            set;
        }
        [SerializedType(Coding.LengthAndBytes)]
        public byte[] Location //UNICODE in byte array
        {
            get;
            set;
        }
        [SerializedType(Coding.LengthAndBytes)]
        public byte[] MissionComment //UNICODE in byte array
        {
            get;
            set;
        }

    }

    /// <summary>
    /// Same header, then marker 3, an AlarmTasks struct and a two-byte reserved slot.
    /// </summary>
    public class SetAlarmBatchRequest : SerializedStuct, BatchStruct
    {
        [SerializedType(Coding.Byte)]

        public byte Command //Constant "45h"
        {
            get { return 0x45; }
        }
        [SerializedType(Coding.Byte)]
        public byte Group //field
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer3)]
        public uint NodeSerialID
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public Range RFPower
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public byte WakeupDiration
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public DomPass DomPass
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint DomainOrPassword
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public byte BatchNumber
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public byte WkpRtrLim
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public byte NumberOfRetries
        {
            get;
            set;
        }
        [SerializedType(Coding.DateTime01012001)]
        public DateTime InfoTimeStamp
        {
            get;
            set;
        }
        [SerializedType(Coding.DateTime01012001)]
        public DateTime SecurityTimeStamp
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint SecurityCheckDomain
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint SecurityCheckPassword1
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint SecurityCheckPassword2
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint SecurityCheckPassword3
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public uint SecurityCheckPassword4
        {
            get;
            set;
        }
        [SerializedType(Coding.DateTime01012001)]
        public DateTime NewDateTime
        {
            get;
            set;
        }
        [SerializedType(Coding.LengthAndBytes)]
        public BatchFields[] ReplyDescriptors // array of record
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public byte SetAlarmOptionalField // constant = 0x03
        {
            get { return 3; }
        }
        /// <summary>
        /// Tagged Coding.Struct, the coding used for nested objects such as Revision inside
        /// DongleGetRevisionAnswer.
        /// </summary>
        [SerializedType(Coding.Struct)]
        public AlarmTasks Task
        {
            get;
            set;
        }
        /// <summary>
        /// Has no setter, so callers cannot put a message here. The getter builds a new two-element
        /// array on every read, matching the 2 in its ReservedBytes tag.
        /// </summary>
        [SerializedType(Coding.ReservedBytes, 2)]
        public byte[] Alarm1Message
        {
            get { return new Byte[2]; }
        }
    }
}
