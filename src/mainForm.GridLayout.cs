/*
 * Builds, binds and clears the send (Tx) and receive (Rx) DataGridViews for two CAN ports on a
 * WinForms form. Each method switches on a port byte and picks one of two grids. When it is called
 * off the UI thread, it calls itself again through Form.Invoke with a matching callback delegate,
 * so the work always runs on the UI thread. SetCANTxDGV_Initialize clears the send grid, adds 15
 * named columns, and binds null through SetCANTxGrid_DataSource so the fixed widths apply. It then
 * chooses virtual or standard mode, creates a new DataTable with the same column names and
 * replaces 20 send frames. Per-port row counters such as CAN1TxDGV_RowNo go back to zero whenever
 * columns or rows are cleared.
 */
using System;
using System.Windows.Forms;
using System.Timers;
using System.ComponentModel;
using System.Threading;

using System.Data;
using System.Xml.Serialization;


namespace I_7565_HS2_Utility
{
    public partial class mainForm : Form
    {
        // Cross-thread Form operation for DataGridView Table(Tx) //
        /// <summary>
        /// Binds a data source to a port's send grid and then fixes every column: no sorting, no
        /// resizing, read-only, and a set width by column name. It can be called from any thread. A
        /// CANPort other than PORT_1 or PORT_2 does nothing.
        /// </summary>
        private void SetCANTxGrid_DataSource(byte CANPort, object DataSource)
        {
            // Both cases run the same steps on different grids, so a width or setting changed in
            // one branch must also be changed in the other to keep the two ports alike.
            switch (CANPort)
            {
                case (byte)CAN.PORT_1:
                    // InvokeRequired is true when the calling thread is not the one that created
                    // the grid's handle. Invoke is synchronous, so the calling thread waits until
                    // the UI thread has finished the nested call.
                    if (dgvSendMsg_P1.InvokeRequired)
                    {
                        // The delegate points back at this same method. On the UI thread the
                        // nested call enters the switch again, finds InvokeRequired false, and
                        // takes the else branch.
                        var d = new SetCANTxDGVDataSourceCallback(SetCANTxGrid_DataSource);
                        // Arguments are boxed into an object array in parameter order (byte port,
                        // then the source). They must match the delegate's parameter types.
                        this.Invoke(d, new object[] { CANPort, DataSource });
                    }
                    else
                    {
                        // Binding comes first so the sizing loop below also covers any columns
                        // that exist after the source is set.
                        dgvSendMsg_P1.DataSource = DataSource;

                        // All three auto-size modes are turned off so the fixed Width values set
                        // below are not recalculated by the grid.
                        dgvSendMsg_P1.AutoSize = false;
                        dgvSendMsg_P1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                        dgvSendMsg_P1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                        // Every column gets the sort, resize and read-only settings. Only columns
                        // whose Name is listed in the switch also get a fixed width; any others
                        // keep their default width.
                        for (int columnNo = 0; columnNo < dgvSendMsg_P1.Columns.Count; columnNo++)
                        {
                            // Header clicks do not reorder rows.
                            dgvSendMsg_P1.Columns[columnNo].SortMode = DataGridViewColumnSortMode.NotSortable;
                            // Users cannot drag column borders, so the widths set below stay as
                            // they are.
                            dgvSendMsg_P1.Columns[columnNo].Resizable = DataGridViewTriState.False;
                            // Users cannot edit cells in place, so cell contents change only
                            // through code.
                            dgvSendMsg_P1.Columns[columnNo].ReadOnly = true;

                            // The string comparison is exact and case-sensitive. A column named
                            // "no" or "Id(hex)" would get no width.
                            switch (dgvSendMsg_P1.Columns[columnNo].Name)
                            {
                                // Send grid widths: No 30, MODE 45, ID(hex) 90, RTR 40, DLC 40,
                                // eight data columns at 30, Timer 85 and Status 85. That totals
                                // 30+45+90+40+40+240+85+85 = 655 pixels before borders and row
                                // headers.
                                case "No":
                                    dgvSendMsg_P1.Columns[columnNo].MinimumWidth = 30;
                                    // FillWeight only matters in Fill auto-size mode, which is off
                                    // here. Because it equals the width, switching to Fill would
                                    // keep the same proportions between columns.
                                    dgvSendMsg_P1.Columns[columnNo].FillWeight = 30;
                                    dgvSendMsg_P1.Columns[columnNo].Width = 30;
                                    break;
                                case "MODE":
                                    dgvSendMsg_P1.Columns[columnNo].MinimumWidth = 45;
                                    dgvSendMsg_P1.Columns[columnNo].FillWeight = 45;
                                    dgvSendMsg_P1.Columns[columnNo].Width = 45;
                                    break;
                                // The identifier column is the widest of the frame fields at 90.
                                case "ID(hex)":
                                    dgvSendMsg_P1.Columns[columnNo].MinimumWidth = 90;
                                    dgvSendMsg_P1.Columns[columnNo].FillWeight = 90;
                                    dgvSendMsg_P1.Columns[columnNo].Width = 90;
                                    break;
                                case "RTR":
                                    dgvSendMsg_P1.Columns[columnNo].MinimumWidth = 40;
                                    dgvSendMsg_P1.Columns[columnNo].FillWeight = 40;
                                    dgvSendMsg_P1.Columns[columnNo].Width = 40;
                                    break;
                                case "DLC":
                                    dgvSendMsg_P1.Columns[columnNo].MinimumWidth = 40;
                                    dgvSendMsg_P1.Columns[columnNo].FillWeight = 40;
                                    dgvSendMsg_P1.Columns[columnNo].Width = 40;
                                    break;
                                // The empty case labels fall through, so all eight data-byte
                                // columns share one 30-pixel width.
                                case "D1":
                                case "D2":
                                case "D3":
                                case "D4":
                                case "D5":
                                case "D6":
                                case "D7":
                                case "D8":
                                    dgvSendMsg_P1.Columns[columnNo].MinimumWidth = 30;
                                    dgvSendMsg_P1.Columns[columnNo].FillWeight = 30;
                                    dgvSendMsg_P1.Columns[columnNo].Width = 30;
                                    break;
                                // Timer and Status share the same 85-pixel width, but they are
                                // kept as separate cases.
                                case "Timer":
                                    dgvSendMsg_P1.Columns[columnNo].MinimumWidth = 85;
                                    dgvSendMsg_P1.Columns[columnNo].FillWeight = 85;
                                    dgvSendMsg_P1.Columns[columnNo].Width = 85;
                                    break;
                                case "Status":
                                    dgvSendMsg_P1.Columns[columnNo].MinimumWidth = 85;
                                    dgvSendMsg_P1.Columns[columnNo].FillWeight = 85;
                                    dgvSendMsg_P1.Columns[columnNo].Width = 85;
                                    break;
                            }
                        }

                        // Refresh invalidates the grid and repaints it at once, so the new binding
                        // and widths show without waiting for the next paint.
                        dgvSendMsg_P1.Refresh();
                    }
                    break;

                // Port 2 repeats the port 1 steps on dgvSendMsg_P2 with identical widths.
                case (byte)CAN.PORT_2:
                    if (dgvSendMsg_P2.InvokeRequired)
                    {
                        // The nested call carries the same port byte, so on the UI thread it lands
                        // in this port 2 case again.
                        var d = new SetCANTxDGVDataSourceCallback(SetCANTxGrid_DataSource);
                        this.Invoke(d, new object[] { CANPort, DataSource });
                    }
                    else
                    {
                        // Binding comes before sizing here as well, as in the port 1 branch.
                        dgvSendMsg_P2.DataSource = DataSource;

                        dgvSendMsg_P2.AutoSize = false;
                        dgvSendMsg_P2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                        dgvSendMsg_P2.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                        // The loop covers every column of the port 2 send grid, including any with
                        // names not listed in the switch.
                        for (int columnNo = 0; columnNo < dgvSendMsg_P2.Columns.Count; columnNo++)
                        {
                            dgvSendMsg_P2.Columns[columnNo].SortMode = DataGridViewColumnSortMode.NotSortable;
                            dgvSendMsg_P2.Columns[columnNo].Resizable = DataGridViewTriState.False;
                            dgvSendMsg_P2.Columns[columnNo].ReadOnly = true;

                            // The names matched are the same ones that SetCANTxDGV_Initialize
                            // assigns to dgvSendMsg_P2.
                            switch (dgvSendMsg_P2.Columns[columnNo].Name)
                            {
                                case "No":
                                    dgvSendMsg_P2.Columns[columnNo].MinimumWidth = 30;
                                    dgvSendMsg_P2.Columns[columnNo].FillWeight = 30;
                                    dgvSendMsg_P2.Columns[columnNo].Width = 30;
                                    break;
                                case "MODE":
                                    dgvSendMsg_P2.Columns[columnNo].MinimumWidth = 45;
                                    dgvSendMsg_P2.Columns[columnNo].FillWeight = 45;
                                    dgvSendMsg_P2.Columns[columnNo].Width = 45;
                                    break;
                                case "ID(hex)":
                                    dgvSendMsg_P2.Columns[columnNo].MinimumWidth = 90;
                                    dgvSendMsg_P2.Columns[columnNo].FillWeight = 90;
                                    dgvSendMsg_P2.Columns[columnNo].Width = 90;
                                    break;
                                case "RTR":
                                    dgvSendMsg_P2.Columns[columnNo].MinimumWidth = 40;
                                    dgvSendMsg_P2.Columns[columnNo].FillWeight = 40;
                                    dgvSendMsg_P2.Columns[columnNo].Width = 40;
                                    break;
                                case "DLC":
                                    dgvSendMsg_P2.Columns[columnNo].MinimumWidth = 40;
                                    dgvSendMsg_P2.Columns[columnNo].FillWeight = 40;
                                    dgvSendMsg_P2.Columns[columnNo].Width = 40;
                                    break;
                                case "D1":
                                case "D2":
                                case "D3":
                                case "D4":
                                case "D5":
                                case "D6":
                                case "D7":
                                case "D8":
                                    dgvSendMsg_P2.Columns[columnNo].MinimumWidth = 30;
                                    dgvSendMsg_P2.Columns[columnNo].FillWeight = 30;
                                    dgvSendMsg_P2.Columns[columnNo].Width = 30;
                                    break;
                                case "Timer":
                                    dgvSendMsg_P2.Columns[columnNo].MinimumWidth = 85;
                                    dgvSendMsg_P2.Columns[columnNo].FillWeight = 85;
                                    dgvSendMsg_P2.Columns[columnNo].Width = 85;
                                    break;
                                case "Status":
                                    dgvSendMsg_P2.Columns[columnNo].MinimumWidth = 85;
                                    dgvSendMsg_P2.Columns[columnNo].FillWeight = 85;
                                    dgvSendMsg_P2.Columns[columnNo].Width = 85;
                                    break;
                            }
                        }

                        // Repaints the port 2 send grid after binding and sizing.
                        dgvSendMsg_P2.Refresh();
                    }
                    break;
            }
        }

