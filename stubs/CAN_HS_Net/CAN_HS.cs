// Stand-in for CAN_HS_Net, the driver library of the two-port USB-to-CAN module, which can't be
// had here. It simulates one module (device ID 1) whose two CAN ports sit on one bus: a frame sent
// on one port arrives in the other port's receive queue when that port is enabled and its
// white/black list lets the frame pass. It has only the calls the utility makes.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace CAN_HS_Net
{
    public static class CAN_HS
    {
        public const int NO_ERROR = 0;
        public const int CANHS_ERR_SUCCESS = 0;
        public const int CANHS_ERR_DEVICE_NOT_FOUND = 1;
        public const int CANHS_ERR_DEVICE_NOT_OPEN = 2;
        public const int CANHS_ERR_INVALID_PARAMETER = 3;
        public const int CANHS_ERR_PORT_NOT_READY = 4;
        public const int CANHS_ERR_NO_MESSAGE = 5;

        public enum CANPORT : byte { CHANNEL_P1 = 1, CHANNEL_P2 = 2 }

        private const UInt16 ModuleID = 1;
        private const UInt16 FwVersion = 100;
        private const int MaxListCount = 128;

        private class Frame
        {
            public Byte Mode, RTR, DLC;
            public UInt32 ID, Sec, uSec;
            public Byte[] Data = new Byte[8];

            // The list key: the ID with bit 31 for a 29-bit ID and bit 30 for an RTR frame.
            public UInt32 Key
            {
                get { return ID | (Mode != 0 ? 0x80000000u : 0) | (RTR != 0 ? 0x40000000u : 0); }
            }
        }

        private class Port
        {
            public bool Enabled, Silent;
            public UInt32 BaudRate;
            public Queue<Frame> RxQueue = new Queue<Frame>();
            public Queue<long> RxTicks = new Queue<long>();
            public Byte WlistMode, BlistMode;
            public UInt32[] Wlist = new UInt32[0], Blist = new UInt32[0];
            public Frame HWFrame;
            public UInt32 HWPeriod, HWCount;
            public Byte HWMode;
            public int HWRun;       // Raised on every start and stop, so an old sender thread ends.
        }

        private static readonly object sync = new object();
        private static bool opened;
        private static Stopwatch clock = new Stopwatch();
        private static Port[] ports = new Port[3];

        // Checks the device ID, the open state and the port number (-1 for a module-wide call).
        private static int Check(UInt16 DevID, int CANPort)
        {
            if (DevID != ModuleID) return CANHS_ERR_DEVICE_NOT_FOUND;
            if (!opened) return CANHS_ERR_DEVICE_NOT_OPEN;
            if (CANPort != -1 && CANPort != 1 && CANPort != 2) return CANHS_ERR_INVALID_PARAMETER;
            return CANHS_ERR_SUCCESS;
        }

        // Puts a frame on the bus from port 'from': the other port receives it if it may.
        private static int Transmit(int from, Frame frame)
        {
            Port tx = ports[from], rx = ports[3 - from];
            if (!tx.Enabled || tx.Silent) return CANHS_ERR_PORT_NOT_READY;
            if (!rx.Enabled) return CANHS_ERR_SUCCESS;
            if (rx.WlistMode == 1 && Array.IndexOf(rx.Wlist, frame.Key) < 0) return CANHS_ERR_SUCCESS;
            if (rx.BlistMode == 1 && Array.IndexOf(rx.Blist, frame.Key) >= 0) return CANHS_ERR_SUCCESS;
            long us = clock.ElapsedTicks * 1000000 / Stopwatch.Frequency;
            Frame copy = new Frame { Mode = frame.Mode, RTR = frame.RTR, DLC = frame.DLC, ID = frame.ID, Sec = (UInt32)(us / 1000000), uSec = (UInt32)(us % 1000000) };
            Array.Copy(frame.Data, copy.Data, 8);
            rx.RxQueue.Enqueue(copy);
            rx.RxTicks.Enqueue(clock.ElapsedMilliseconds);
            return CANHS_ERR_SUCCESS;
        }

        private static Frame MakeFrame(Byte Mode, UInt32 CANID, Byte RTR, Byte DLC, Byte[] Data)
        {
            Frame frame = new Frame { Mode = Mode, ID = CANID, RTR = RTR, DLC = DLC };
            if (RTR == 0) Array.Copy(Data, frame.Data, Math.Min((int)DLC, 8));
            return frame;
        }

        public static int CANHS_OpenDevice(UInt16 DevID)
        {
            lock (sync)
            {
                if (DevID != ModuleID) return CANHS_ERR_DEVICE_NOT_FOUND;
                StopHWSend();
                ports = new Port[] { null, new Port(), new Port() };
                clock.Restart();
                opened = true;
                return CANHS_ERR_SUCCESS;
            }
        }

        public static int CANHS_CloseDevice(UInt16 DevID)
        {
            lock (sync)
            {
                int rc = Check(DevID, -1);
                if (rc != CANHS_ERR_SUCCESS) return rc;
                StopHWSend();
                opened = false;
                return CANHS_ERR_SUCCESS;
            }
        }

        public static int CANHS_SetCANConfig(UInt16 DevID, Byte CANPort, Byte Enable, UInt32 BaudRate, Byte SilentMode)
        {
            lock (sync)
            {
                int rc = Check(DevID, CANPort);
                if (rc != CANHS_ERR_SUCCESS) return rc;
                if (BaudRate == 0) return CANHS_ERR_INVALID_PARAMETER;
                ports[CANPort].Enabled = Enable != 0;
                ports[CANPort].BaudRate = BaudRate;
                ports[CANPort].Silent = SilentMode != 0;
                return CANHS_ERR_SUCCESS;
            }
        }

        public static int CANHS_GetFwVer(UInt16 DevID, ref UInt16 FwVer)
        {
            lock (sync)
            {
                int rc = Check(DevID, -1);
                if (rc == CANHS_ERR_SUCCESS) FwVer = FwVersion;
                return rc;
            }
        }

        public static int CANHS_GetModuleStatus(UInt16 DevID, ref UInt32 Status)
        {
            lock (sync)
            {
                int rc = Check(DevID, -1);
                if (rc == CANHS_ERR_SUCCESS) Status = 0;
                return rc;
            }
        }

        /// <summary>
        /// Empties both ports' queues and lists and turns every list and hardware-send mode off.
        /// </summary>
        public static int CANHS_ResetModule(UInt16 DevID)
        {
            lock (sync)
            {
                int rc = Check(DevID, -1);
                if (rc != CANHS_ERR_SUCCESS) return rc;
                StopHWSend();
                for (int p = 1; p <= 2; p++)
                {
                    ports[p].RxQueue.Clear();
                    ports[p].RxTicks.Clear();
                    ports[p].WlistMode = ports[p].BlistMode = 0;
                    ports[p].Wlist = new UInt32[0];
                    ports[p].Blist = new UInt32[0];
                }
                return CANHS_ERR_SUCCESS;
            }
        }

        /// <summary>
        /// Status is 0 while the port works, the error counter 0, and the buffer status the number
        /// of frames waiting in the receive queue.
        /// </summary>
        public static int CANHS_GetCANStatus(UInt16 DevID, Byte CANPort, ref UInt32 Status, ref UInt32 ErrorCounter, ref UInt32 BufferStatus)
        {
            lock (sync)
            {
                int rc = Check(DevID, CANPort);
                if (rc != CANHS_ERR_SUCCESS) return rc;
                Status = 0;
                ErrorCounter = 0;
                BufferStatus = (UInt32)ports[CANPort].RxQueue.Count;
                return CANHS_ERR_SUCCESS;
            }
        }

        /// <summary>
        /// The number of frames the port received in the last second.
        /// </summary>
        public static int CANHS_GetCANRxFramePerSec(UInt16 DevID, Byte CANPort, ref UInt16 FramePerSec)
        {
            lock (sync)
            {
                int rc = Check(DevID, CANPort);
                if (rc != CANHS_ERR_SUCCESS) return rc;
                Queue<long> ticks = ports[CANPort].RxTicks;
                while (ticks.Count > 0 && ticks.Peek() <= clock.ElapsedMilliseconds - 1000) ticks.Dequeue();
                FramePerSec = (UInt16)Math.Min(ticks.Count, UInt16.MaxValue);
                return CANHS_ERR_SUCCESS;
            }
        }

        public static int CANHS_ClearCANRxBuf(UInt16 DevID, Byte CANPort)
        {
            lock (sync)
            {
                int rc = Check(DevID, CANPort);
                if (rc == CANHS_ERR_SUCCESS) ports[CANPort].RxQueue.Clear();
                return rc;
            }
        }

        public static int CANHS_GetCANRxMsgCount(UInt16 DevID, Byte CANPort, ref UInt32 Count)
        {
            lock (sync)
            {
                int rc = Check(DevID, CANPort);
                if (rc == CANHS_ERR_SUCCESS) Count = (UInt32)ports[CANPort].RxQueue.Count;
                return rc;
            }
        }

        /// <summary>
        /// Takes the oldest received frame; its time is seconds and microseconds since the module
        /// was opened.
        /// </summary>
        public static int CANHS_GetCANRxMsg(UInt16 DevID, Byte CANPort, ref Byte FrameValid, ref Byte Mode, ref UInt32 CANID, ref Byte RTR, ref Byte DLC, Byte[] Data, ref UInt32 TimeSec, ref UInt32 TimeuSec)
        {
            lock (sync)
            {
                int rc = Check(DevID, CANPort);
                if (rc != CANHS_ERR_SUCCESS) return rc;
                if (ports[CANPort].RxQueue.Count == 0) return CANHS_ERR_NO_MESSAGE;
                Frame frame = ports[CANPort].RxQueue.Dequeue();
                FrameValid = 1;
                Mode = frame.Mode;
                CANID = frame.ID;
                RTR = frame.RTR;
                DLC = frame.DLC;
                Array.Copy(frame.Data, Data, Math.Min(8, Data.Length));
                TimeSec = frame.Sec;
                TimeuSec = frame.uSec;
                return CANHS_ERR_SUCCESS;
            }
        }

        public static int CANHS_SetCANTxMsg(UInt16 DevID, Byte CANPort, Byte Mode, UInt32 CANID, Byte RTR, Byte DLC, Byte[] Data)
        {
            lock (sync)
            {
                int rc = Check(DevID, CANPort);
                if (rc != CANHS_ERR_SUCCESS) return rc;
                return Transmit(CANPort, MakeFrame(Mode, CANID, RTR, DLC, Data));
            }
        }

        /// <summary>
        /// Loads the hardware-timed frame: Period is in 0.1 ms units, Count the number of sends.
        /// </summary>
        public static int CANHS_SetCANHWSendMsg(UInt16 DevID, Byte CANPort, Byte Mode, UInt32 CANID, Byte RTR, Byte DLC, Byte[] Data, UInt32 Period, UInt32 Count)
        {
            lock (sync)
            {
                int rc = Check(DevID, CANPort);
                if (rc != CANHS_ERR_SUCCESS) return rc;
                ports[CANPort].HWFrame = MakeFrame(Mode, CANID, RTR, DLC, Data);
                ports[CANPort].HWPeriod = Period;
                ports[CANPort].HWCount = Count;
                return CANHS_ERR_SUCCESS;
            }
        }

        /// <summary>
        /// Mode 1 sends the loaded frame Count times, one Period apart, and the mode then reads 0
        /// again; mode 0 stops it.
        /// </summary>
        public static int CANHS_SetCANHWSendMode(UInt16 DevID, Byte CANPort, Byte Mode)
        {
            lock (sync)
            {
                int rc = Check(DevID, CANPort);
                if (rc != CANHS_ERR_SUCCESS) return rc;
                Port port = ports[CANPort];
                if (Mode > 1 || (Mode == 1 && port.HWFrame == null)) return CANHS_ERR_INVALID_PARAMETER;
                int run = ++port.HWRun;
                port.HWMode = Mode;
                if (Mode == 1)
                {
                    Frame frame = port.HWFrame;
                    UInt32 period = port.HWPeriod, count = port.HWCount;
                    Thread sender = new Thread(() => HWSend(CANPort, port, run, frame, period, count));
                    sender.IsBackground = true;
                    sender.Start();
                }
                return CANHS_ERR_SUCCESS;
            }
        }

        public static int CANHS_GetCANHWSendMode(UInt16 DevID, Byte CANPort, ref Byte Mode)
        {
            lock (sync)
            {
                int rc = Check(DevID, CANPort);
                if (rc == CANHS_ERR_SUCCESS) Mode = ports[CANPort].HWMode;
                return rc;
            }
        }

        private static void HWSend(int portNo, Port port, int run, Frame frame, UInt32 period, UInt32 count)
        {
            Stopwatch sw = Stopwatch.StartNew();
            for (UInt32 n = 0; n < count; n++)
            {
                // Send n is due n periods after the start (period in 0.1 ms units).
                while (sw.ElapsedTicks * 10000 / Stopwatch.Frequency < (long)n * period)
                {
                    if (port.HWRun != run) return;
                    Thread.Sleep(period >= 20 ? 1 : 0);
                }
                lock (sync)
                {
                    if (port.HWRun != run) return;
                    Transmit(portNo, frame);
                }
            }
            lock (sync)
            {
                if (port.HWRun == run) port.HWMode = 0;
            }
        }

        private static void StopHWSend()
        {
            foreach (Port port in ports)
            {
                if (port == null) continue;
                port.HWRun++;
                port.HWMode = 0;
            }
        }

        public static int CANHS_SetCANWhiteListMode(UInt16 DevID, Byte CANPort, Byte Mode)
        {
            lock (sync)
            {
                int rc = Check(DevID, CANPort);
                if (rc == CANHS_ERR_SUCCESS) ports[CANPort].WlistMode = Mode;
                return rc;
            }
        }

        public static int CANHS_GetCANWhiteListMode(UInt16 DevID, Byte CANPort, ref Byte Mode)
        {
            lock (sync)
            {
                int rc = Check(DevID, CANPort);
                if (rc == CANHS_ERR_SUCCESS) Mode = ports[CANPort].WlistMode;
                return rc;
            }
        }

        public static int CANHS_SetCANBlackListMode(UInt16 DevID, Byte CANPort, Byte Mode)
        {
            lock (sync)
            {
                int rc = Check(DevID, CANPort);
                if (rc == CANHS_ERR_SUCCESS) ports[CANPort].BlistMode = Mode;
                return rc;
            }
        }

        public static int CANHS_GetCANBlackListMode(UInt16 DevID, Byte CANPort, ref Byte Mode)
        {
            lock (sync)
            {
                int rc = Check(DevID, CANPort);
                if (rc == CANHS_ERR_SUCCESS) Mode = ports[CANPort].BlistMode;
                return rc;
            }
        }

        /// <summary>
        /// Stores the first Count keys of CANIDList (at most 128) as the port's whitelist.
        /// </summary>
        public static int CANHS_SetCANWhiteListCANID(UInt16 DevID, Byte CANPort, UInt16 Count, UInt32[] CANIDList)
        {
            return SetList(DevID, CANPort, Count, CANIDList, true);
        }

        public static int CANHS_GetCANWhiteListCANID(UInt16 DevID, Byte CANPort, ref UInt16 Count, UInt32[] CANIDList)
        {
            return GetList(DevID, CANPort, ref Count, CANIDList, true);
        }

        /// <summary>
        /// Stores the first Count keys of CANIDList (at most 128) as the port's blacklist.
        /// </summary>
        public static int CANHS_SetCANBlackListCANID(UInt16 DevID, Byte CANPort, UInt16 Count, UInt32[] CANIDList)
        {
            return SetList(DevID, CANPort, Count, CANIDList, false);
        }

        public static int CANHS_GetCANBlackListCANID(UInt16 DevID, Byte CANPort, ref UInt16 Count, UInt32[] CANIDList)
        {
            return GetList(DevID, CANPort, ref Count, CANIDList, false);
        }

        private static int SetList(UInt16 DevID, Byte CANPort, UInt16 Count, UInt32[] CANIDList, bool white)
        {
            lock (sync)
            {
                int rc = Check(DevID, CANPort);
                if (rc != CANHS_ERR_SUCCESS) return rc;
                if (Count > MaxListCount || Count > CANIDList.Length) return CANHS_ERR_INVALID_PARAMETER;
                UInt32[] list = new UInt32[Count];
                Array.Copy(CANIDList, list, Count);
                if (white) ports[CANPort].Wlist = list;
                else ports[CANPort].Blist = list;
                return CANHS_ERR_SUCCESS;
            }
        }

        private static int GetList(UInt16 DevID, Byte CANPort, ref UInt16 Count, UInt32[] CANIDList, bool white)
        {
            lock (sync)
            {
                int rc = Check(DevID, CANPort);
                if (rc != CANHS_ERR_SUCCESS) return rc;
                UInt32[] list = white ? ports[CANPort].Wlist : ports[CANPort].Blist;
                if (CANIDList.Length < list.Length) return CANHS_ERR_INVALID_PARAMETER;
                list.CopyTo(CANIDList, 0);
                Count = (UInt16)list.Length;
                return CANHS_ERR_SUCCESS;
            }
        }
    }
}
