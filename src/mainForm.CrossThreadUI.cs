/*
 * Marshals every UI update for the two CAN ports onto the form's UI thread and, at the end, tears
 * down the connection. Each public method switches on the port (1 or 2; any other value does
 * nothing) and checks InvokeRequired on that port's control. Off the UI thread it re-enters itself
 * through Control.Invoke, which blocks the caller until the UI thread has run it. On the UI thread
 * it changes the control. Received frames are stored in a per-port DataTable that
 * SetCANRxGrid_DataSource and the CellValueNeeded handlers work from. Sent frames go into a
 * DataTable and the grid's own rows at the same index, and ModifyCANTxGrid_RowData depends on
 * that.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using CAN_HS_Net;


namespace I_7565_HS2_Utility
{
    public partial class mainForm : Form
    {
        //===================================================================================
        //  Thread-safe for updating UI
        //===================================================================================
        #region SetCANRxDGV_Initialize
        public void SetCANRxDGV_Initialize(Byte CANPort, Boolean RealTimeMode, Boolean ScrollMode)
        {
            // Only ports 1 and 2 have a case, so any other CANPort value leaves the grid, table
            // and frame array untouched.
            switch (CANPort)
            {
                case 1:

                    // From a worker thread, the same method is queued on the UI thread with the
                    // same three arguments. The return stops this thread from also touching the
                    // grid after Invoke comes back.
                    if (this.dgvRecvMsg_P1.InvokeRequired)
                    {
                        SetCANRxDGVInitializeCallback d = new SetCANRxDGVInitializeCallback(SetCANRxDGV_Initialize);
                        this.Invoke(d, new object[] { CANPort, RealTimeMode, ScrollMode });
                        return;
                    }

                    // Clearing the columns discards the old layout. The row counter that
                    // AddCANRxGrid_RowData increments starts again from zero.
                    this.dgvRecvMsg_P1.Columns.Clear();
                    CAN1RxDGV_RowNo = 0;

                    // Setting ColumnCount to 14 creates the columns that are named below in this
                    // order: counter, MODE, ID(hex), RTR, DLC, D1 to D8, and a time column at
                    // index 13.
                    this.dgvRecvMsg_P1.ColumnCount = 14;
                    // ScrollMode picks the name of column 0: "No" when scrolling, "Num" otherwise.
                    // The DataTable built below uses the same name, so grid and table columns stay
                    // matched by name.
                    if (ScrollMode)
                    {
                        this.dgvRecvMsg_P1.Columns[0].Name = "No";
                        this.dgvRecvMsg_P1.Columns[0].HeaderText = "No";
                    }
                    else
                    {
                        this.dgvRecvMsg_P1.Columns[0].Name = "Num";
                        this.dgvRecvMsg_P1.Columns[0].HeaderText = "Num";
                    }
                    this.dgvRecvMsg_P1.Columns[1].Name = "MODE";
                    this.dgvRecvMsg_P1.Columns[1].HeaderText = "MODE";
                    this.dgvRecvMsg_P1.Columns[2].Name = "ID(hex)";
                    this.dgvRecvMsg_P1.Columns[2].HeaderText = "ID(hex)";
                    this.dgvRecvMsg_P1.Columns[3].Name = "RTR";
                    this.dgvRecvMsg_P1.Columns[3].HeaderText = "RTR";
                    this.dgvRecvMsg_P1.Columns[4].Name = "DLC";
                    this.dgvRecvMsg_P1.Columns[4].HeaderText = "DLC";
                    this.dgvRecvMsg_P1.Columns[5].Name = "D1";
                    this.dgvRecvMsg_P1.Columns[5].HeaderText = "D1";
                    this.dgvRecvMsg_P1.Columns[6].Name = "D2";
                    this.dgvRecvMsg_P1.Columns[6].HeaderText = "D2";
                    this.dgvRecvMsg_P1.Columns[7].Name = "D3";
                    this.dgvRecvMsg_P1.Columns[7].HeaderText = "D3";
                    this.dgvRecvMsg_P1.Columns[8].Name = "D4";
                    this.dgvRecvMsg_P1.Columns[8].HeaderText = "D4";
                    this.dgvRecvMsg_P1.Columns[9].Name = "D5";
                    this.dgvRecvMsg_P1.Columns[9].HeaderText = "D5";
                    this.dgvRecvMsg_P1.Columns[10].Name = "D6";
                    this.dgvRecvMsg_P1.Columns[10].HeaderText = "D6";
                    this.dgvRecvMsg_P1.Columns[11].Name = "D7";
                    this.dgvRecvMsg_P1.Columns[11].HeaderText = "D7";
                    this.dgvRecvMsg_P1.Columns[12].Name = "D8";
                    this.dgvRecvMsg_P1.Columns[12].HeaderText = "D8";
                    // Column 13 holds an absolute time stamp in scroll mode and a cycle time
                    // otherwise, in seconds in both cases.
                    if (ScrollMode)
                    {
                        this.dgvRecvMsg_P1.Columns[13].Name = "TimeStamp(sec)";
                        this.dgvRecvMsg_P1.Columns[13].HeaderText = "TimeStamp(sec)";
                    }
                    else
                    {
                        this.dgvRecvMsg_P1.Columns[13].Name = "CycleTime(sec)";
                        this.dgvRecvMsg_P1.Columns[13].HeaderText = "CycleTime(sec)";
                    }

                    // The loop stops at index 12, so only columns 0 to 12 are set to fixed width.
                    // The time column at index 13 keeps whatever auto-size mode the grid gives it.
                    for (int k = 0; k < 13; k++)
                    {
                        this.dgvRecvMsg_P1.Columns[k].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    }
                    this.dgvRecvMsg_P1.Refresh();


                    //01-Set Rx Data Grid View
                    SetCANRxGrid_DataSource(1, null);

                    // In real-time mode the grid runs in virtual mode and asks
                    // dgvRxCAN1_CellValueNeeded for each cell it paints. RowCount then sets how
                    // many rows the grid shows: DGVDisplayMaxRowCount in scroll mode, or 50
                    // otherwise, the same 50 slots that the CAN1RxFrame loop below resets.
                    if (RealTimeMode)
                    {
                        this.dgvRecvMsg_P1.VirtualMode = true;
                        this.dgvRecvMsg_P1.CellValueNeeded += new DataGridViewCellValueEventHandler(dgvRxCAN1_CellValueNeeded);

                        if (ScrollMode)
                        {
                            this.dgvRecvMsg_P1.RowCount = DGVDisplayMaxRowCount;
                        }
                        else
                        {
                            this.dgvRecvMsg_P1.RowCount = 50;
                        }
                    }
                    else
                    {
                        // Outside real-time mode the grid leaves virtual mode and the
                        // CellValueNeeded handler is detached. Removing a handler that was never
                        // attached has no effect, so this is harmless on a first call.
                        this.dgvRecvMsg_P1.VirtualMode = false;
                        this.dgvRecvMsg_P1.CellValueNeeded -= new DataGridViewCellValueEventHandler(dgvRxCAN1_CellValueNeeded);
                    }


                    //02-Set Rx Data Grid View & DataTable
                    DataTable_CAN1RxDGV = new System.Data.DataTable();

                    // A new DataTable replaces the previous one, so every earlier received row is
                    // dropped. Its columns mirror the grid's names. The counter column is Int32,
                    // MODE and DLC are Byte, and all other columns are strings. Row arrays passed
                    // to AddCANRxGrid_RowData or ModifyCANRxGrid_RowData must match this order and
                    // these types.
                    if (ScrollMode)
                    {
                        DataTable_CAN1RxDGV.Columns.Add("No", System.Type.GetType("System.Int32"));
                    }
                    else
                    {
                        DataTable_CAN1RxDGV.Columns.Add("Num", System.Type.GetType("System.Int32"));
                    }
                    // Because MODE and DLC are Byte columns, a value that cannot be converted to a
                    // byte (for example 256 or a non-numeric string) makes Rows.Add throw.
                    DataTable_CAN1RxDGV.Columns.Add("MODE", System.Type.GetType("System.Byte"));
                    DataTable_CAN1RxDGV.Columns.Add("ID(hex)", System.Type.GetType("System.String"));
                    DataTable_CAN1RxDGV.Columns.Add("RTR", System.Type.GetType("System.String"));
                    DataTable_CAN1RxDGV.Columns.Add("DLC", System.Type.GetType("System.Byte"));
                    DataTable_CAN1RxDGV.Columns.Add("D1", System.Type.GetType("System.String"));
                    DataTable_CAN1RxDGV.Columns.Add("D2", System.Type.GetType("System.String"));
                    DataTable_CAN1RxDGV.Columns.Add("D3", System.Type.GetType("System.String"));
                    DataTable_CAN1RxDGV.Columns.Add("D4", System.Type.GetType("System.String"));
                    DataTable_CAN1RxDGV.Columns.Add("D5", System.Type.GetType("System.String"));
                    DataTable_CAN1RxDGV.Columns.Add("D6", System.Type.GetType("System.String"));
                    DataTable_CAN1RxDGV.Columns.Add("D7", System.Type.GetType("System.String"));
                    DataTable_CAN1RxDGV.Columns.Add("D8", System.Type.GetType("System.String"));
                    if (ScrollMode)
                    {
                        DataTable_CAN1RxDGV.Columns.Add("TimeStamp(sec)", System.Type.GetType("System.String"));
                    }
                    else
                    {
                        DataTable_CAN1RxDGV.Columns.Add("CycleTime(sec)", System.Type.GetType("System.String"));
                    }

                    // Each of the 50 receive-frame slots gets a fresh CANRxFrame, so nothing from
                    // the previous session carries over.
                    for (int k = 0; k < 50; k++)
                    {
                        CAN1RxFrame[k] = new CANRxFrame();
                    }
                    break;

                // Port 2 repeats the port 1 steps with dgvRecvMsg_P2, DataTable_CAN2RxDGV,
                // CAN2RxDGV_RowNo, CAN2RxFrame and the dgvRxCAN2_CellValueNeeded handler.
                case 2:

                    if (this.dgvRecvMsg_P2.InvokeRequired)
                    {
                        SetCANRxDGVInitializeCallback d = new SetCANRxDGVInitializeCallback(SetCANRxDGV_Initialize);
                        this.Invoke(d, new object[] { CANPort, RealTimeMode, ScrollMode });
                        return;
                    }

                    this.dgvRecvMsg_P2.Columns.Clear();
                    CAN2RxDGV_RowNo = 0;

                    this.dgvRecvMsg_P2.ColumnCount = 14;
                    if (ScrollMode)
                    {
                        this.dgvRecvMsg_P2.Columns[0].Name = "No";
                        this.dgvRecvMsg_P2.Columns[0].HeaderText = "No";
                    }
                    else
                    {
                        this.dgvRecvMsg_P2.Columns[0].Name = "Num";
                        this.dgvRecvMsg_P2.Columns[0].HeaderText = "Num";
                    }
                    this.dgvRecvMsg_P2.Columns[1].Name = "MODE";
                    this.dgvRecvMsg_P2.Columns[1].HeaderText = "MODE";
                    this.dgvRecvMsg_P2.Columns[2].Name = "ID(hex)";
                    this.dgvRecvMsg_P2.Columns[2].HeaderText = "ID(hex)";
                    this.dgvRecvMsg_P2.Columns[3].Name = "RTR";
                    this.dgvRecvMsg_P2.Columns[3].HeaderText = "RTR";
                    this.dgvRecvMsg_P2.Columns[4].Name = "DLC";
                    this.dgvRecvMsg_P2.Columns[4].HeaderText = "DLC";
                    this.dgvRecvMsg_P2.Columns[5].Name = "D1";
                    this.dgvRecvMsg_P2.Columns[5].HeaderText = "D1";
                    this.dgvRecvMsg_P2.Columns[6].Name = "D2";
                    this.dgvRecvMsg_P2.Columns[6].HeaderText = "D2";
                    this.dgvRecvMsg_P2.Columns[7].Name = "D3";
                    this.dgvRecvMsg_P2.Columns[7].HeaderText = "D3";
                    this.dgvRecvMsg_P2.Columns[8].Name = "D4";
                    this.dgvRecvMsg_P2.Columns[8].HeaderText = "D4";
                    this.dgvRecvMsg_P2.Columns[9].Name = "D5";
                    this.dgvRecvMsg_P2.Columns[9].HeaderText = "D5";
                    this.dgvRecvMsg_P2.Columns[10].Name = "D6";
                    this.dgvRecvMsg_P2.Columns[10].HeaderText = "D6";
                    this.dgvRecvMsg_P2.Columns[11].Name = "D7";
                    this.dgvRecvMsg_P2.Columns[11].HeaderText = "D7";
                    this.dgvRecvMsg_P2.Columns[12].Name = "D8";
                    this.dgvRecvMsg_P2.Columns[12].HeaderText = "D8";
                    if (ScrollMode)
                    {
                        this.dgvRecvMsg_P2.Columns[13].Name = "TimeStamp(sec)";
                        this.dgvRecvMsg_P2.Columns[13].HeaderText = "TimeStamp(sec)";
                    }
                    else
                    {
                        this.dgvRecvMsg_P2.Columns[13].Name = "CycleTime(sec)";
                        this.dgvRecvMsg_P2.Columns[13].HeaderText = "CycleTime(sec)";
                    }

                    for (int k = 0; k < 13; k++)
                    {
                        this.dgvRecvMsg_P2.Columns[k].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    }
                    this.dgvRecvMsg_P2.Refresh();

                    //01-Set Rx Data Grid View
                    SetCANRxGrid_DataSource(2, null);

                    if (RealTimeMode)
                    {
                        this.dgvRecvMsg_P2.VirtualMode = true;
                        this.dgvRecvMsg_P2.CellValueNeeded += new DataGridViewCellValueEventHandler(dgvRxCAN2_CellValueNeeded);

                        if (ScrollMode)
                        {
                            this.dgvRecvMsg_P2.RowCount = DGVDisplayMaxRowCount;
                        }
                        else
                        {
                            this.dgvRecvMsg_P2.RowCount = 50;
                        }
                    }
                    else
                    {
                        this.dgvRecvMsg_P2.VirtualMode = false;
                        this.dgvRecvMsg_P2.CellValueNeeded -= new DataGridViewCellValueEventHandler(dgvRxCAN2_CellValueNeeded);
                    }

                    //02-Set Rx Data Grid View & DataTable
                    DataTable_CAN2RxDGV = new System.Data.DataTable();

                    if (ScrollMode)
                    {
                        DataTable_CAN2RxDGV.Columns.Add("No", System.Type.GetType("System.Int32"));
                    }
                    else
                    {
                        DataTable_CAN2RxDGV.Columns.Add("Num", System.Type.GetType("System.Int32"));
                    }
                    DataTable_CAN2RxDGV.Columns.Add("MODE", System.Type.GetType("System.Byte"));
                    DataTable_CAN2RxDGV.Columns.Add("ID(hex)", System.Type.GetType("System.String"));
                    DataTable_CAN2RxDGV.Columns.Add("RTR", System.Type.GetType("System.String"));
                    DataTable_CAN2RxDGV.Columns.Add("DLC", System.Type.GetType("System.Byte"));
                    DataTable_CAN2RxDGV.Columns.Add("D1", System.Type.GetType("System.String"));
                    DataTable_CAN2RxDGV.Columns.Add("D2", System.Type.GetType("System.String"));
                    DataTable_CAN2RxDGV.Columns.Add("D3", System.Type.GetType("System.String"));
                    DataTable_CAN2RxDGV.Columns.Add("D4", System.Type.GetType("System.String"));
                    DataTable_CAN2RxDGV.Columns.Add("D5", System.Type.GetType("System.String"));
                    DataTable_CAN2RxDGV.Columns.Add("D6", System.Type.GetType("System.String"));
                    DataTable_CAN2RxDGV.Columns.Add("D7", System.Type.GetType("System.String"));
                    DataTable_CAN2RxDGV.Columns.Add("D8", System.Type.GetType("System.String"));
                    if (ScrollMode)
                    {
                        DataTable_CAN2RxDGV.Columns.Add("TimeStamp(sec)", System.Type.GetType("System.String"));
                    }
                    else
                    {
                        DataTable_CAN2RxDGV.Columns.Add("CycleTime(sec)", System.Type.GetType("System.String"));
                    }

                    for (int k = 0; k < 50; k++)
                    {
                        CAN2RxFrame[k] = new CANRxFrame();
                    }
                    break;
            }
        }
        #endregion

        #region AddCANRxGrid_RowData
        /// <summary>
        /// Appends one received frame to the port's DataTable only and counts it; the grid's own
        /// Rows collection is not touched here. The values go to the columns in order. A shorter
        /// array leaves the remaining columns at their defaults, and a longer one throws.
        /// </summary>
        public void AddCANRxGrid_RowData(Byte CANPort, params object[] rowdata)
        {
            switch (CANPort)
            {
                case 1:

                    if (this.dgvRecvMsg_P1.InvokeRequired)
                    {
                        AddCANRxDGVRowsCallback d = new AddCANRxDGVRowsCallback(AddCANRxGrid_RowData);
                        // rowdata is passed as a single element of the argument array, so Invoke
                        // hands it to the params parameter as a whole rather than spreading it
                        // out.
                        this.Invoke(d, new object[] { CANPort, rowdata });
                        return;
                    }

                    DataTable_CAN1RxDGV.Rows.Add(rowdata);
                    // The counter rises by one for each row added since the last
                    // SetCANRxGrid_DataSource-based initialisation reset it to zero.
                    CAN1RxDGV_RowNo++;
                    break;

                case 2:

                    if (this.dgvRecvMsg_P2.InvokeRequired)
                    {
                        AddCANRxDGVRowsCallback d = new AddCANRxDGVRowsCallback(AddCANRxGrid_RowData);
                        this.Invoke(d, new object[] { CANPort, rowdata });
                        return;
                    }

                    DataTable_CAN2RxDGV.Rows.Add(rowdata);
                    CAN2RxDGV_RowNo++;
                    break;
            }

        }
        #endregion

        #region AddCANTxGrid_RowData
        /// <summary>
        /// Each sent frame is added both to the port's DataTable and to the grid's rows. Done
        /// together, row k of the table and row k of the grid describe the same frame.
        /// </summary>
        public void AddCANTxGrid_RowData(Byte CANPort, params object[] rowdata)
        {
            switch (CANPort)
            {
                case 1:

                    if (this.dgvSendMsg_P1.InvokeRequired)
                    {
                        AddCANTxDGVRowsCallback d = new AddCANTxDGVRowsCallback(AddCANTxGrid_RowData);
                        this.Invoke(d, new object[] { CANPort, rowdata });
                        return;
                    }

                    // The table row is added before the grid row. If the table rejects the values,
                    // nothing is added to the grid and the counter is not incremented.
                    DataTable_CAN1TxDGV.Rows.Add(rowdata);
                    this.dgvSendMsg_P1.Rows.Add(rowdata);
                    CAN1TxDGV_RowNo++;
                    break;

                case 2:

                    if (this.dgvSendMsg_P2.InvokeRequired)
                    {
                        AddCANTxDGVRowsCallback d = new AddCANTxDGVRowsCallback(AddCANTxGrid_RowData);
                        this.Invoke(d, new object[] { CANPort, rowdata });
                        return;
                    }

                    DataTable_CAN2TxDGV.Rows.Add(rowdata);
                    this.dgvSendMsg_P2.Rows.Add(rowdata);
                    CAN2TxDGV_RowNo++;
                    break;
            }
        }
        #endregion

        #region ModifyCANRxGrid_RowData
        /// <summary>
        /// rowindex is a zero-based index into the port's receive DataTable. An index outside the
        /// table throws instead of adding a row.
        /// </summary>
        public void ModifyCANRxGrid_RowData(Byte CANPort, Int32 rowindex, params object[] rowdata)
        {
            switch (CANPort)
            {
                case 1:

                    if (this.dgvRecvMsg_P1.InvokeRequired)
                    {
                        ModifyCANRxDGVRowsCallback d = new ModifyCANRxDGVRowsCallback(ModifyCANRxGrid_RowData);
                        this.Invoke(d, new object[] { CANPort, rowindex, rowdata });
                        return;
                    }

                    // Assigning ItemArray replaces the row's values in one step. An array with
                    // more entries than the table has columns throws. ItemArray keeps a column's
                    // old value for a null entry, so nulls (bytes past DLC) go in as DBNull.
                    DataTable_CAN1RxDGV.Rows[rowindex].ItemArray = Array.ConvertAll(rowdata, v => v ?? DBNull.Value);
                    break;

                case 2:

                    if (this.dgvRecvMsg_P2.InvokeRequired)
                    {
                        ModifyCANRxDGVRowsCallback d = new ModifyCANRxDGVRowsCallback(ModifyCANRxGrid_RowData);
                        this.Invoke(d, new object[] { CANPort, rowindex, rowdata });
                        return;
                    }

                    // Port 2 uses the same one-step replacement, with nulls turned into DBNull, on
                    // DataTable_CAN2RxDGV.
                    DataTable_CAN2RxDGV.Rows[rowindex].ItemArray = Array.ConvertAll(rowdata, v => v ?? DBNull.Value);
                    break;
            }
        }
        #endregion

        #region ModifyCANTxGrid_RowData
        /// <summary>
        /// Overwrites a sent-frame row column by column, both in the DataTable and in the grid row
        /// at the same index. Value k goes to column k. A shorter array leaves the trailing columns
        /// as they were, and one longer than the column count throws partway through.
        /// </summary>
        public void ModifyCANTxGrid_RowData(Byte CANPort, Int32 rowindex, params object[] rowdata)
        {
            switch (CANPort)
            {
                case 1:

                    if (this.dgvSendMsg_P1.InvokeRequired)
                    {
                        ModifyCANTxDGVRowsCallback d = new ModifyCANTxDGVRowsCallback(ModifyCANTxGrid_RowData);
                        this.Invoke(d, new object[] { CANPort, rowindex, rowdata });
                        return;
                    }

                    // The same rowindex is used for the table and the grid. This works because
                    // AddCANTxGrid_RowData always appends to both together.
                    DataRow datarow_Grid = DataTable_CAN1TxDGV.Rows[rowindex];
                    DataGridViewRow gridrow = dgvSendMsg_P1.Rows[rowindex];
                    for (int k = 0; k < rowdata.Length; k++)
                    {
                        // Table and grid cell are written in the same loop step, so a throw
                        // partway through leaves both updated up to the same column.
                        datarow_Grid[k] = rowdata[k];
                        gridrow.Cells[k].Value = rowdata[k];
                    }

                    break;

                case 2:

                    if (this.dgvSendMsg_P2.InvokeRequired)
                    {
                        ModifyCANTxDGVRowsCallback d = new ModifyCANTxDGVRowsCallback(ModifyCANTxGrid_RowData);
                        this.Invoke(d, new object[] { CANPort, rowindex, rowdata });
                        return;
                    }

                    // Port 2 repeats the dual update on DataTable_CAN2TxDGV and dgvSendMsg_P2.
                    DataRow datarow_Grid2 = DataTable_CAN2TxDGV.Rows[rowindex];
                    DataGridViewRow gridrow2 = dgvSendMsg_P2.Rows[rowindex];
                    for (int k = 0; k < rowdata.Length; k++)
                    {
                        datarow_Grid2[k] = rowdata[k];
                        gridrow2.Cells[k].Value = rowdata[k];
                    }

                    break;
            }
        }
        #endregion

        #region SetCANRxGrid_AutoScroll
        /// <summary>
        /// Scrolls the receive grid so the last DataTable row is in view. The target is Rows.Count
        /// - 1, which is the row just added by AddCANRxGrid_RowData.
        /// </summary>
        public void SetCANRxGrid_AutoScroll(Byte CANPort)
        {
            switch (CANPort)
            {
                case 1:

                    if (this.dgvRecvMsg_P1.InvokeRequired)
                    {
                        SetCANRxDGVDisplayedCellCallback d = new SetCANRxDGVDisplayedCellCallback(SetCANRxGrid_AutoScroll);
                        this.Invoke(d, new object[] { CANPort });
                        return;
                    }

                    // PerformLayout forces a layout pass first, so the scroll range matches the
                    // current row count before EnsureVisibleRow picks the row. Refresh then
                    // repaints right away instead of waiting for the message loop.
                    dgvRecvMsg_P1.PerformLayout();
                    EnsureVisibleRow(dgvRecvMsg_P1, DataTable_CAN1RxDGV.Rows.Count - 1);
                    dgvRecvMsg_P1.Refresh();
                    break;

                case 2:

                    if (this.dgvRecvMsg_P2.InvokeRequired)
                    {
                        SetCANRxDGVDisplayedCellCallback d = new SetCANRxDGVDisplayedCellCallback(SetCANRxGrid_AutoScroll);
                        this.Invoke(d, new object[] { CANPort });
                        return;
                    }

                    dgvRecvMsg_P2.PerformLayout();
                    EnsureVisibleRow(dgvRecvMsg_P2, DataTable_CAN2RxDGV.Rows.Count - 1);
                    dgvRecvMsg_P2.Refresh();
                    break;
            }
        }
        #endregion

        #region SetCANRxGrid_Enable
        /// <summary>
        /// Enables or disables the whole receive grid of one port, marshalled like the other
        /// setters.
        /// </summary>
        public void SetCANRxGrid_Enable(Byte CANPort, Boolean EnableMode)
        {
            switch (CANPort)
            {
                case 1:

                    if (this.dgvRecvMsg_P1.InvokeRequired)
                    {
                        SetCANRxDGVEnableCallback d = new SetCANRxDGVEnableCallback(SetCANRxGrid_Enable);
                        this.Invoke(d, new object[] { CANPort, EnableMode });
                        return;
                    }

                    dgvRecvMsg_P1.Enabled = EnableMode;
                    break;

                case 2:

                    if (this.dgvRecvMsg_P2.InvokeRequired)
                    {
                        SetCANRxDGVEnableCallback d = new SetCANRxDGVEnableCallback(SetCANRxGrid_Enable);
                        this.Invoke(d, new object[] { CANPort, EnableMode });
                        return;
                    }

                    dgvRecvMsg_P2.Enabled = EnableMode;
                    break;
            }
        }
        #endregion

        #region SetCANRxGrid_Refresh
        /// <summary>
        /// Refresh invalidates the grid and repaints it at once. In virtual mode the repaint
        /// fetches the displayed cells again through the CellValueNeeded handler.
        /// </summary>
        public void SetCANRxGrid_Refresh(Byte CANPort)
        {
            switch (CANPort)
            {
                case 1:

                    if (this.dgvRecvMsg_P1.InvokeRequired)
                    {
                        SetCANRxDGVRefreshCallback d = new SetCANRxDGVRefreshCallback(SetCANRxGrid_Refresh);
                        this.Invoke(d, new object[] { CANPort });
                        return;
                    }

                    this.dgvRecvMsg_P1.Refresh();
                    break;

                case 2:

                    if (this.dgvRecvMsg_P2.InvokeRequired)
                    {
                        SetCANRxDGVRefreshCallback d = new SetCANRxDGVRefreshCallback(SetCANRxGrid_Refresh);
                        this.Invoke(d, new object[] { CANPort });
                        return;
                    }

                    this.dgvRecvMsg_P2.Refresh();
                    break;
            }
        }
        #endregion

        #region SetCANTx_SendCnt
        /// <summary>
        /// Shows the send count in the port's text box in plain decimal, for example 1234 becomes
        /// "1234". The InvokeRequired check uses the text box itself, not the grid.
        /// </summary>
        public void SetCANTx_SendCnt(Byte CANPort, UInt32 Cnt)
        {
            switch (CANPort)
            {
                case 1:

                    if (this.txtSendMsg_P1_SendCnt.InvokeRequired)
                    {
                        SetCANTxSendCntCallback d = new SetCANTxSendCntCallback(SetCANTx_SendCnt);
                        this.Invoke(d, new object[] { CANPort, Cnt });
                        return;
                    }

                    this.txtSendMsg_P1_SendCnt.Text = Cnt.ToString();
                    break;

                case 2:

                    if (this.txtSendMsg_P2_SendCnt.InvokeRequired)
                    {
                        SetCANTxSendCntCallback d = new SetCANTxSendCntCallback(SetCANTx_SendCnt);
                        this.Invoke(d, new object[] { CANPort, Cnt });
                        return;
                    }

                    this.txtSendMsg_P2_SendCnt.Text = Cnt.ToString();
                    break;
            }
        }
        #endregion

        #region SetCANRx_RecvCnt
        /// <summary>
        /// Same as SetCANTx_SendCnt, but for the receive count text box of the chosen port.
        /// </summary>
        public void SetCANRx_RecvCnt(Byte CANPort, UInt32 Cnt)
        {
            switch (CANPort)
            {
                case 1:

                    if (this.txtRecvMsg_P1_RecvCnt.InvokeRequired)
                    {
                        SetCANRxRecvCntCallback d = new SetCANRxRecvCntCallback(SetCANRx_RecvCnt);
                        this.Invoke(d, new object[] { CANPort, Cnt });
                        return;
                    }

                    this.txtRecvMsg_P1_RecvCnt.Text = Cnt.ToString();
                    break;

                case 2:

                    if (this.txtRecvMsg_P2_RecvCnt.InvokeRequired)
                    {
                        SetCANRxRecvCntCallback d = new SetCANRxRecvCntCallback(SetCANRx_RecvCnt);
                        this.Invoke(d, new object[] { CANPort, Cnt });
                        return;
                    }

                    this.txtRecvMsg_P2_RecvCnt.Text = Cnt.ToString();
                    break;
            }
        }
        #endregion

        #region SetCANButtonText
        /// <summary>
        /// Sets the send button's caption. The colour changes only for the exact strings "Send"
        /// (light blue) and "Pause" (light red). Any other text, or a different case, keeps the
        /// current colour.
        /// </summary>
        public void SetCANTx_SendBtnText(Byte CANPort, String str)
        {
            switch (CANPort)
            {
                case 1:

                    if (this.btnSendMsg_P1_Send.InvokeRequired)
                    {
                        SetCANSendBtnTextCallback d = new SetCANSendBtnTextCallback(SetCANTx_SendBtnText);
                        this.Invoke(d, new object[] { CANPort, str });
                        return;
                    }

                    this.btnSendMsg_P1_Send.Text = str;
                    // Both tests are separate ifs rather than else-if, but the two strings differ,
                    // so at most one colour applies per call.
                    if (str == "Send") { this.btnSendMsg_P1_Send.BackColor = Color.FromArgb(192, 192, 255); }
                    if (str == "Pause") { this.btnSendMsg_P1_Send.BackColor = Color.FromArgb(255, 192, 192); }
                    
                    break;

                case 2:

                    if (this.btnSendMsg_P2_Send.InvokeRequired)
                    {
                        SetCANSendBtnTextCallback d = new SetCANSendBtnTextCallback(SetCANTx_SendBtnText);
                        this.Invoke(d, new object[] { CANPort, str });
                        return;
                    }

                    this.btnSendMsg_P2_Send.Text = str;
                    if (str == "Send") { this.btnSendMsg_P2_Send.BackColor = Color.FromArgb(192, 192, 255); }
                    if (str == "Pause") { this.btnSendMsg_P2_Send.BackColor = Color.FromArgb(255, 192, 192); }
                    
                    break;
            }
        }

        /// <summary>
        /// Same scheme for the hardware-send button: "HWSend" turns it light blue, "HWStop" light
        /// red, and other text leaves the colour as it is.
        /// </summary>
        public void SetCANTx_HWSendBtnText(Byte CANPort, String str)
        {
            switch (CANPort)
            {
                case 1:

                    if (this.btnSendMsg_P1_HWSend.InvokeRequired)
                    {
                        SetCANHWSendBtnTextCallback d = new SetCANHWSendBtnTextCallback(SetCANTx_HWSendBtnText);
                        this.Invoke(d, new object[] { CANPort, str });
                        return;
                    }
                    
                    this.btnSendMsg_P1_HWSend.Text = str;
                    if (str == "HWSend") { this.btnSendMsg_P1_HWSend.BackColor = Color.FromArgb(192, 192, 255); }
                    if (str == "HWStop") { this.btnSendMsg_P1_HWSend.BackColor = Color.FromArgb(255, 192, 192); }
                    break;

                case 2:

                    if (this.btnSendMsg_P2_HWSend.InvokeRequired)
                    {
                        SetCANHWSendBtnTextCallback d = new SetCANHWSendBtnTextCallback(SetCANTx_HWSendBtnText);
                        this.Invoke(d, new object[] { CANPort, str });
                        return;
                    }

                    this.btnSendMsg_P2_HWSend.Text = str;
                    if (str == "HWSend") { this.btnSendMsg_P2_HWSend.BackColor = Color.FromArgb(192, 192, 255); }
                    if (str == "HWStop") { this.btnSendMsg_P2_HWSend.BackColor = Color.FromArgb(255, 192, 192); }
                    break;
            }
        }
        #endregion

        //===================================================================================
        //  Misc. functions
        //===================================================================================


        public void ReInitModule()
        {
            // Re-initialising the module runs the whole disconnect sequence, with null sender and
            // arguments, like a click on the Disconnect menu item.
            this.tspDisconnect_Click(null, null);
        }

        /// <summary>
        /// Handler for the Disconnect menu item, also called directly by ReInitModule. It does not
        /// use sender or e, so null for both is accepted.
        /// </summary>
        public void tspDisconnect_Click(object sender, EventArgs e)
        {
            // The device is closed only while it is flagged open, and the flag is cleared
            // afterwards. A second call therefore skips CANHS_CloseDevice.
            if (SelectedDeviceOpen)
            {
                CAN_HS.CANHS_CloseDevice(CANHS_DEVID);
                SelectedDeviceOpen = false;
            }

            // All four send and receive group boxes for both ports are hidden, whatever the
            // connection state.
            grpSendMsg_P1.Visible = false;
            grpRecvMsg_P1.Visible = false;
            grpSendMsg_P2.Visible = false;
            grpRecvMsg_P2.Visible = false;

            //Update Menu buttons
            if (SelectedDeviceOpen)
            {
                tspConnect.Enabled = false;
                tspDisconnect.Enabled = true;
                tsploadConfiguration.Enabled = true;
                tspsaveConfiguration.Enabled = true;
                tspsaveReceivedData.Enabled = true;
                tspModuleConfig.Enabled = true;

                tmrModuleAlive.Enabled = true;
            }
            else
            {
                // In the closed state only Connect stays enabled. The configuration, save and
                // module-config menu items are disabled and the module-alive timer is stopped.
                tspConnect.Enabled = true;
                tspDisconnect.Enabled = false;
                tsploadConfiguration.Enabled = false;
                tspsaveConfiguration.Enabled = false;
                tspsaveReceivedData.Enabled = false;
                tspModuleConfig.Enabled = false;

                tmrModuleAlive.Enabled = false;
            }

            //Question: Is module config dialog OPEN ?
            if (this.frmModuleConfig != null) this.frmModuleConfig.Dispose();

            // The about box is disposed if one was created, just as the module configuration
            // dialog above is.
            if (frmAboutBox != null) frmAboutBox.Dispose();

            // The tab selection handler runs again with null arguments, so whatever it sets up
            // from the selected port is refreshed after the disconnect.
            tabCtl_CANPort_SelectedIndexChanged(null, null);

            //-------------------------------------
            //Stop Record data if it is still going
            //-------------------------------------
            //Force Record Stoped
            RecordFlag_C1Rx = true;
            RecordFlag_C2Rx = true;

            // Both record button handlers are called with null arguments only after both flags are
            // set, first port 1 and then port 2.
            btnRecordData_P1_Click(null, null);
            btnRecordData_P2_Click(null, null);
        }
    }
}
