/*
 * Edits the CAN ID whitelists and blacklists for ports 1 and 2 on the form, and reads and writes
 * them on the device through the CAN_HS API. Each list keeps the same entries in three places: a
 * CANFilterListFrame array, a DataTable and a DataGridView, plus a row count and a selected-row
 * index. Every entry is stored as one packed uint: the low 29 bits (0x1fffffff) are the
 * identifier, bit 31 (0x80000000) marks a 29-bit ID and bit 30 (0x40000000) marks an RTR frame.
 * Get replaces a local list with the device's list, Set sends the local list to the device, and
 * Add and Clear change only the local copy. The mode handlers switch filtering on or off on the
 * device and undo the local change if the call fails.
 */
using System;
using System.Collections; // Import ArrayList
using System.Windows.Forms;
using System.IO; // Import FileStream
using CAN_HS_Net; // Import CAN bus HS API


namespace I_7565_HS2_Utility
{
    public partial class frmModuleConfig : Form
    {
        /// <summary>
        /// Adds the ID typed in txtCANFilterID_P2 to whichever port 2 list tab is selected. If the
        /// packed ID is already listed, no row is added and the existing row is selected. Otherwise
        /// the new row goes into the DataTable, the table is sorted, and the frame array and grid
        /// are rebuilt from the sorted table.
        /// </summary>
        private void btnAddCANFID_P2_Click(object sender, EventArgs e)
        {
            uint tmpCANID = 0;
            uint sel_row = 0;
            bool duplicateID = false;
            CANFilterListFrame CANFIDFrame = new CANFilterListFrame();

            // Each tab has its own branch, and the two branches differ only in which array, table,
            // grid and counters they use. A change to one branch has to be made in the other as
            // well.
            if (tabctlCANIDlist_P2.SelectedTab == tabctlCANIDlist_P2.TabPages["tabPageWlist_P2"])
            {
                // Capacity check. With DGVListSuppMaxRowCount rows already present, nothing is
                // parsed and only the info box is shown.
                if (CAN2WlistDGV_RowNo < DGVListSuppMaxRowCount)                   
                {
                    // Reads the text as hexadecimal, with no prefix needed. Text that is not valid
                    // hex throws from Convert, and this handler does not catch it.
                    tmpCANID = Convert.ToUInt32(txtCANFilterID_P2.Text, 16);
                    if (rdoCID_20A_P2.Checked == true)
                    {
                        if (rdoCID_Data_P2.Checked == false)    // RTR frame
                        {
                            // An 11-bit ID keeps bit 31 clear. Only the RTR flag can be added, so
                            // an 11-bit RTR entry for 0x123 packs to 0x40000123.
                            tmpCANID |= 0x40000000;
                        }
                    }
                    else
                    {
                        // Marks the ID as 29-bit. For example, 0x123 as a 29-bit data frame packs
                        // to 0x80000123, and as RTR it packs to 0xC0000123.
                        tmpCANID |= 0x80000000;
                        if (rdoCID_Data_P2.Checked == false)    // RTR frame
                        {
                            tmpCANID |= 0x40000000;
                        }
                    }

                    // Check if the setting CANID has been register.
                    duplicateID = false;
                    // The comparison uses the packed value, so the same identifier in 11-bit and
                    // 29-bit form, or as DATA and RTR, counts as four separate entries. The loop
                    // looks only at the first CAN2WlistDGV_RowNo slots.
                    for (uint i = 0; i < CAN2WlistDGV_RowNo; i++)
                    {
                        if (tmpCANID == CAN2WlistFrame[i].CANID)
                        {
                            duplicateID = true;
                            sel_row = i;
                        }
                    }

                    if (duplicateID == false)
                    {
                        // Parses the text again instead of reusing tmpCANID. The flags set below
                        // repeat the same rules, so CANID ends up equal to tmpCANID. The later
                        // search for the new row's sorted position depends on this.
                        CANFIDFrame.CANID = Convert.ToUInt32(txtCANFilterID_P2.Text, 16);
                        if (rdoCID_20A_P2.Checked == true)
                        {
                            CANFIDFrame.str_mode = "11-bit";
                            // Display text is the masked identifier in uppercase hex, left-padded
                            // to 3 digits. For example, 0x7 becomes "007".
                            CANFIDFrame.str_canid = Convert.ToString(CANFIDFrame.CANID & 0x1fffffff, 16).ToUpper().PadLeft(3, '0');
                            if (rdoCID_Data_P2.Checked == true)
                            {
                                CANFIDFrame.str_frame = "DATA";
                            }
                            else
                            {
                                CANFIDFrame.str_frame = "RTR";
                                CANFIDFrame.CANID |= 0x40000000;
                            }
                        }
                        else
                        {
                            CANFIDFrame.str_mode = "29-bit";
                            // For 29-bit IDs the text is padded to 8 digits. For example, 0x1ABCDE
                            // becomes "001ABCDE". The mask strips any flag bits from the displayed
                            // value.
                            CANFIDFrame.str_canid = Convert.ToString(CANFIDFrame.CANID & 0x1fffffff, 16).ToUpper().PadLeft(8, '0');
                            CANFIDFrame.CANID |= 0x80000000;
                            if (rdoCID_Data_P2.Checked == true)
                            {
                                CANFIDFrame.str_frame = "DATA";
                            }
                            else
                            {
                                CANFIDFrame.str_frame = "RTR";
                                CANFIDFrame.CANID |= 0x40000000;
                            }
                        }

                        // The columns are mode, frame, ID text and packed ID. The rebuild loop
                        // below reads them back by index 0 to 3, so the column order must stay the
                        // same.
                        DataTable_CAN2WlistDGV.Rows.Add(CANFIDFrame.str_mode, CANFIDFrame.str_frame, CANFIDFrame.str_canid, CANFIDFrame.CANID);
                        CAN2WlistDGV_RowNo++;

                        // Sort by DataTable_CAN2WlistDGV (CANID).
                        DataTable_CAN2WlistDGV.DefaultView.Sort = "CAN ID(dec) ASC";
                        // ToTable returns a new, sorted copy, and the field now points to it, so
                        // each later add starts from an ordered table. Sorting by the packed value
                        // puts 11-bit data IDs first, then 11-bit RTR, then 29-bit data, then
                        // 29-bit RTR.
                        DataTable_CAN2WlistDGV = DataTable_CAN2WlistDGV.DefaultView.ToTable();

                        // The grid and the frame array are rewritten in sorted order. Set sends
                        // the array in that same order.
                        dgvCANIDWlist_P2.Rows.Clear();
                        for (int i = 0; i < CAN2WlistDGV_RowNo; i++)
                        {
                            CAN2WlistFrame[i].str_mode = (String)DataTable_CAN2WlistDGV.Rows[i][0];
                            CAN2WlistFrame[i].str_frame = (String)DataTable_CAN2WlistDGV.Rows[i][1];
                            CAN2WlistFrame[i].str_canid = (String)DataTable_CAN2WlistDGV.Rows[i][2];
                            CAN2WlistFrame[i].CANID = (uint)DataTable_CAN2WlistDGV.Rows[i][3];

                            // Finds where the new ID ended up after sorting, so that row is
                            // selected below.
                            if (tmpCANID == CAN2WlistFrame[i].CANID)
                                sel_row = (uint)i;

                            // The first grid column holds the row's position in the sorted list,
                            // not any value stored with the entry.
                            dgvCANIDWlist_P2.Rows.Add(i, CAN2WlistFrame[i].str_mode, CAN2WlistFrame[i].str_frame, CAN2WlistFrame[i].str_canid);
                        }
                    }

                    // For a duplicate, sel_row is the matching row found in the scan. For a new
                    // ID, it is the row's sorted position. Either way the grid focus moves to that
                    // entry.
                    dgvCANIDWlist_P2.CurrentCell = dgvCANIDWlist_P2.Rows[(int)sel_row].Cells[0];
                    CAN2WlistDGV_SelectedRowNo = (int)sel_row;
                    // With only one row, the selected index is set to 0 directly.
                    if (dgvCANIDWlist_P2.RowCount == 1)
                        CAN2WlistDGV_SelectedRowNo = 0;
                }
                else
                    MessageBox.Show(string.Format("Maximum support {0} CAN filter IDs.", DGVListSuppMaxRowCount), "Info.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                
            }
            else if (tabctlCANIDlist_P2.SelectedTab == tabctlCANIDlist_P2.TabPages["tabPageBlist_P2"])
            {
                // Same steps as the whitelist branch, applied to the port 2 blacklist. It has its
                // own row count, but the same DGVListSuppMaxRowCount limit.
                if (CAN2BlistDGV_RowNo < DGVListSuppMaxRowCount)                   
                {
                    tmpCANID = Convert.ToUInt32(txtCANFilterID_P2.Text, 16);
                    if (rdoCID_20A_P2.Checked == true)
                    {
                        if (rdoCID_Data_P2.Checked == false)    // RTR frame
                        {
                            tmpCANID |= 0x40000000;
                        }
                    }
                    else
                    {
                        tmpCANID |= 0x80000000;
                        if (rdoCID_Data_P2.Checked == false)    // RTR frame
                        {
                            tmpCANID |= 0x40000000;
                        }
                    }

                    // Check if the setting CANID has been register.
                    duplicateID = false;
                    // The duplicate check covers only the blacklist, so one ID can be in both the
                    // whitelist and the blacklist at once.
                    for (uint i = 0; i < CAN2BlistDGV_RowNo; i++)
                    {
                        if (tmpCANID == CAN2BlistFrame[i].CANID)
                        {
                            duplicateID = true;
                            sel_row = i;
                        }
                    }

                    if (duplicateID == false)
                    {
                        CANFIDFrame.CANID = Convert.ToUInt32(txtCANFilterID_P2.Text, 16);
                        if (rdoCID_20A_P2.Checked == true)
                        {
                            CANFIDFrame.str_mode = "11-bit";
                            CANFIDFrame.str_canid = Convert.ToString(CANFIDFrame.CANID & 0x1fffffff, 16).ToUpper().PadLeft(3, '0');
                            if (rdoCID_Data_P2.Checked == true)
                            {
                                CANFIDFrame.str_frame = "DATA";
                            }
                            else
                            {
                                CANFIDFrame.str_frame = "RTR";
                                CANFIDFrame.CANID |= 0x40000000;
                            }
                        }
                        else
                        {
                            CANFIDFrame.str_mode = "29-bit";
                            CANFIDFrame.str_canid = Convert.ToString(CANFIDFrame.CANID & 0x1fffffff, 16).ToUpper().PadLeft(8, '0');
                            CANFIDFrame.CANID |= 0x80000000;
                            if (rdoCID_Data_P2.Checked == true)
                            {
                                CANFIDFrame.str_frame = "DATA";
                            }
                            else
                            {
                                CANFIDFrame.str_frame = "RTR";
                                CANFIDFrame.CANID |= 0x40000000;
                            }
                        }

                        DataTable_CAN2BlistDGV.Rows.Add(CANFIDFrame.str_mode, CANFIDFrame.str_frame, CANFIDFrame.str_canid, CANFIDFrame.CANID);
                        CAN2BlistDGV_RowNo++;

                        // Sort by DataTable_CAN2BlistDGV (CANID).
                        DataTable_CAN2BlistDGV.DefaultView.Sort = "CAN ID(dec) ASC";
                        // Replaces the field with the sorted copy, as in the whitelist branch.
                        DataTable_CAN2BlistDGV = DataTable_CAN2BlistDGV.DefaultView.ToTable();

                        dgvCANIDBlist_P2.Rows.Clear();
                        for (int i = 0; i < CAN2BlistDGV_RowNo; i++)
                        {
                            CAN2BlistFrame[i].str_mode = (String)DataTable_CAN2BlistDGV.Rows[i][0];
                            CAN2BlistFrame[i].str_frame = (String)DataTable_CAN2BlistDGV.Rows[i][1];
                            CAN2BlistFrame[i].str_canid = (String)DataTable_CAN2BlistDGV.Rows[i][2];
                            CAN2BlistFrame[i].CANID = (uint)DataTable_CAN2BlistDGV.Rows[i][3];
                                
                            if (tmpCANID == CAN2BlistFrame[i].CANID)
                                sel_row = (uint)i;

                            dgvCANIDBlist_P2.Rows.Add(i, CAN2BlistFrame[i].str_mode, CAN2BlistFrame[i].str_frame, CAN2BlistFrame[i].str_canid);
                        }
                    }

                    // Selects either the matching existing row or the newly inserted row.
                    dgvCANIDBlist_P2.CurrentCell = dgvCANIDBlist_P2.Rows[(int)sel_row].Cells[0];
                    CAN2BlistDGV_SelectedRowNo = (int)sel_row;
                    if (dgvCANIDBlist_P2.RowCount == 1)
                        CAN2BlistDGV_SelectedRowNo = 0;
                }
                else
                    MessageBox.Show(string.Format("Maximum support {0} CAN filter IDs.", DGVListSuppMaxRowCount), "Info.", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Called when the port 1 whitelist radio buttons change. CAN1WlistEnableMode holds 1 for
        /// enabled and 0 for disabled. The device is called only when this value actually changes.
        /// </summary>
        private void rdoWlistModeEnable_P1_CheckedChanged(object sender, EventArgs e)
        {
            int iRet = 0;
            byte tmpWlistEnable = 0;

            // Backup
            tmpWlistEnable = CAN1WlistEnableMode;

            if (rdoWlistModeEnable_P1.Checked == true)
            {
                CAN1WlistEnableMode = 1;
            }
            else
            {
                CAN1WlistEnableMode = 0;
            }

            // A radio pair raises events for both buttons on one click. This check makes sure the
            // device is called once, when the stored mode differs from what the buttons show now.
            if (tmpWlistEnable != CAN1WlistEnableMode)
            {
                // The second argument is the port number: 1 in the P1 handlers and 2 in the P2
                // handlers.
                iRet = CAN_HS.CANHS_SetCANWhiteListMode(CANHS_DEVID, 1, CAN1WlistEnableMode);
                // Any nonzero return counts as failure. The field and the radio buttons go back
                // to the last value the device call succeeded with, and the code is shown.
                if (iRet != CAN_HS.CANHS_ERR_SUCCESS)
                {
                    CAN1WlistEnableMode = tmpWlistEnable;
                    (CAN1WlistEnableMode == 1 ? rdoWlistModeEnable_P1 : rdoWlistModeDisable_P1).Checked = true;
                    MessageBox.Show(string.Format("Set CAN whitelist mode error, iRet = {0}", iRet), "Info.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Same flow as the whitelist handler, applied to the port 1 blacklist mode stored in
        /// CAN1BlistEnableMode.
        /// </summary>
        private void rdoBlistModeEnable_P1_CheckedChanged(object sender, EventArgs e)
        {
            int iRet = 0;
            byte tmpBlistEnable = 0;

            // Backup
            tmpBlistEnable = CAN1BlistEnableMode;

            if (rdoBlistModeEnable_P1.Checked == true)
            {
                CAN1BlistEnableMode = 1;
            }
            else
            {
                CAN1BlistEnableMode = 0;
            }

            if (tmpBlistEnable != CAN1BlistEnableMode)
            {
                iRet = CAN_HS.CANHS_SetCANBlackListMode(CANHS_DEVID, 1, CAN1BlistEnableMode);
                // On a nonzero result the field and buttons are put back to the previous mode, and
                // the error code is shown.
                if (iRet != CAN_HS.CANHS_ERR_SUCCESS)
                {
                    CAN1BlistEnableMode = tmpBlistEnable;
                    (CAN1BlistEnableMode == 1 ? rdoBlistModeEnable_P1 : rdoBlistModeDisable_P1).Checked = true;
                    MessageBox.Show(string.Format("Set CAN blacklist mode error, iRet = {0}", iRet), "Info.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Port 2 version of the whitelist mode handler. It passes port 2 and uses
        /// CAN2WlistEnableMode.
        /// </summary>
        private void rdoWlistModeEnable_P2_CheckedChanged(object sender, EventArgs e)
        {
            int iRet = 0;
            byte tmpWlistEnable = 0;

            // Backup
            tmpWlistEnable = CAN2WlistEnableMode;

            if (rdoWlistModeEnable_P2.Checked == true)
            {
                CAN2WlistEnableMode = 1;
            }
            else
            {
                CAN2WlistEnableMode = 0;
            }

            if (tmpWlistEnable != CAN2WlistEnableMode)
            {
                iRet = CAN_HS.CANHS_SetCANWhiteListMode(CANHS_DEVID, 2, CAN2WlistEnableMode);
                if (iRet != CAN_HS.CANHS_ERR_SUCCESS)
                {
                    CAN2WlistEnableMode = tmpWlistEnable;
                    (CAN2WlistEnableMode == 1 ? rdoWlistModeEnable_P2 : rdoWlistModeDisable_P2).Checked = true;
                    MessageBox.Show(string.Format("Set CAN whitelist mode error, iRet = {0}", iRet), "Info.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Port 2 version of the blacklist mode handler. It passes port 2 and uses
        /// CAN2BlistEnableMode.
        /// </summary>
        private void rdoBlistModeEnable_P2_CheckedChanged(object sender, EventArgs e)
        {
            int iRet = 0;
            byte tmpBlistEnable = 0;

            // Backup
            tmpBlistEnable = CAN2BlistEnableMode;

            if (rdoBlistModeEnable_P2.Checked == true)
            {
                CAN2BlistEnableMode = 1;
            }
            else
            {
                CAN2BlistEnableMode = 0;
            }

            if (tmpBlistEnable != CAN2BlistEnableMode)
            {
                iRet = CAN_HS.CANHS_SetCANBlackListMode(CANHS_DEVID, 2, CAN2BlistEnableMode);
                if (iRet != CAN_HS.CANHS_ERR_SUCCESS)
                {
                    CAN2BlistEnableMode = tmpBlistEnable;
                    (CAN2BlistEnableMode == 1 ? rdoBlistModeEnable_P2 : rdoBlistModeDisable_P2).Checked = true;
                    MessageBox.Show(string.Format("Set CAN blacklist mode error, iRet = {0}", iRet), "Info.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The Get and Set buttons act on whichever list tab is selected. Their captions are
        /// changed here so they name the list that will be read or written.
        /// </summary>
        private void tabctlCANIDlist_P1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabctlCANIDlist_P1.SelectedTab == tabctlCANIDlist_P1.TabPages["tabPageWlist_P1"])
            {
                btnGetlistID_P1.Text = "Get CAN Whitelist IDs";
                btnSetlistID_P1.Text = "Set CAN Whitelist IDs";
            }
            else if (tabctlCANIDlist_P1.SelectedTab == tabctlCANIDlist_P1.TabPages["tabPageBlist_P1"])
            {
                btnGetlistID_P1.Text = "Get CAN Blacklist IDs";
                btnSetlistID_P1.Text = "Set CAN Blacklist IDs";
            }
        }

        /// <summary>
        /// Same caption update for the port 2 buttons.
        /// </summary>
        private void tabctlCANIDlist_P2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabctlCANIDlist_P2.SelectedTab == tabctlCANIDlist_P2.TabPages["tabPageWlist_P2"])
            {
                btnGetlistID_P2.Text = "Get CAN Whitelist IDs";
                btnSetlistID_P2.Text = "Set CAN Whitelist IDs";
            }
            else if (tabctlCANIDlist_P2.SelectedTab == tabctlCANIDlist_P2.TabPages["tabPageBlist_P2"])
            {
                btnGetlistID_P2.Text = "Get CAN Blacklist IDs";
                btnSetlistID_P2.Text = "Set CAN Blacklist IDs";
            }
        }

        /// <summary>
        /// Reads port 1's whitelist or blacklist (whichever tab is selected) from the device and
        /// replaces the local list with it. The local list is only cleared after the call succeeds.
        /// On failure the existing entries stay.
        /// </summary>
        private void btnGetlistID_P1_Click(object sender, EventArgs e)
        {
            int iRet = 0;
            UInt16 tmpIDCount = 0;
            UInt16 i;
            // The buffer has room for DGVListSuppMaxRowCount IDs, the same as the local list's
            // capacity. The device call fills it and sets tmpIDCount.
            uint[] tmpCANList = new UInt32[DGVListSuppMaxRowCount];
            uint tmpMaskRTR = 0;
            uint tmpMask29bit = 0;

            if (tabctlCANIDlist_P1.SelectedTab == tabctlCANIDlist_P1.TabPages["tabPageWlist_P1"])
            {
                iRet = CAN_HS.CANHS_GetCANWhiteListCANID(CANHS_DEVID, 1, ref tmpIDCount, tmpCANList);
                if (iRet == CAN_HS.CANHS_ERR_SUCCESS)
                {
                    // Clear all saved buffer and parameters.
                    dgvCANIDWlist_P1.Rows.Clear();
                    DataTable_CAN1WlistDGV.Rows.Clear();

                    // Every slot is replaced with a new frame, including those past the returned
                    // count, so no old entries remain in the array.
                    for (i = 0; i < DGVListSuppMaxRowCount; i++)
                    {
                        CAN1WlistFrame[i] = new CANFilterListFrame();
                    }

                    CAN1WlistDGV_RowNo = 0;
                    // -1 means no row is selected.
                    CAN1WlistDGV_SelectedRowNo = -1;

                    // Decodes each packed ID into display strings. Rows keep the device's order
                    // and are not sorted here, unlike in Add.
                    for (i = 0; i < tmpIDCount; i++)
                    {
                        CAN1WlistFrame[i].CANID = tmpCANList[i];

                        // Example: 0xC0000123 has both flags set, giving RTR, 29-bit and
                        // "00000123". 0x00000123 has neither, giving DATA, 11-bit and "123".
                        tmpMaskRTR = tmpCANList[i] & 0x40000000;
                        tmpMask29bit = tmpCANList[i] & 0x80000000;

                        if (tmpMaskRTR > 0)
                        {
                            CAN1WlistFrame[i].str_frame = "RTR";
                            if (tmpMask29bit > 0)
                            {
                                CAN1WlistFrame[i].str_mode = "29-bit";
                                CAN1WlistFrame[i].str_canid = Convert.ToString(tmpCANList[i] & 0x1fffffff, 16).ToUpper().PadLeft(8, '0');
                            }
                            else
                            {
                                CAN1WlistFrame[i].str_mode = "11-bit";
                                CAN1WlistFrame[i].str_canid = Convert.ToString(tmpCANList[i] & 0x1fffffff, 16).ToUpper().PadLeft(3, '0');
                            }
                        }
                        else
                        {
                            CAN1WlistFrame[i].str_frame = "DATA";
                            if (tmpMask29bit > 0)
                            {
                                CAN1WlistFrame[i].str_mode = "29-bit";
                                CAN1WlistFrame[i].str_canid = Convert.ToString(tmpCANList[i] & 0x1fffffff, 16).ToUpper().PadLeft(8, '0');
                            }
                            else
                            {
                                CAN1WlistFrame[i].str_mode = "11-bit";
                                CAN1WlistFrame[i].str_canid = Convert.ToString(tmpCANList[i] & 0x1fffffff, 16).ToUpper().PadLeft(3, '0');
                            }
                        }

                        // The packed value is stored unchanged in the table's fourth column. A
                        // later Add sorts by that column.
                        DataTable_CAN1WlistDGV.Rows.Add(CAN1WlistFrame[i].str_mode, CAN1WlistFrame[i].str_frame, CAN1WlistFrame[i].str_canid, CAN1WlistFrame[i].CANID);
                        dgvCANIDWlist_P1.Rows.Add(i, CAN1WlistFrame[i].str_mode, CAN1WlistFrame[i].str_frame, CAN1WlistFrame[i].str_canid);
                    }

                    // The count is set only after all rows exist. Add and Set use it as the number
                    // of valid slots.
                    CAN1WlistDGV_RowNo = tmpIDCount;
                }
                else
                {
                    // The local list stays as it was before the call.
                    MessageBox.Show(string.Format("Get CAN whitelist CANID error, iRet = {0}", iRet), "Info.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (tabctlCANIDlist_P1.SelectedTab == tabctlCANIDlist_P1.TabPages["tabPageBlist_P1"])
            {
                // Same decoding steps for the port 1 blacklist.
                iRet = CAN_HS.CANHS_GetCANBlackListCANID(CANHS_DEVID, 1, ref tmpIDCount, tmpCANList);
                if (iRet == CAN_HS.CANHS_ERR_SUCCESS)
                {
                    // Clear all saved buffer and parameters.
                    dgvCANIDBlist_P1.Rows.Clear();
                    DataTable_CAN1BlistDGV.Rows.Clear();

                    for (i = 0; i < DGVListSuppMaxRowCount; i++)
                    {
                        CAN1BlistFrame[i] = new CANFilterListFrame();
                    }

                    CAN1BlistDGV_RowNo = 0;
                    CAN1BlistDGV_SelectedRowNo = -1;

                    for (i = 0; i < tmpIDCount; i++)
                    {
                        CAN1BlistFrame[i].CANID = tmpCANList[i];

                        tmpMaskRTR = tmpCANList[i] & 0x40000000;
                        tmpMask29bit = tmpCANList[i] & 0x80000000;

                        if (tmpMaskRTR > 0)
                        {
                            CAN1BlistFrame[i].str_frame = "RTR";
                            if (tmpMask29bit > 0)
                            {
                                CAN1BlistFrame[i].str_mode = "29-bit";
                                CAN1BlistFrame[i].str_canid = Convert.ToString(tmpCANList[i] & 0x1fffffff, 16).ToUpper().PadLeft(8, '0');
                            }
                            else
                            {
                                CAN1BlistFrame[i].str_mode = "11-bit";
                                CAN1BlistFrame[i].str_canid = Convert.ToString(tmpCANList[i] & 0x1fffffff, 16).ToUpper().PadLeft(3, '0');
                            }
                        }
                        else
                        {
                            CAN1BlistFrame[i].str_frame = "DATA";
                            if (tmpMask29bit > 0)
                            {
                                CAN1BlistFrame[i].str_mode = "29-bit";
                                CAN1BlistFrame[i].str_canid = Convert.ToString(tmpCANList[i] & 0x1fffffff, 16).ToUpper().PadLeft(8, '0');
                            }
                            else
                            {
                                CAN1BlistFrame[i].str_mode = "11-bit";
                                CAN1BlistFrame[i].str_canid = Convert.ToString(tmpCANList[i] & 0x1fffffff, 16).ToUpper().PadLeft(3, '0');
                            }
                        }

                        DataTable_CAN1BlistDGV.Rows.Add(CAN1BlistFrame[i].str_mode, CAN1BlistFrame[i].str_frame, CAN1BlistFrame[i].str_canid, CAN1BlistFrame[i].CANID);
                        dgvCANIDBlist_P1.Rows.Add(i, CAN1BlistFrame[i].str_mode, CAN1BlistFrame[i].str_frame, CAN1BlistFrame[i].str_canid);
                    }

                    CAN1BlistDGV_RowNo = tmpIDCount;
                }
                else
                {
                    MessageBox.Show(string.Format("Get CAN blacklist CANID error, iRet = {0}", iRet), "Info.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Port 2 version of Get. It passes port 2 to the device and fills the CAN2 arrays, tables
        /// and grids.
        /// </summary>
        private void btnGetlistID_P2_Click(object sender, EventArgs e)
        {
            int iRet = 0;
            UInt16 tmpIDCount = 0;
            ushort i;
            uint[] tmpCANList = new UInt32[DGVListSuppMaxRowCount];
            uint tmpMaskRTR = 0;
            uint tmpMask29bit = 0;

            if (tabctlCANIDlist_P2.SelectedTab == tabctlCANIDlist_P2.TabPages["tabPageWlist_P2"])
            {
                // If this call fails, the port 2 whitelist keeps its entries and only the error
                // box is shown.
                iRet = CAN_HS.CANHS_GetCANWhiteListCANID(CANHS_DEVID, 2, ref tmpIDCount, tmpCANList);
                if (iRet == CAN_HS.CANHS_ERR_SUCCESS)
                {
                    // Clear all saved buffer and parameters.
                    dgvCANIDWlist_P2.Rows.Clear();
                    DataTable_CAN2WlistDGV.Rows.Clear();

                    for (i = 0; i < DGVListSuppMaxRowCount; i++)
                    {
                        CAN2WlistFrame[i] = new CANFilterListFrame();
                    }

                    CAN2WlistDGV_RowNo = 0;
                    CAN2WlistDGV_SelectedRowNo = -1;

                    // Decodes the flag bits into mode, frame and ID text, as in the port 1
                    // handler.
                    for (i = 0; i < tmpIDCount; i++)
                    {
                        CAN2WlistFrame[i].CANID = tmpCANList[i];

                        tmpMaskRTR = tmpCANList[i] & 0x40000000;
                        tmpMask29bit = tmpCANList[i] & 0x80000000;

                        if (tmpMaskRTR > 0)
                        {
                            CAN2WlistFrame[i].str_frame = "RTR";
                            if (tmpMask29bit > 0)
                            {
                                CAN2WlistFrame[i].str_mode = "29-bit";
                                CAN2WlistFrame[i].str_canid = Convert.ToString(tmpCANList[i] & 0x1fffffff, 16).ToUpper().PadLeft(8, '0');
                            }
                            else
                            {
                                CAN2WlistFrame[i].str_mode = "11-bit";
                                CAN2WlistFrame[i].str_canid = Convert.ToString(tmpCANList[i] & 0x1fffffff, 16).ToUpper().PadLeft(3, '0');
                            }
                        }
                        else
                        {
                            CAN2WlistFrame[i].str_frame = "DATA";
                            if (tmpMask29bit > 0)
                            {
                                CAN2WlistFrame[i].str_mode = "29-bit";
                                CAN2WlistFrame[i].str_canid = Convert.ToString(tmpCANList[i] & 0x1fffffff, 16).ToUpper().PadLeft(8, '0');
                            }
                            else
                            {
                                CAN2WlistFrame[i].str_mode = "11-bit";
                                CAN2WlistFrame[i].str_canid = Convert.ToString(tmpCANList[i] & 0x1fffffff, 16).ToUpper().PadLeft(3, '0');
                            }
                        }

                        DataTable_CAN2WlistDGV.Rows.Add(CAN2WlistFrame[i].str_mode, CAN2WlistFrame[i].str_frame, CAN2WlistFrame[i].str_canid, CAN2WlistFrame[i].CANID);
                        dgvCANIDWlist_P2.Rows.Add(i, CAN2WlistFrame[i].str_mode, CAN2WlistFrame[i].str_frame, CAN2WlistFrame[i].str_canid);
                    }

                    // The returned count becomes the list length for later Add and Set calls.
                    CAN2WlistDGV_RowNo = tmpIDCount;
                    
                }
                else
                {
                    MessageBox.Show(string.Format("Get CAN whitelist CANID error, iRet = {0}", iRet), "Info.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (tabctlCANIDlist_P2.SelectedTab == tabctlCANIDlist_P2.TabPages["tabPageBlist_P2"])
            {
                // Same flow for the port 2 blacklist.
                iRet = CAN_HS.CANHS_GetCANBlackListCANID(CANHS_DEVID, 2, ref tmpIDCount, tmpCANList);
                if (iRet == CAN_HS.CANHS_ERR_SUCCESS)
                {
                    // Clear all saved buffer and parameters.
                    dgvCANIDBlist_P2.Rows.Clear();
                    DataTable_CAN2BlistDGV.Rows.Clear();

                    for (i = 0; i < DGVListSuppMaxRowCount; i++)
                    {
                        CAN2BlistFrame[i] = new CANFilterListFrame();
                    }

                    CAN2BlistDGV_RowNo = 0;
                    CAN2BlistDGV_SelectedRowNo = -1;

                    for (i = 0; i < tmpIDCount; i++)
                    {
                        CAN2BlistFrame[i].CANID = tmpCANList[i];

                        tmpMaskRTR = tmpCANList[i] & 0x40000000;
                        tmpMask29bit = tmpCANList[i] & 0x80000000;

                        if (tmpMaskRTR > 0)
                        {
                            CAN2BlistFrame[i].str_frame = "RTR";
                            if (tmpMask29bit > 0)
                            {
                                CAN2BlistFrame[i].str_mode = "29-bit";
                                CAN2BlistFrame[i].str_canid = Convert.ToString(tmpCANList[i] & 0x1fffffff, 16).ToUpper().PadLeft(8, '0');
                            }
                            else
                            {
                                CAN2BlistFrame[i].str_mode = "11-bit";
                                CAN2BlistFrame[i].str_canid = Convert.ToString(tmpCANList[i] & 0x1fffffff, 16).ToUpper().PadLeft(3, '0');
                            }
                        }
                        else
                        {
                            CAN2BlistFrame[i].str_frame = "DATA";
                            if (tmpMask29bit > 0)
                            {
                                CAN2BlistFrame[i].str_mode = "29-bit";
                                CAN2BlistFrame[i].str_canid = Convert.ToString(tmpCANList[i] & 0x1fffffff, 16).ToUpper().PadLeft(8, '0');
                            }
                            else
                            {
                                CAN2BlistFrame[i].str_mode = "11-bit";
                                CAN2BlistFrame[i].str_canid = Convert.ToString(tmpCANList[i] & 0x1fffffff, 16).ToUpper().PadLeft(3, '0');
                            }
                        }

                        DataTable_CAN2BlistDGV.Rows.Add(CAN2BlistFrame[i].str_mode, CAN2BlistFrame[i].str_frame, CAN2BlistFrame[i].str_canid, CAN2BlistFrame[i].CANID);
                        dgvCANIDBlist_P2.Rows.Add(i, CAN2BlistFrame[i].str_mode, CAN2BlistFrame[i].str_frame, CAN2BlistFrame[i].str_canid);
                    }

                    CAN2BlistDGV_RowNo = tmpIDCount;
                }
                else
                {
                    MessageBox.Show(string.Format("Get CAN blacklist CANID error, iRet = {0}", iRet), "Info.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Sends port 1's local whitelist or blacklist (whichever tab is selected) to the device,
        /// in the order held in the frame array. The local list is not changed, whether the call
        /// succeeds or fails.
        /// </summary>
        private void btnSetlistID_P1_Click(object sender, EventArgs e)
        {
            int iRet = 0;
            UInt16 tmpIDCount = 0;
            UInt16 i = 0;
            // Slots past the count are left at zero. The count passed to the device tells it how
            // many entries are valid.
            uint[] tmpCANList = new UInt32[DGVListSuppMaxRowCount];

            if (tabctlCANIDlist_P1.SelectedTab == tabctlCANIDlist_P1.TabPages["tabPageWlist_P1"])
            {
                // The row count never goes above DGVListSuppMaxRowCount, so the ushort cast keeps
                // the value.
                tmpIDCount = (ushort)CAN1WlistDGV_RowNo;
                for (i = 0; i < tmpIDCount; i++)
                {
                    tmpCANList[i] = CAN1WlistFrame[i].CANID;
                }

                // The packed values are sent exactly as stored, with their 29-bit and RTR flag
                // bits.
                iRet = CAN_HS.CANHS_SetCANWhiteListCANID(CANHS_DEVID, 1, tmpIDCount, tmpCANList);
                if (iRet != CAN_HS.CANHS_ERR_SUCCESS)
                {
                    // After a failure, the local list and the device list may differ until Set
                    // succeeds or Get reloads the list.
                    MessageBox.Show(string.Format("Set CAN whitelist CANID error, iRet = {0}", iRet), "Info.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (tabctlCANIDlist_P1.SelectedTab == tabctlCANIDlist_P1.TabPages["tabPageBlist_P1"])
            {
                tmpIDCount = (ushort)CAN1BlistDGV_RowNo;
                for (i = 0; i < tmpIDCount; i++)
                {
                    tmpCANList[i] = CAN1BlistFrame[i].CANID;
                }

                iRet = CAN_HS.CANHS_SetCANBlackListCANID(CANHS_DEVID, 1, tmpIDCount, tmpCANList);
                if (iRet != CAN_HS.CANHS_ERR_SUCCESS)
                {
                    MessageBox.Show(string.Format("Set CAN blacklist CANID error, iRet = {0}", iRet), "Info.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Port 2 version of Set. It passes port 2 and reads from the CAN2 frame arrays.
        /// </summary>
        private void btnSetlistID_P2_Click(object sender, EventArgs e)
        {
            int iRet = 0;
            UInt16 tmpIDCount = 0;
            UInt16 i = 0;
            uint[] tmpCANList = new UInt32[DGVListSuppMaxRowCount];

            if (tabctlCANIDlist_P2.SelectedTab == tabctlCANIDlist_P2.TabPages["tabPageWlist_P2"])
            {
                tmpIDCount = (ushort)CAN2WlistDGV_RowNo;
                for (i = 0; i < tmpIDCount; i++)
                {
                    tmpCANList[i] = CAN2WlistFrame[i].CANID;
                }

                iRet = CAN_HS.CANHS_SetCANWhiteListCANID(CANHS_DEVID, 2, tmpIDCount, tmpCANList);
                if (iRet != CAN_HS.CANHS_ERR_SUCCESS)
                {
                    MessageBox.Show(string.Format("Set CAN whitelist CANID error, iRet = {0}", iRet), "Info.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (tabctlCANIDlist_P2.SelectedTab == tabctlCANIDlist_P2.TabPages["tabPageBlist_P2"])
            {
                tmpIDCount = (ushort)CAN2BlistDGV_RowNo;
                for (i = 0; i < tmpIDCount; i++)
                {
                    tmpCANList[i] = CAN2BlistFrame[i].CANID;
                }

                iRet = CAN_HS.CANHS_SetCANBlackListCANID(CANHS_DEVID, 2, tmpIDCount, tmpCANList);
                if (iRet != CAN_HS.CANHS_ERR_SUCCESS)
                {
                    MessageBox.Show(string.Format("Set CAN blacklist CANID error, iRet = {0}", iRet), "Info.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Empties port 1's local whitelist or blacklist (whichever tab is selected). The device is
        /// not called, so its list changes only when Set is used afterwards.
        /// </summary>
        private void btnClearTable_P1_Click(object sender, EventArgs e)
        {
            UInt16 i;

            if (tabctlCANIDlist_P1.SelectedTab == tabctlCANIDlist_P1.TabPages["tabPageWlist_P1"])
            {
                dgvCANIDWlist_P1.Rows.Clear();
                DataTable_CAN1WlistDGV.Rows.Clear();

                // Recreates every slot so the array matches the empty table and grid.
                for (i = 0; i < DGVListSuppMaxRowCount; i++)
                {
                    CAN1WlistFrame[i] = new CANFilterListFrame();
                }

                CAN1WlistDGV_RowNo = 0;
                // Row count 0 and selection -1 put the list in the same state that Get leaves for
                // an empty device list.
                CAN1WlistDGV_SelectedRowNo = -1;
            }
            else if (tabctlCANIDlist_P1.SelectedTab == tabctlCANIDlist_P1.TabPages["tabPageBlist_P1"])
            {
                dgvCANIDBlist_P1.Rows.Clear();
                DataTable_CAN1BlistDGV.Rows.Clear();

                for (i = 0; i < DGVListSuppMaxRowCount; i++)
                {
                    CAN1BlistFrame[i] = new CANFilterListFrame();
                }

                CAN1BlistDGV_RowNo = 0;
                CAN1BlistDGV_SelectedRowNo = -1;
            }
        }
    }
}