        // Cross-thread Form operation for DataGridView Table(Rx) //
        /// <summary>
        /// This is the receive-grid counterpart of SetCANTxGrid_DataSource. It has a wider first
        /// column and two time columns in place of Timer and Status.
        /// </summary>
        private void SetCANRxGrid_DataSource(byte CANPort, object DataSource)
        {
            // The receive grid switch has the same shape as the send version. Only the column
            // names and widths differ.
            switch (CANPort)
            {
                case (byte)CAN.PORT_1:
                    // If this is called from a worker thread, the call is passed to the UI thread
                    // and the worker waits for it to finish.
                    if (dgvRecvMsg_P1.InvokeRequired)
                    {
                        var d = new SetCANRxDGVDataSourceCallback(SetCANRxGrid_DataSource);
                        this.Invoke(d, new object[] { CANPort, DataSource });
                    }
                    else
                    {
                        // Binding comes first, then sizing, for the same reason as in the send
                        // version.
                        dgvRecvMsg_P1.DataSource = DataSource;

                        dgvRecvMsg_P1.AutoSize = false;
                        dgvRecvMsg_P1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                        dgvRecvMsg_P1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                        for (int columnNo = 0; columnNo < dgvRecvMsg_P1.Columns.Count; columnNo++)
                        {
                            dgvRecvMsg_P1.Columns[columnNo].SortMode = DataGridViewColumnSortMode.NotSortable;
                            dgvRecvMsg_P1.Columns[columnNo].Resizable = DataGridViewTriState.False;
                            dgvRecvMsg_P1.Columns[columnNo].ReadOnly = true;

                            // Receive grid widths total 65+45+90+40+40+240+135+135 = 790 pixels,
                            // wider than the 655 of the send grid.
                            switch (dgvRecvMsg_P1.Columns[columnNo].Name)
                            {
                                // Either "No" or "Num" gets the 65-pixel first column, so a source
                                // that uses either name is sized the same.
                                case "No":
                                case "Num":
                                    dgvRecvMsg_P1.Columns[columnNo].MinimumWidth = 65;
                                    dgvRecvMsg_P1.Columns[columnNo].FillWeight = 65;
                                    dgvRecvMsg_P1.Columns[columnNo].Width = 65;
                                    break;
                                case "MODE":
                                    dgvRecvMsg_P1.Columns[columnNo].MinimumWidth = 45;
                                    dgvRecvMsg_P1.Columns[columnNo].FillWeight = 45;
                                    dgvRecvMsg_P1.Columns[columnNo].Width = 45;
                                    break;
                                case "ID(hex)":
                                    dgvRecvMsg_P1.Columns[columnNo].MinimumWidth = 90;
                                    dgvRecvMsg_P1.Columns[columnNo].FillWeight = 90;
                                    dgvRecvMsg_P1.Columns[columnNo].Width = 90;
                                    break;
                                case "RTR":
                                    dgvRecvMsg_P1.Columns[columnNo].MinimumWidth = 40;
                                    dgvRecvMsg_P1.Columns[columnNo].FillWeight = 40;
                                    dgvRecvMsg_P1.Columns[columnNo].Width = 40;
                                    break;
                                case "DLC":
                                    dgvRecvMsg_P1.Columns[columnNo].MinimumWidth = 40;
                                    dgvRecvMsg_P1.Columns[columnNo].FillWeight = 40;
                                    dgvRecvMsg_P1.Columns[columnNo].Width = 40;
                                    break;
                                case "D1":
                                case "D2":
                                case "D3":
                                case "D4":
                                case "D5":
                                case "D6":
                                case "D7":
                                case "D8":
                                    dgvRecvMsg_P1.Columns[columnNo].MinimumWidth = 30;
                                    dgvRecvMsg_P1.Columns[columnNo].FillWeight = 30;
                                    dgvRecvMsg_P1.Columns[columnNo].Width = 30;
                                    break;
                                // Both time columns share one 135-pixel width. Any other column
                                // name added to a receive source keeps the default width.
                                case "TimeStamp(sec)":
                                case "CycleTime(sec)":
                                    dgvRecvMsg_P1.Columns[columnNo].MinimumWidth = 135;
                                    dgvRecvMsg_P1.Columns[columnNo].FillWeight = 135;
                                    dgvRecvMsg_P1.Columns[columnNo].Width = 135;
                                    break;
                            }
                        }

                        // Repaints the port 1 receive grid so the new source and widths show at
                        // once.
                        dgvRecvMsg_P1.Refresh();
                    }
                    break;

                // Port 2 repeats the port 1 receive steps on dgvRecvMsg_P2.
                case (byte)CAN.PORT_2:
                    if (dgvRecvMsg_P2.InvokeRequired)
                    {
                        var d = new SetCANRxDGVDataSourceCallback(SetCANRxGrid_DataSource);
                        this.Invoke(d, new object[] { CANPort, DataSource });
                    }
                    else
                    {
                        // Binding comes before sizing, as in the port 1 branch.
                        dgvRecvMsg_P2.DataSource = DataSource;

                        dgvRecvMsg_P2.AutoSize = false;
                        dgvRecvMsg_P2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                        dgvRecvMsg_P2.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                        for (int columnNo = 0; columnNo < dgvRecvMsg_P2.Columns.Count; columnNo++)
                        {
                            dgvRecvMsg_P2.Columns[columnNo].SortMode = DataGridViewColumnSortMode.NotSortable;
                            dgvRecvMsg_P2.Columns[columnNo].Resizable = DataGridViewTriState.False;
                            dgvRecvMsg_P2.Columns[columnNo].ReadOnly = true;

                            // The names and widths are identical to the port 1 receive branch.
                            switch (dgvRecvMsg_P2.Columns[columnNo].Name)
                            {
                                case "No":
                                case "Num":
                                    dgvRecvMsg_P2.Columns[columnNo].MinimumWidth = 65;
                                    dgvRecvMsg_P2.Columns[columnNo].FillWeight = 65;
                                    dgvRecvMsg_P2.Columns[columnNo].Width = 65;
                                    break;
                                case "MODE":
                                    dgvRecvMsg_P2.Columns[columnNo].MinimumWidth = 45;
                                    dgvRecvMsg_P2.Columns[columnNo].FillWeight = 45;
                                    dgvRecvMsg_P2.Columns[columnNo].Width = 45;
                                    break;
                                case "ID(hex)":
                                    dgvRecvMsg_P2.Columns[columnNo].MinimumWidth = 90;
                                    dgvRecvMsg_P2.Columns[columnNo].FillWeight = 90;
                                    dgvRecvMsg_P2.Columns[columnNo].Width = 90;
                                    break;
                                case "RTR":
                                    dgvRecvMsg_P2.Columns[columnNo].MinimumWidth = 40;
                                    dgvRecvMsg_P2.Columns[columnNo].FillWeight = 40;
                                    dgvRecvMsg_P2.Columns[columnNo].Width = 40;
                                    break;
                                case "DLC":
                                    dgvRecvMsg_P2.Columns[columnNo].MinimumWidth = 40;
                                    dgvRecvMsg_P2.Columns[columnNo].FillWeight = 40;
                                    dgvRecvMsg_P2.Columns[columnNo].Width = 40;
                                    break;
                                case "D1":
                                case "D2":
                                case "D3":
                                case "D4":
                                case "D5":
                                case "D6":
                                case "D7":
                                case "D8":
                                    dgvRecvMsg_P2.Columns[columnNo].MinimumWidth = 30;
                                    dgvRecvMsg_P2.Columns[columnNo].FillWeight = 30;
                                    dgvRecvMsg_P2.Columns[columnNo].Width = 30;
                                    break;
                                case "TimeStamp(sec)":
                                case "CycleTime(sec)":
                                    dgvRecvMsg_P2.Columns[columnNo].MinimumWidth = 135;
                                    dgvRecvMsg_P2.Columns[columnNo].FillWeight = 135;
                                    dgvRecvMsg_P2.Columns[columnNo].Width = 135;
                                    break;
                            }
                        }

                        // Repaints the port 2 receive grid.
                        dgvRecvMsg_P2.Refresh();
                    }
                    break;
            }
        }

