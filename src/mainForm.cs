/*
 * Runs the receive and transmit loops for two CAN ports and feeds the form's virtual-mode grids.
 * ReadCANRxData polls the device through CAN_HS, formats each received frame, and then handles it
 * in one of two modes. In scroll mode it appends one row per frame. In list mode it keeps one row
 * per CAN ID with the interval statistics for that ID. In either mode it can also write each frame
 * to a text file. WriteCANTxData walks the transmit rows and moves each row's Status through
 * one-shot, periodic and hardware-send states. Both loops never return and read per-port flags,
 * counters, frame arrays and writers that other form code sets. The CellValueNeeded handlers serve
 * grid cells from the matching DataTable.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using CAN_HS_Net;
using System.IO;
namespace I_7565_HS2_Utility
{
    public partial class mainForm : Form
    {
#region Methods
        /// <summary>
        /// Endless receive loop for one port. CANPort selects which flags, counters, grid and
        /// record file are used: 1 picks the CAN1 set, and any other value reads the CAN2 flags.
        /// ScrollMode is fixed at entry and chooses between the append-every-frame branch and the
        /// one-row-per-ID list branch. The method never returns, so its caller gives up that thread
        /// for good.
        /// </summary>
        private void ReadCANRxData(UInt16 DeviceID, Byte CANPort, bool ScrollMode)
        {
            #region Variable
            int rc = 0;
            // These variables are reused on every pass. CANTime_Diff holds microseconds between
            // two frames of the same ID, and UpdateRow holds the list slot index that is rewritten
            // in list mode.
            UInt32 RxFrameCount = 0, i = 0, j = 0, CANID = 0, CANTime_Sec = 0, CANTime_uSec = 0, GridPos = 0, CANTime_Diff = 0, UpdateRow = 0;
            Byte MODE = 0, RTR = 0, DLC = 0;
            // The driver fills these eight bytes on each read. Only the first DLC bytes belong to
            // the current frame.
            byte[] DATA = new byte[8];
            string DisplayMODE_str = "", DisplayID_str = "", DisplayRTR_str = "", DisplayTime_str = "";
            // The eight hex strings for the data columns. Any entry left null shows as an empty
            // cell and an empty file field.
            string[] DisplayData_str = new string[8];
            Byte FrameValidVal = 0;
            Stopwatch sw = new Stopwatch();
            // Local snapshots of the shared per-port flags, refreshed once at the top of each
            // pass.
            bool ClearDgvThreadFlag = false, RxPauseThreadFlag=false;
            bool bScroll = true;
            // Set to 0 when no list slot was found, 1 when the frame's ID is new, and 2 when the
            // ID already has a row.
            Byte SearchResult = 0;
            #endregion

            #region ScrollMode
            // The grid is set up for the chosen mode before any frame is read, so the first added
            // row lands in a prepared layout.
            SetCANRxDGV_Initialize(CANPort, true, ScrollMode);
            if (ScrollMode)
            {
                // The stopwatch only paces grid scrolling and refreshing. Frames are read on every
                // pass regardless of it.
                sw.Reset();
                sw.Start();
                while (true)
                {
                    // Flags are copied once per pass, so every frame in one batch sees the same
                    // pause and clear state.
                    if (CANPort == 1)
                    {
                        bScroll = ThreadFlag_C1Rx_Scrolling;
                        RxPauseThreadFlag = ThreadFlag_C1Rx_RxPause;
                        ClearDgvThreadFlag = ThreadFlag_C1Rx_ClearDGV;
                    }
                    else
                    {
                        bScroll = ThreadFlag_C2Rx_Scrolling;
                        RxPauseThreadFlag = ThreadFlag_C2Rx_RxPause;
                        ClearDgvThreadFlag = ThreadFlag_C2Rx_ClearDGV;
                    }

                    // Asks how many frames are waiting. A failed call or a zero count skips
                    // reading, but the scroll, refresh and clear checks below still run.
                    rc = CAN_HS.CANHS_GetCANRxMsgCount(DeviceID, CANPort, ref RxFrameCount);
                    if ((rc == CAN_HS.CANHS_ERR_SUCCESS) && (RxFrameCount > 0))
                    {
                        // At most 1000 frames are read per pass so the display and clear checks
                        // are not starved. The count is asked again on the next pass, so the
                        // remaining frames are picked up then.
                        if (RxFrameCount > 1000) RxFrameCount = 1000;
                        for (i = 0; i < RxFrameCount; i++)
                        {
                            // Each successful call overwrites the ref variables and DATA with one
                            // frame. A failed call skips that frame and moves to the next index.
                            rc = CAN_HS.CANHS_GetCANRxMsg(DeviceID, CANPort, ref FrameValidVal, ref MODE, ref CANID, ref RTR, ref DLC, DATA, ref CANTime_Sec, ref CANTime_uSec);
                            if (rc == CAN_HS.CANHS_ERR_SUCCESS)
                            {
                                if (CANPort == 1)
                                {
                                    // When the next row would pass DGVDisplayMaxRowCount, the
                                    // whole grid is cleared first. For example, with a limit of
                                    // 1000 and RowNo at 1000, 1001 > 1000 triggers the clear. This
                                    // check runs even while paused.
                                    if ((CAN1RxDGV_RowNo + 1) > DGVDisplayMaxRowCount)
                                    {
                                        SetCANRxGrid_ClearRow(CANPort);
                                        CompressMemory();
                                    }
                                    GridPos = CAN1RxDGV_RowNo; //Add rows to the next row of DataGridView
                                    // The receive counter only grows when not paused. Frames are
                                    // still drained from the device while paused.
                                    if (!RxPauseThreadFlag) CAN1_RecvCnt++;
                                }
                                else if (CANPort == 2)
                                {
                                    // Same overflow handling as port 1, for the CAN2 row counter.
                                    if ((CAN2RxDGV_RowNo + 1) > DGVDisplayMaxRowCount)
                                    {
                                        SetCANRxGrid_ClearRow(CANPort);
                                        Application.DoEvents();
                                        CompressMemory();
                                    }
                                    GridPos = CAN2RxDGV_RowNo; //Add rows to the next row of DataGridView
                                    if (!RxPauseThreadFlag) CAN2_RecvCnt++;
                                }

                                // While paused, frames are read and discarded. They are not shown,
                                // counted or recorded.
                                if (!RxPauseThreadFlag)
                                {
                                    //DATE or String to display
                                    DisplayMODE_str = MODE.ToString("X1");
                                    // Both RTR branches choose the ID width the same way and
                                    // differ only in the RTR text. For example, ID 0x123 in MODE2A
                                    // shows as "123", while 0x18FF0001 in another mode shows as
                                    // "18FF0001".
                                    if (RTR == 1)
                                    {
                                        if (MODE == (int)CANMode.MODE2A)
                                            DisplayID_str = CANID.ToString("X3");   //Standard CAN, Hex format
                                        else
                                            DisplayID_str = CANID.ToString("X8");   //Extended CAN, Hex format
                                        DisplayRTR_str = "Yes";
                                    }
                                    else
                                    {
                                        if (MODE == (int)CANMode.MODE2A)
                                            DisplayID_str = CANID.ToString("X3");   //Standard CAN, Hex format
                                        else
                                            DisplayID_str = CANID.ToString("X8");   //Extended CAN, Hex format
                                        DisplayRTR_str = "No";
                                    }
                                    // DLC is clamped to 8 so the byte loop cannot index past DATA
                                    // or DisplayData_str. The clamped value is also what is
                                    // displayed and recorded.
                                    if (DLC > 8) DLC = 8;
                                    // Clears the previous frame's bytes so a shorter frame or an
                                    // RTR frame does not show stale data.
                                    Array.Clear(DisplayData_str, 0, 8);
                                    if (RTR == 0) //Get CAN data only when RTR=0
                                    {
                                        for (j = 0; j < DLC; j++)
                                        {
                                            DisplayData_str[j] = DATA[j].ToString("X2");
                                        }
                                    }
                                    // Seconds, then microseconds padded to six digits. For
                                    // example, 12 s and 3405 µs give "12.003405".
                                    DisplayTime_str = String.Format("{0}.{1:000000}", CANTime_Sec, CANTime_uSec);
                                    if (CANPort == 1)
                                    {
                                        //Add one row to the next row of the DataGridView
                                        AddCANRxGrid_RowData(CANPort, GridPos, DisplayMODE_str, DisplayID_str, DisplayRTR_str,
                                                            DLC, DisplayData_str[0],
                                                            DisplayData_str[1],
                                                            DisplayData_str[2],
                                                            DisplayData_str[3],
                                                            DisplayData_str[4],
                                                            DisplayData_str[5],
                                                            DisplayData_str[6],
                                                            DisplayData_str[7], DisplayTime_str);
                                        // A line is recorded only when recording is on and a
                                        // writer is open. The line is wrapped in quotes, and its
                                        // fields are padded to the widths noted below.
                                        if ((RecordFlag_C1Rx == true) && (twDevice_P1 != null))
                                        {
                                            //1 9   8     3   2       2  2  2  2  2  2  2  2  2  16
                                            //No    MODE  ID  RTR     D1 D2 D3 D4 D5 D6 D7 D8 Time
                                            string StrWrite = String.Format("\"{0,7}    {1,1}    {2,8}   {3,3}   {4,2}     {5,2}    {6,2}    {7,2}    {8,2}    {9,2}    {10,2}    {11,2}    {12,2}   {13,16}\"",
                                                                        RecordDataIdx_P1, DisplayMODE_str, DisplayID_str, DisplayRTR_str,
                                                                        DLC, DisplayData_str[0],
                                                                        DisplayData_str[1],
                                                                        DisplayData_str[2],
                                                                        DisplayData_str[3],
                                                                        DisplayData_str[4],
                                                                        DisplayData_str[5],
                                                                        DisplayData_str[6],
                                                                        DisplayData_str[7], DisplayTime_str);
                                            // The line takes the current index and then the index
                                            // grows by one, so numbering in each file starts at 0.
                                            twDevice_P1.WriteLine(StrWrite);
                                            RecordDataIdx_P1++;
                                            // Flushing after every line keeps the file current on
                                            // disk, which lets the size check below see every
                                            // written byte.
                                            twDevice_P1.Flush();
                                            // Once the file reaches 209715200 bytes (200 × 1024 ×
                                            // 1024), it is closed and a new one is started.
                                            if (twDevice_P1.BaseStream.Length >= 209715200)
                                            {
                                                twDevice_P1.Close();
                                                twDevice_P1 = null;
                                                // The new file name is AppPaths.Path plus "CAN1_"
                                                // and the local time down to the second. Two
                                                // rollovers within the same second would reuse that
                                                // name.
                                                RecordFilePath_C1Rx = AppPaths.Path + "CAN1_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";
                                                RecordDataIdx_P1 = 0;
                                                // The index restarts at 0 and a header line is
                                                // written before any further data goes to the new
                                                // file.
                                                twDevice_P1 = new System.IO.StreamWriter(RecordFilePath_C1Rx);
                                                // The header's column order matches the field order
                                                // of each recorded line.
                                                twDevice_P1.WriteLine("\"     No  MODE    ID(hex)   RTR   DLC    D1    D2    D3    D4    D5    D6    D7    D8     TimeStamp(sec)\"");
                                            }
                                        }
                                    }
                                    else if (CANPort == 2)
                                    {
                                        //Add row in DataGridView
                                        AddCANRxGrid_RowData(CANPort, GridPos, DisplayMODE_str, DisplayID_str, DisplayRTR_str,
                                                            DLC, DisplayData_str[0],
                                                            DisplayData_str[1],
                                                            DisplayData_str[2],
                                                            DisplayData_str[3],
                                                            DisplayData_str[4],
                                                            DisplayData_str[5],
                                                            DisplayData_str[6],
                                                            DisplayData_str[7], DisplayTime_str);
                                        // Port 2 records to its own writer, index and file path,
                                        // with the same format and rollover rule as port 1.
                                        if ((RecordFlag_C2Rx == true) && (twDevice_P2 != null))
                                        {
                                            //1 9   8     3   2       2  2  2  2  2  2  2  2  2  16
                                            //No    MODE  ID  RTR     D1 D2 D3 D4 D5 D6 D7 D8 Time
                                            string StrWrite = String.Format("\"{0,7}    {1,1}    {2,8}   {3,3}   {4,2}     {5,2}    {6,2}    {7,2}    {8,2}    {9,2}    {10,2}    {11,2}    {12,2}   {13,16}\"",
                                                                        RecordDataIdx_P2, DisplayMODE_str, DisplayID_str, DisplayRTR_str,
                                                                        DLC, DisplayData_str[0],
                                                                        DisplayData_str[1],
                                                                        DisplayData_str[2],
                                                                        DisplayData_str[3],
                                                                        DisplayData_str[4],
                                                                        DisplayData_str[5],
                                                                        DisplayData_str[6],
                                                                        DisplayData_str[7], DisplayTime_str);
                                            twDevice_P2.WriteLine(StrWrite);
                                            RecordDataIdx_P2++;
                                            twDevice_P2.Flush();
                                            if (twDevice_P2.BaseStream.Length >= 209715200)
                                            {
                                                twDevice_P2.Close();
                                                twDevice_P2 = null;
                                                RecordFilePath_C2Rx = AppPaths.Path + "CAN2_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";
                                                RecordDataIdx_P2 = 0;
                                                twDevice_P2 = new System.IO.StreamWriter(RecordFilePath_C2Rx);
                                                twDevice_P2.WriteLine("\"     No  MODE    ID(hex)   RTR   DLC    D1    D2    D3    D4    D5    D6    D7    D8     TimeStamp(sec)\"");
                                            }
                                        }
                                    }
                                    
                                }
                            }
                        }
                        // The counter label is updated once per batch rather than once per frame.
                        if (CANPort == 1)
                            SetCANRx_RecvCnt(CANPort, CAN1_RecvCnt);
                        else
                            SetCANRx_RecvCnt(CANPort, CAN2_RecvCnt);
                    }
                    // While scrolling, the grid auto-scrolls at most about every 100 ms. Otherwise
                    // it only refreshes about every 500 ms.
                    if(bScroll)
                    {
                        if (sw.Elapsed.TotalMilliseconds > 100)
                        {
                            SetCANRxGrid_AutoScroll(CANPort);
                            sw.Reset();
                            sw.Start();
                        }
                    }
                    else
                    {
                        if (sw.Elapsed.TotalMilliseconds > 500)
                        {
                            SetCANRxGrid_Refresh(CANPort);
                            sw.Reset();
                            sw.Start();
                        }
                    }

                    // A clear request from other code is handled here. The shared flag is reset
                    // right after, so each request clears the grid once.
                    if (ClearDgvThreadFlag)
                    {
                        SetCANRxGrid_ClearRow(CANPort);
                        if (CANPort == 1)
                            ThreadFlag_C1Rx_ClearDGV = false;
                        else
                            ThreadFlag_C2Rx_ClearDGV = false;
                    }
                    // A one-millisecond sleep keeps the loop from spinning when no frames arrive.
                    Thread.Sleep(1);
                }
            }
            #endregion
            #region List(MaxTime -MinTime)Mode
            else
            {
                // List mode has no scrolling, so only the 500 ms refresh timer is needed.
                sw.Reset();
                sw.Start();
                while (true)
                {
                    // The scrolling flag is not read in this branch. Only pause and clear apply
                    // here.
                    if (CANPort == 1)
                    {
                        RxPauseThreadFlag = ThreadFlag_C1Rx_RxPause;
                        ClearDgvThreadFlag = ThreadFlag_C1Rx_ClearDGV;
                    }
                    else
                    {
                        RxPauseThreadFlag = ThreadFlag_C2Rx_RxPause;
                        ClearDgvThreadFlag = ThreadFlag_C2Rx_ClearDGV;
                    }

                    rc = CAN_HS.CANHS_GetCANRxMsgCount(DeviceID, CANPort, ref RxFrameCount);
                    if ((rc == CAN_HS.CANHS_ERR_SUCCESS) && (RxFrameCount > 0))
                    {
                        if (RxFrameCount > 1000) RxFrameCount = 1000;
                        for (i = 0; i < RxFrameCount; i++)
                        {
                            rc = CAN_HS.CANHS_GetCANRxMsg(DeviceID, CANPort, ref FrameValidVal, ref MODE, ref CANID, ref RTR, ref DLC, DATA, ref CANTime_Sec, ref CANTime_uSec);
                            if (rc == CAN_HS.CANHS_ERR_SUCCESS)
                            {
                                if (CANPort == 1)
                                {
                                    // GridPos starts as the current row count, which is the number
                                    // of IDs listed so far.
                                    GridPos= CAN1RxDGV_RowNo;   //Add rows to the next row of DataGridView
                                    if (!RxPauseThreadFlag) CAN1_RecvCnt++;
                                }
                                else if ((CANPort == 2))
                                {
                                    GridPos = CAN2RxDGV_RowNo;   //Add rows to the next row of DataGridView
                                    if (!RxPauseThreadFlag) CAN2_RecvCnt++;
                                }

                                if (!RxPauseThreadFlag)
                                {
                                    //DATE or String to display
                                    DisplayMODE_str = MODE.ToString("X1");
                                    if (RTR == 1)
                                    {
                                        if (MODE == (int)CANMode.MODE2A)
                                            DisplayID_str = CANID.ToString("X3");   //Standard CAN, Hex format
                                        else
                                            DisplayID_str = CANID.ToString("X8");   //Extended CAN, Hex format
                                        DisplayRTR_str = "Yes";
                                    }
                                    else
                                    {
                                        if (MODE == (int)CANMode.MODE2A)
                                            DisplayID_str = CANID.ToString("X3");   //Standard CAN, Hex format
                                        else
                                            DisplayID_str = CANID.ToString("X8");   //Extended CAN, Hex format
                                        DisplayRTR_str = "No";
                                    }
                                    if (DLC > 8) DLC = 8;
                                    Array.Clear(DisplayData_str, 0, 8);
                                    if (RTR == 0) //Get CAN data only when RTR=0
                                    {
                                        for (j = 0; j < DLC; j++)
                                        {
                                            DisplayData_str[j] = DATA[j].ToString("X2");
                                        }
                                    }
                                    // Both values are reset per frame, so a frame whose ID fits no
                                    // slot changes no row.
                                    SearchResult = 0;
                                    UpdateRow = 0;
                                    // Capping GridPos at 49 keeps the scan below within the 50
                                    // slots that the clear code resets.
                                    if (GridPos >= 50) GridPos = 49;
                                    switch (CANPort)
                                    {
                                        case 1:
                                            // The scan runs over slots 0..GridPos. Slots are
                                            // filled front to back, so the first empty slot means
                                            // this ID has not been seen yet. If every scanned slot
                                            // holds a different ID, SearchResult stays 0 and the
                                            // frame updates no row, although it is still recorded.
                                            for (j = 0; j <= GridPos; j++)
                                            {
                                                if (CAN1RxFrame[j].MsgValid == true)
                                                {
                                                    if (CAN1RxFrame[j].ID == CANID)
                                                    {
                                                        SearchResult = 2;
                                                        // From here on, GridPos holds the number of frames
                                                        // seen for this ID rather than a row position. For
                                                        // example, Num 4 becomes 5.
                                                        GridPos = CAN1RxFrame[j].Num + 1;
                                                        // The interval since this ID's previous frame, in
                                                        // microseconds. For example, a previous frame at
                                                        // 3.250000 s and this one at 3.260500 s give 3260500
                                                        // − 3250000 = 10500.
                                                        CANTime_Diff = (CANTime_Sec * 1000000 + CANTime_uSec) -
                                                                       (CAN1RxFrame[j].Time_Sec * 1000000 + CAN1RxFrame[j].Time_uSec);
                                                        // The largest and smallest intervals seen for this
                                                        // ID are kept in its slot.
                                                        if (CANTime_Diff > CAN1RxFrame[j].Time_MaxDiff)
                                                            CAN1RxFrame[j].Time_MaxDiff = CANTime_Diff;
                                                        if (CANTime_Diff < CAN1RxFrame[j].Time_MinDiff)
                                                            CAN1RxFrame[j].Time_MinDiff = CANTime_Diff;
                                                        // Shows the interval and its max and min in seconds
                                                        // with four decimals. For example, 10500 µs shows as
                                                        // "0.0105".
                                                        DisplayTime_str = String.Format("{0:0.0000} ({1:0.0000}/{2:0.0000})", (double)CANTime_Diff / 1000000,
                                                                                       (double)CAN1RxFrame[j].Time_MaxDiff / 1000000, (double)CAN1RxFrame[j].Time_MinDiff / 1000000);
                                                        CAN1RxFrame[j].MsgValid = true;
                                                        CAN1RxFrame[j].Num = GridPos;
                                                        CAN1RxFrame[j].ID = CANID;
                                                        // The current timestamp becomes the reference point
                                                        // for the next frame with this ID.
                                                        CAN1RxFrame[j].Time_Sec = CANTime_Sec;
                                                        CAN1RxFrame[j].Time_uSec = CANTime_uSec;
                                                        // The slot index is reused as the grid row to
                                                        // rewrite. This relies on rows being added in the
                                                        // same order that slots are filled.
                                                        UpdateRow = j;
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    // A new ID takes the empty slot with a count of 1.
                                                    // Because there is no earlier frame, its absolute
                                                    // timestamp is shown instead of an interval.
                                                    SearchResult = 1;
                                                    GridPos = 1;
                                                    DisplayTime_str = String.Format("{0}.{1:000000}", CANTime_Sec, CANTime_uSec);
                                                    CAN1RxFrame[j].MsgValid = true;
                                                    CAN1RxFrame[j].Num = 1;
                                                    CAN1RxFrame[j].ID = CANID;
                                                    CAN1RxFrame[j].Time_Sec = CANTime_Sec;
                                                    CAN1RxFrame[j].Time_uSec = CANTime_uSec;
                                                    break;
                                                }
                                            }
                                            break;
                                        case 2:
                                            // Port 2 uses the same slot search and statistics as
                                            // port 1, over CAN2RxFrame.
                                            for (j = 0; j <= GridPos; j++)
                                            {
                                                if (CAN2RxFrame[j].MsgValid == true)
                                                {
                                                    if (CAN2RxFrame[j].ID == CANID)
                                                    {
                                                        SearchResult = 2;
                                                        GridPos = CAN2RxFrame[j].Num + 1;
                                                        CANTime_Diff = (CANTime_Sec * 1000000 + CANTime_uSec) -
                                                                       (CAN2RxFrame[j].Time_Sec * 1000000 + CAN2RxFrame[j].Time_uSec);
                                                        if (CANTime_Diff > CAN2RxFrame[j].Time_MaxDiff)
                                                            CAN2RxFrame[j].Time_MaxDiff = CANTime_Diff;
                                                        if (CANTime_Diff < CAN2RxFrame[j].Time_MinDiff)
                                                            CAN2RxFrame[j].Time_MinDiff = CANTime_Diff;
                                                        DisplayTime_str = String.Format("{0:0.0000} ({1:0.0000}/{2:0.0000})", (double)CANTime_Diff / 1000000,
                                                                                        (double)CAN2RxFrame[j].Time_MaxDiff / 1000000, (double)CAN2RxFrame[j].Time_MinDiff / 1000000);
                                                        CAN2RxFrame[j].MsgValid = true;
                                                        CAN2RxFrame[j].Num = GridPos;
                                                        CAN2RxFrame[j].ID = CANID;
                                                        CAN2RxFrame[j].Time_Sec = CANTime_Sec;
                                                        CAN2RxFrame[j].Time_uSec = CANTime_uSec;
                                                        UpdateRow = j;
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    SearchResult = 1;
                                                    GridPos = 1;
                                                    DisplayTime_str = String.Format("{0}.{1:000000}", CANTime_Sec, CANTime_uSec);
                                                    CAN2RxFrame[j].MsgValid = true;
                                                    CAN2RxFrame[j].Num = 1;
                                                    CAN2RxFrame[j].ID = CANID;
                                                    CAN2RxFrame[j].Time_Sec = CANTime_Sec;
                                                    CAN2RxFrame[j].Time_uSec = CANTime_uSec;
                                                    break;
                                                }
                                            }
                                            break;
                                    }
                                    // Result 1 adds a row for the new ID, result 2 rewrites that
                                    // ID's existing row, and 0 touches the grid not at all.
                                    if (SearchResult == 1)
                                    {
                                        //Hex format: 1 9   8     3   2       2  2  2  2  2  2  2  2  2  16
                                        //State:      No    MODE  ID  RTR     D1 D2 D3 D4 D5 D6 D7 D8 Time
                                        //Add one row to the next row of the DataGridView
                                        AddCANRxGrid_RowData(CANPort, GridPos, DisplayMODE_str, DisplayID_str, DisplayRTR_str,
                                                            DLC, DisplayData_str[0],
                                                            DisplayData_str[1],
                                                            DisplayData_str[2],
                                                            DisplayData_str[3],
                                                            DisplayData_str[4],
                                                            DisplayData_str[5],
                                                            DisplayData_str[6],
                                                            DisplayData_str[7], DisplayTime_str);
                                    }
                                    else if (SearchResult == 2)
                                    {
                                        //Hex format: 1 9   8     3   2       2  2  2  2  2  2  2  2  2  16
                                        //State:      No    MODE  ID  RTR     D1 D2 D3 D4 D5 D6 D7 D8 Time
                                        //Update the existing row of this ID in the DataGridView
                                        ModifyCANRxGrid_RowData(CANPort, (int)UpdateRow, GridPos, DisplayMODE_str, DisplayID_str, DisplayRTR_str,
                                                            DLC, DisplayData_str[0],
                                                            DisplayData_str[1],
                                                            DisplayData_str[2],
                                                            DisplayData_str[3],
                                                            DisplayData_str[4],
                                                            DisplayData_str[5],
                                                            DisplayData_str[6],
                                                            DisplayData_str[7], DisplayTime_str);
                                    }
                                    // The timestamp is reset to absolute time before recording, so
                                    // the file gets timestamps rather than the interval text shown
                                    // in the grid.
                                    DisplayTime_str = String.Format("{0}.{1:000000}", CANTime_Sec, CANTime_uSec);
                                    if (CANPort == 1)
                                    {
                                        // Unlike scroll mode, this path writes without flushing
                                        // and without the size rollover.
                                        if ((RecordFlag_C1Rx == true) && (twDevice_P1 != null))
                                        {
                                            //1 9   8     3   2       2  2  2  2  2  2  2  2  2  16
                                            //No    MODE  ID  RTR     D1 D2 D3 D4 D5 D6 D7 D8 Time
                                            string StrWrite = String.Format("\"{0,7}    {1,1}    {2,8}   {3,3}   {4,2}     {5,2}    {6,2}    {7,2}    {8,2}    {9,2}    {10,2}    {11,2}    {12,2}   {13,16}\"",
                                                                        RecordDataIdx_P1, DisplayMODE_str, DisplayID_str, DisplayRTR_str,
                                                                        DLC, DisplayData_str[0],
                                                                        DisplayData_str[1],
                                                                        DisplayData_str[2],
                                                                        DisplayData_str[3],
                                                                        DisplayData_str[4],
                                                                        DisplayData_str[5],
                                                                        DisplayData_str[6],
                                                                        DisplayData_str[7], DisplayTime_str);
                                            twDevice_P1.WriteLine(StrWrite);
                                            RecordDataIdx_P1++;
                                        }
                                    }
                                    else if (CANPort == 2)
                                    {
                                        if ((RecordFlag_C2Rx == true) && (twDevice_P2 != null))
                                        {
                                            //Hex format: 1 9   8     3   2       2  2  2  2  2  2  2  2  2  16
                                            //State:      No    MODE  ID  RTR     D1 D2 D3 D4 D5 D6 D7 D8 Time
                                            string StrWrite = String.Format("\"{0,7}    {1,1}    {2,8}   {3,3}   {4,2}     {5,2}    {6,2}    {7,2}    {8,2}    {9,2}    {10,2}    {11,2}    {12,2}   {13,16}\"",
                                                                        RecordDataIdx_P2, DisplayMODE_str, DisplayID_str, DisplayRTR_str,
                                                                        DLC, DisplayData_str[0],
                                                                        DisplayData_str[1],
                                                                        DisplayData_str[2],
                                                                        DisplayData_str[3],
                                                                        DisplayData_str[4],
                                                                        DisplayData_str[5],
                                                                        DisplayData_str[6],
                                                                        DisplayData_str[7], DisplayTime_str);
                                            twDevice_P2.WriteLine(StrWrite);
                                            RecordDataIdx_P2++;
                                        }
                                    }
                                }
                            }
                        }
                        if (CANPort == 1)
                            SetCANRx_RecvCnt(CANPort, CAN1_RecvCnt);
                        else
                            SetCANRx_RecvCnt(CANPort, CAN2_RecvCnt);
                    }
                    // In list mode, rows are rewritten in place, so only a periodic refresh is
                    // needed.
                    if (sw.Elapsed.TotalMilliseconds > 500)
                    {
                        SetCANRxGrid_Refresh(CANPort);
                        sw.Reset();
                        sw.Start();
                    }

                    if (ClearDgvThreadFlag)
                    {
                        // Besides clearing the grid, all 50 slots are replaced with fresh entries.
                        // This makes every ID count as new afterwards, so slot order keeps
                        // matching row order.
                        SetCANRxGrid_ClearRow(CANPort);
                        switch (CANPort)
                        {
                            case 1:
                                ThreadFlag_C1Rx_ClearDGV = false;
                                for (i = 0; i < 50; i++)
                                    CAN1RxFrame[i] = new CANRxFrame();
                                break;
                            case 2:
                                ThreadFlag_C2Rx_ClearDGV = false;
                                for (i = 0; i < 50; i++)
                                    CAN2RxFrame[i] = new CANRxFrame();
                                break;
                        }
                    }
                    Thread.Sleep(1);
                }
            }
            #endregion
        }
        /// <summary>
        /// Endless transmit loop for one port. On each pass it walks the rows up to the port's
        /// TxDGV_RowNo and acts on each row's Status. Other code sets a row to Sending or
        /// HWSending, and this loop moves the row on from there. Ports other than 1 or 2 match no
        /// case and only sleep.
        /// </summary>
        private void WriteCANTxData(UInt16 DeviceID, Byte CANPort)
        {
            int rc = 0;
            String strID;
            // isIdle chooses the sleep at the end of a pass. It keeps whatever value the last row
            // to assign it left, even across passes.
            bool isIdle = true;
            while (true)
            {
                switch (CANPort)
                {
                    case 1:
                        for (int i = 0; i < CAN1TxDGV_RowNo; i++)
                        {
                            switch (CAN1TxFrame[i].Status)
                            {
                                // A Timer of 0 means send once: the row returns to NONE even if
                                // the send failed, and only a successful send is counted.
                                case (int)CANTxStatus.Sending: //Send 1 time
                                    if (CAN1TxFrame[i].Timer == 0)
                                    {
                                        rc = CAN_HS.CANHS_SetCANTxMsg(DeviceID, CANPort, CAN1TxFrame[i].MODE, CAN1TxFrame[i].ID, CAN1TxFrame[i].RTR, CAN1TxFrame[i].DLC, CAN1TxFrame[i].DATA);
                                        if (rc == CAN_HS.CANHS_ERR_SUCCESS)
                                        {
                                            CAN1_SendCnt++;
                                            SetCANTx_SendCnt(CANPort, CAN1_SendCnt);
                                        }
                                        CAN1TxFrame[i].Status = (int)CANTxStatus.NONE;
                                        isIdle = true;
                                    }
                                    else if (CAN1TxFrame[i].SendStopwatch.Elapsed.TotalMilliseconds >= CAN1TxFrame[i].Timer)
                                    {
                                        // For a nonzero Timer, the row is resent whenever its
                                        // stopwatch reaches Timer ms, and it stays in Sending. For
                                        // example, Timer 20 sends about every 20 ms.
                                        rc = CAN_HS.CANHS_SetCANTxMsg(DeviceID, CANPort, CAN1TxFrame[i].MODE, CAN1TxFrame[i].ID, CAN1TxFrame[i].RTR, CAN1TxFrame[i].DLC, CAN1TxFrame[i].DATA);
                                        if (rc == CAN_HS.CANHS_ERR_SUCCESS)
                                        {
                                            CAN1_SendCnt++;
                                            SetCANTx_SendCnt(CANPort, CAN1_SendCnt);
                                        }
                                        // The stopwatch restarts after each send, so the period
                                        // counts from the actual send. A late pass therefore
                                        // pushes every later send back.
                                        CAN1TxFrame[i].SendStopwatch.Reset();
                                        CAN1TxFrame[i].SendStopwatch.Start();
                                        // Marking the loop busy makes it sleep with 0 ms, which
                                        // keeps periodic timing close at the cost of CPU.
                                        isIdle = false;
                                    }
                                    break;
                                case (int)CANTxStatus.HWSending: //HWSend
                                    isIdle = true;
                                    // Hardware send mode is switched off before the message is
                                    // loaded. If this or any later step fails, the row drops back
                                    // to NONE.
                                    rc = CAN_HS.CANHS_SetCANHWSendMode(DeviceID, CANPort, 0);
                                    if (rc == CAN_HS.CANHS_ERR_SUCCESS)
                                    {   //Setting for trasmission loading
                                        // The period handed to the board is ten times Timer (for
                                        // example, Timer 5 gives 50), together with the number of
                                        // sends from HWSendCnt.
                                        rc = CAN_HS.CANHS_SetCANHWSendMsg(DeviceID, CANPort, CAN1TxFrame[i].MODE, CAN1TxFrame[i].ID, CAN1TxFrame[i].RTR,
                                                                                            CAN1TxFrame[i].DLC, CAN1TxFrame[i].DATA, (UInt32)(CAN1TxFrame[i].Timer * 10),
                                                                                            CAN1TxFrame[i].HWSendCnt);
                                        if (rc == CAN_HS.CANHS_ERR_SUCCESS)
                                        {
                                            // Switching the mode to 1 starts the transmission.
                                            // Only after that does the row move to HWSendStart.
                                            rc = CAN_HS.CANHS_SetCANHWSendMode(DeviceID, CANPort, 1);
                                            if (rc == CAN_HS.CANHS_ERR_SUCCESS)
                                            {   //Trigger the board to start transmission
                                                // The stopwatch restart makes the first status check
                                                // happen 500 ms later.
                                                CAN1TxFrame[i].SendStopwatch.Reset();
                                                CAN1TxFrame[i].SendStopwatch.Start();
                                                CAN1TxFrame[i].Status = (int)CANTxStatus.HWSendStart;
                                            }
                                            else
                                                CAN1TxFrame[i].Status = (int)CANTxStatus.NONE;
                                        }
                                        else
                                            CAN1TxFrame[i].Status = (int)CANTxStatus.NONE;
                                    }
                                    else
                                        CAN1TxFrame[i].Status = (int)CANTxStatus.NONE;
                                    break;
                                case (int)CANTxStatus.HWSendStart: //Monitor HW Sending status
                                    // Polls the board's send mode about every 500 ms. A failed
                                    // read leaves the state unchanged, so the check repeats on a
                                    // later pass.
                                    if (CAN1TxFrame[i].SendStopwatch.Elapsed.TotalMilliseconds >= 500)
                                    {
                                        Byte HW_SendMode = 0;
                                        isIdle = true;
                                        rc = CAN_HS.CANHS_GetCANHWSendMode(DeviceID, CANPort, ref HW_SendMode);
                                        if (rc == CAN_HS.CANHS_ERR_SUCCESS)
                                        {
                                            // A mode read back as 0 means the board has finished.
                                            // The button text is restored and the row is rewritten
                                            // with status "NONE".
                                            if (HW_SendMode == 0)
                                            {   //HW Send complete
                                                CAN1TxFrame[i].Status = (int)CANTxStatus.NONE;
                                                SetCANTx_HWSendBtnText(CANPort, "HWSend");
                                                // The ID is shown as three hex digits for MODE2A and
                                                // eight otherwise, the same rule the receive grid
                                                // uses.
                                                if (CAN1TxFrame[i].MODE == (int)CANMode.MODE2A)
                                                    strID = String.Format("{0:X3}", CAN1TxFrame[i].ID);
                                                else
                                                    strID = String.Format("{0:X8}", CAN1TxFrame[i].ID);
                                                // The row index i serves both as the row to rewrite
                                                // and as its displayed number.
                                                ModifyCANTxGrid_RowData(CANPort, i, Convert.ToUInt32(i),
                                                                                    String.Format("{0:X1}", CAN1TxFrame[i].MODE),
                                                                                    strID,
                                                                                    String.Format("{0:X1}", CAN1TxFrame[i].RTR),
                                                                                    String.Format("{0:X1}", CAN1TxFrame[i].DLC),
                                                                                    String.Format("{0:X2}", CAN1TxFrame[i].DATA[0]),
                                                                                    String.Format("{0:X2}", CAN1TxFrame[i].DATA[1]),
                                                                                    String.Format("{0:X2}", CAN1TxFrame[i].DATA[2]),
                                                                                    String.Format("{0:X2}", CAN1TxFrame[i].DATA[3]),
                                                                                    String.Format("{0:X2}", CAN1TxFrame[i].DATA[4]),
                                                                                    String.Format("{0:X2}", CAN1TxFrame[i].DATA[5]),
                                                                                    String.Format("{0:X2}", CAN1TxFrame[i].DATA[6]),
                                                                                    String.Format("{0:X2}", CAN1TxFrame[i].DATA[7]),
                                                                                    Convert.ToString(CAN1TxFrame[i].Timer),
                                                                                    "NONE");
                                            }
                                            else //HW is still sending
                                            {
                                                // While the board is still sending, the stopwatch
                                                // restarts so the next poll waits another 500 ms.
                                                CAN1TxFrame[i].SendStopwatch.Reset();
                                                CAN1TxFrame[i].SendStopwatch.Start();
                                            }
                                        }
                                    }
                                    break;
                                // NONE and any other status have nothing to do here.
                                default:
                                    isIdle = true;
                                    break;
                            }   //Switch(CAN1TxFrame[i].Status)
                        }   //for (int i=0; i<CAN1TxDGV_RowNo; i++)
                        break;
                    case 2:
                        // Port 2 runs the same state machine over CAN2TxFrame, its counters and
                        // its grid.
                        for (int i = 0; i < CAN2TxDGV_RowNo; i++)
                        {
                            switch (CAN2TxFrame[i].Status)
                            {
                                case (int)CANTxStatus.Sending: //Send 1 time
                                    if (CAN2TxFrame[i].Timer == 0)
                                    {
                                        rc = CAN_HS.CANHS_SetCANTxMsg(DeviceID, CANPort, CAN2TxFrame[i].MODE, CAN2TxFrame[i].ID, CAN2TxFrame[i].RTR, CAN2TxFrame[i].DLC, CAN2TxFrame[i].DATA);
                                        if (rc == CAN_HS.CANHS_ERR_SUCCESS)
                                        {
                                            CAN2_SendCnt++;
                                            SetCANTx_SendCnt(CANPort, CAN2_SendCnt);
                                        }
                                        CAN2TxFrame[i].Status = (int)CANTxStatus.NONE;
                                        isIdle = true;
                                    }
                                    else if (CAN2TxFrame[i].SendStopwatch.Elapsed.TotalMilliseconds >= CAN2TxFrame[i].Timer)
                                    {
                                        rc = CAN_HS.CANHS_SetCANTxMsg(DeviceID, CANPort, CAN2TxFrame[i].MODE, CAN2TxFrame[i].ID, CAN2TxFrame[i].RTR, CAN2TxFrame[i].DLC, CAN2TxFrame[i].DATA);
                                        if (rc == CAN_HS.CANHS_ERR_SUCCESS)
                                        {
                                            CAN2_SendCnt++;
                                            SetCANTx_SendCnt(CANPort, CAN2_SendCnt);
                                        }
                                        CAN2TxFrame[i].SendStopwatch.Reset();
                                        CAN2TxFrame[i].SendStopwatch.Start();
                                        isIdle = false;
                                    }
                                    break;
                                case (int)CANTxStatus.HWSending: //HWSend
                                    isIdle = true;
                                    rc = CAN_HS.CANHS_SetCANHWSendMode(DeviceID, CANPort, 0);
                                    if (rc == CAN_HS.CANHS_ERR_SUCCESS)
                                    {   //Setting for trasmission loading
                                        rc = CAN_HS.CANHS_SetCANHWSendMsg(DeviceID, CANPort, CAN2TxFrame[i].MODE, CAN2TxFrame[i].ID, CAN2TxFrame[i].RTR,
                                                                                            CAN2TxFrame[i].DLC, CAN2TxFrame[i].DATA, (UInt32)(CAN2TxFrame[i].Timer * 10),
                                                                                            CAN2TxFrame[i].HWSendCnt);
                                        if (rc == CAN_HS.CANHS_ERR_SUCCESS)
                                        {
                                            rc = CAN_HS.CANHS_SetCANHWSendMode(DeviceID, CANPort, 1);
                                            if (rc == CAN_HS.CANHS_ERR_SUCCESS)
                                            {   //Trigger the board to start transmission
                                                CAN2TxFrame[i].SendStopwatch.Reset();
                                                CAN2TxFrame[i].SendStopwatch.Start();
                                                CAN2TxFrame[i].Status = (int)CANTxStatus.HWSendStart;
                                            }
                                            else
                                                CAN2TxFrame[i].Status = (int)CANTxStatus.NONE;
                                        }
                                        else
                                            CAN2TxFrame[i].Status = (int)CANTxStatus.NONE;
                                    }
                                    else
                                        CAN2TxFrame[i].Status = (int)CANTxStatus.NONE;
                                    break;
                                case (int)CANTxStatus.HWSendStart: //Monitor HW Sending status
                                    if (CAN2TxFrame[i].SendStopwatch.Elapsed.TotalMilliseconds >= 500)
                                    {   //Check HW Sending's status per 500 msec
                                        Byte HW_SendMode = 0;
                                        isIdle = true;
                                        rc = CAN_HS.CANHS_GetCANHWSendMode(DeviceID, CANPort, ref HW_SendMode);
                                        if (rc == CAN_HS.CANHS_ERR_SUCCESS)
                                        {
                                            if (HW_SendMode == 0)
                                            {   //HW Send complete
                                                CAN2TxFrame[i].Status = (int)CANTxStatus.NONE;
                                                SetCANTx_HWSendBtnText(CANPort, "HWSend");
                                                if (CAN2TxFrame[i].MODE == (int)CANMode.MODE2A)
                                                    strID = String.Format("{0:X3}", CAN2TxFrame[i].ID);
                                                else
                                                    strID = String.Format("{0:X8}", CAN2TxFrame[i].ID);
                                                ModifyCANTxGrid_RowData(CANPort, i, Convert.ToUInt32(i),
                                                                                    String.Format("{0:X1}", CAN2TxFrame[i].MODE),
                                                                                    strID,
                                                                                    String.Format("{0:X1}", CAN2TxFrame[i].RTR),
                                                                                    String.Format("{0:X1}", CAN2TxFrame[i].DLC),
                                                                                    String.Format("{0:X2}", CAN2TxFrame[i].DATA[0]),
                                                                                    String.Format("{0:X2}", CAN2TxFrame[i].DATA[1]),
                                                                                    String.Format("{0:X2}", CAN2TxFrame[i].DATA[2]),
                                                                                    String.Format("{0:X2}", CAN2TxFrame[i].DATA[3]),
                                                                                    String.Format("{0:X2}", CAN2TxFrame[i].DATA[4]),
                                                                                    String.Format("{0:X2}", CAN2TxFrame[i].DATA[5]),
                                                                                    String.Format("{0:X2}", CAN2TxFrame[i].DATA[6]),
                                                                                    String.Format("{0:X2}", CAN2TxFrame[i].DATA[7]),
                                                                                    Convert.ToString(CAN2TxFrame[i].Timer),
                                                                                    "NONE");
                                            }
                                            else //HW is still sending
                                            {
                                                CAN2TxFrame[i].SendStopwatch.Reset();
                                                CAN2TxFrame[i].SendStopwatch.Start();
                                            }
                                        }
                                    }
                                    break;
                                default:
                                    isIdle = true;
                                    break;
                            }   //Switch(CAN2TxFrame[i].Status)
                        }   //for (int i=0; i<CAN2TxDGV_RowNo; i++)
                        break;
                }   //switch(CANPort)
                // An idle pass sleeps 1 ms. A pass with pending periodic sends only yields with
                // Sleep(0).
                if (isIdle == true)
                    Thread.Sleep(1);
                else
                    Thread.Sleep(0);
            }   //while(true)
        }
#endregion

#region DGV DataFunction
        /// <summary>
        /// Virtual-mode handler: the grid asks for each cell, and the value comes from the
        /// DataTable at the same row and column. If the grid asks for a row the table does not
        /// have, e.Value is left unset.
        /// </summary>
        private void dgvRxCAN1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if ((DataTable_CAN1RxDGV.Rows.Count == 0) || (e.RowIndex >= DataTable_CAN1RxDGV.Rows.Count))
                return;

            e.Value = DataTable_CAN1RxDGV.Rows[e.RowIndex][e.ColumnIndex];
        }
        /// <summary>
        /// Same lookup for the port 2 receive grid and its DataTable.
        /// </summary>
        private void dgvRxCAN2_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if ((DataTable_CAN2RxDGV.Rows.Count == 0) || (e.RowIndex >= DataTable_CAN2RxDGV.Rows.Count))
                return;

            e.Value = DataTable_CAN2RxDGV.Rows[e.RowIndex][e.ColumnIndex];
        }
        /// <summary>
        /// Serves transmit grid cells from the port 1 DataTable by row and column index.
        /// </summary>
        private void dgvTxCAN1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex == dgvSendMsg_P1.RowCount)  //This part is used to avoid index error when use "ctr+a" select all then instantly press "del" key
                return;

            e.Value = DataTable_CAN1TxDGV.Rows[e.RowIndex][e.ColumnIndex];
        }
        /// <summary>
        /// Serves transmit grid cells from the port 2 DataTable by row and column index.
        /// </summary>
        private void dgvTxCAN2_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex == dgvSendMsg_P2.RowCount)  //This part is used to avoid index error when use "ctr+a" select all then instantly press "del" key
                 return;

            e.Value = DataTable_CAN2TxDGV.Rows[e.RowIndex][e.ColumnIndex];
        }
#endregion
    }
}
