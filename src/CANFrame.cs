using System;
using System.Diagnostics;

namespace I_7565_HS2_Utility
{
    /// <summary>
    /// One row of a port's transmit table. Status holds a CANTxStatus value.
    /// </summary>
    public class CANTxFrame : ICloneable
    {
        public Byte MODE;
        public Byte RTR;
        public Byte DLC;
        public UInt32 ID;
        public Byte[] DATA = new Byte[8];
        public double Timer;        // Period in ms; 0 sends once.
        public int Status;
        public UInt32 HWSendCnt;
        public Stopwatch SendStopwatch = new Stopwatch();

        /// <summary>
        /// The copy gets its own DATA array and stopwatch, running if this one runs, so two slots
        /// never share them.
        /// </summary>
        public object Clone()
        {
            CANTxFrame frame = (CANTxFrame)MemberwiseClone();
            frame.DATA = (Byte[])DATA.Clone();
            frame.SendStopwatch = new Stopwatch();
            if (SendStopwatch.IsRunning) frame.SendStopwatch.Start();
            return frame;
        }
    }

    /// <summary>
    /// One ID slot of the list (overwrite) receive mode.
    /// </summary>
    public class CANRxFrame
    {
        public bool MsgValid;
        public UInt32 ID;
        public UInt32 Num;
        public UInt32 Time_Sec;
        public UInt32 Time_uSec;
        public UInt32 Time_MaxDiff = 0;
        public UInt32 Time_MinDiff = UInt32.MaxValue;
    }

    /// <summary>
    /// One entry of a CAN-ID white or black list. CANID carries bit 31 for a 29-bit ID and bit 30
    /// for an RTR frame.
    /// </summary>
    public class CANFilterListFrame : ICloneable
    {
        public UInt32 CANID;
        public string str_mode;
        public string str_frame;
        public string str_canid;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    public enum CANMode { MODE2A = 0, MODE2B = 1 }     // 11-bit, 29-bit ID

    public enum CAN { PORT_1 = 1, PORT_2 = 2 }

    public enum ColumnIndex { RxIndex, RxMODE, RxID, RxRTR, RxDLC, RxD0, RxD1, RxD2, RxD3, RxD4, RxD5, RxD6, RxD7, RxTimeStamp }

    public enum CANTxStatus { NONE = 0, Sending = 1, HWSending = 2, HWSendStart = 3 }
}