        // Cross-thread Form operation for DataGridView Table(Tx) //
        /// <summary>
        /// This removes all columns of a port's send grid and restarts its row counter at zero. The
        /// grid has no columns until it is set up again.
        /// </summary>
        private void SetCANTxGrid_ClearColumn(byte CANPort)
        {
            // A port byte matching neither case leaves both grids and both counters as they were.
            switch (CANPort)
            {
                case (byte)CAN.PORT_1:
                    // If this is called off the UI thread, it waits while the UI thread clears the
                    // columns.
                    if (dgvSendMsg_P1.InvokeRequired)
                    {
                        var d = new ClearCANTxDGVColumnCallback(SetCANTxGrid_ClearColumn);
                        this.Invoke(d, new object[] { CANPort });
                    }
                    else
                    {
                        // Once every column is removed, the grid has nothing to show cells in
                        // until columns are added again, for example by SetCANTxDGV_Initialize.
                        dgvSendMsg_P1.Columns.Clear();
                        // Only the counter is reset. DataTable_CAN1TxDGV and the send frames are
                        // left as they were.
                        CAN1TxDGV_RowNo = 0;
                    }
                    break;

                case (byte)CAN.PORT_2:
                    // Port 2 uses the same pattern with its own callback argument.
                    if (dgvSendMsg_P2.InvokeRequired)
                    {
                        var d = new ClearCANTxDGVColumnCallback(SetCANTxGrid_ClearColumn);
                        this.Invoke(d, new object[] { CANPort });
                    }
                    else
                    {
                        // Columns are removed only from the port 2 send grid. The port 1 grid is
                        // not touched.
                        dgvSendMsg_P2.Columns.Clear();
                        // The port 2 counter is reset on its own; CAN1TxDGV_RowNo is unchanged.
                        CAN2TxDGV_RowNo = 0;
                    }
                    break;                

            }
        }

