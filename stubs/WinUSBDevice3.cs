// Stand-in for ZENLAVO_COM_WF.WinUSBDevice3, the WinUSB driver of the v3 dongle. There is no USB
// device here: it keeps each message it is sent, answers with the replies its caller queued, and
// hands the prompts its caller makes to the handlers it was given. Its state is static, as one
// dongle is shared by every device object.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace ZENLAVO_COM_WF
{
    public class WinUSBDevice3
    {
        public const int ReplyTimeoutMilliseconds = 3000;

        // the messages sent to the dongle, oldest first
        public static readonly List<List<byte>> Sent = new List<List<byte>>();

        private static readonly Queue<List<byte>> replies = new Queue<List<byte>>();
        private static readonly List<Action<List<byte>>> handlers = new List<Action<List<byte>>>();
        private static readonly object locker = new object();

        public WinUSBDevice3(Action<List<byte>> promtHandler, string interfaceGuid)
        {
            lock (locker)
                handlers.Add(promtHandler);
        }

        public static void QueueReply(IEnumerable<byte> reply)
        {
            lock (locker)
                replies.Enqueue(new List<byte>(reply));
        }

        // an unsolicited message of the dongle
        public static void Promt(List<byte> message)
        {
            List<Action<List<byte>>> current;
            lock (locker)
                current = new List<Action<List<byte>>>(handlers);
            foreach (Action<List<byte>> handler in current)
                handler(message);
        }

        public static void Reset()
        {
            lock (locker)
            {
                Sent.Clear();
                replies.Clear();
                handlers.Clear();
            }
        }

        public bool IsAvailable()
        {
            return true;
        }

        public List<byte> SendMessage(byte command, byte argument, List<byte> message, ref bool canceled)
        {
            lock (locker)
                Sent.Add(new List<byte>(message));

            Stopwatch stopwatch = Stopwatch.StartNew();
            while (!Volatile.Read(ref canceled) && stopwatch.ElapsedMilliseconds < ReplyTimeoutMilliseconds)
            {
                lock (locker)
                {
                    if (replies.Count > 0)
                        return replies.Dequeue();
                }
                Thread.Sleep(10);
            }
            return new List<byte>();
        }
    }
}
