/*
 * Part of a dialog for configuring CAN ID whitelists and blacklists on two CAN ports of a device
 * opened through the CAN_HS library. On load it reads the UI language from Language.xml, takes the
 * device handle from the owning main form, styles the four grids and asks the device whether each
 * list is enabled on each port. Each list is kept in three places that must stay in step: a
 * DataTable, an array of frames with the encoded IDs, and the visible DataGridView, plus a row
 * counter and a selected-row index. Text-box handlers keep the typed hex ID within the 11-bit or
 * 29-bit range, and the add button encodes that ID with flag bits, rejects duplicates and rebuilds
 * the list in sorted order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CAN_HS_Net;
using System.Xml;




namespace I_7565_HS2_Utility
{
    public partial class frmModuleConfig : Form
    {
        /// <summary>
        /// The owner must be set and of type mainForm before this runs, because the device handle
        /// is read from it by a cast; the language must be applied first so later text is in the
        /// chosen language.
        /// </summary>
        private void frmModuleConfig_Load(object sender, EventArgs e)
        {
            int retVal = 0;
            byte wlistMode = 0, blistMode = 0;

            XmlDocument myLanguageSelect = new XmlDocument();
            string sLanguageSelect_XMLFilePath = AppPaths.Path + "Language.xml";
            myLanguageSelect.Load(sLanguageSelect_XMLFilePath);
            // The inner text of the Language_Init element of the root is handed to ChangeLanguage;
            // a missing file or element makes this step throw before any grid is set up.
            ChangeLanguage(myLanguageSelect.DocumentElement["Language_Init"].InnerText);

            CANHS_DEVID = ((mainForm)Owner).CANHS_DEVID;

            //Initialize DGV
            SetCANWhitelistDGV_Initialize(1);
            SetCANBlacklistDGV_Initialize(1);

            dgvCANIDWlist_P1.ColumnHeadersDefaultCellStyle.Font = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            dgvCANIDWlist_P1.RowHeadersDefaultCellStyle.Font = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            dgvCANIDWlist_P1.DefaultCellStyle.Font = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Pixel);
            dgvCANIDWlist_P1.DefaultCellStyle.ForeColor = Color.Black;
            dgvCANIDWlist_P1.AlternatingRowsDefaultCellStyle.Font = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Pixel);
            dgvCANIDWlist_P1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvCANIDWlist_P1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgvCANIDWlist_P1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            dgvCANIDBlist_P1.ColumnHeadersDefaultCellStyle.Font = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            dgvCANIDBlist_P1.RowHeadersDefaultCellStyle.Font = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            dgvCANIDBlist_P1.DefaultCellStyle.Font = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Pixel);
            dgvCANIDBlist_P1.DefaultCellStyle.ForeColor = Color.Black;
            dgvCANIDBlist_P1.AlternatingRowsDefaultCellStyle.Font = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Pixel);
            dgvCANIDBlist_P1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvCANIDBlist_P1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgvCANIDBlist_P1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            // The mode is copied into the field only when the call returns NO_ERROR; on failure
            // the field keeps whatever value it held before, so the radio buttons reflect that
            // older value.
            retVal = CAN_HS_Net.CAN_HS.CANHS_GetCANWhiteListMode(CANHS_DEVID, 1, ref wlistMode);
            if (retVal == CAN_HS_Net.CAN_HS.NO_ERROR)
            {
                CAN1WlistEnableMode = wlistMode;
            }

            retVal = CAN_HS_Net.CAN_HS.CANHS_GetCANBlackListMode(CANHS_DEVID, 1, ref blistMode);
            if (retVal == CAN_HS_Net.CAN_HS.NO_ERROR)
            {
                CAN1BlistEnableMode = blistMode;
            }

            // Only a mode of exactly 1 checks the Enable button; 0 or any other value checks
            // Disable.
            if (CAN1WlistEnableMode == 1)
                rdoWlistModeEnable_P1.Checked = true;
            else
                rdoWlistModeDisable_P1.Checked = true;

            if (CAN1BlistEnableMode == 1)
                rdoBlistModeEnable_P1.Checked = true;
            else
                rdoBlistModeDisable_P1.Checked = true;

            SetCANWhitelistDGV_Initialize(2);
            SetCANBlacklistDGV_Initialize(2);

            dgvCANIDWlist_P2.ColumnHeadersDefaultCellStyle.Font = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            dgvCANIDWlist_P2.RowHeadersDefaultCellStyle.Font = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            dgvCANIDWlist_P2.DefaultCellStyle.Font = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Pixel);
            dgvCANIDWlist_P2.AlternatingRowsDefaultCellStyle.Font = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Pixel);
            dgvCANIDWlist_P2.DefaultCellStyle.ForeColor = Color.Black;
            dgvCANIDWlist_P2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvCANIDWlist_P2.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgvCANIDWlist_P2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            dgvCANIDBlist_P2.ColumnHeadersDefaultCellStyle.Font = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            dgvCANIDBlist_P2.RowHeadersDefaultCellStyle.Font = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            dgvCANIDBlist_P2.DefaultCellStyle.Font = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Pixel);
            dgvCANIDBlist_P2.DefaultCellStyle.ForeColor = Color.Black;
            dgvCANIDBlist_P2.AlternatingRowsDefaultCellStyle.Font = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Pixel);
            dgvCANIDBlist_P2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvCANIDBlist_P2.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgvCANIDBlist_P2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;



            // The same locals are reused for port 2; since the field is only written on success, a
            // stale value left from port 1 is never copied on a failed call.
            retVal = CAN_HS_Net.CAN_HS.CANHS_GetCANWhiteListMode(CANHS_DEVID, 2, ref wlistMode);
            if (retVal == CAN_HS_Net.CAN_HS.NO_ERROR)
            {
                CAN2WlistEnableMode = wlistMode;
            }

            retVal = CAN_HS_Net.CAN_HS.CANHS_GetCANBlackListMode(CANHS_DEVID, 2, ref blistMode);
            if (retVal == CAN_HS_Net.CAN_HS.NO_ERROR)
            {
                CAN2BlistEnableMode = blistMode;
            }

            if (CAN2WlistEnableMode == 1)
                rdoWlistModeEnable_P2.Checked = true;
            else
                rdoWlistModeDisable_P2.Checked = true;

            if (CAN2BlistEnableMode == 1)
                rdoBlistModeEnable_P2.Checked = true;
            else
                rdoBlistModeDisable_P2.Checked = true;

            // Selecting index 0 shows the first configuration option, and the response list starts
            // empty.
            cboConfigOption.SelectedIndex = 0;
            lstResponse.Items.Clear();
        }


        /// <summary>
        /// Appends one row to a port's whitelist, both to its DataTable and to its grid, and counts
        /// it, without sorting or checking for duplicates and without touching the frame array. A
        /// CANPort other than 1 or 2 matches no case and is ignored.
        /// </summary>
        public void AddCANWhitelistGrid_RowData(byte CANPort, object[] rowdata)
        {
            switch (CANPort)
            {
                case 1:
                    // When called from a non-UI thread, the call is marshalled to the UI thread
                    // with Invoke, which blocks until that thread has re-entered this method and
                    // added the row.
                    if (dgvCANIDWlist_P1.InvokeRequired)
                    {
                        AddCANWhitelistDGVRowsCallback d = new AddCANWhitelistDGVRowsCallback(AddCANWhitelistGrid_RowData);
                        this.Invoke(d, new object[] { CANPort, rowdata });
                    }
                    else
                    {
                        DataTable_CAN1WlistDGV.Rows.Add(rowdata);
                        dgvCANIDWlist_P1.Rows.Add(rowdata);
                        CAN1WlistDGV_RowNo++;
                    }
                    break;
                case 2:
                    if (dgvCANIDWlist_P2.InvokeRequired)
                    {
                        AddCANWhitelistDGVRowsCallback d = new AddCANWhitelistDGVRowsCallback(AddCANWhitelistGrid_RowData);
                        this.Invoke(d, new object[] { CANPort, rowdata });
                    }
                    else
                    {
                        DataTable_CAN2WlistDGV.Rows.Add(rowdata);
                        dgvCANIDWlist_P2.Rows.Add(rowdata);
                        CAN2WlistDGV_RowNo++;
                    }
                    break;
            }
        }

        /// <summary>
        /// Same as the whitelist version but for the blacklist of port 1 or 2; any other port
        /// number is ignored.
        /// </summary>
        public void AddCANBlacklistGrid_RowData(byte CANPort, object[] rowdata)
        {
            switch (CANPort)
            {
                case 1:
                    if (dgvCANIDWlist_P1.InvokeRequired)
                    {
                        AddCANBlacklistDGVRowsCallback d = new AddCANBlacklistDGVRowsCallback(AddCANBlacklistGrid_RowData);
                        this.Invoke(d, new object[] { CANPort, rowdata });
                    }
                    else
                    {
                        DataTable_CAN1BlistDGV.Rows.Add(rowdata);
                        dgvCANIDBlist_P1.Rows.Add(rowdata);
                        CAN1BlistDGV_RowNo++;
                    }
                    break;
                case 2:
                    if (dgvCANIDBlist_P2.InvokeRequired)
                    {
                        AddCANBlacklistDGVRowsCallback d = new AddCANBlacklistDGVRowsCallback(AddCANBlacklistGrid_RowData);
                        this.Invoke(d, new object[] { CANPort, rowdata });
                    }
                    else
                    {
                        DataTable_CAN2BlistDGV.Rows.Add(rowdata);
                        dgvCANIDBlist_P2.Rows.Add(rowdata);
                        CAN2BlistDGV_RowNo++;
                    }
                    break;
            }
        }


        /// <summary>
        /// Records the clicked row so later actions know which entry is selected; a click on the
        /// column header gives a RowIndex of -1, which is stored as it is.
        /// </summary>
        private void dgvCANIDWlist_P1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            CAN1WlistDGV_SelectedRowNo = e.RowIndex;
        }

        private void dgvCANIDBlist_P1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            CAN1BlistDGV_SelectedRowNo = e.RowIndex;
        }
        private void dgvCANIDWlist_P2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            CAN2WlistDGV_SelectedRowNo = e.RowIndex;
        }

        private void dgvCANIDBlist_P2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            CAN2BlistDGV_SelectedRowNo = e.RowIndex;
        }

        /// <summary>
        /// Clamps the typed hex ID to the largest ID the current format allows: with 11-bit
        /// selected, typing 800 (0x800 &gt; 0x7FF) becomes 7FF; in 29-bit mode, 2ABCDEF0 becomes
        /// 1FFFFFFF. Text that is not valid hex makes Convert.ToUInt32 throw, and this handler does
        /// not catch it.
        /// </summary>
        private void txtCANFilterID_P1_TextChanged(object sender, EventArgs e)
        {
            if (txtCANFilterID_P1.Text != "")
            {
                UInt32 cid = Convert.ToUInt32(txtCANFilterID_P1.Text, 16);

                if (rdoCID_20A_P1.Checked == true)
                {
                    if (cid > 0x7FF)
                    {
                        // Setting Text raises TextChanged again; the second pass sees 7FF, which
                        // is in range, so the text stops changing.
                        txtCANFilterID_P1.Text = "7FF";
                    }
                }
                else if (cid > 0x1FFFFFFF)
                {
                    txtCANFilterID_P1.Text = "1FFFFFFF";
                }
            }

            // Hex digits are shown in upper case, and the caret is moved to the end so typing
            // continues after the last character instead of at the start.
            txtCANFilterID_P1.Text = txtCANFilterID_P1.Text.ToUpper();
            txtCANFilterID_P1.SelectionStart = txtCANFilterID_P1.Text.Length;
        }

        /// <summary>
        /// When focus leaves, the ID is zero-padded to the full width of its format, so 7 becomes
        /// 007 in 11-bit mode or 00000007 in 29-bit mode.
        /// </summary>
        private void txtCANFilterID_P1_Leave(object sender, EventArgs e)
        {
            if (rdoCID_20A_P1.Checked == true)
                txtCANFilterID_P1.Text = txtCANFilterID_P1.Text.PadLeft(3, '0');
            else
                txtCANFilterID_P1.Text = txtCANFilterID_P1.Text.PadLeft(8, '0');
        }

        /// <summary>
        /// Port 2 copy of the port 1 range clamp: 7FF is the upper bound for 11-bit IDs and
        /// 1FFFFFFF for 29-bit IDs.
        /// </summary>
        private void txtCANFilterID_P2_TextChanged(object sender, EventArgs e)
        {
            if (txtCANFilterID_P2.Text != "")
            {
                UInt32 cid = Convert.ToUInt32(txtCANFilterID_P2.Text, 16);

                if (rdoCID_20A_P2.Checked == true)
                {
                    if (cid > 0x7FF)
                    {
                        txtCANFilterID_P2.Text = "7FF";
                    }
                }
                else if (cid > 0x1FFFFFFF)
                {
                    txtCANFilterID_P2.Text = "1FFFFFFF";
                }
            }

            txtCANFilterID_P2.Text = txtCANFilterID_P2.Text.ToUpper();
            txtCANFilterID_P2.SelectionStart = txtCANFilterID_P2.Text.Length;
        }

        /// <summary>
        /// Port 2 copy of the padding on leave: 3 digits for 11-bit, 8 for 29-bit.
        /// </summary>
        private void txtCANFilterID_P2_Leave(object sender, EventArgs e)
        {
            if (rdoCID_20A_P2.Checked == true)
                txtCANFilterID_P2.Text = txtCANFilterID_P2.Text.PadLeft(3, '0');
            else
                txtCANFilterID_P2.Text = txtCANFilterID_P2.Text.PadLeft(8, '0');
        }

        /// <summary>
        /// Fires both when the 11-bit button becomes checked and when it is cleared, so it
        /// reformats the current ID at the width of the newly chosen format.
        /// </summary>
        private void rdoCID_20A_P1_CheckedChanged(object sender, EventArgs e)
        {
            UInt32 valTemp = Convert.ToUInt32(txtCANFilterID_P1.Text, 16);

            if (rdoCID_20A_P1.Checked == true)
            {
                txtCANFilterID_P1.MaxLength = 3;
                // Convert.ToString with base 16 gives lower case, but setting Text runs the
                // TextChanged handler, which upper-cases it and clamps it; for example, switching
                // 1FFFFFFF to 11-bit gives 1fffffff, which the handler turns into 7FF. MaxLength
                // only limits typing, not text set here.
                txtCANFilterID_P1.Text = Convert.ToString(valTemp, 16).PadLeft(3, '0');
            }
            else
            {
                txtCANFilterID_P1.MaxLength = 8;
                txtCANFilterID_P1.Text = Convert.ToString(valTemp, 16).PadLeft(8, '0');
            }
        }

        /// <summary>
        /// Port 2 copy: the same parse and reformat to 3 or 8 hex digits when the format changes.
        /// </summary>
        private void rdoCID_20A_P2_CheckedChanged(object sender, EventArgs e)
        {
            UInt32 valTemp = Convert.ToUInt32(txtCANFilterID_P2.Text, 16);

            if (rdoCID_20A_P2.Checked == true)
            {
                txtCANFilterID_P2.MaxLength = 3;
                txtCANFilterID_P2.Text = Convert.ToString(valTemp, 16).PadLeft(3, '0');
            }
            else
            {
                txtCANFilterID_P2.MaxLength = 8;
                txtCANFilterID_P2.Text = Convert.ToString(valTemp, 16).PadLeft(8, '0');
            }
        }


        /// <summary>
        /// Adds the ID typed for port 1 to whichever list tab is shown, whitelist or blacklist; if
        /// neither tab is selected nothing happens.
        /// </summary>
        private void btnAddCANFID_P1_Click(object sender, EventArgs e)
        {
            UInt32 newCANID, sel_row = 0;
            Boolean duplicateID;

            CANFilterListFrame CANFIDFrame = new CANFilterListFrame();

            // The add is refused with a message once the list holds DGVListSuppMaxRowCount
            // entries.
            if (tabctlCANIDlist_P1.SelectedTab == tabctlCANIDlist_P1.TabPages["tabPageWlist_P1"])
            {
                if (CAN1WlistDGV_RowNo < DGVListSuppMaxRowCount)
                {
                    // The stored key adds flag bits to the plain ID: 0x80000000 marks a 29-bit ID
                    // and 0x40000000 an RTR frame. For example, 11-bit 123 RTR gives 0x40000123,
                    // and 29-bit 123 DATA gives 0x80000123, so the same digits in different
                    // formats are different entries.
                    newCANID = Convert.ToUInt32(txtCANFilterID_P1.Text, 16);
                    if (rdoCID_20A_P1.Checked == true)
                    {
                        if (rdoCID_Data_P1.Checked == false)	//11-bit, RTR message
                            newCANID |= 0x40000000;
                    }
                    else
                    {
                        newCANID |= 0x80000000;				//Force extended ID
                        if (rdoCID_Data_P1.Checked == false)	//29-bit RTR message
                            newCANID |= 0x40000000;
                    }

                    duplicateID = false;
                    // The scan covers every stored frame and keeps the last match in sel_row; it
                    // stays 0 when none matches.
                    for (uint i = 0; i < CAN1WlistDGV_RowNo; i++)
                    {
                        if (newCANID == CAN1WlistFrame[i].CANID)
                        {
                            //duplicate ID
                            duplicateID = true;
                            sel_row = i;
                        }
                    }

                    if (!duplicateID)
                    {
                        // The frame is built again from the text with the same flag rules as
                        // newCANID, so its CANID equals newCANID and the new row can be found
                        // after sorting.
                        CANFIDFrame.CANID = Convert.ToUInt32(txtCANFilterID_P1.Text, 16);
                        if (rdoCID_20A_P1.Checked == true) //11-bit ID
                        {
                            CANFIDFrame.str_mode = "11-bit";
                            // Masking with 0x1FFFFFFF drops the flag bits so the displayed ID is
                            // only the hex digits, padded to 3 digits.
                            CANFIDFrame.str_canid = Convert.ToString((CANFIDFrame.CANID & 0x1FFFFFFF), 16).ToUpper().PadLeft(3, '0');
                            if (rdoCID_Data_P1.Checked == true) //DATA message
                            {
                                CANFIDFrame.str_frame = "DATA";
                            }
                            else
                            {
                                CANFIDFrame.str_frame = "RTR";
                                CANFIDFrame.CANID |= 0x40000000;

                            }
                        }
                        else //29-bit ID
                        {
                            CANFIDFrame.str_mode = "29-bit";
                            CANFIDFrame.str_canid = Convert.ToString((CANFIDFrame.CANID & 0x1FFFFFFF), 16).ToUpper().PadLeft(8, '0');
                            CANFIDFrame.CANID |= 0x80000000;
                            if (rdoCID_Data_P1.Checked == true) //DATA message
                            {
                                CANFIDFrame.str_frame = "DATA";
                            }
                            else
                            {
                                CANFIDFrame.str_frame = "RTR";
                                CANFIDFrame.CANID |= 0x40000000;
                            }
                        }

                        // The fourth column holds the encoded uint; because it is read back with
                        // an unboxing cast to uint, it must hold that exact type, which also makes
                        // the sort below numeric.
                        DataTable_CAN1WlistDGV.Rows.Add(new object[] { CANFIDFrame.str_mode, CANFIDFrame.str_frame, CANFIDFrame.str_canid, CANFIDFrame.CANID });
                        CAN1WlistDGV_RowNo++;
                        // Sorting on the encoded value groups the list by flags: 11-bit DATA
                        // first, then 11-bit RTR (0x4...), 29-bit DATA (0x8...) and 29-bit RTR
                        // (0xC...), each in ascending ID order. ToTable replaces the table with a
                        // sorted copy.
                        DataTable_CAN1WlistDGV.DefaultView.Sort = "CAN ID(dec) ASC";
                        DataTable_CAN1WlistDGV = DataTable_CAN1WlistDGV.DefaultView.ToTable();

                        // The grid and the frame array are rebuilt from the sorted table, so all
                        // three hold the same order and the first grid column shows the position
                        // i.
                        dgvCANIDWlist_P1.Rows.Clear();

                        for (int i = 0; i < CAN1WlistDGV_RowNo; i++)
                        {
                            CAN1WlistFrame[i].str_mode = (string)DataTable_CAN1WlistDGV.Rows[i][0];
                            CAN1WlistFrame[i].str_frame = (string)DataTable_CAN1WlistDGV.Rows[i][1];
                            CAN1WlistFrame[i].str_canid = (string)DataTable_CAN1WlistDGV.Rows[i][2];
                            CAN1WlistFrame[i].CANID = (uint)DataTable_CAN1WlistDGV.Rows[i][3];

                            // The new entry's new position after sorting is remembered so it can
                            // be selected below.
                            if (newCANID == CAN1WlistFrame[i].CANID)
                                sel_row = (uint)i;

                            dgvCANIDWlist_P1.Rows.Add(new object[] { i, CAN1WlistFrame[i].str_mode, CAN1WlistFrame[i].str_frame, CAN1WlistFrame[i].str_canid });
                        }
                    }
                    // Selects either the newly added row or, for a duplicate, the existing row
                    // that matched, so the user sees where the ID sits in the list.
                    dgvCANIDWlist_P1.CurrentCell = dgvCANIDWlist_P1.Rows[(int)sel_row].Cells[0];
                    CAN1WlistDGV_SelectedRowNo = (int)sel_row;
                    // With a single row the selection index is set to 0 directly.
                    if (dgvCANIDWlist_P1.RowCount == 1)
                        CAN1WlistDGV_SelectedRowNo = 0;

                }
                else
                {
                    MessageBox.Show("Maximum support " + DGVListSuppMaxRowCount + " CAN filter IDs.",
                    "Info.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (tabctlCANIDlist_P1.SelectedTab == tabctlCANIDlist_P1.TabPages["tabPageBlist_P1"])
            {
                // Blacklist branch: the same size limit, flag encoding, duplicate scan, sorted
                // rebuild and selection as the whitelist branch, applied to the port 1 blacklist
                // table, frame array and grid.
                if (CAN1BlistDGV_RowNo < DGVListSuppMaxRowCount)
                {
                    newCANID = Convert.ToUInt32(txtCANFilterID_P1.Text, 16);
                    if (rdoCID_20A_P1.Checked == true)
                    {
                        if (rdoCID_Data_P1.Checked == false)	//11-bit, RTR message
                            newCANID |= 0x40000000;
                    }
                    else
                    {
                        newCANID |= 0x80000000;				//Force extended ID
                        if (rdoCID_Data_P1.Checked == false)	//29-bit RTR message
                            newCANID |= 0x40000000;
                    }

                    duplicateID = false;
                    // A duplicate is found by comparing the encoded key, so an ID entered once as
                    // DATA and once as RTR counts as two entries.
                    for (uint i = 0; i < CAN1BlistDGV_RowNo; i++)
                    {
                        if (newCANID == CAN1BlistFrame[i].CANID)
                        {
                            //duplicate ID
                            duplicateID = true;
                            sel_row = i;
                        }
                    }

                    if (!duplicateID)
                    {
                        CANFIDFrame.CANID = Convert.ToUInt32(txtCANFilterID_P1.Text, 16);
                        if (rdoCID_20A_P1.Checked == true) //11-bit ID
                        {
                            CANFIDFrame.str_mode = "11-bit";
                            CANFIDFrame.str_canid = Convert.ToString((CANFIDFrame.CANID & 0x1FFFFFFF), 16).ToUpper().PadLeft(3, '0');
                            if (rdoCID_Data_P1.Checked == true) //DATA message
                            {
                                CANFIDFrame.str_frame = "DATA";
                            }
                            else
                            {
                                CANFIDFrame.str_frame = "RTR";
                                CANFIDFrame.CANID |= 0x40000000;

                            }
                        }
                        else //29-bit ID
                        {
                            CANFIDFrame.str_mode = "29-bit";
                            CANFIDFrame.str_canid = Convert.ToString((CANFIDFrame.CANID & 0x1FFFFFFF), 16).ToUpper().PadLeft(8, '0');
                            CANFIDFrame.CANID |= 0x80000000;
                            if (rdoCID_Data_P1.Checked == true) //DATA message
                            {
                                CANFIDFrame.str_frame = "DATA";
                            }
                            else
                            {
                                CANFIDFrame.str_frame = "RTR";
                                CANFIDFrame.CANID |= 0x40000000;
                            }
                        }

                        // As in the whitelist branch, the encoded uint goes in the fourth column
                        // and sorting on it orders entries by flags, then by ID.
                        DataTable_CAN1BlistDGV.Rows.Add(new object[] { CANFIDFrame.str_mode, CANFIDFrame.str_frame, CANFIDFrame.str_canid, CANFIDFrame.CANID });
                        CAN1BlistDGV_RowNo++;
                        DataTable_CAN1BlistDGV.DefaultView.Sort = "CAN ID(dec) ASC";
                        DataTable_CAN1BlistDGV = DataTable_CAN1BlistDGV.DefaultView.ToTable();

                        dgvCANIDBlist_P1.Rows.Clear();
                        for (int i = 0; i < CAN1BlistDGV_RowNo; i++)
                        {
                            CAN1BlistFrame[i].str_mode = (string)DataTable_CAN1BlistDGV.Rows[i][0];
                            CAN1BlistFrame[i].str_frame = (string)DataTable_CAN1BlistDGV.Rows[i][1];
                            CAN1BlistFrame[i].str_canid = (string)DataTable_CAN1BlistDGV.Rows[i][2];
                            CAN1BlistFrame[i].CANID = (uint)DataTable_CAN1BlistDGV.Rows[i][3];

                            if (newCANID == CAN1BlistFrame[i].CANID)
                                sel_row = (uint)i;

                            dgvCANIDBlist_P1.Rows.Add(new object[] { i, CAN1BlistFrame[i].str_mode, CAN1BlistFrame[i].str_frame, CAN1BlistFrame[i].str_canid });
                        }
                    }
                    // Selects the new or duplicate blacklist row and records its index for later
                    // actions on the selected entry.
                    dgvCANIDBlist_P1.CurrentCell = dgvCANIDBlist_P1.Rows[(int)sel_row].Cells[0];
                    CAN1BlistDGV_SelectedRowNo = (int)sel_row;
                    if (dgvCANIDBlist_P1.RowCount == 1)
                        CAN1BlistDGV_SelectedRowNo = 0;
                }
                else
                {
                    MessageBox.Show("Maximum support " + DGVListSuppMaxRowCount + " CAN filter IDs.",
                    "Info.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

 
    }
}
