/*
 * Event handlers on the form for two CAN ports. The first group changes the software or hardware
 * send state of a selected transmit row and rewrites that row in its grid. The receive-mode radio
 * buttons restart a per-port background reader thread in overwrite or scroll mode. Other handlers
 * save the transmit tables of both ports to an INI-style file and rebuild both tables from one,
 * and export the received-data table of the selected tab to a text file. The handlers share the
 * CAN1TxFrame/CAN2TxFrame arrays, the selected-row indices, the reader Thread fields and the
 * received DataTables. The grids always show hexadecimal strings made from those arrays.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using CAN_HS_Net;
namespace I_7565_HS2_Utility
{
    public partial class mainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Toggles software sending of the selected port 2 transmit row. It then redraws that row
        /// from CAN2TxFrame so the grid matches the new Status. The grid's status cell gets
        /// strstatus, which is not always the same as the Status stored in the frame.
        /// </summary>
        private void btnSendMsg_P2_Send_Click(object sender, System.EventArgs e)
        {
            // A negative selected-row index skips the whole handler, so nothing changes and
            // nothing is redrawn.
            int indx = CAN2TxDGV_SelectedRowNo;
            if (indx >= 0)
            {
                string strID;
                string strstatus;
                // A Timer of zero or below takes the one-shot path. Status becomes Sending and the
                // stopwatch restarts, but the grid shows NONE and the button keeps the text
                // "Send", because there is no periodic send to pause.
                if (CAN2TxFrame[indx].Timer <= 0)
                {
                    strstatus = Convert.ToString(CANTxStatus.NONE);
                    SetCANTx_SendBtnText(2, "Send");
                    CAN2TxFrame[indx].Status = (int)CANTxStatus.Sending;
                    // Reset stops the stopwatch and clears it, so Start must follow to begin
                    // timing again from zero. Without Start the elapsed time would stay at zero.
                    CAN2TxFrame[indx].SendStopwatch.Reset();
                    CAN2TxFrame[indx].SendStopwatch.Start();
                }
                else
                {
                    // With a positive Timer, each click cycles the state. NONE and either hardware
                    // state go to Sending and the button reads "Pause". Sending goes back to NONE.
                    switch (CAN2TxFrame[indx].Status)
                    {
                        case (int)CANTxStatus.NONE:
                            strstatus = Convert.ToString(CANTxStatus.Sending);
                            SetCANTx_SendBtnText(2, "Pause");
                            CAN2TxFrame[indx].Status = (int)CANTxStatus.Sending;
                            CAN2TxFrame[indx].SendStopwatch.Reset();
                            CAN2TxFrame[indx].SendStopwatch.Start();
                            break;
                        // A row that is currently hardware-sending is switched to software
                        // sending. Hardware send mode on port 2 is turned off first and the HWSend
                        // button text is restored.
                        case (int)CANTxStatus.HWSending:
                        case (int)CANTxStatus.HWSendStart:
                            strstatus = Convert.ToString(CANTxStatus.Sending);
                            SetCANTx_SendBtnText(2, "Pause");
                            SetCANTx_HWSendBtnText(2, "HWSend");
                            CAN_HS.CANHS_SetCANHWSendMode(CANHS_DEVID, 2, 0);
                            CAN2TxFrame[indx].Status = (int)CANTxStatus.Sending;
                            CAN2TxFrame[indx].SendStopwatch.Reset();
                            CAN2TxFrame[indx].SendStopwatch.Start();
                            break;
                        // A click while Sending pauses the row. The stopwatch is left untouched,
                        // and the next click from NONE resets it anyway.
                        case (int)CANTxStatus.Sending:
                            strstatus = Convert.ToString(CANTxStatus.NONE);
                            SetCANTx_SendBtnText(2, "Send");
                            CAN2TxFrame[indx].Status = (int)CANTxStatus.NONE;
                            break;
                        // Any Status value not listed above falls back to NONE, so an unexpected
                        // value can't leave the button stuck on "Pause".
                        default:
                            strstatus = Convert.ToString(CANTxStatus.NONE);
                            SetCANTx_SendBtnText(2, "Send");
                            CAN2TxFrame[indx].Status = (int)CANTxStatus.NONE;
                            break;
                    }
                }

                // MODE2A IDs are shown with at least three hex digits and other modes with eight.
                // For example, 0x7FF shows as "7FF" in MODE2A and 0x18FF0001 shows as "18FF0001"
                // otherwise.
                if (CAN2TxFrame[indx].MODE == (int)CANMode.MODE2A)
                {
                    strID = string.Format("{0:X3}", CAN2TxFrame[indx].ID);
                }
                else
                {
                    strID = string.Format("{0:X8}", CAN2TxFrame[indx].ID);
                }
                // Rewrites grid row indx of port 2 in place, using indx as the row number. MODE,
                // RTR and DLC are shown as hex with at least one digit. Each data byte gets two
                // hex digits, so 10 becomes "0A". Timer is shown in its default decimal text.
                ModifyCANTxGrid_RowData(2, indx, Convert.ToUInt32(indx), 
                                        string.Format("{0:X1}", CAN2TxFrame[indx].MODE),
                                        strID, string.Format("{0:X1}", CAN2TxFrame[indx].RTR),
                                        string.Format("{0:X1}", CAN2TxFrame[indx].DLC),
                                        string.Format("{0:X2}", CAN2TxFrame[indx].DATA[0]),
                                        string.Format("{0:X2}", CAN2TxFrame[indx].DATA[1]),
                                        string.Format("{0:X2}", CAN2TxFrame[indx].DATA[2]),
                                        string.Format("{0:X2}", CAN2TxFrame[indx].DATA[3]),
                                        string.Format("{0:X2}", CAN2TxFrame[indx].DATA[4]),
                                        string.Format("{0:X2}", CAN2TxFrame[indx].DATA[5]),
                                        string.Format("{0:X2}", CAN2TxFrame[indx].DATA[6]),
                                        string.Format("{0:X2}", CAN2TxFrame[indx].DATA[7]),
                                        Convert.ToString(CAN2TxFrame[indx].Timer),
                                        strstatus);
            }
        }
        /// <summary>
        /// Switches the port 1 receive display to overwrite mode. It replaces the reader thread
        /// with one that calls ReadCANRxData with false for the scroll flag.
        /// </summary>
        private void rdoRecvMsg_P1_OverwriteMode_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires both on the radio button being unchecked and on the one being
            // checked. This guard makes only the newly checked button restart the reader.
            if (rdoRecvMsg_P1_OverwriteMode.Checked == true)
            {
                // Any exception from Abort is swallowed, including the one thrown when the field
                // is still null. Setup of the new thread then goes ahead either way.
                try
                {
                    Thread_C1Rx_RTimeDataToDGV.Abort();
                }
                catch (Exception)
                {
                }
                // The grid is detached from its data source before the new reader starts, so rows
                // from the old mode are no longer shown.
                SetCANRxGrid_DataSource(1, null);
                // The lambda passes a fixed scroll flag of false; this flag is the only difference
                // from the scroll-mode handler.
                Thread_C1Rx_RTimeDataToDGV = new System.Threading.Thread(
                                                 new System.Threading.ThreadStart(() => { ReadCANRxData(CANHS_DEVID, 1, false); }));
                Thread_C1Rx_RTimeDataToDGV.Priority = System.Threading.ThreadPriority.Normal;
                //設為背景執行緒(IsBackground)
                Thread_C1Rx_RTimeDataToDGV.IsBackground = true;
                Thread_C1Rx_RTimeDataToDGV.Start();
                // The scroll checkbox only applies in scroll mode, so it is disabled here and
                // enabled again by the scroll-mode handler.
                chkRecvMsg_P1_Scroll.Enabled = false;
            }
        }
  
        /// <summary>
        /// Same steps as the overwrite handler, but the new port 1 reader gets true for the scroll
        /// flag and the scroll checkbox is enabled.
        /// </summary>
        private void rdoRecvMsg_P1_ScrollMode_CheckedChanged(object sender, System.EventArgs e)
        {
             if (rdoRecvMsg_P1_ScrollMode.Checked == true)
            {
                try
                {
                    Thread_C1Rx_RTimeDataToDGV.Abort();
                }
                catch (Exception)
                {
                }
                SetCANRxGrid_DataSource(1, null);
                Thread_C1Rx_RTimeDataToDGV = new System.Threading.Thread(
                                                 new System.Threading.ThreadStart(() => { ReadCANRxData(CANHS_DEVID, 1, true); }));
                Thread_C1Rx_RTimeDataToDGV.Priority = System.Threading.ThreadPriority.Normal;
                //設為背景執行緒(IsBackground)
                Thread_C1Rx_RTimeDataToDGV.IsBackground = true;
                Thread_C1Rx_RTimeDataToDGV.Start();
                chkRecvMsg_P1_Scroll.Enabled = true;
            }
           
        }

        /// <summary>
        /// Port 2 version of the overwrite handler. It uses Thread_C2Rx_RTimeDataToDGV and grid 2
        /// instead of the port 1 thread and grid.
        /// </summary>
        private void rdoRecvMsg_P2_OverwriteMode_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdoRecvMsg_P2_OverwriteMode.Checked == true)
            {
                try
                {
                    Thread_C2Rx_RTimeDataToDGV.Abort();
                }
                catch (Exception)
                {
                }
                SetCANRxGrid_DataSource(2, null);
                Thread_C2Rx_RTimeDataToDGV = new System.Threading.Thread(
                                                 new System.Threading.ThreadStart(() => { ReadCANRxData(CANHS_DEVID, 2, false); }));
                Thread_C2Rx_RTimeDataToDGV.Priority = System.Threading.ThreadPriority.Normal;
                //設為背景執行緒(IsBackground)
                Thread_C2Rx_RTimeDataToDGV.IsBackground = true;
                Thread_C2Rx_RTimeDataToDGV.Start();
                chkRecvMsg_P2_Scroll.Enabled = false;
            }
        }

        /// <summary>
        /// Port 2 version of the scroll handler, passing true for the scroll flag and enabling
        /// chkRecvMsg_P2_Scroll.
        /// </summary>
        private void rdoRecvMsg_P2_ScrollMode_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdoRecvMsg_P2_ScrollMode.Checked == true)
            {
                try
                {
                    Thread_C2Rx_RTimeDataToDGV.Abort();
                }
                catch (Exception)
                {
                }
                SetCANRxGrid_DataSource(2, null);
                Thread_C2Rx_RTimeDataToDGV = new System.Threading.Thread(
                                                 new System.Threading.ThreadStart(() => { ReadCANRxData(CANHS_DEVID, 2, true); }));
                Thread_C2Rx_RTimeDataToDGV.Priority = System.Threading.ThreadPriority.Normal;
                //設為背景執行緒(IsBackground)
                Thread_C2Rx_RTimeDataToDGV.IsBackground = true;
                Thread_C2Rx_RTimeDataToDGV.Start();
                chkRecvMsg_P2_Scroll.Enabled = true;
            }
        }

        /// <summary>
        /// Writes the transmit tables of both ports to a file the user picks. Values are written in
        /// decimal, so ID 0x7FF is stored as "ID=2047". Load reads them back with decimal
        /// conversions.
        /// </summary>
        private void tspsaveConfiguration_Click(object sender, System.EventArgs e)
        {
            // The menu item stays disabled while the dialog and the write run. It is re-enabled
            // after the catch, so this also happens after a failure.
            tspsaveConfiguration.Enabled = false;
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.InitialDirectory = AppPaths.Path;
                saveFileDialog.FileName = "config";
                saveFileDialog.Filter = "Configuration Files (*.ini)|*.ini";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string sFile = saveFileDialog.FileName;
                    // An empty name gets a warning instead of a file.
                    if (sFile != "")
                    {
                        // Appends ".ini" unless the last four characters are exactly ".ini". For
                        // example, "config" becomes "config.ini", while "config.ini" is left as it
                        // is.
                        if (sFile.Length > 4)
                        {
                            if (sFile.Substring(sFile.Length - 4) != ".ini")
                            {
                                sFile += ".ini";
                            }
                        }
                        else
                        {
                            sFile += ".ini";
                        }
                        // StreamWriter creates the file or overwrites an existing one.
                        TextWriter txtWriter = new StreamWriter(sFile);
                        // Layout: a [ModuleName] section with Name, then [CAN1_TxNum] with TxNum.
                        // Next comes one [CAN1_Tx<i>] section per row with MODE, ID, RTR, DLC, D0
                        // to D7 and TIMER, and the same again for CAN2.
                        txtWriter.WriteLine("[ModuleName]");
                        txtWriter.WriteLine("Name=" + Global.DeviceName);
                        txtWriter.WriteLine("");
                        txtWriter.WriteLine("[CAN1_TxNum]");
                        // TxNum is the number of rows in the port 1 grid. Load uses it to know how
                        // many [CAN1_Tx<i>] sections to read.
                        txtWriter.WriteLine("TxNum=" + Convert.ToString(CAN1TxDGV_RowNo));
                        txtWriter.WriteLine("");
                        // Rows are written from CAN1TxFrame indices 0 to TxNum-1, matching the
                        // numbering that load uses for its section names.
                        for (int i = 0; i < CAN1TxDGV_RowNo; i++)
                        {
                            txtWriter.WriteLine("[CAN1_Tx" + Convert.ToString(i) + "]");
                            txtWriter.WriteLine("MODE=" + Convert.ToString(CAN1TxFrame[i].MODE));
                            txtWriter.WriteLine("ID=" + Convert.ToString(CAN1TxFrame[i].ID));
                            txtWriter.WriteLine("RTR=" + Convert.ToString(CAN1TxFrame[i].RTR));
                            txtWriter.WriteLine("DLC=" + Convert.ToString(CAN1TxFrame[i].DLC));
                            txtWriter.WriteLine("D0=" + Convert.ToString(CAN1TxFrame[i].DATA[0]));
                            txtWriter.WriteLine("D1=" + Convert.ToString(CAN1TxFrame[i].DATA[1]));
                            txtWriter.WriteLine("D2=" + Convert.ToString(CAN1TxFrame[i].DATA[2]));
                            txtWriter.WriteLine("D3=" + Convert.ToString(CAN1TxFrame[i].DATA[3]));
                            txtWriter.WriteLine("D4=" + Convert.ToString(CAN1TxFrame[i].DATA[4]));
                            txtWriter.WriteLine("D5=" + Convert.ToString(CAN1TxFrame[i].DATA[5]));
                            txtWriter.WriteLine("D6=" + Convert.ToString(CAN1TxFrame[i].DATA[6]));
                            txtWriter.WriteLine("D7=" + Convert.ToString(CAN1TxFrame[i].DATA[7]));
                            txtWriter.WriteLine("TIMER=" + Convert.ToString(CAN1TxFrame[i].Timer));
                            txtWriter.WriteLine("");
                        }
                        // Port 2 follows in the same layout under [CAN2_TxNum] and [CAN2_Tx<i>]
                        // sections.
                        txtWriter.WriteLine("[CAN2_TxNum]");
                        txtWriter.WriteLine("TxNum=" + Convert.ToString(CAN2TxDGV_RowNo));
                        txtWriter.WriteLine("");
                        for (int i = 0; i < CAN2TxDGV_RowNo; i++)
                        {
                            txtWriter.WriteLine("[CAN2_Tx" + Convert.ToString(i) + "]");
                            txtWriter.WriteLine("MODE=" + Convert.ToString(CAN2TxFrame[i].MODE));
                            txtWriter.WriteLine("ID=" + Convert.ToString(CAN2TxFrame[i].ID));
                            txtWriter.WriteLine("RTR=" + Convert.ToString(CAN2TxFrame[i].RTR));
                            txtWriter.WriteLine("DLC=" + Convert.ToString(CAN2TxFrame[i].DLC));
                            txtWriter.WriteLine("D0=" + Convert.ToString(CAN2TxFrame[i].DATA[0]));
                            txtWriter.WriteLine("D1=" + Convert.ToString(CAN2TxFrame[i].DATA[1]));
                            txtWriter.WriteLine("D2=" + Convert.ToString(CAN2TxFrame[i].DATA[2]));
                            txtWriter.WriteLine("D3=" + Convert.ToString(CAN2TxFrame[i].DATA[3]));
                            txtWriter.WriteLine("D4=" + Convert.ToString(CAN2TxFrame[i].DATA[4]));
                            txtWriter.WriteLine("D5=" + Convert.ToString(CAN2TxFrame[i].DATA[5]));
                            txtWriter.WriteLine("D6=" + Convert.ToString(CAN2TxFrame[i].DATA[6]));
                            txtWriter.WriteLine("D7=" + Convert.ToString(CAN2TxFrame[i].DATA[7]));
                            txtWriter.WriteLine("TIMER=" + Convert.ToString(CAN2TxFrame[i].Timer));
                            txtWriter.WriteLine("");
                        }
                        // Close flushes the buffered text to disk. The success message only
                        // appears after the close has finished.
                        txtWriter.Close();
                        MessageBox.Show(string.Format(@"Save data into {0} successfully.", sFile), "Info.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("Illegal file name.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure from the dialog, the file creation or the writes ends up here. The
                // message shows the full exception text.
                MessageBox.Show(string.Format(@"Fail to save data, {0}", ex.ToString()));
            }
            tspsaveConfiguration.Enabled = true;
        }

        /// <summary>
        /// Rebuilds both transmit tables from a file written by the save handler. The Name entry
        /// must match Global.DeviceName before any row is read.
        /// </summary>
        private void tsploadConfiguration_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = AppPaths.Path;
            openFileDialog.FileName = "config";
            openFileDialog.Filter = "Configuration files (*.ini)|*.ini";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string sFile = openFileDialog.FileName;
                // If the chosen file does not exist, nothing happens and both tables keep their
                // current contents.
                if (System.IO.File.Exists(sFile) == true)
                {
                    // Both tables are cleared before the file is checked. A file with the wrong
                    // device name, or one that fails partway, therefore leaves the tables empty or
                    // partly filled.
                    btnSendMsg_P1_DelTable_Click(null, null);
                    btnSendMsg_P2_DelTable_Click(null, null);
                    // Every value is read with a null default, and each field is assigned only
                    // when the read returns non-null.
                    IniFiles ini = new IniFiles(sFile);
                    try
                    {
                        string s, k, v;
                        UInt32 TxNum = 0;
                        s = "ModuleName";
                        k = "Name";
                        v = ini.ReadString(s, k, null);
                        // If the Name entry is missing or differs from the device name, an
                        // exception is thrown and caught below. In that case no rows are loaded.
                        if (v != Global.DeviceName)
                        {
                            throw new Exception("Illegal configuration file");
                        }

                        // The count is reset before each port's section is read, so a missing
                        // TxNum for port 2 doesn't reuse the count from port 1.
                        TxNum = 0;
                        s = "CAN1_TxNum";
                        k = "TxNum";
                        v = ini.ReadString(s, k, null);
                        if (v != null)
                        {
                            // The count is parsed as a 16-bit value. Text that is not a number, or
                            // is above 65535, throws, and the catch reports it.
                            TxNum = Convert.ToUInt16(v);
                        }
                        // Sections are read in order from CAN1_Tx0. A section absent from the file
                        // leaves its frame fields unchanged, but a row is still added for it.
                        for (int i = 0; i < TxNum; i++)
                        {
                            s = "CAN1_Tx" + Convert.ToString(i);
                            k = "MODE";
                            v = ini.ReadString(s, k, null);
                            // Each numeric key is parsed in decimal, to match what save wrote. A
                            // byte field given a value above 255 throws and stops the load at that
                            // row.
                            if (v != null)
                            {
                                CAN1TxFrame[i].MODE = Convert.ToByte(v);
                            }
                            k = "ID";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN1TxFrame[i].ID = Convert.ToUInt32(v);
                            }
                            k = "RTR";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN1TxFrame[i].RTR = Convert.ToByte(v);
                            }
                            k = "DLC";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN1TxFrame[i].DLC = Convert.ToByte(v);
                            }
                            k = "D0";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN1TxFrame[i].DATA[0] = Convert.ToByte(v);
                            }
                            k = "D1";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN1TxFrame[i].DATA[1] = Convert.ToByte(v);
                            }
                            k = "D2";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN1TxFrame[i].DATA[2] = Convert.ToByte(v);
                            }
                            k = "D3";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN1TxFrame[i].DATA[3] = Convert.ToByte(v);
                            }
                            k = "D4";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN1TxFrame[i].DATA[4] = Convert.ToByte(v);
                            }
                            k = "D5";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN1TxFrame[i].DATA[5] = Convert.ToByte(v);
                            }
                            k = "D6";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN1TxFrame[i].DATA[6] = Convert.ToByte(v);
                            }
                            k = "D7";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN1TxFrame[i].DATA[7] = Convert.ToByte(v);
                            }
                            k = "TIMER";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                // Timer is parsed as a double. Its sign decides later whether the
                                // send handlers treat the row as one-shot (zero or below) or
                                // periodic.
                                CAN1TxFrame[i].Timer = Convert.ToDouble(v);
                            }

                            // Uses the same ID widths as the send handlers: three hex digits for
                            // MODE2A, eight otherwise.
                            string strID;
                            if (CAN1TxFrame[i].MODE == (int)CANMode.MODE2A)
                            {
                                strID = string.Format("{0:X3}", CAN1TxFrame[i].ID);
                            }
                            else
                            {
                                strID = string.Format("{0:X8}", CAN1TxFrame[i].ID);
                            }
                            // Each loaded row is added to the grid straight away with status NONE.
                            // Rows loaded before a failure therefore stay visible.
                            AddCANTxGrid_RowData(1, Convert.ToUInt32(i),
                                                 string.Format("{0:X1}", CAN1TxFrame[i].MODE),
                                                 strID, string.Format("{0:X1}", CAN1TxFrame[i].RTR),
                                                 string.Format("{0:X1}", CAN1TxFrame[i].DLC),
                                                 string.Format("{0:X2}", CAN1TxFrame[i].DATA[0]),
                                                 string.Format("{0:X2}", CAN1TxFrame[i].DATA[1]),
                                                 string.Format("{0:X2}", CAN1TxFrame[i].DATA[2]),
                                                 string.Format("{0:X2}", CAN1TxFrame[i].DATA[3]),
                                                 string.Format("{0:X2}", CAN1TxFrame[i].DATA[4]),
                                                 string.Format("{0:X2}", CAN1TxFrame[i].DATA[5]),
                                                 string.Format("{0:X2}", CAN1TxFrame[i].DATA[6]),
                                                 string.Format("{0:X2}", CAN1TxFrame[i].DATA[7]),
                                                 Convert.ToString(CAN1TxFrame[i].Timer),
                                                 Convert.ToString(CANTxStatus.NONE));
                        }

                        // The port 2 part repeats the port 1 steps against CAN2TxFrame and grid 2.
                        TxNum = 0;
                        s = "CAN2_TxNum";
                        k = "TxNum";
                        v = ini.ReadString(s, k, null);
                        if (v != null)
                        {
                            TxNum = Convert.ToUInt16(v);
                        }
                        // Rows are read from CAN2_Tx0 up to TxNum-1, the same numbering that save
                        // used for port 2.
                        for (int i = 0; i < TxNum; i++)
                        {
                            s = "CAN2_Tx" + Convert.ToString(i);
                            k = "MODE";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN2TxFrame[i].MODE = Convert.ToByte(v);
                            }
                            k = "ID";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN2TxFrame[i].ID = Convert.ToUInt32(v);
                            }
                            k = "RTR";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN2TxFrame[i].RTR = Convert.ToByte(v);
                            }
                            k = "DLC";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN2TxFrame[i].DLC = Convert.ToByte(v);
                            }
                            k = "D0";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN2TxFrame[i].DATA[0] = Convert.ToByte(v);
                            }
                            k = "D1";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN2TxFrame[i].DATA[1] = Convert.ToByte(v);
                            }
                            k = "D2";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN2TxFrame[i].DATA[2] = Convert.ToByte(v);
                            }
                            k = "D3";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN2TxFrame[i].DATA[3] = Convert.ToByte(v);
                            }
                            k = "D4";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN2TxFrame[i].DATA[4] = Convert.ToByte(v);
                            }
                            k = "D5";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN2TxFrame[i].DATA[5] = Convert.ToByte(v);
                            }
                            k = "D6";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN2TxFrame[i].DATA[6] = Convert.ToByte(v);
                            }
                            k = "D7";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN2TxFrame[i].DATA[7] = Convert.ToByte(v);
                            }
                            k = "TIMER";
                            v = ini.ReadString(s, k, null);
                            if (v != null)
                            {
                                CAN2TxFrame[i].Timer = Convert.ToDouble(v);
                            }

                            string strID;
                            if (CAN2TxFrame[i].MODE == (int)CANMode.MODE2A)
                            {
                                strID = string.Format("{0:X3}", CAN2TxFrame[i].ID);
                            }
                            else
                            {
                                strID = string.Format("{0:X8}", CAN2TxFrame[i].ID);
                            }
                            // Loaded port 2 rows also start in status NONE, whatever state they
                            // were in when the file was saved.
                            AddCANTxGrid_RowData(2, Convert.ToUInt32(i),
                                                 string.Format("{0:X1}", CAN2TxFrame[i].MODE),
                                                 strID, string.Format("{0:X1}", CAN2TxFrame[i].RTR),
                                                 string.Format("{0:X1}", CAN2TxFrame[i].DLC),
                                                 string.Format("{0:X2}", CAN2TxFrame[i].DATA[0]),
                                                 string.Format("{0:X2}", CAN2TxFrame[i].DATA[1]),
                                                 string.Format("{0:X2}", CAN2TxFrame[i].DATA[2]),
                                                 string.Format("{0:X2}", CAN2TxFrame[i].DATA[3]),
                                                 string.Format("{0:X2}", CAN2TxFrame[i].DATA[4]),
                                                 string.Format("{0:X2}", CAN2TxFrame[i].DATA[5]),
                                                 string.Format("{0:X2}", CAN2TxFrame[i].DATA[6]),
                                                 string.Format("{0:X2}", CAN2TxFrame[i].DATA[7]),
                                                 Convert.ToString(CAN2TxFrame[i].Timer),
                                                 Convert.ToString(CANTxStatus.NONE));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Shows only the exception message, for example "Illegal configuration
                        // file" when the device name does not match.
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // Clearing the reference just drops this method's hold on the reader; nothing
                    // else is done with it afterwards.
                    ini = null;
                }
            }
        }

        /// <summary>
        /// Exports the received-data table of the currently selected port tab as fixed-width text.
        /// </summary>
        private void tspsaveReceivedData_Click(object sender, System.EventArgs e)
        {
            // Does nothing unless at least one port is enabled.
            if ((PortEnable_P1 == true) || (PortEnable_P2 == true))
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.InitialDirectory = AppPaths.Path;
                saveFileDialog.FileName = "data";
                saveFileDialog.Filter = "Text Files (*.txt)|*.txt";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string sFile = saveFileDialog.FileName;
                    if (sFile != "")
                    {
                        // Same extension rule as the configuration save: ".txt" is appended unless
                        // the last four characters are exactly ".txt".
                        if (sFile.Length > 4)
                        {
                            if (sFile.Substring(sFile.Length - 4) != ".txt")
                            {
                                sFile += ".txt";
                            }

                        }
                        else
                        {
                            sFile += ".txt";
                        }
                        TextWriter txtWriter = new StreamWriter(sFile);
                        // In a verbatim string a doubled quote stands for one quote character. The
                        // header line and every data line are therefore written wrapped in double
                        // quotes. The labels D1 to D8 correspond to table columns RxD0 to RxD7.
                        txtWriter.WriteLine(@"""     No  MODE    ID(hex)   RTR   DLC    D1    D2    D3    D4    D5    D6    D7    D8     TimeStamp(sec)""");
                        string sData;
                        // Tab index 0 exports port 1, and any other tab exports port 2.
                        if (tabCtl_CANPort.SelectedIndex == 0)
                        {
                            for (int i = 0; i < DataTable_CAN1RxDGV.Rows.Count; i++)
                            {
                                // Each {n,w} right-aligns its value to w characters, so an index
                                // of 5 becomes six spaces and "5". Values longer than their width
                                // are written in full, which shifts the rest of the line.
                                sData = string.Format(@"""{0,7}    {1,1}    {2,8}   {3,3}   {4,2}     {5,2}    {6,2}    {7,2}    {8,2}    {9,2}    {10,2}    {11,2}    {12,2}   {13,16}""",
                                    DataTable_CAN1RxDGV.Rows[i][(int)ColumnIndex.RxIndex], DataTable_CAN1RxDGV.Rows[i][(int)ColumnIndex.RxMODE], DataTable_CAN1RxDGV.Rows[i][(int)ColumnIndex.RxID],
                                    DataTable_CAN1RxDGV.Rows[i][(int)ColumnIndex.RxRTR], DataTable_CAN1RxDGV.Rows[i][(int)ColumnIndex.RxDLC],
                                    DataTable_CAN1RxDGV.Rows[i][(int)ColumnIndex.RxD0], DataTable_CAN1RxDGV.Rows[i][(int)ColumnIndex.RxD1],
                                    DataTable_CAN1RxDGV.Rows[i][(int)ColumnIndex.RxD2], DataTable_CAN1RxDGV.Rows[i][(int)ColumnIndex.RxD3],
                                    DataTable_CAN1RxDGV.Rows[i][(int)ColumnIndex.RxD4], DataTable_CAN1RxDGV.Rows[i][(int)ColumnIndex.RxD5],
                                    DataTable_CAN1RxDGV.Rows[i][(int)ColumnIndex.RxD6], DataTable_CAN1RxDGV.Rows[i][(int)ColumnIndex.RxD7],
                                    DataTable_CAN1RxDGV.Rows[i][(int)ColumnIndex.RxTimeStamp]);
                                txtWriter.WriteLine(sData);
                            }
                        }
                        else
                        {
                            for (int i = 0; i < DataTable_CAN2RxDGV.Rows.Count; i++)
                            {
                                sData = string.Format(@"""{0,7}    {1,1}    {2,8}   {3,3}   {4,2}     {5,2}    {6,2}    {7,2}    {8,2}    {9,2}    {10,2}    {11,2}    {12,2}   {13,16}""",
                                    DataTable_CAN2RxDGV.Rows[i][(int)ColumnIndex.RxIndex], DataTable_CAN2RxDGV.Rows[i][(int)ColumnIndex.RxMODE], DataTable_CAN2RxDGV.Rows[i][(int)ColumnIndex.RxID],
                                    DataTable_CAN2RxDGV.Rows[i][(int)ColumnIndex.RxRTR], DataTable_CAN2RxDGV.Rows[i][(int)ColumnIndex.RxDLC],
                                    DataTable_CAN2RxDGV.Rows[i][(int)ColumnIndex.RxD0], DataTable_CAN2RxDGV.Rows[i][(int)ColumnIndex.RxD1],
                                    DataTable_CAN2RxDGV.Rows[i][(int)ColumnIndex.RxD2], DataTable_CAN2RxDGV.Rows[i][(int)ColumnIndex.RxD3],
                                    DataTable_CAN2RxDGV.Rows[i][(int)ColumnIndex.RxD4], DataTable_CAN2RxDGV.Rows[i][(int)ColumnIndex.RxD5],
                                    DataTable_CAN2RxDGV.Rows[i][(int)ColumnIndex.RxD6], DataTable_CAN2RxDGV.Rows[i][(int)ColumnIndex.RxD7],
                                    DataTable_CAN2RxDGV.Rows[i][(int)ColumnIndex.RxTimeStamp]);
                                txtWriter.WriteLine(sData);
                            }
                        }
                        // A blank line ends the file before the writer is closed.
                        txtWriter.WriteLine("");
                        txtWriter.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Loads one fixed message into port 1 hardware send and then turns hardware send mode on.
        /// The message uses MODE2A, ID 0x7FF and data bytes 01 to 08.
        /// </summary>
        private void btnHWSendTest_P1_Click(object sender, EventArgs e)
        {
            int ret = 0;
            byte[] data = {0x01, 0x02,
                            0x03, 0x04,
                            0x05, 0x06, 
                            0x07, 0x08};
            // The values passed after the ID are fixed in this handler and do not come from the
            // grid or the count box.
            ret = CAN_HS.CANHS_SetCANHWSendMsg(CANHS_DEVID, 1, (byte)(CANMode.MODE2A), 0x7FF, 0x01, 0x08, data, 1, 100);
            // Mode 1 turns hardware sending on, while other handlers pass 0 to turn it off.
            ret = CAN_HS.CANHS_SetCANHWSendMode(CANHS_DEVID, 1, 1);
        }

        /// <summary>
        /// Limits the hardware-send count box to digits and backspace.
        /// </summary>
        private void txtHWSendCnt_P1_KeyPress(object sender, KeyPressEventArgs e)
        {
            char keyChar = e.KeyChar;
            // Character 8 is backspace, which is let through so the user can delete. Any other
            // non-digit key is marked Handled and never reaches the box.
            if (keyChar != 8)
            {
                if ((keyChar < '0') || (keyChar > '9'))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// PadLeft(1, '0') only changes empty text, turning "" into "0", so the hardware-send
        /// handler never sees an empty box. Text such as "12" stays "12".
        /// </summary>
        private void txtHWSendCnt_P1_Leave(object sender, EventArgs e)
        {
            ((TextBox)sender).Text = ((TextBox)sender).Text.PadLeft(1, '0');
        }
        
        /// <summary>
        /// Starts or stops hardware sending for the selected port 1 row. It only records the count
        /// and Status in CAN1TxFrame and redraws the row; the only driver call it makes is the one
        /// that turns hardware mode off.
        /// </summary>
        private void btnSendMsg_P1_HWSend_Click(object sender, System.EventArgs e)
        {
            int indx = CAN1TxDGV_SelectedRowNo;
            if (indx >= 0)
            {
                int ret = 0;
                byte HW_SendMode = 0;
                // Reads the current hardware send mode of port 1. It is needed to refuse a new
                // hardware send while one is already running.
                ret = CAN_HS.CANHS_GetCANHWSendMode(CANHS_DEVID, 1, ref HW_SendMode);
                // If the mode can't be read, the handler returns without changing the row or the
                // buttons.
                if (ret != CAN_HS.CANHS_ERR_SUCCESS)
                {
                    return;
                }
                string strID, strstatus;
                UInt32 hwsendcnt = 0;
                // A positive Timer means a periodic row, so the count comes from the count box. A
                // one-shot row skips to the else branch and always gets a count of 1.
                if (CAN1TxFrame[indx].Timer > 0)
                {
                    if (chkHWSendCnt_P1.Checked == true)
                    {
                        // A box that holds no count (empty, or over uint.MaxValue) gives 0, so
                        // the row stays as it was, as with the count box unchecked.
                        UInt32.TryParse(txtHWSendCnt_P1.Text, out hwsendcnt);
                    }
                    else
                    {
                        hwsendcnt = 0;
                    }
                    // NONE and Sending may start a hardware send, while the two hardware states
                    // stop one.
                    switch(CAN1TxFrame[indx].Status)
                    {
                        case (int)CANTxStatus.NONE:
                        case (int)CANTxStatus.Sending:
                            #region
                            // Starts only when hardware mode is 0 and the count is positive. For
                            // example, with the box checked and holding "50", and with mode 0,
                            // HWSendCnt becomes 50 and Status becomes HWSending.
                            if ((HW_SendMode == 0) && (hwsendcnt > 0))
                            {
                                strstatus = Convert.ToString(CANTxStatus.HWSending);
                                SetCANTx_HWSendBtnText(1, "HWStop");
                                SetCANTx_SendBtnText(1, "Send");
                                CAN1TxFrame[indx].HWSendCnt = hwsendcnt;
                                CAN1TxFrame[indx].Status = (int)CANTxStatus.HWSending;
                            }
                            else
                            {
                                // With a count of 0, or hardware mode already on, the grid shows
                                // NONE but the frame's Status is left as it was.
                                strstatus = Convert.ToString(CANTxStatus.NONE);
                            }
                            #endregion
                            break;
                        // Stops a hardware send by setting port 1 hardware mode to 0.
                        case (int)CANTxStatus.HWSending:
                        case (int)CANTxStatus.HWSendStart:
                            #region
                            // Only a successful stop resets Status and the button text.
                            ret = CAN_HS.CANHS_SetCANHWSendMode(CANHS_DEVID, 1, 0);
                            if (ret == CAN_HS.CANHS_ERR_SUCCESS)
                            {
                                strstatus = Convert.ToString(CANTxStatus.NONE);
                                SetCANTx_HWSendBtnText(1, "HWSend");
                                CAN1TxFrame[indx].Status = (int)CANTxStatus.NONE;
                            }
                            else
                            {
                                // If the stop fails, Status is kept and the grid shows it again,
                                // so the row still reads as hardware-sending.
                                if (CAN1TxFrame[indx].Status == (int)CANTxStatus.HWSending)
                                {
                                    strstatus = Convert.ToString(CANTxStatus.HWSending);
                                }
                                else
                                {
                                    strstatus = Convert.ToString(CANTxStatus.HWSendStart);
                                }
                            }
                            #endregion
                            break;
                        // Unknown Status values are reset to NONE and the HWSend button text is
                        // restored.
                        default:
                            strstatus = Convert.ToString(CANTxStatus.NONE);
                            SetCANTx_HWSendBtnText(1, "HWSend");
                            CAN1TxFrame[indx].Status = (int)CANTxStatus.NONE;
                            break;
                    }
                }
                else
                {
                    // A one-shot row always gets a count of 1 and becomes HWSending, without
                    // checking the hardware mode read above.
                    hwsendcnt = 1;
                    strstatus = Convert.ToString(CANTxStatus.HWSending);
                    SetCANTx_HWSendBtnText(1, "HWStop");
                    CAN1TxFrame[indx].HWSendCnt = hwsendcnt;
                    CAN1TxFrame[indx].Status = (int)CANTxStatus.HWSending;
                }

                // ID widths are the same as in the other grid writers: three hex digits for
                // MODE2A, eight otherwise.
                if (CAN1TxFrame[indx].MODE == (int)CANMode.MODE2A)
                {
                    strID = string.Format("{0:X3}", CAN1TxFrame[indx].ID);
                }
                else
                {
                    strID = string.Format("{0:X8}", CAN1TxFrame[indx].ID);
                }
                // Rewrites row indx of the port 1 grid. strstatus can differ from the stored
                // Status, as in the no-start case above.
                ModifyCANTxGrid_RowData(1, indx, Convert.ToUInt32(indx),
                                        string.Format("{0:X1}", CAN1TxFrame[indx].MODE),
                                        strID, string.Format("{0:X1}", CAN1TxFrame[indx].RTR),
                                        string.Format("{0:X1}", CAN1TxFrame[indx].DLC),
                                        string.Format("{0:X2}", CAN1TxFrame[indx].DATA[0]),
                                        string.Format("{0:X2}", CAN1TxFrame[indx].DATA[1]),
                                        string.Format("{0:X2}", CAN1TxFrame[indx].DATA[2]),
                                        string.Format("{0:X2}", CAN1TxFrame[indx].DATA[3]),
                                        string.Format("{0:X2}", CAN1TxFrame[indx].DATA[4]),
                                        string.Format("{0:X2}", CAN1TxFrame[indx].DATA[5]),
                                        string.Format("{0:X2}", CAN1TxFrame[indx].DATA[6]),
                                        string.Format("{0:X2}", CAN1TxFrame[indx].DATA[7]),
                                        Convert.ToString(CAN1TxFrame[indx].Timer),
                                        strstatus);
            }
        }
    }
}
