/*
 * Describes dongle-level messages: command requests that begin with a constant command byte, and
 * the answer layouts read back for revision, status and watchdog queries. Small structs such as
 * Revision and SensorTypeFormat are reused inside answers through Coding.Struct.
 * DongleWatchdogRequest is the only class here that sends anything, through
 * UsbGatewayFactory.sendMessage.
 */
using System;
using Serializer;

namespace ClassesUsb
{
	//Cmd = 0
	public class DongleGetRevisionRequest : SerializedStuct
	{
		[SerializedType(Coding.Byte)]
		public Byte Command //constant = 0x00
		{
			get { return 0x00; }
		}
	}

	//Cmd = 1
	public class DongleGetStatusRequest : SerializedStuct
	{
		[SerializedType(Coding.Byte)]
		public Byte Command //constant = 0x01
		{
			get { return 0x01; }
		}
	}

    public class OrrvBatt : SerializedStuct
    {
        [SerializedType(Coding.Byte)]
        public Byte ORRV
        {
            get;
            set;
        }

        [SerializedType(Coding.Byte)]
        public Byte BATT
        {
            get;
            set;
        }
    }

    public class SensorTypeFormat : SerializedStuct
    {
        /// <summary>
        /// The empty constructor leaves Type and Format at their default enum values; the
        /// two-argument constructor sets both.
        /// </summary>
        public SensorTypeFormat()
        {
        }

        public SensorTypeFormat(SensorType Type, DataFormat Format)
        {
            this.Type = Type;
            this.Format = Format;
        }
        [SerializedType(Coding.Byte)]
        public SensorType Type { get; set; }
        [SerializedType(Coding.Byte)]
        public DataFormat Format { get; set; }
    }

    public class Revision : SerializedStuct
    {
        [SerializedType(Coding.Byte)]
        public Byte Major { get; set; }
        [SerializedType(Coding.Byte)]
        public Byte Minor { get; set; }
        /// <summary>
        /// Packs the version into one integer for comparison: Major 2, Minor 15 gives 2*1000+15 =
        /// 2015. Minor is a byte, so it is at most 255 and never reaches 1000. Ordering by ToInt
        /// therefore matches ordering by Major, then Minor.
        /// </summary>
        public int ToInt()
        {
            return Major * 1000 + Minor;
        }
        /// <summary>
        /// Minor is not padded, so Minor 5 prints as "2.5" and Minor 50 as "2.50". Compare versions
        /// with ToInt, not with this text.
        /// </summary>
        public override string ToString()
        {
            return "" + Major + "." + Minor;
        }
    }

    public class DongleGetRevisionAnswer : SerializedStuct
    {
        [SerializedType(Coding.Struct)]
        public Revision ParamonRevision { get; set; }

        /// <summary>
        /// Held in a UInt32 but tagged Integer2, like LastResetDetachAttachCount in the watchdog
        /// answer.
        /// </summary>
        [SerializedType(Coding.Integer2)]
        public UInt32 USBBufferSize
        {
            get;
            set;
        }

        [SerializedType(Coding.Struct)]
        public Revision FirmwareRevision { get; set; }

        [SerializedType(Coding.Byte)]
        public Byte FirmwareBuildNumber // 'D'=Debug or 'R'= Release
        {
            get;
            set;
        }

        [SerializedType(Coding.Struct)]
        public Revision HardwareRevision { get; set; }

        [SerializedType(Coding.Integer4)]
        public UInt32 SerialID
        {
            get;
            set;
        }

        [SerializedType(Coding.Integer6)]
        public UInt64 MAC
        {
            get;
            set;
        }
    }

    //Cmd = 13
    public class DongleWatchdogRequest : SerializedStuct
    {
        [SerializedType(Coding.Byte)]
        public Byte Command //constant = 0xD
        {
            get { return 0xD; }
        }
        [SerializedType(Coding.Byte)]
        public Byte Reserved
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public DongleWatchdogCommands WatchdogCommand
        {
            get;
            set;
        }
        /// <summary>
        /// Ignores this instance's fields: it builds a fresh request, so only the WatchdogCommand
        /// argument is sent and Reserved stays zero. The bare throw rethrows any exception from
        /// sendMessage to the caller with its original stack trace.
        /// </summary>
        public DongleWatchdogAnswer Send(USBGatewayFactory.UsbGatewayFactory factory, DongleWatchdogCommands WatchdogCommand)
        {
            try
            {
                DongleWatchdogRequest cmd = new DongleWatchdogRequest();
                cmd.WatchdogCommand = WatchdogCommand;
                return factory.sendMessage<DongleWatchdogAnswer>(cmd);
            }
            catch
            {
                throw;
            }
        }

    }

    public class DongleWatchdogAnswer : SerializedStuct
    {
        [SerializedType(Coding.Byte)]
        public Byte EnCnt
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public Byte Tripped
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public UInt32 TotalResets
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public UInt32 HardwareResets
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer4)]
        public UInt32 DetachAttachCount
        {
            get;
            set;
        }
        /// <summary>
        /// The only counter in this answer tagged Integer2; the three reset and attach counts above
        /// use Integer4.
        /// </summary>
        [SerializedType(Coding.Integer2)]
        public UInt32 LastResetDetachAttachCount
        {
            get;
            set;
        }
    }

    //Cmd = 2
    public class DongleSetTimeRequest : SerializedStuct
    {
        [SerializedType(Coding.Byte)]
        public Byte Command //constant = 0x02
        {
            get { return 0x02; }
        }
        /// <summary>
        /// Getter-only and returns null, unlike Alarm1Message in the batch requests, which returns
        /// a real array for its reserved slot.
        /// </summary>
        [SerializedType(Coding.ReservedBytes, 1)]
        public Byte[] reserved { get { return null; } }

        [SerializedType(Coding.DateTime01012001)]
        public System.DateTime ABS_TIME
        {
            get;
            set;
        }
    }

    //Cmd = 4
    public class DongleSetOutputRequest : SerializedStuct
    {
        [SerializedType(Coding.Byte)]
        public Byte Command //constant = 0x04
        {
            get { return 0x04; }
        }
        [SerializedType(Coding.ReservedBytes, 1)]
        public Byte[] reserved { get { return null; } }

        [SerializedType(Coding.Byte)]
        public DongleOutputDevice Device
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public Byte State //0=OFF or 1=ON
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Like the other answers in this file, it starts directly with data, without the constant
    /// Command byte that begins each request.
    /// </summary>
    public class DongleGetStatusAnswer : SerializedStuct
    {
        [SerializedType(Coding.DateTime01012001)]
        public System.DateTime Time { get; set; }
        [SerializedType(Coding.Byte)]
        public DongleStatusFlags Flags
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public Script Script { get; set; }
        [SerializedType(Coding.Byte)]
        public Byte I2CStatus
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public Byte LoggerStatus
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public Byte AlarmsCount
        {
            get;
            set;
        }
        [SerializedType(Coding.Byte)]
        public Byte ReportsCount
        {
            get;
            set;
        }
    }
}