        // Cross-thread Form operation for DataGridView Table(Rx) //
        /// <summary>
        /// This is public so code outside this form can empty a port's receive table from any
        /// thread. Rows are removed from the backing DataTable, not from the grid, and the columns
        /// stay.
        /// </summary>
        public void SetCANRxGrid_ClearRow(byte CANPort)
        {
            // Unlike the column-clear methods, this keeps the grid's columns and empties only the
            // data.
            switch (CANPort)
            {
                case (byte)CAN.PORT_1:
                    // Because this is public, callers on timer or worker threads rely on this
                    // check to reach the UI thread.
                    if (dgvRecvMsg_P1.InvokeRequired)
                    {
                        var d = new ClearCANRxDGVRowCallback(SetCANRxGrid_ClearRow);
                        this.Invoke(d, new object[] { CANPort });
                    }
                    else
                    {
                        // The counter and the rows are both cleared during one UI-thread call, so
                        // no repaint can show a reset counter beside old rows.
                        CAN1RxDGV_RowNo = 0;
                        // DataTable.Rows.Clear removes every row from the table. If this table is
                        // the grid's data source, the bound grid loses those rows as well.
                        DataTable_CAN1RxDGV.Rows.Clear();
                        // PerformLayout makes the grid lay itself out for the emptied table before
                        // the scroll call that follows.
                        dgvRecvMsg_P1.PerformLayout();
                        // Rows.Count is read after Clear, so the value passed here is 0.
                        EnsureVisibleRow(dgvRecvMsg_P1, DataTable_CAN1RxDGV.Rows.Count);
                        // Refresh repaints so the emptied table shows at once.
                        dgvRecvMsg_P1.Refresh();
                    }
                    break;

                case (byte)CAN.PORT_2:
                    // Port 2 clears its own counter and table in the same order as port 1.
                    if (dgvRecvMsg_P2.InvokeRequired)
                    {
                        var d = new ClearCANRxDGVRowCallback(SetCANRxGrid_ClearRow);
                        this.Invoke(d, new object[] { CANPort });
                    }
                    else
                    {
                        CAN2RxDGV_RowNo = 0;
                        // Only DataTable_CAN2RxDGV is emptied; the port 1 table keeps its rows.
                        DataTable_CAN2RxDGV.Rows.Clear();
                        dgvRecvMsg_P2.PerformLayout();
                        // As with port 1, the count passed is 0 because it is read after Clear.
                        EnsureVisibleRow(dgvRecvMsg_P2, DataTable_CAN2RxDGV.Rows.Count);
                        dgvRecvMsg_P2.Refresh();
                    }
                    break;
            }
        }

