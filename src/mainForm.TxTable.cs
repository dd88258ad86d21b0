/*
 * Handles the transmit-table buttons for two CAN ports. Each port keeps a 20-slot array of
 * CANTxFrame objects, a DataGridView that mirrors it row for row, a row count and a selected-row
 * index. Add and Modify copy the mode, ID, RTR, DLC, data bytes and timer from the port's edit
 * controls into a frame, then write that frame into the grid as hex text. Delete pauses the thread
 * held in the port's Thread_CxTx_DGVDataToCAN field, if one exists, while later frames and rows
 * move up by one; DelTable resets the whole table. Send switches a frame's Status between NONE and
 * Sending, restarting its stopwatch, and updates the Send button caption and the grid's status
 * column.
 */
using System.Windows.Forms;
using CAN_HS_Net;

namespace I_7565_HS2_Utility
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Builds a new frame for port 1 at slot CAN1TxDGV_RowNo from the edit controls and appends
        /// it to dgvSendMsg_P1 through AddCANTxGrid_RowData. The slot index doubles as the grid row
        /// index, so the array and the grid stay in step only while every row is added through this
        /// path.
        /// </summary>
        private void btnSendMsg_P1_Add_Click(object sender, System.EventArgs e)
        {
            // The table holds 20 frames (slots 0 to 19). When it is full, the click adds nothing
            // and only the selection check below runs.
            if (CAN1TxDGV_RowNo < 20)
            {
                // The combo box indexes are stored as the raw field values: the Mode index is
                // compared with CANMode.MODE2A below, and the DLC index is the number of data
                // bytes read.
                CAN1TxFrame[CAN1TxDGV_RowNo].MODE = (byte)cboSendMsg_P1_Mode.SelectedIndex;
                // The ID text is parsed as hexadecimal, so "1A" becomes 26. Text that is not valid
                // hex makes Convert throw, and the handler stops before the grid is touched. Any
                // fields already assigned, such as MODE here, keep their new values in the frame.
                CAN1TxFrame[CAN1TxDGV_RowNo].ID = System.Convert.ToUInt32(txtSendMsg_P1_ID.Text, 16);
                CAN1TxFrame[CAN1TxDGV_RowNo].RTR = (byte)cboSendMsg_P1_RTR.SelectedIndex;
                CAN1TxFrame[CAN1TxDGV_RowNo].DLC = (byte)cboSendMsg_P1_DLC.SelectedIndex;
                // Only the first DLC bytes are read from D1..D8. For example, DLC 3 parses D1, D2
                // and D3 into DATA[0..2], and DATA[3..7] keep whatever the frame already held.
                // Every iteration past 7 matches no case and changes nothing.
                for (byte i = 0; i < CAN1TxFrame[CAN1TxDGV_RowNo].DLC; i++)
                {
                    switch (i)
                    {
                        case 0:
                            CAN1TxFrame[CAN1TxDGV_RowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P1_D1.Text, 16);
                            break;

                        case 1:
                            CAN1TxFrame[CAN1TxDGV_RowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P1_D2.Text, 16);
                            break;

                        case 2:
                            CAN1TxFrame[CAN1TxDGV_RowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P1_D3.Text, 16);
                            break;

                        case 3:
                            CAN1TxFrame[CAN1TxDGV_RowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P1_D4.Text, 16);
                            break;

                        case 4:
                            CAN1TxFrame[CAN1TxDGV_RowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P1_D5.Text, 16);
                            break;

                        case 5:
                            CAN1TxFrame[CAN1TxDGV_RowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P1_D6.Text, 16);
                            break;

                        case 6:
                            CAN1TxFrame[CAN1TxDGV_RowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P1_D7.Text, 16);
                            break;

                        case 7:
                            CAN1TxFrame[CAN1TxDGV_RowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P1_D8.Text, 16);
                            break;
                    }
                }

                CAN1TxFrame[CAN1TxDGV_RowNo].Timer = System.Convert.ToDouble(txtSendMsg_P1_Timer.Text);
                if (CAN1TxFrame[CAN1TxDGV_RowNo].Timer != 0.0 && CAN1TxFrame[CAN1TxDGV_RowNo].Timer < 0.1)
                    CAN1TxFrame[CAN1TxDGV_RowNo].Timer = 0.1;

                // Each new row starts out not sending, whatever state the slot's previous frame
                // had.
                CAN1TxFrame[CAN1TxDGV_RowNo].Status = (int)CANTxStatus.NONE;

                string id;

                // A MODE2A frame shows its ID with at least 3 hex digits, so 0x12 becomes "012".
                // Any other mode shows at least 8 digits, so the same ID becomes "00000012".
                // Larger IDs simply show more digits.
                if (CAN1TxFrame[CAN1TxDGV_RowNo].MODE == (int)CANMode.MODE2A)
                    id = string.Format("{0:X3}", CAN1TxFrame[CAN1TxDGV_RowNo].ID);
                else
                    id = string.Format("{0:X8}", CAN1TxFrame[CAN1TxDGV_RowNo].ID);

                // The first argument picks the port-1 table. All eight data bytes are written to
                // the grid, including those beyond DLC. The status column always starts as NONE.
                AddCANTxGrid_RowData(1, CAN1TxDGV_RowNo, string.Format("{0:X1}", CAN1TxFrame[CAN1TxDGV_RowNo].MODE), id, string.Format("{0:X1}", CAN1TxFrame[CAN1TxDGV_RowNo].RTR), string.Format("{0:X1}", CAN1TxFrame[CAN1TxDGV_RowNo].DLC), string.Format("{0:X2}", CAN1TxFrame[CAN1TxDGV_RowNo].DATA[0]), string.Format("{0:X2}", CAN1TxFrame[CAN1TxDGV_RowNo].DATA[1]), string.Format("{0:X2}", CAN1TxFrame[CAN1TxDGV_RowNo].DATA[2]), string.Format("{0:X2}", CAN1TxFrame[CAN1TxDGV_RowNo].DATA[3]), string.Format("{0:X2}", CAN1TxFrame[CAN1TxDGV_RowNo].DATA[4]), string.Format("{0:X2}", CAN1TxFrame[CAN1TxDGV_RowNo].DATA[5]), string.Format("{0:X2}", CAN1TxFrame[CAN1TxDGV_RowNo].DATA[6]), string.Format("{0:X2}", CAN1TxFrame[CAN1TxDGV_RowNo].DATA[7]), System.Convert.ToString(CAN1TxFrame[CAN1TxDGV_RowNo].Timer), System.Convert.ToString(CANTxStatus.NONE));
            }

            // Once the grid holds exactly one row, that row becomes the selection, so Modify,
            // Delete and Send have a target without the user clicking a row first. This check sits
            // outside the capacity test, but a full table has 20 rows, so it cannot fire then.
            if (dgvSendMsg_P1.RowCount == 1)
            {
                CAN1TxDGV_SelectedRowNo = 0;
            }
        }

        /// <summary>
        /// Port-2 counterpart of the Add handler. It uses the same steps and rules against
        /// CAN2TxFrame, the P2 controls, dgvSendMsg_P2 and table number 2.
        /// </summary>
        private void btnSendMsg_P2_Add_Click(object sender, System.EventArgs e)
        {
            // Same 20-slot limit as port 1. CAN2TxDGV_RowNo is both the next array slot and the
            // next grid row.
            if (CAN2TxDGV_RowNo < 20)
            {
                CAN2TxFrame[CAN2TxDGV_RowNo].MODE = (byte)cboSendMsg_P2_Mode.SelectedIndex;
                CAN2TxFrame[CAN2TxDGV_RowNo].ID = System.Convert.ToUInt32(txtSendMsg_P2_ID.Text, 16);
                CAN2TxFrame[CAN2TxDGV_RowNo].RTR = (byte)cboSendMsg_P2_RTR.SelectedIndex;
                CAN2TxFrame[CAN2TxDGV_RowNo].DLC = (byte)cboSendMsg_P2_DLC.SelectedIndex;
                for (byte i = 0; i < CAN2TxFrame[CAN2TxDGV_RowNo].DLC; i++)
                {
                    switch (i)
                    {
                        case 0:
                            CAN2TxFrame[CAN2TxDGV_RowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P2_D1.Text, 16);
                            break;

                        case 1:
                            CAN2TxFrame[CAN2TxDGV_RowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P2_D2.Text, 16);
                            break;

                        case 2:
                            CAN2TxFrame[CAN2TxDGV_RowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P2_D3.Text, 16);
                            break;

                        case 3:
                            CAN2TxFrame[CAN2TxDGV_RowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P2_D4.Text, 16);
                            break;

                        case 4:
                            CAN2TxFrame[CAN2TxDGV_RowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P2_D5.Text, 16);
                            break;

                        case 5:
                            CAN2TxFrame[CAN2TxDGV_RowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P2_D6.Text, 16);
                            break;

                        case 6:
                            CAN2TxFrame[CAN2TxDGV_RowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P2_D7.Text, 16);
                            break;

                        case 7:
                            CAN2TxFrame[CAN2TxDGV_RowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P2_D8.Text, 16);
                            break;
                    }
                }

                // Same timer rule: 0 stays 0, and any nonzero value below 0.1 (including
                // negatives) becomes 0.1.
                CAN2TxFrame[CAN2TxDGV_RowNo].Timer = System.Convert.ToDouble(txtSendMsg_P2_Timer.Text);
                if (CAN2TxFrame[CAN2TxDGV_RowNo].Timer != 0.0 && CAN2TxFrame[CAN2TxDGV_RowNo].Timer < 0.1)
                    CAN2TxFrame[CAN2TxDGV_RowNo].Timer = 0.1;

                CAN2TxFrame[CAN2TxDGV_RowNo].Status = (int)CANTxStatus.NONE;

                string id;

                // ID width follows the mode just as on port 1: at least 3 hex digits for MODE2A
                // and 8 otherwise.
                if (CAN2TxFrame[CAN2TxDGV_RowNo].MODE == (int)CANMode.MODE2A)
                    id = string.Format("{0:X3}", CAN2TxFrame[CAN2TxDGV_RowNo].ID);
                else
                    id = string.Format("{0:X8}", CAN2TxFrame[CAN2TxDGV_RowNo].ID);

                // Table number 2 routes the row into the port-2 grid. The row is built from the
                // frame just filled in, not directly from the text boxes, so the grid shows the
                // parsed and clamped values.
                AddCANTxGrid_RowData(2, CAN2TxDGV_RowNo, string.Format("{0:X1}", CAN2TxFrame[CAN2TxDGV_RowNo].MODE), id, string.Format("{0:X1}", CAN2TxFrame[CAN2TxDGV_RowNo].RTR), string.Format("{0:X1}", CAN2TxFrame[CAN2TxDGV_RowNo].DLC), string.Format("{0:X2}", CAN2TxFrame[CAN2TxDGV_RowNo].DATA[0]), string.Format("{0:X2}", CAN2TxFrame[CAN2TxDGV_RowNo].DATA[1]), string.Format("{0:X2}", CAN2TxFrame[CAN2TxDGV_RowNo].DATA[2]), string.Format("{0:X2}", CAN2TxFrame[CAN2TxDGV_RowNo].DATA[3]), string.Format("{0:X2}", CAN2TxFrame[CAN2TxDGV_RowNo].DATA[4]), string.Format("{0:X2}", CAN2TxFrame[CAN2TxDGV_RowNo].DATA[5]), string.Format("{0:X2}", CAN2TxFrame[CAN2TxDGV_RowNo].DATA[6]), string.Format("{0:X2}", CAN2TxFrame[CAN2TxDGV_RowNo].DATA[7]), System.Convert.ToString(CAN2TxFrame[CAN2TxDGV_RowNo].Timer), System.Convert.ToString(CANTxStatus.NONE));
            }

            // Selects the first row automatically when the port-2 grid has just received its only
            // row.
            if (dgvSendMsg_P2.RowCount == 1)
            {
                CAN2TxDGV_SelectedRowNo = 0;
            }
        }

        /// <summary>
        /// Overwrites the selected port-1 frame in place with the current edit-control values and
        /// rewrites its grid row. It parses the fields the same way as Add, including leaving data
        /// bytes beyond DLC untouched.
        /// </summary>
        private void btnSendMsg_P1_Modify_Click(object sender, System.EventArgs e)
        {
            var selectedRowNo = CAN1TxDGV_SelectedRowNo;

            // CAN1TxDGV_SelectedRowNo is -1 after DelTable, so nothing is modified until a row is
            // selected again.
            if (selectedRowNo >= 0)
            {
                CAN1TxFrame[selectedRowNo].MODE = (byte)cboSendMsg_P1_Mode.SelectedIndex;
                CAN1TxFrame[selectedRowNo].ID = System.Convert.ToUInt32(txtSendMsg_P1_ID.Text, 16);
                CAN1TxFrame[selectedRowNo].RTR = (byte)cboSendMsg_P1_RTR.SelectedIndex;
                CAN1TxFrame[selectedRowNo].DLC = (byte)cboSendMsg_P1_DLC.SelectedIndex;
                for (byte i = 0; i < CAN1TxFrame[selectedRowNo].DLC; i++)
                {
                    switch (i)
                    {
                        case 0:
                            CAN1TxFrame[selectedRowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P1_D1.Text, 16);
                            break;

                        case 1:
                            CAN1TxFrame[selectedRowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P1_D2.Text, 16);
                            break;

                        case 2:
                            CAN1TxFrame[selectedRowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P1_D3.Text, 16);
                            break;

                        case 3:
                            CAN1TxFrame[selectedRowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P1_D4.Text, 16);
                            break;

                        case 4:
                            CAN1TxFrame[selectedRowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P1_D5.Text, 16);
                            break;

                        case 5:
                            CAN1TxFrame[selectedRowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P1_D6.Text, 16);
                            break;

                        case 6:
                            CAN1TxFrame[selectedRowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P1_D7.Text, 16);
                            break;

                        case 7:
                            CAN1TxFrame[selectedRowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P1_D8.Text, 16);
                            break;
                    }
                }

                CAN1TxFrame[selectedRowNo].Timer = System.Convert.ToDouble(txtSendMsg_P1_Timer.Text);
                if (CAN1TxFrame[selectedRowNo].Timer != 0.0 && CAN1TxFrame[selectedRowNo].Timer < 0.1)
                    CAN1TxFrame[selectedRowNo].Timer = 0.1;

                // Editing a frame always stops it: Status goes back to NONE even if the row was
                // Sending.
                CAN1TxFrame[selectedRowNo].Status = (int)CANTxStatus.NONE;

                string id;

                if (CAN1TxFrame[selectedRowNo].MODE == (int)CANMode.MODE2A)
                    id = string.Format("{0:X3}", CAN1TxFrame[selectedRowNo].ID);
                else
                    id = string.Format("{0:X8}", CAN1TxFrame[selectedRowNo].ID);

                // The row index is passed twice, once as int and once converted to UInt32. The
                // status column is written as NONE to match the reset above.
                ModifyCANTxGrid_RowData(1, selectedRowNo, System.Convert.ToUInt32(selectedRowNo), string.Format("{0:X1}", CAN1TxFrame[selectedRowNo].MODE), id, string.Format("{0:X1}", CAN1TxFrame[selectedRowNo].RTR), string.Format("{0:X1}", CAN1TxFrame[selectedRowNo].DLC), string.Format("{0:X2}", CAN1TxFrame[selectedRowNo].DATA[0]), string.Format("{0:X2}", CAN1TxFrame[selectedRowNo].DATA[1]), string.Format("{0:X2}", CAN1TxFrame[selectedRowNo].DATA[2]), string.Format("{0:X2}", CAN1TxFrame[selectedRowNo].DATA[3]), string.Format("{0:X2}", CAN1TxFrame[selectedRowNo].DATA[4]), string.Format("{0:X2}", CAN1TxFrame[selectedRowNo].DATA[5]), string.Format("{0:X2}", CAN1TxFrame[selectedRowNo].DATA[6]), string.Format("{0:X2}", CAN1TxFrame[selectedRowNo].DATA[7]), System.Convert.ToString(CAN1TxFrame[selectedRowNo].Timer), System.Convert.ToString(CANTxStatus.NONE));
                // Because Status was set to NONE a few lines up, the NONE case is the one taken
                // here and the button caption becomes "Send". Other statuses leave the caption
                // unchanged.
                switch (CAN1TxFrame[selectedRowNo].Status)
                {
                    case (int)CANTxStatus.NONE:
                        SetCANTx_SendBtnText(1, "Send");
                        break;

                    case (int)CANTxStatus.Sending:
                        SetCANTx_SendBtnText(1, "Pause");
                        break;
                }
            }
        }

        /// <summary>
        /// Port-2 version of Modify. It reads the P2 controls into CAN2TxFrame at
        /// CAN2TxDGV_SelectedRowNo and redraws that row in the port-2 grid.
        /// </summary>
        private void btnSendMsg_P2_Modify_Click(object sender, System.EventArgs e)
        {
            var selectedRowNo = CAN2TxDGV_SelectedRowNo;

            // A negative selection (-1 after DelTable) makes the click do nothing.
            if (selectedRowNo >= 0)
            {
                CAN2TxFrame[selectedRowNo].MODE = (byte)cboSendMsg_P2_Mode.SelectedIndex;
                CAN2TxFrame[selectedRowNo].ID = System.Convert.ToUInt32(txtSendMsg_P2_ID.Text, 16);
                CAN2TxFrame[selectedRowNo].RTR = (byte)cboSendMsg_P2_RTR.SelectedIndex;
                CAN2TxFrame[selectedRowNo].DLC = (byte)cboSendMsg_P2_DLC.SelectedIndex;
                for (byte i = 0; i < CAN2TxFrame[selectedRowNo].DLC; i++)
                {
                    switch (i)
                    {
                        case 0:
                            CAN2TxFrame[selectedRowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P2_D1.Text, 16);
                            break;

                        case 1:
                            CAN2TxFrame[selectedRowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P2_D2.Text, 16);
                            break;

                        case 2:
                            CAN2TxFrame[selectedRowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P2_D3.Text, 16);
                            break;

                        case 3:
                            CAN2TxFrame[selectedRowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P2_D4.Text, 16);
                            break;

                        case 4:
                            CAN2TxFrame[selectedRowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P2_D5.Text, 16);
                            break;

                        case 5:
                            CAN2TxFrame[selectedRowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P2_D6.Text, 16);
                            break;

                        case 6:
                            CAN2TxFrame[selectedRowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P2_D7.Text, 16);
                            break;

                        case 7:
                            CAN2TxFrame[selectedRowNo].DATA[i] = System.Convert.ToByte(txtSendMsg_P2_D8.Text, 16);
                            break;
                    }
                }

                CAN2TxFrame[selectedRowNo].Timer = System.Convert.ToDouble(txtSendMsg_P2_Timer.Text);
                if (CAN2TxFrame[selectedRowNo].Timer != 0.0 && CAN2TxFrame[selectedRowNo].Timer < 0.1)
                    CAN2TxFrame[selectedRowNo].Timer = 0.1;

                // As on port 1, a modified port-2 frame returns to NONE, which stops any repeated
                // sending of it.
                CAN2TxFrame[selectedRowNo].Status = (int)CANTxStatus.NONE;

                string id;

                if (CAN2TxFrame[selectedRowNo].MODE == (int)CANMode.MODE2A)
                    id = string.Format("{0:X3}", CAN2TxFrame[selectedRowNo].ID);
                else
                    id = string.Format("{0:X8}", CAN2TxFrame[selectedRowNo].ID);

                ModifyCANTxGrid_RowData(2, selectedRowNo, System.Convert.ToUInt32(selectedRowNo), string.Format("{0:X1}", CAN2TxFrame[selectedRowNo].MODE), id, string.Format("{0:X1}", CAN2TxFrame[selectedRowNo].RTR), string.Format("{0:X1}", CAN2TxFrame[selectedRowNo].DLC), string.Format("{0:X2}", CAN2TxFrame[selectedRowNo].DATA[0]), string.Format("{0:X2}", CAN2TxFrame[selectedRowNo].DATA[1]), string.Format("{0:X2}", CAN2TxFrame[selectedRowNo].DATA[2]), string.Format("{0:X2}", CAN2TxFrame[selectedRowNo].DATA[3]), string.Format("{0:X2}", CAN2TxFrame[selectedRowNo].DATA[4]), string.Format("{0:X2}", CAN2TxFrame[selectedRowNo].DATA[5]), string.Format("{0:X2}", CAN2TxFrame[selectedRowNo].DATA[6]), string.Format("{0:X2}", CAN2TxFrame[selectedRowNo].DATA[7]), System.Convert.ToString(CAN2TxFrame[selectedRowNo].Timer), System.Convert.ToString(CANTxStatus.NONE));
                // With Status just reset to NONE, this switch sets the port-2 Send button caption
                // to "Send".
                switch (CAN2TxFrame[selectedRowNo].Status)
                {
                    case (int)CANTxStatus.NONE:
                        SetCANTx_SendBtnText(2, "Send");
                        break;

                    case (int)CANTxStatus.Sending:
                        SetCANTx_SendBtnText(2, "Pause");
                        break;
                }
            }
        }

        /// <summary>
        /// Resets the port-1 table: every one of the 20 slots gets a fresh CANTxFrame, the
        /// selection becomes -1, the row count returns to 0 and all grid rows are removed. Add then
        /// starts filling again from slot 0.
        /// </summary>
        private void btnSendMsg_P1_DelTable_Click(object sender, System.EventArgs e)
        {
            // All 20 slots are replaced, not just the used ones, so no stale data survives in
            // slots past the old row count.
            for (int i = 0; i < 20; i++)
            {
                CAN1TxFrame[i] = null;
                CAN1TxFrame[i] = new CANTxFrame();
            }
            // A selection of -1 is what Modify, Delete and Send check for to ignore clicks on an
            // empty table.
            CAN1TxDGV_SelectedRowNo = -1;
            CAN1TxDGV_RowNo = 0;
            dgvSendMsg_P1.Rows.Clear();
        }

        /// <summary>
        /// Port-2 counterpart of DelTable. It resets CAN2TxFrame, the port-2 counters and
        /// dgvSendMsg_P2 in the same way.
        /// </summary>
        private void btnSendMsg_P2_DelTable_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < 20; i++)
            {
                CAN2TxFrame[i] = null;
                CAN2TxFrame[i] = new CANTxFrame();
            }
            CAN2TxDGV_SelectedRowNo = -1;
            CAN2TxDGV_RowNo = 0;
            dgvSendMsg_P2.Rows.Clear();
        }

        /// <summary>
        /// Removes the selected port-1 row by shifting every later frame and grid row up one place,
        /// then dropping the last grid row. The array and the grid therefore keep the same order.
        /// </summary>
        private void btnSendMsg_P1_Delete_Click(object sender, System.EventArgs e)
        {
            int selectedRowNo = CAN1TxDGV_SelectedRowNo;

            // No selection means there is nothing to delete.
            if (selectedRowNo < 0)
                return;

            // The thread referenced by Thread_C1Tx_DGVDataToCAN is suspended, when one exists,
            // before the frame array changes, and resumed at the end. That thread does not run
            // while slots are replaced and shifted.
            if (Thread_C1Tx_DGVDataToCAN != null)
                Thread_C1Tx_DGVDataToCAN.Suspend();

            // The deleted slot first gets a blank frame. If the deleted row was the last one, the
            // loop below does not run and this blank frame stays in the slot.
            CAN1TxFrame[selectedRowNo] = null;
            CAN1TxFrame[selectedRowNo] = new CANTxFrame();

            // Example: with 5 rows (0 to 4) and row 1 selected, i runs 2, 3, 4. A clone of frame 2
            // goes to slot 1, 3 to 2, and 4 to 3, and grid rows 1 to 3 are rewritten from those
            // frames.
            for (int i = selectedRowNo + 1; i < CAN1TxDGV_RowNo; i++)
            {
                // Each slot receives a Clone of the frame at i rather than the same object. The
                // grid row is then built from frame i, which holds the same values.
                CAN1TxFrame[i - 1] = (CANTxFrame)CAN1TxFrame[i].Clone();
                string id;
                if (CAN1TxFrame[i].MODE == (int)CANMode.MODE2A)
                    id = string.Format("{0:X3}", CAN1TxFrame[i].ID);
                else
                    id = string.Format("{0:X8}", CAN1TxFrame[i].ID);

                // The status column shows only NONE or Sending. Any other Status value, such as a
                // hardware-send state, is displayed as NONE, while the cloned frame keeps its real
                // Status.
                string status;
                switch (CAN1TxFrame[i].Status)
                {
                    case (int)CANTxStatus.NONE:
                        status = System.Convert.ToString(CANTxStatus.NONE);
                        break;
                    case (int)CANTxStatus.Sending:
                        status = System.Convert.ToString(CANTxStatus.Sending);
                        break;
                    default:
                        status = System.Convert.ToString(CANTxStatus.NONE);
                        break;
                }

                // Rewrites grid row i-1 with the values of frame i, so the grid moves up in step
                // with the array.
                ModifyCANTxGrid_RowData(1, i - 1, System.Convert.ToUInt32(i - 1), string.Format("{0:X1}", CAN1TxFrame[i].MODE), id,
                    string.Format("{0:X1}", CAN1TxFrame[i].RTR), string.Format("{0:X1}", CAN1TxFrame[i].DLC), string.Format("{0:X2}", CAN1TxFrame[i].DATA[0]),
                    string.Format("{0:X2}", CAN1TxFrame[i].DATA[1]), string.Format("{0:X2}", CAN1TxFrame[i].DATA[2]), string.Format("{0:X2}", CAN1TxFrame[i].DATA[3]),
                    string.Format("{0:X2}", CAN1TxFrame[i].DATA[4]), string.Format("{0:X2}", CAN1TxFrame[i].DATA[5]), string.Format("{0:X2}", CAN1TxFrame[i].DATA[6]),
                    string.Format("{0:X2}", CAN1TxFrame[i].DATA[7]), System.Convert.ToString(CAN1TxFrame[i].Timer), status);
            }

            // The count drops by one before it is used as an index, so it now points at the grid's
            // last row. In the 5-row example, the count becomes 4 and row 4 is removed.
            CAN1TxDGV_RowNo -= 1;
            // Only the last grid row is removed, because the rows above it have already been
            // rewritten with the shifted content.
            dgvSendMsg_P1.Rows.RemoveAt((int)CAN1TxDGV_RowNo);
            // The selection moves up when it now points past the end. With 5 rows and row 4
            // deleted, the selection 4 becomes 3. Deleting the only row turns selection 0 into -1.
            if (CAN1TxDGV_SelectedRowNo >= CAN1TxDGV_RowNo)
                CAN1TxDGV_SelectedRowNo = CAN1TxDGV_SelectedRowNo - 1;

            // Resumes the port-1 transmit thread paused above, now that the array and grid agree
            // again.
            if (Thread_C1Tx_DGVDataToCAN != null)
                Thread_C1Tx_DGVDataToCAN.Resume();
        }

        /// <summary>
        /// Port-2 version of Delete. It uses the same shift-up, last-row removal and selection
        /// adjustment, pausing Thread_C2Tx_DGVDataToCAN while CAN2TxFrame is rearranged.
        /// </summary>
        private void btnSendMsg_P2_Delete_Click(object sender, System.EventArgs e)
        {
            int selectedRowNo = CAN2TxDGV_SelectedRowNo;

            if (selectedRowNo < 0)
                return;

            if (Thread_C2Tx_DGVDataToCAN != null)
                Thread_C2Tx_DGVDataToCAN.Suspend();

            CAN2TxFrame[selectedRowNo] = null;
            CAN2TxFrame[selectedRowNo] = new CANTxFrame();

            // Same shift as on port 1: each frame after the deleted one moves down one slot as a
            // clone, and its grid row is rewritten one position higher.
            for (int i = selectedRowNo + 1; i < CAN2TxDGV_RowNo; i++)
            {
                CAN2TxFrame[i - 1] = (CANTxFrame)CAN2TxFrame[i].Clone();
                string id;
                if (CAN2TxFrame[i].MODE == (int)CANMode.MODE2A)
                    id = string.Format("{0:X3}", CAN2TxFrame[i].ID);
                else
                    id = string.Format("{0:X8}", CAN2TxFrame[i].ID);

                string status;
                switch (CAN2TxFrame[i].Status)
                {
                    case (int)CANTxStatus.NONE:
                        status = System.Convert.ToString(CANTxStatus.NONE);
                        break;
                    case (int)CANTxStatus.Sending:
                        status = System.Convert.ToString(CANTxStatus.Sending);
                        break;
                    default:
                        status = System.Convert.ToString(CANTxStatus.NONE);
                        break;
                }

                ModifyCANTxGrid_RowData(2, i - 1, System.Convert.ToUInt32(i - 1), string.Format("{0:X1}", CAN2TxFrame[i].MODE), id,
                    string.Format("{0:X1}", CAN2TxFrame[i].RTR), string.Format("{0:X1}", CAN2TxFrame[i].DLC), string.Format("{0:X2}", CAN2TxFrame[i].DATA[0]),
                    string.Format("{0:X2}", CAN2TxFrame[i].DATA[1]), string.Format("{0:X2}", CAN2TxFrame[i].DATA[2]), string.Format("{0:X2}", CAN2TxFrame[i].DATA[3]),
                    string.Format("{0:X2}", CAN2TxFrame[i].DATA[4]), string.Format("{0:X2}", CAN2TxFrame[i].DATA[5]), string.Format("{0:X2}", CAN2TxFrame[i].DATA[6]),
                    string.Format("{0:X2}", CAN2TxFrame[i].DATA[7]), System.Convert.ToString(CAN2TxFrame[i].Timer), status);
            }

            // The port-2 row count is decremented first and then used as the index of the grid row
            // to remove.
            CAN2TxDGV_RowNo -= 1;
            dgvSendMsg_P2.Rows.RemoveAt((int)CAN2TxDGV_RowNo);
            if (CAN2TxDGV_SelectedRowNo >= CAN2TxDGV_RowNo)
                CAN2TxDGV_SelectedRowNo = CAN2TxDGV_SelectedRowNo - 1;

            if (Thread_C2Tx_DGVDataToCAN != null)
                Thread_C2Tx_DGVDataToCAN.Resume();
        }

        /// <summary>
        /// Toggles sending for the selected port-1 frame and updates its grid row with the
        /// resulting status text. The Send button caption shows the action the next click will
        /// take.
        /// </summary>
        private void btnSendMsg_P1_Send_Click(object sender, System.EventArgs e)
        {
            int selectedRowNo = CAN1TxDGV_SelectedRowNo;

            if (selectedRowNo >= 0)
            {
                string status;

                // Frames with a positive timer toggle between NONE and Sending. A timer of 0 or
                // less takes the else branch instead.
                if (CAN1TxFrame[selectedRowNo].Timer > 0.0)
                {
                    switch (CAN1TxFrame[selectedRowNo].Status)
                    {
                        // Starting a frame resets and restarts its SendStopwatch, so elapsed time
                        // is measured from this click. The caption becomes "Pause".
                        case (int)CANTxStatus.NONE:
                            status = System.Convert.ToString(CANTxStatus.Sending);
                            SetCANTx_SendBtnText(1, "Pause");
                            CAN1TxFrame[selectedRowNo].Status = (int)CANTxStatus.Sending;
                            CAN1TxFrame[selectedRowNo].SendStopwatch.Reset();
                            CAN1TxFrame[selectedRowNo].SendStopwatch.Start();
                            break;

                        // Either hardware-send state is switched over to Sending. The HWSend
                        // button caption is restored, CAN_HS.CANHS_SetCANHWSendMode is called for
                        // port 1 with a 0 argument, and the stopwatch is restarted.
                        case (int)CANTxStatus.HWSending:
                        case (int)CANTxStatus.HWSendStart:
                            status = System.Convert.ToString(CANTxStatus.Sending);
                            SetCANTx_SendBtnText(1, "Pause");
                            SetCANTx_HWSendBtnText(1, "HWSend");
                            CAN_HS.CANHS_SetCANHWSendMode(CANHS_DEVID, 1, 0);
                            CAN1TxFrame[selectedRowNo].Status = (int)CANTxStatus.Sending;
                            CAN1TxFrame[selectedRowNo].SendStopwatch.Reset();
                            CAN1TxFrame[selectedRowNo].SendStopwatch.Start();
                            break;

                        // Clicking a frame that is already Sending returns it to NONE. The
                        // stopwatch is not reset here.
                        case (int)CANTxStatus.Sending:
                            status = System.Convert.ToString(CANTxStatus.NONE);
                            SetCANTx_SendBtnText(1, "Send");
                            CAN1TxFrame[selectedRowNo].Status = (int)CANTxStatus.NONE;
                            break;

                        // Any other Status value is treated like a stopped frame: it becomes NONE
                        // and the caption becomes "Send".
                        default:
                            status = System.Convert.ToString(CANTxStatus.NONE);
                            SetCANTx_SendBtnText(1, "Send");
                            CAN1TxFrame[selectedRowNo].Status = (int)CANTxStatus.NONE;
                            break;
                    }
                }
                else
                {
                    // When the timer is 0 or less, the frame's Status is set to Sending and its
                    // stopwatch restarts, while the grid column is given NONE and the caption
                    // stays "Send".
                    status = System.Convert.ToString(CANTxStatus.NONE);
                    SetCANTx_SendBtnText(1, "Send");
                    CAN1TxFrame[selectedRowNo].Status = (int)CANTxStatus.Sending;
                    CAN1TxFrame[selectedRowNo].SendStopwatch.Reset();
                    CAN1TxFrame[selectedRowNo].SendStopwatch.Start();
                }
                // The ID is formatted the same way as in Add: at least 3 hex digits for MODE2A and
                // at least 8 otherwise.
                string id;
                if (CAN1TxFrame[selectedRowNo].MODE == (int)CANMode.MODE2A)
                    id = string.Format("{0:X3}", CAN1TxFrame[selectedRowNo].ID);
                else
                    id = string.Format("{0:X8}", CAN1TxFrame[selectedRowNo].ID);

                // Only the status column carries new information. The other columns are rewritten
                // from the unchanged frame fields, and the status text comes from the branch taken
                // above.
                ModifyCANTxGrid_RowData(1, selectedRowNo, System.Convert.ToUInt32(selectedRowNo), string.Format("{0:X1}", CAN1TxFrame[selectedRowNo].MODE), id, string.Format("{0:X1}", CAN1TxFrame[selectedRowNo].RTR), string.Format("{0:X1}", CAN1TxFrame[selectedRowNo].DLC), string.Format("{0:X2}", CAN1TxFrame[selectedRowNo].DATA[0]), string.Format("{0:X2}", CAN1TxFrame[selectedRowNo].DATA[1]), string.Format("{0:X2}", CAN1TxFrame[selectedRowNo].DATA[2]), string.Format("{0:X2}", CAN1TxFrame[selectedRowNo].DATA[3]), string.Format("{0:X2}", CAN1TxFrame[selectedRowNo].DATA[4]), string.Format("{0:X2}", CAN1TxFrame[selectedRowNo].DATA[5]), string.Format("{0:X2}", CAN1TxFrame[selectedRowNo].DATA[6]), string.Format("{0:X2}", CAN1TxFrame[selectedRowNo].DATA[7]), System.Convert.ToString(CAN1TxFrame[selectedRowNo].Timer), status);
            }
        }
    }
}
