/*
 * Connects the gateway API to one WinUSB device and also offers static CRC and frame-encoding
 * helpers. The constructor opens the device with HandlerWrapper as its callback and starts a
 * background thread that flushes promtBuffer to promtHandler every 100 ms. SendMessage sends
 * through the device, then waits until promtBuffer is empty or five seconds pass.
 * UsedCanceledNotification can stop that wait at any time.
 */
using System;
using System.Collections.Generic;
using TempReport.API;
using ZENLAVO_COM_WF;
using System.Diagnostics;
using System.Threading;

namespace USB3GatewayFactory
{
    public class Usb3GatewayFactory : GatewayFactory
    {
        private WinUSBDevice3 device;

        public Usb3GatewayFactory(GatewayFactory.OnPromtMessageEventHandler promtHandler)
            : base(promtHandler)
        {
            device = new WinUSBDevice3(HandlerWrapper, "{BA5AD543-26DE-42EE-95F4-386440FB8812}");

            if (sendPromtThread == null)
            {
                // As a background thread it does not keep the process alive. It runs for the life
                // of the process, looping forever.
                sendPromtThread = new Thread(SendPromtWorker);
                sendPromtThread.IsBackground = true;
                sendPromtThread.Start();
            }
        }

        public static Dictionary<int, DateTime> nodesLastAnswers = new Dictionary<int, DateTime>();

        public static Dictionary<int, DateTime> nodesSecurityTimestamps = new Dictionary<int, DateTime>();

        private static readonly object Locker = new object();

        public class LowBatteryException : Exception
        {
            public LowBatteryException() : base() { }
        }

        public override Type GetCurrentGatewayClass(string mac)
        {
            return typeof(Usb3GatewayFactory);
        }

        /// <summary>
        /// Any exception from the handler is discarded here, so a failing handler never reaches the
        /// caller of this callback.
        /// </summary>
        private void HandlerWrapper(List<byte> data)
        {
            if (promtHandler != null)
            {
                try
                {
                    promtHandler(data);
                }
                catch { }
            }
        }

        private List<byte[]> promtBuffer = new List<byte[]>();

        /// <summary>
        /// A null list gives 0, but an empty list gives the start value 0xFFFF.
        /// </summary>
        public static ushort CalculateCRC(IList<byte> data)
        {
            if (data == null)
            {
                return 0;
            }
            return CalculateCRC(data, data.Count);
        }

        /// <summary>
        /// length must not exceed data.Count, or the indexer throws. This is the CRC-16 with
        /// polynomial 0x1021, start value 0xFFFF, most significant bit first and no final XOR.
        /// </summary>
        public static ushort CalculateCRC(IList<byte> data, int length)
        {
            if (data == null)
            {
                return 0;
            }

            ushort CRC = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                byte cur = data[i];

                CRC ^= (ushort)(cur << 8);

                for (int j = 0; j < 8; j++)
                {
                    CRC = (ushort)((CRC & 0x8000) == 0x8000 ? CRC << 1 ^ 0x1021 : CRC << 1);
                }
            }

            return CRC;
        }

        /// <summary>
        /// Appends the CRC high byte then low byte to the caller's list, so data must be growable
        /// and is changed. It then escapes every byte, CRC included, between the 1B 02 and 1B 03
        /// markers. Example: 1B 1B 2B 41 becomes 1B 05, 1B 06, 41.
        /// </summary>
        public static List<byte> EncodeMessage(IList<byte> data)
        {
            List<byte> result = new List<byte>();
            result.Add(0x1B);
            result.Add(0x02);

            ushort crc = CalculateCRC(data);
            data.Add((byte)((crc & 0xFF00) >> 8));
            data.Add((byte)(crc & 0xFF));

            var iter = data.GetEnumerator();
            // The list holds at least the two CRC bytes, so this first MoveNext always lands on a
            // byte.
            iter.MoveNext();
            bool exitWithoutMoveNext;
            bool hasNext;
            do
            {
                exitWithoutMoveNext = true;
                switch (iter.Current)
                {
                    // A doubled 0x1B takes both bytes, and the loop condition then moves past the
                    // second one.
                    case 0x1B:
                        hasNext = iter.MoveNext();
                        if (iter.Current == 0x1B)
                        {
                            result.Add(0x1B);
                            result.Add(0x05);
                        }
                        else
                        {
                            result.Add(0x1B);
                            result.Add(0x04);
                            // The byte just read is not a 0x1B. If one was read, the loop repeats
                            // without moving so that byte is encoded next. If none was left, the
                            // condition's MoveNext returns false and the loop ends.
                            exitWithoutMoveNext = !hasNext;
                        }
                        break;
                    // Same scheme for '+' (0x2B): a pair becomes 1B 07, a single one 1B 06.
                    case (byte)'+':
                        hasNext = iter.MoveNext();
                        if (iter.Current == 0x2B)
                        {
                            result.Add(0x1B);
                            result.Add(0x07);
                        }
                        else
                        {
                            result.Add(0x1B);
                            result.Add(0x06);
                            exitWithoutMoveNext = !hasNext;
                        }
                        break;
                    default:
                        result.Add(iter.Current);
                        break;
                }
            } while (!exitWithoutMoveNext || iter.MoveNext());
            result.Add(0x1B);
            result.Add(0x03);
            return result;
        }

        public override IEnumerable<RegisteredGatewayInfo> GetInfo()
        {
            yield return new RegisteredGatewayInfo
            {
                Mac = "000000000000",
                Name = "USB Gateway v3.0",
                Factory = this
            };
        }

        public override bool IsAvailable(string mac)
        {
            return device.IsAvailable();
        }

        private bool UserCanceledFlag = false;

        public override void UsedCanceledNotification()
        {
            UserCanceledFlag = true;
        }

        /// <summary>
        /// An empty decodedMessage throws at index 0. A one-byte message passes 0 as the second
        /// byte.
        /// </summary>
        public override List<byte> SendMessage(string mac, List<byte> decodedMessage)
        {
            UserCanceledFlag = false;
            // The flag is passed by ref, so the device call reads and can change the same field
            // that UsedCanceledNotification sets.
            List<byte> result = device.SendMessage(decodedMessage[0], decodedMessage.Count > 1 ? decodedMessage[1] : (byte)0, decodedMessage, ref UserCanceledFlag);

            var stopwatch = Stopwatch.StartNew();
            // Polls every 20 ms. When five seconds pass, the device result is returned even if
            // buffered data remains.
            do
            {

                if (UserCanceledFlag)
                {
                    throw new Exception("User canceled");
                }

                lock (promtBuffer)
                {
                    if (promtBuffer.Count == 0)
                    {
                        break;
                    }
                }
                Thread.Sleep(20);
            } while (stopwatch.ElapsedMilliseconds <= 5000);
            return result;        
        }

        private Thread sendPromtThread;

        private void SendPromtWorker()
        {
            while (true)
            {
                try
                {
                    Thread.Sleep(100);
                    lock (promtBuffer)
                    {
                        // Each entry is handed over as a fresh list, so the handler cannot change
                        // the stored array.
                        foreach (byte[] d in promtBuffer)
                        {
                            if (promtHandler != null)
                            {
                                promtHandler(new List<byte>(d));
                            }
                        }
                        promtBuffer.Clear();
                    }
                }
                catch
                {
                    // If the handler throws, Clear is skipped, so the next pass sends the whole
                    // buffer again, including entries already sent.
                    Thread.Sleep(1000);
                }
            }
        }
    }
}