        // Cross-thread Form operation for DataGridView Table(Rx) //
        /// <summary>
        /// This removes all columns of a port's receive grid and restarts its row counter. Unlike
        /// SetCANRxGrid_ClearRow, it does not touch the DataTable.
        /// </summary>
        private void SetCANRxGrid_ClearColumn(byte CANPort)
        {
            // Same structure as SetCANTxGrid_ClearColumn, but it acts on the receive grids and
            // their counters.
            switch (CANPort)
            {
                case (byte)CAN.PORT_1:
                    // A worker-thread call is passed to the UI thread and waits for it to finish.
                    if (dgvRecvMsg_P1.InvokeRequired)
                    {
                        var d = new ClearCANRxDGVColumnCallback(SetCANRxGrid_ClearColumn);
                        this.Invoke(d, new object[] { CANPort });
                    }
                    else
                    {
                        // Removing the columns hides all data, while the rows stay in the receive
                        // DataTable.
                        dgvRecvMsg_P1.Columns.Clear();
                        // The row counter goes back to 0 even though the DataTable may still hold
                        // rows. A later row number would then start from 0 beside those existing
                        // rows.
                        CAN1RxDGV_RowNo = 0;
                    }
                    break;

                case (byte)CAN.PORT_2:
                    if (dgvRecvMsg_P2.InvokeRequired)
                    {
                        var d = new ClearCANRxDGVColumnCallback(SetCANRxGrid_ClearColumn);
                        this.Invoke(d, new object[] { CANPort });
                    }
                    else
                    {
                        // Columns are removed only from the port 2 receive grid.
                        dgvRecvMsg_P2.Columns.Clear();
                        // Only the port 2 receive counter is reset.
                        CAN2RxDGV_RowNo = 0;
                    }
                    break;
            }
        }

        // Cross-thread Form operation for DataGridView Table(Tx) //
        /// <summary>
        /// Rebuilds a port's send grid from scratch: 15 named columns, their sizing, the switch
        /// between virtual (simulation) and standard (real time) mode, a fresh DataTable and 20
        /// fresh frames. It can be called from any thread.
        /// </summary>
        public void SetCANTxDGV_Initialize(byte CANPort, bool RealTimeMode) 
        {
            // Each case rebuilds one grid completely. Calling this again discards the earlier
            // columns, table and frames for that port.
            switch (CANPort)
            {
                case (byte)CAN.PORT_1:
                    // If this is called from a worker thread, the call is passed to the UI thread
                    // with both arguments and the caller waits.
                    if (dgvSendMsg_P1.InvokeRequired)
                    {
                        var d = new SetCANTxDGVInitializeCallback(SetCANTxDGV_Initialize);
                        // The argument array must match the delegate's (byte, bool) parameters in
                        // this order.
                        this.Invoke(d, new object[] { CANPort, RealTimeMode });
                    }
                    else
                    {
                        // Initialization
                        // Clear Columns Completely
                        dgvSendMsg_P1.Columns.Clear();
                        // Numbering for new send rows starts from 0 after the rebuild.
                        CAN1TxDGV_RowNo = 0;
                        // -1 lies outside every row index, which start at 0, so no earlier
                        // selection survives the rebuild.
                        CAN1TxDGV_SelectedRowNo = -1;

                        // Add column headers
                        dgvSendMsg_P1.ColumnCount = 15;

                        // Name is what the width switch in SetCANTxGrid_DataSource matches, and it
                        // equals the DataTable column name added below. HeaderText is only the
                        // caption shown.
                        dgvSendMsg_P1.Columns[0].Name = "No";
                        dgvSendMsg_P1.Columns[0].HeaderText = "No";

                        dgvSendMsg_P1.Columns[1].Name = "MODE";
                        dgvSendMsg_P1.Columns[1].HeaderText = "MODE";

                        // The Name must be exactly "ID(hex)", including the parentheses, to get
                        // the 90-pixel width.
                        dgvSendMsg_P1.Columns[2].Name = "ID(hex)";
                        dgvSendMsg_P1.Columns[2].HeaderText = "ID(hex)";

                        dgvSendMsg_P1.Columns[3].Name = "RTR";
                        dgvSendMsg_P1.Columns[3].HeaderText = "RTR";

                        dgvSendMsg_P1.Columns[4].Name = "DLC";
                        dgvSendMsg_P1.Columns[4].HeaderText = "DLC";

                        // Columns 5 to 12 hold the eight data bytes D1 to D8.
                        dgvSendMsg_P1.Columns[5].Name = "D1";
                        dgvSendMsg_P1.Columns[5].HeaderText = "D1";

                        dgvSendMsg_P1.Columns[6].Name = "D2";
                        dgvSendMsg_P1.Columns[6].HeaderText = "D2";

                        dgvSendMsg_P1.Columns[7].Name = "D3";
                        dgvSendMsg_P1.Columns[7].HeaderText = "D3";

                        dgvSendMsg_P1.Columns[8].Name = "D4";
                        dgvSendMsg_P1.Columns[8].HeaderText = "D4";

                        dgvSendMsg_P1.Columns[9].Name = "D5";
                        dgvSendMsg_P1.Columns[9].HeaderText = "D5";

                        dgvSendMsg_P1.Columns[10].Name = "D6";
                        dgvSendMsg_P1.Columns[10].HeaderText = "D6";

                        dgvSendMsg_P1.Columns[11].Name = "D7";
                        dgvSendMsg_P1.Columns[11].HeaderText = "D7";

                        dgvSendMsg_P1.Columns[12].Name = "D8";
                        dgvSendMsg_P1.Columns[12].HeaderText = "D8";

                        // Columns 13 and 14 are Timer and Status, the last two of the 15.
                        dgvSendMsg_P1.Columns[13].Name = "Timer";
                        dgvSendMsg_P1.Columns[13].HeaderText = "Timer";

                        dgvSendMsg_P1.Columns[14].Name = "Status";
                        dgvSendMsg_P1.Columns[14].HeaderText = "Status";

                        // The loop runs from 0 to 13, which covers 14 columns. Column 14, Status,
                        // keeps its default per-column AutoSizeMode.
                        for (int columnNo = 0; columnNo <= 13; columnNo++)
                        {
                            dgvSendMsg_P1.Columns[columnNo].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        }


                        // Refresh runs here, before the sizing call, so the new columns are drawn
                        // at once.
                        dgvSendMsg_P1.Refresh();
                        // This method is already on the UI thread, so the call runs directly.
                        // Binding null leaves the 15 columns in place and applies the read-only,
                        // no-sort and fixed-width settings, for 655 pixels in total.
                        SetCANTxGrid_DataSource((byte)CAN.PORT_1, null);

                        // False selects simulation: in virtual mode the grid stores no cell values
                        // and asks the handler for each cell as it is drawn.
                        if (RealTimeMode == false)
                        {
                            // Simulation Run for Transmission(Tx)
                            dgvSendMsg_P1.VirtualMode = true; // Virtual Mode
                            // The handler is attached after VirtualMode is set. In virtual mode
                            // the grid gets its cell values only through this event.
                            dgvSendMsg_P1.CellValueNeeded += new DataGridViewCellValueEventHandler(dgvTxCAN1_CellValueNeeded);
                        }
                        else
                        {
                            // RealTime Run for Transmission(Tx)
                            dgvSendMsg_P1.VirtualMode = false; // Standard Mode
                            // A new delegate over the same method and the same instance compares
                            // equal to the one attached, so -= removes the subscription even
                            // though it is a different object.
                            dgvSendMsg_P1.CellValueNeeded -= new DataGridViewCellValueEventHandler(dgvTxCAN1_CellValueNeeded);
                        }

                        // create new data table
                        DataTable_CAN1TxDGV = new DataTable();

                        // The column names match the grid column names exactly. No is an int, MODE
                        // and DLC are bytes, and the rest are strings, so values added later must
                        // fit these types.
                        DataTable_CAN1TxDGV.Columns.Add("No", typeof(int));
                        DataTable_CAN1TxDGV.Columns.Add("MODE", typeof(byte));
                        DataTable_CAN1TxDGV.Columns.Add("ID(hex)", typeof(string));
                        DataTable_CAN1TxDGV.Columns.Add("RTR", typeof(string));
                        DataTable_CAN1TxDGV.Columns.Add("DLC", typeof(byte));
                        DataTable_CAN1TxDGV.Columns.Add("D1", typeof(string));
                        DataTable_CAN1TxDGV.Columns.Add("D2", typeof(string));
                        DataTable_CAN1TxDGV.Columns.Add("D3", typeof(string));
                        DataTable_CAN1TxDGV.Columns.Add("D4", typeof(string));
                        DataTable_CAN1TxDGV.Columns.Add("D5", typeof(string));
                        DataTable_CAN1TxDGV.Columns.Add("D6", typeof(string));
                        DataTable_CAN1TxDGV.Columns.Add("D7", typeof(string));
                        DataTable_CAN1TxDGV.Columns.Add("D8", typeof(string));
                        // Timer and Status are stored as strings, just like the data bytes.
                        DataTable_CAN1TxDGV.Columns.Add("Timer", typeof(string));
                        DataTable_CAN1TxDGV.Columns.Add("Status", typeof(string));

                        // Exactly 20 slots, 0 to 19, are refilled. CAN1TxFrame must hold at least
                        // 20 elements, or the index throws.
                        for (int Index = 0; Index < 20; Index++)
                        {
                            // Each slot gets a new CANTxFrame, replacing the frame that was there
                            // before.
                            CAN1TxFrame[Index] = new CANTxFrame();
                        }
                    }
                    break;

                case (byte)CAN.PORT_2:
                    // The port 2 case repeats every port 1 step on dgvSendMsg_P2 and its own table
                    // and frames.
                    if (dgvSendMsg_P2.InvokeRequired)
                    {
                        var d = new SetCANTxDGVInitializeCallback(SetCANTxDGV_Initialize);
                        this.Invoke(d, new object[] { CANPort, RealTimeMode });
                    }
                    else
                    {
                        // Initialization
                        // Clear Columns Completely
                        dgvSendMsg_P2.Columns.Clear();
                        // Port 2 numbering restarts from 0 without changing the port 1 counter.
                        CAN2TxDGV_RowNo = 0;
                        // The selection for port 2 goes back to -1, meaning no row.
                        CAN2TxDGV_SelectedRowNo = -1;

                        // Add column headers
                        dgvSendMsg_P2.ColumnCount = 15;

                        // These names must match the width switch in SetCANTxGrid_DataSource and
                        // the DataTable_CAN2TxDGV column names.
                        dgvSendMsg_P2.Columns[0].Name = "No";
                        dgvSendMsg_P2.Columns[0].HeaderText = "No";

                        dgvSendMsg_P2.Columns[1].Name = "MODE";
                        dgvSendMsg_P2.Columns[1].HeaderText = "MODE";

                        dgvSendMsg_P2.Columns[2].Name = "ID(hex)";
                        dgvSendMsg_P2.Columns[2].HeaderText = "ID(hex)";

                        dgvSendMsg_P2.Columns[3].Name = "RTR";
                        dgvSendMsg_P2.Columns[3].HeaderText = "RTR";

                        dgvSendMsg_P2.Columns[4].Name = "DLC";
                        dgvSendMsg_P2.Columns[4].HeaderText = "DLC";

                        dgvSendMsg_P2.Columns[5].Name = "D1";
                        dgvSendMsg_P2.Columns[5].HeaderText = "D1";

                        dgvSendMsg_P2.Columns[6].Name = "D2";
                        dgvSendMsg_P2.Columns[6].HeaderText = "D2";

                        dgvSendMsg_P2.Columns[7].Name = "D3";
                        dgvSendMsg_P2.Columns[7].HeaderText = "D3";

                        dgvSendMsg_P2.Columns[8].Name = "D4";
                        dgvSendMsg_P2.Columns[8].HeaderText = "D4";

                        dgvSendMsg_P2.Columns[9].Name = "D5";
                        dgvSendMsg_P2.Columns[9].HeaderText = "D5";

                        dgvSendMsg_P2.Columns[10].Name = "D6";
                        dgvSendMsg_P2.Columns[10].HeaderText = "D6";

                        dgvSendMsg_P2.Columns[11].Name = "D7";
                        dgvSendMsg_P2.Columns[11].HeaderText = "D7";

                        dgvSendMsg_P2.Columns[12].Name = "D8";
                        dgvSendMsg_P2.Columns[12].HeaderText = "D8";

                        dgvSendMsg_P2.Columns[13].Name = "Timer";
                        dgvSendMsg_P2.Columns[13].HeaderText = "Timer";

                        dgvSendMsg_P2.Columns[14].Name = "Status";
                        dgvSendMsg_P2.Columns[14].HeaderText = "Status";

                        // As for port 1, columns 0 to 13 get None and column 14 keeps its default.
                        for (int columnNo = 0; columnNo <= 13; columnNo++)
                        {
                            dgvSendMsg_P2.Columns[columnNo].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        }

                        // Repaints the rebuilt port 2 send grid before the sizing call.
                        dgvSendMsg_P2.Refresh();
                        // The call runs directly on the UI thread and applies the port 2 widths to
                        // the 15 new columns.
                        SetCANTxGrid_DataSource((byte)CAN.PORT_2, null);

                        // False selects virtual mode, where cell values come from
                        // dgvTxCAN2_CellValueNeeded as each cell is drawn.
                        if (RealTimeMode == false)
                        {
                            // Simulation Run for Transmission(Tx)
                            dgvSendMsg_P2.VirtualMode = true; // Virtual Mode
                            // Port 2 uses its own handler, so the two ports' virtual grids read
                            // their values independently.
                            dgvSendMsg_P2.CellValueNeeded += new DataGridViewCellValueEventHandler(dgvTxCAN2_CellValueNeeded);
                        }
                        else
                        {
                            // RealTime Run for Transmission(Tx)
                            dgvSendMsg_P2.VirtualMode = false; // Standard Mode
                            // Removing the handler works because an equal delegate over the same
                            // method and instance is matched.
                            dgvSendMsg_P2.CellValueNeeded -= new DataGridViewCellValueEventHandler(dgvTxCAN2_CellValueNeeded);
                        }

                        // create new data table
                        DataTable_CAN2TxDGV = new DataTable();

                        // The column schema is identical to port 1, so values added later must fit
                        // the same types.
                        DataTable_CAN2TxDGV.Columns.Add("No", typeof(int));
                        DataTable_CAN2TxDGV.Columns.Add("MODE", typeof(byte));
                        DataTable_CAN2TxDGV.Columns.Add("ID(hex)", typeof(string));
                        DataTable_CAN2TxDGV.Columns.Add("RTR", typeof(string));
                        DataTable_CAN2TxDGV.Columns.Add("DLC", typeof(byte));
                        DataTable_CAN2TxDGV.Columns.Add("D1", typeof(string));
                        DataTable_CAN2TxDGV.Columns.Add("D2", typeof(string));
                        DataTable_CAN2TxDGV.Columns.Add("D3", typeof(string));
                        DataTable_CAN2TxDGV.Columns.Add("D4", typeof(string));
                        DataTable_CAN2TxDGV.Columns.Add("D5", typeof(string));
                        DataTable_CAN2TxDGV.Columns.Add("D6", typeof(string));
                        DataTable_CAN2TxDGV.Columns.Add("D7", typeof(string));
                        DataTable_CAN2TxDGV.Columns.Add("D8", typeof(string));
                        DataTable_CAN2TxDGV.Columns.Add("Timer", typeof(string));
                        DataTable_CAN2TxDGV.Columns.Add("Status", typeof(string));

                        // Twenty new frames replace the port 2 slots 0 to 19. CAN2TxFrame must
                        // hold at least 20 elements.
                        for (int Index = 0; Index < 20; Index++)
                        {
                            CAN2TxFrame[Index] = new CANTxFrame();
                        }
                    }
                    // After the break nothing else runs; a port byte other than PORT_1 or PORT_2
                    // rebuilds nothing.
                    break;
            }
        }
    }
}
