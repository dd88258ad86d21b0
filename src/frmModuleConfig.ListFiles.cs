/*
 * Edits, saves and loads the CAN-ID white and black lists of both CAN ports. Each list lives in
 * three parallel places kept in step: a CANFilterListFrame array whose first RowNo slots are in
 * use, a DataTable holding mode, frame, ID text and raw CANID, and a grid showing row index, mode,
 * frame and ID text. SelectedRowNo holds the grid selection, and -1 means none. Each list handler
 * acts only on the list whose tab is selected on that port's tab control. Files are INI text: a
 * FileName section naming the module, a ListNum count, then one FilterCID_n section per entry
 * whose CID is the raw CANID in decimal.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace I_7565_HS2_Utility
{
    public partial class frmModuleConfig : Form
    {
        #region Event Handler

        /// <summary>
        /// Empties whichever port-2 list is on the selected tab. The grid and DataTable lose all
        /// rows, every slot gets a new blank frame, the count returns to 0 and the selection to -1.
        /// The load handler calls this before reading a file, so loaded entries start at slot 0.
        /// </summary>
        private void btnClearTable_P2_Click(object sender, EventArgs e)
        {
            // Only the list on the selected tab is cleared; the port's other list keeps its
            // entries.
            if (this.tabctlCANIDlist_P2.SelectedTab == this.tabctlCANIDlist_P2.TabPages["tabPageWlist_P2"])
            {
                this.dgvCANIDWlist_P2.Rows.Clear();
                DataTable_CAN2WlistDGV.Rows.Clear();
                // Slots get fresh objects rather than cleared fields, so no slot keeps an ID, mode
                // or text from the previous list.
                for (int j = 0; j < DGVListSuppMaxRowCount; j++)
                {
                    CAN2WlistFrame[j] = new CANFilterListFrame();
                }
                CAN2WlistDGV_RowNo = 0;
                // -1 is the no-selection value; while it holds, the delete handler returns without
                // change.
                CAN2WlistDGV_SelectedRowNo = -1;
            }
            else if (this.tabctlCANIDlist_P2.SelectedTab == this.tabctlCANIDlist_P2.TabPages["tabPageBlist_P2"])
            {
                // The black-list branch resets the same four pieces of state for the port-2 black
                // list.
                this.dgvCANIDBlist_P2.Rows.Clear();
                DataTable_CAN2BlistDGV.Rows.Clear();
                for (int i = 0; i < DGVListSuppMaxRowCount; i++)
                {
                    CAN2BlistFrame[i] = new CANFilterListFrame();
                }
                CAN2BlistDGV_RowNo = 0;
                CAN2BlistDGV_SelectedRowNo = -1;
            }
        }

        /// <summary>
        /// Removes the selected row of the port-1 list on the selected tab by shifting every later
        /// entry up one place, then dropping the now-duplicated last row. Example with four rows
        /// and row 1 selected: slot 1 takes a copy of slot 2 and slot 2 a copy of slot 3. Grid and
        /// table rows 1 and 2 are rewritten to match, the count falls to 3, and row 3 is removed.
        /// </summary>
        private void btnDelRow_P1_Click(object sender, EventArgs e)
        {
            if (this.tabctlCANIDlist_P1.SelectedTab == this.tabctlCANIDlist_P1.TabPages["tabPageWlist_P1"])
            {
                int j = CAN1WlistDGV_SelectedRowNo;
                // When j is -1, nothing is selected and the click does nothing.
                if (j >= 0)
                {
                    CAN1WlistFrame[j] = null;
                    // The slot is reset first. When later rows exist, the loop overwrites it with
                    // the next entry; when the last row is deleted, this blank frame is what
                    // remains beyond the new count.
                    CAN1WlistFrame[j] = new CANFilterListFrame();
                    for (int i = j + 1; i < CAN1WlistDGV_RowNo; i++)
                    {
                        // The entry is cloned, so slots i-1 and i are separate objects until the
                        // tail row is dropped.
                        CAN1WlistFrame[i - 1] = (CANFilterListFrame)CAN1WlistFrame[i].Clone();
                        DataRow dataRow = DataTable_CAN1WlistDGV.Rows[i - 1];
                        DataGridViewRow gridRow = this.dgvCANIDWlist_P1.Rows[i - 1];
                        // Element 0 is the new grid index; elements 1 to 4 are the entry's mode
                        // text, frame text, ID text and raw CANID.
                        object[] rowData = {
                            i-1,
                            CAN1WlistFrame[i].str_mode, 
                            CAN1WlistFrame[i].str_frame,
                            CAN1WlistFrame[i].str_canid, 
                            CAN1WlistFrame[i].CANID
                        };
                        // One loop fills both rows with an offset. The DataTable takes elements 1
                        // to 4 (mode, frame, ID text, CANID) and the grid takes elements 0 to 3
                        // (index, mode, frame, ID text), so the grid's index column is renumbered
                        // as rows move up.
                        for (int k = 0; k < 4; k++)
                        {
                            dataRow[k] = rowData[k + 1];
                            gridRow.Cells[k].Value = rowData[k];
                        }
                    }
                    // The count is lowered first so that it becomes the index of the last row.
                    // After the shift, that row duplicates the one above it, and it is removed
                    // from grid and table alike, keeping both the same length as the list.
                    CAN1WlistDGV_RowNo--;
                    this.dgvCANIDWlist_P1.Rows.RemoveAt((int)CAN1WlistDGV_RowNo);
                    DataTable_CAN1WlistDGV.Rows.RemoveAt((int)CAN1WlistDGV_RowNo);

                    // Keeps the selection inside the list. Deleting row 3 of four leaves the count
                    // at 3, so the selection moves from 3 to 2; deleting an earlier row leaves the
                    // selection where it was.
                    if (CAN1WlistDGV_SelectedRowNo >= CAN1WlistDGV_RowNo)
                        CAN1WlistDGV_SelectedRowNo--;
                }
            }
            else if (this.tabctlCANIDlist_P1.SelectedTab == this.tabctlCANIDlist_P1.TabPages["tabPageBlist_P1"])
            {
                // Same steps as the white list, applied to the port-1 black list, its table and
                // its grid.
                int j = CAN1BlistDGV_SelectedRowNo;
                if (j >= 0)
                {
                    CAN1BlistFrame[j] = null;
                    CAN1BlistFrame[j] = new CANFilterListFrame();
                    // Shifts entries j+1 to count-1 up one slot; when the deleted row is the last
                    // one, the loop runs zero times.
                    for (int i = j + 1; i < CAN1BlistDGV_RowNo; i++)
                    {
                        CAN1BlistFrame[i - 1] = (CANFilterListFrame)CAN1BlistFrame[i].Clone();
                        DataRow dataRow = DataTable_CAN1BlistDGV.Rows[i - 1];
                        DataGridViewRow gridRow = this.dgvCANIDBlist_P1.Rows[i - 1];
                        object[] rowData = {
                            i-1,
                            CAN1BlistFrame[i].str_mode, 
                            CAN1BlistFrame[i].str_frame,
                            CAN1BlistFrame[i].str_canid, 
                            CAN1BlistFrame[i].CANID
                        };
                        for (int k = 0; k < 4; k++)
                        {
                            dataRow[k] = rowData[k + 1];
                            gridRow.Cells[k].Value = rowData[k];
                        }
                    }
                    // Lowered before removal, so it indexes the last grid and table row.
                    CAN1BlistDGV_RowNo--;
                    this.dgvCANIDBlist_P1.Rows.RemoveAt((int)CAN1BlistDGV_RowNo);
                    DataTable_CAN1BlistDGV.Rows.RemoveAt((int)CAN1BlistDGV_RowNo);

                    // A selection that pointed at the removed last row moves up by one.
                    if (CAN1BlistDGV_SelectedRowNo >= CAN1BlistDGV_RowNo)
                        CAN1BlistDGV_SelectedRowNo--;
                }
            }
        }

        /// <summary>
        /// Port-2 version of the row delete. The selected entry of the list on the selected tab is
        /// removed by shifting later entries, grid rows and table rows up one place and dropping
        /// the last row.
        /// </summary>
        private void btnDelRow_P2_Click(object sender, EventArgs e)
        {
            if (this.tabctlCANIDlist_P2.SelectedTab == this.tabctlCANIDlist_P2.TabPages["tabPageWlist_P2"])
            {
                // Returns with no change while no row is selected (-1).
                int j = CAN2WlistDGV_SelectedRowNo;
                if (j >= 0)
                {
                    CAN2WlistFrame[j] = null;
                    CAN2WlistFrame[j] = new CANFilterListFrame();
                    for (int i = j + 1; i < CAN2WlistDGV_RowNo; i++)
                    {
                        // Cloned rather than shared, so each slot holds its own frame object.
                        CAN2WlistFrame[i - 1] = (CANFilterListFrame)CAN2WlistFrame[i].Clone();
                        DataRow dataRow = DataTable_CAN2WlistDGV.Rows[i - 1];
                        DataGridViewRow gridRow = this.dgvCANIDWlist_P2.Rows[i - 1];
                        object[] rowData = {
                            i-1,
                            CAN2WlistFrame[i].str_mode, 
                            CAN2WlistFrame[i].str_frame,
                            CAN2WlistFrame[i].str_canid, 
                            CAN2WlistFrame[i].CANID
                        };
                        for (int k = 0; k < 4; k++)
                        {
                            dataRow[k] = rowData[k + 1];
                            gridRow.Cells[k].Value = rowData[k];
                        }
                    }
                    // Decremented before RemoveAt so that it names the final row, which the shift
                    // left duplicated.
                    CAN2WlistDGV_RowNo--;
                    this.dgvCANIDWlist_P2.Rows.RemoveAt((int)CAN2WlistDGV_RowNo);
                    DataTable_CAN2WlistDGV.Rows.RemoveAt((int)CAN2WlistDGV_RowNo);

                    if (CAN2WlistDGV_SelectedRowNo >= CAN2WlistDGV_RowNo)
                        CAN2WlistDGV_SelectedRowNo--;
                }
            }
            else if (this.tabctlCANIDlist_P2.SelectedTab == this.tabctlCANIDlist_P2.TabPages["tabPageBlist_P2"])
            {
                int j = CAN2BlistDGV_SelectedRowNo;
                if (j >= 0)
                {
                    CAN2BlistFrame[j] = null;
                    CAN2BlistFrame[j] = new CANFilterListFrame();
                    // The port-2 black list uses the same shift: with rows 0 to 2 and row 0
                    // selected, slots 0 and 1 take copies of slots 1 and 2.
                    for (int i = j + 1; i < CAN2BlistDGV_RowNo; i++)
                    {
                        CAN2BlistFrame[i - 1] = (CANFilterListFrame)CAN2BlistFrame[i].Clone();
                        DataRow dataRow = DataTable_CAN2BlistDGV.Rows[i - 1];
                        DataGridViewRow gridRow = this.dgvCANIDBlist_P2.Rows[i - 1];
                        object[] rowData = {
                            i-1,
                            CAN2BlistFrame[i].str_mode, 
                            CAN2BlistFrame[i].str_frame,
                            CAN2BlistFrame[i].str_canid, 
                            CAN2BlistFrame[i].CANID
                        };
                        for (int k = 0; k < 4; k++)
                        {
                            dataRow[k] = rowData[k + 1];
                            gridRow.Cells[k].Value = rowData[k];
                        }
                    }
                    CAN2BlistDGV_RowNo--;
                    this.dgvCANIDBlist_P2.Rows.RemoveAt((int)CAN2BlistDGV_RowNo);
                    DataTable_CAN2BlistDGV.Rows.RemoveAt((int)CAN2BlistDGV_RowNo);

                    // Clamps the selection to the new last row when the deleted row was the last
                    // one.
                    if (CAN2BlistDGV_SelectedRowNo >= CAN2BlistDGV_RowNo)
                        CAN2BlistDGV_SelectedRowNo--;
                }
            }
        }

        /// <summary>
        /// Writes the port-1 list on the selected tab to an INI file the user picks. For a white
        /// list holding one 11-bit data ID 0x123, the file reads: [FileName]
        /// Name=I_7565_HS2_CANID_Filter, [ListNum] ListNum=1, [FilterCID_0] CID=291, with a blank
        /// line after each section.
        /// </summary>
        private void btnSaveFile_P1_Click(object sender, EventArgs e)
        {
            // Disabled while the dialog and write run, and enabled again after the try/catch, so a
            // cancelled dialog or a failed write still leaves the button usable.
            btnSaveFile_P1.Enabled = false;
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.InitialDirectory = AppPaths.Path;
                // Default name offered in the program's folder; the filter shows only .ini files.
                dlg.FileName = "can_id_filter";
                dlg.Filter = "CAN ID Filter Files (*.ini)|*.ini";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    string filename = dlg.FileName;
                    // An empty name is reported as illegal and nothing is written.
                    if (filename != "")
                    {
                        // Appends .ini unless the name already ends in it, compared
                        // case-sensitively: report becomes report.ini, report.ini is kept, and
                        // report.INI becomes report.INI.ini. Names of four characters or fewer
                        // always get the suffix.
                        if (filename.Length > 4)
                        {
                            if (filename.Substring(filename.Length - 4) != ".ini")
                                filename = filename + ".ini";
                        }
                        else
                        {
                            filename = filename + ".ini";
                        }

                        // StreamWriter creates the file, or overwrites it if it already exists.
                        TextWriter filetext = new StreamWriter(filename);
                        filetext.WriteLine("[FileName]");
                        filetext.WriteLine("Name=" + Global.DeviceName + "_CANID_Filter");
                        filetext.WriteLine("");

                        // Only the list on the selected tab is written; if neither tab is
                        // selected, the file holds just the FileName section.
                        if (this.tabctlCANIDlist_P1.SelectedTab == this.tabctlCANIDlist_P1.TabPages["tabPageWlist_P1"])
                        {
                            filetext.WriteLine("[ListNum]");
                            // The count comes first because the loader reads it to decide how many
                            // FilterCID sections to look up.
                            filetext.WriteLine("ListNum=" + Convert.ToString(CAN1WlistDGV_RowNo));
                            filetext.WriteLine("");
                            for (int i = 0; i < CAN1WlistDGV_RowNo; i++)
                            {
                                // Sections are numbered from 0 in list order, matching the slot
                                // indexes.
                                filetext.WriteLine("[FilterCID_" + Convert.ToString(i) + "]");
                                // The raw CANID is written in decimal with its flag bits kept. A
                                // 29-bit data ID 0x27A, stored as 0x8000027A, is written as
                                // CID=2147484282.
                                filetext.WriteLine("CID=" + Convert.ToString(CAN1WlistFrame[i].CANID));
                                filetext.WriteLine("");
                            }
                        }
                        else if (this.tabctlCANIDlist_P1.SelectedTab == this.tabctlCANIDlist_P1.TabPages["tabPageBlist_P1"])
                        {
                            filetext.WriteLine("[ListNum]");
                            filetext.WriteLine("ListNum=" + Convert.ToString(CAN1BlistDGV_RowNo));
                            filetext.WriteLine("");
                            for (int i = 0; i < CAN1BlistDGV_RowNo; i++)
                            {
                                filetext.WriteLine("[FilterCID_" + Convert.ToString(i) + "]");
                                filetext.WriteLine("CID=" + Convert.ToString(CAN1BlistFrame[i].CANID));
                                filetext.WriteLine("");
                            }
                        }

                        // Closing flushes the buffered text to disk before success is reported.
                        filetext.Close();
                        MessageBox.Show(string.Format("Save data into {0} successfully.", filename),
                                        "Info.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Illegal file name.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text, with its stack trace, is shown instead of letting the
                // click handler throw.
                MessageBox.Show(string.Format("Fail to save data, {0}", ex.ToString()));
            }
            btnSaveFile_P1.Enabled = true;
        }

        /// <summary>
        /// Port-2 version of the save: the same file layout, written from the port-2 white or black
        /// list on that port's selected tab.
        /// </summary>
        private void btnSaveFile_P2_Click(object sender, EventArgs e)
        {
            btnSaveFile_P2.Enabled = false;
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.InitialDirectory = AppPaths.Path;
                dlg.FileName = "can_id_filter";
                dlg.Filter = "CAN ID Filter Files (*.ini)|*.ini";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    string filename = dlg.FileName;
                    if (filename != "")
                    {
                        if (filename.Length > 4)
                        {
                            // Same case-sensitive extension test as the port-1 save.
                            if (filename.Substring(filename.Length - 4) != ".ini")
                                filename = filename + ".ini";
                        }
                        else
                        {
                            filename = filename + ".ini";
                        }

                        TextWriter filetext = new StreamWriter(filename);
                        filetext.WriteLine("[FileName]");
                        filetext.WriteLine("Name=" + Global.DeviceName + "_CANID_Filter");
                        filetext.WriteLine("");

                        if (this.tabctlCANIDlist_P2.SelectedTab == this.tabctlCANIDlist_P2.TabPages["tabPageWlist_P2"])
                        {
                            filetext.WriteLine("[ListNum]");
                            filetext.WriteLine("ListNum=" + Convert.ToString(CAN2WlistDGV_RowNo));
                            filetext.WriteLine("");
                            for (int i = 0; i < CAN2WlistDGV_RowNo; i++)
                            {
                                filetext.WriteLine("[FilterCID_" + Convert.ToString(i) + "]");
                                filetext.WriteLine("CID=" + Convert.ToString(CAN2WlistFrame[i].CANID));
                                filetext.WriteLine("");
                            }
                        }
                        else if (this.tabctlCANIDlist_P2.SelectedTab == this.tabctlCANIDlist_P2.TabPages["tabPageBlist_P2"])
                        {
                            // Black-list files use the same sections as white-list files, and the
                            // loader checks only the Name, so a file saved from either list loads
                            // into either.
                            filetext.WriteLine("[ListNum]");
                            filetext.WriteLine("ListNum=" + Convert.ToString(CAN2BlistDGV_RowNo));
                            filetext.WriteLine("");
                            for (int i = 0; i < CAN2BlistDGV_RowNo; i++)
                            {
                                filetext.WriteLine("[FilterCID_" + Convert.ToString(i) + "]");
                                filetext.WriteLine("CID=" + Convert.ToString(CAN2BlistFrame[i].CANID));
                                filetext.WriteLine("");
                            }
                        }

                        filetext.Close();
                        MessageBox.Show(string.Format("Save data into {0} successfully.", filename),
                                        "Info.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Illegal file name.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Fail to save data, {0}", ex.ToString()));
            }
            // Re-enabled on every path out of the try, including a cancelled dialog.
            btnSaveFile_P2.Enabled = true;
        }

        /// <summary>
        /// Replaces the port-1 list on the selected tab with the entries of a chosen filter file.
        /// The file must carry the Name written by the save handlers, and ListNum sets how many
        /// FilterCID_n sections are read. Each CID found is decoded into mode, frame type and hex
        /// ID text, then added to the slot array, the DataTable and the grid.
        /// </summary>
        private void btnLoadFile_P1_Click(object sender, EventArgs e)
        {
            String strSection;
            String strKey;
            String strFilterCID;
            UInt32 ListNum = 0;
            uint extidFlag;
            uint idTypeFlag;

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = AppPaths.Path;
            dlg.FileName = "can_id_filter";
            dlg.Filter = "CAN ID Filter Files (*.ini)|*.ini";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string filename = dlg.FileName;
                // A path that does not exist is ignored without a message.
                if (System.IO.File.Exists(filename))
                {
                    // The whole file is read into memory here; each ReadString then scans those
                    // lines again.
                    IniFiles inifile = new IniFiles(filename);

                    try
                    {
                        // The clear handler runs before the header is checked, inside the try, so
                        // its work is done even when the file is rejected.
                        btnClearTable_P1_Click(null, null);

                        if (this.tabctlCANIDlist_P1.SelectedTab == this.tabctlCANIDlist_P1.TabPages["tabPageWlist_P1"])
                        {
                            strSection = "FileName";
                            strKey = "Name";
                            strFilterCID = inifile.ReadString(strSection, strKey, null);
                            // The Name must match exactly, case included. A missing section or key
                            // yields null, which also fails and is reported as an illegal file.
                            if (strFilterCID != (Global.DeviceName + "_CANID_Filter"))
                            {
                                throw new Exception("Illegal can id filter file");
                            }

                            strSection = "ListNum";     // 記錄CAN ID 黑/白單名單數
                            strKey = "ListNum";
                            strFilterCID = inifile.ReadString(strSection, strKey, null);
                            if (strFilterCID != (null))
                            {
                                // Parsed as a 16-bit count, so non-numeric text or a value above
                                // 65535 throws and ends up in the catch. A missing ListNum leaves
                                // the count at 0 and nothing is loaded.
                                ListNum = Convert.ToUInt16(strFilterCID);
                            }

                            // Each index from 0 to ListNum-1 names one FilterCID section; an index
                            // past the end of the slot array throws and is reported by the catch.
                            for (int i = 0; i < ListNum; i++)
                            {
                                strSection = "FilterCID_" + Convert.ToString(i);
                                strKey = "CID";
                                strFilterCID = inifile.ReadString(strSection, strKey, null);

                                // A missing section or CID key skips that index.
                                if (strFilterCID != (null))
                                {
                                    // CID is decimal text; negative values or values above
                                    // 4294967295 make the conversion throw.
                                    CAN1WlistFrame[i].CANID = Convert.ToUInt32(strFilterCID);
                                    // Bit 30 marks an RTR entry and bit 31 a 29-bit ID; only the
                                    // low 29 bits are shown as the ID.
                                    idTypeFlag = CAN1WlistFrame[i].CANID & 0x40000000u;
                                    extidFlag = CAN1WlistFrame[i].CANID & 0x80000000u;

                                    if (idTypeFlag > 0)
                                        CAN1WlistFrame[i].str_frame = "RTR";
                                    else
                                        CAN1WlistFrame[i].str_frame = "DATA";

                                    if (extidFlag > 0)
                                    {
                                        CAN1WlistFrame[i].str_mode = "29-bit";
                                        // A 29-bit ID gets eight hex digits: CID=2147484282 is
                                        // 0x8000027A, shown as 0000027A with mode 29-bit and frame
                                        // DATA.
                                        CAN1WlistFrame[i].str_canid = Convert.ToString(CAN1WlistFrame[i].CANID & 0x1FFFFFFF, 16).ToUpper().PadLeft(8, '0');
                                    }
                                    else
                                    {
                                        CAN1WlistFrame[i].str_mode = "11-bit";
                                        // An 11-bit ID gets three hex digits: CID=1073742115 is
                                        // 0x40000123, shown as 123 with mode 11-bit and frame RTR.
                                        CAN1WlistFrame[i].str_canid = Convert.ToString(CAN1WlistFrame[i].CANID & 0x1FFFFFFF, 16).ToUpper().PadLeft(3, '0');
                                    }

                                    // The table row keeps the raw CANID beside the three display
                                    // strings.
                                    DataTable_CAN1WlistDGV.Rows.Add(
                                        CAN1WlistFrame[i].str_mode,
                                        CAN1WlistFrame[i].str_frame,
                                        CAN1WlistFrame[i].str_canid,
                                        CAN1WlistFrame[i].CANID
                                        );
                                    // The grid row starts with the file index i and has no raw
                                    // CANID column.
                                    this.dgvCANIDWlist_P1.Rows.Add(
                                        i,
                                        CAN1WlistFrame[i].str_mode,
                                        CAN1WlistFrame[i].str_frame,
                                        CAN1WlistFrame[i].str_canid
                                        );
                                    // Counted per row added, so the count matches the grid
                                    // even when the file names more IDs than it holds.
                                    CAN1WlistDGV_RowNo++;
                                }
                            }
                        }
                        else if (this.tabctlCANIDlist_P1.SelectedTab == this.tabctlCANIDlist_P1.TabPages["tabPageBlist_P1"])
                        {
                            strSection = "FileName";
                            strKey = "Name";
                            strFilterCID = inifile.ReadString(strSection, strKey, null);
                            if (strFilterCID != (Global.DeviceName + "_CANID_Filter"))
                            {
                                throw new Exception("Illegal can id filter file");
                            }

                            strSection = "ListNum";     // 記錄CAN ID 黑/白單名單數
                            strKey = "ListNum";
                            strFilterCID = inifile.ReadString(strSection, strKey, null);
                            if (strFilterCID != (null))
                            {
                                ListNum = Convert.ToUInt16(strFilterCID);
                            }

                            for (int i = 0; i < ListNum; i++)
                            {
                                strSection = "FilterCID_" + Convert.ToString(i);
                                strKey = "CID";
                                strFilterCID = inifile.ReadString(strSection, strKey, null);

                                if (strFilterCID != (null))
                                {
                                    CAN1BlistFrame[i].CANID = Convert.ToUInt32(strFilterCID);
                                    idTypeFlag = CAN1BlistFrame[i].CANID & 0x40000000u;
                                    extidFlag = CAN1BlistFrame[i].CANID & 0x80000000u;

                                    if (idTypeFlag > 0)
                                        CAN1BlistFrame[i].str_frame = "RTR";
                                    else
                                        CAN1BlistFrame[i].str_frame = "DATA";

                                    if (extidFlag > 0)
                                    {
                                        CAN1BlistFrame[i].str_mode = "29-bit";
                                        CAN1BlistFrame[i].str_canid = Convert.ToString(CAN1BlistFrame[i].CANID & 0x1FFFFFFF, 16).ToUpper().PadLeft(8, '0');
                                    }
                                    else
                                    {
                                        CAN1BlistFrame[i].str_mode = "11-bit";
                                        CAN1BlistFrame[i].str_canid = Convert.ToString(CAN1BlistFrame[i].CANID & 0x1FFFFFFF, 16).ToUpper().PadLeft(3, '0');
                                    }

                                    DataTable_CAN1BlistDGV.Rows.Add(
                                        CAN1BlistFrame[i].str_mode,
                                        CAN1BlistFrame[i].str_frame,
                                        CAN1BlistFrame[i].str_canid,
                                        CAN1BlistFrame[i].CANID
                                        );
                                    this.dgvCANIDBlist_P1.Rows.Add(
                                        i,
                                        CAN1BlistFrame[i].str_mode,
                                        CAN1BlistFrame[i].str_frame,
                                        CAN1BlistFrame[i].str_canid
                                        );
                                    CAN1BlistDGV_RowNo++;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Shows only the message; rows added before the failure stay in the list.
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }

                    inifile = null;
                }
            }
        }

        /// <summary>
        /// Port-2 version of the load: the same header check, count and CID decoding, filling the
        /// port-2 white or black list on that port's selected tab.
        /// </summary>
        private void btnLoadFile_P2_Click(object sender, EventArgs e)
        {
            String strSection;
            String strKey;
            String strFilterCID;
            UInt32 ListNum = 0;
            uint extidFlag;
            uint idTypeFlag;

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = AppPaths.Path;
            dlg.FileName = "can_id_filter";
            dlg.Filter = "CAN ID Filter Files (*.ini)|*.ini";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string filename = dlg.FileName;
                if (System.IO.File.Exists(filename))
                {
                    IniFiles inifile = new IniFiles(filename);

                    try
                    {
                        // The port-2 clear handler resets slots, table, grid, count and selection
                        // for the selected tab before any entry is read.
                        btnClearTable_P2_Click(null, null);

                        if (this.tabctlCANIDlist_P2.SelectedTab == this.tabctlCANIDlist_P2.TabPages["tabPageWlist_P2"])
                        {
                            strSection = "FileName";
                            strKey = "Name";
                            strFilterCID = inifile.ReadString(strSection, strKey, null);
                            if (strFilterCID != (Global.DeviceName + "_CANID_Filter"))
                            {
                                throw new Exception("Illegal can id filter file");
                            }

                            strSection = "ListNum";     // 記錄CAN ID 黑/白單名單數
                            strKey = "ListNum";
                            strFilterCID = inifile.ReadString(strSection, strKey, null);
                            if (strFilterCID != (null))
                            {
                                // Same 16-bit parse as port 1; ListNum=70000 throws an overflow
                                // that the catch reports.
                                ListNum = Convert.ToUInt16(strFilterCID);
                            }

                            // Indexes run in file order, so slot i receives section FilterCID_i
                            // when that section exists.
                            for (int i = 0; i < ListNum; i++)
                            {
                                strSection = "FilterCID_" + Convert.ToString(i);
                                strKey = "CID";
                                strFilterCID = inifile.ReadString(strSection, strKey, null);

                                if (strFilterCID != (null))
                                {
                                    CAN2WlistFrame[i].CANID = Convert.ToUInt32(strFilterCID);
                                    idTypeFlag = CAN2WlistFrame[i].CANID & 0x40000000u;
                                    extidFlag = CAN2WlistFrame[i].CANID & 0x80000000u;

                                    if (idTypeFlag > 0)
                                        CAN2WlistFrame[i].str_frame = "RTR";
                                    else
                                        CAN2WlistFrame[i].str_frame = "DATA";

                                    if (extidFlag > 0)
                                    {
                                        CAN2WlistFrame[i].str_mode = "29-bit";
                                        // The low 29 bits are shown in upper-case hex, left-padded
                                        // to eight digits.
                                        CAN2WlistFrame[i].str_canid = Convert.ToString(CAN2WlistFrame[i].CANID & 0x1FFFFFFF, 16).ToUpper().PadLeft(8, '0');
                                    }
                                    else
                                    {
                                        CAN2WlistFrame[i].str_mode = "11-bit";
                                        // Padding to three digits only sets a minimum width; an ID
                                        // larger than 0xFFF keeps all its digits.
                                        CAN2WlistFrame[i].str_canid = Convert.ToString(CAN2WlistFrame[i].CANID & 0x1FFFFFFF, 16).ToUpper().PadLeft(3, '0');
                                    }

                                    DataTable_CAN2WlistDGV.Rows.Add(
                                        CAN2WlistFrame[i].str_mode,
                                        CAN2WlistFrame[i].str_frame,
                                        CAN2WlistFrame[i].str_canid,
                                        CAN2WlistFrame[i].CANID
                                        );
                                    this.dgvCANIDWlist_P2.Rows.Add(
                                        i,
                                        CAN2WlistFrame[i].str_mode,
                                        CAN2WlistFrame[i].str_frame,
                                        CAN2WlistFrame[i].str_canid
                                        );
                                    CAN2WlistDGV_RowNo++;
                                }
                            }
                        }
                        else if (this.tabctlCANIDlist_P2.SelectedTab == this.tabctlCANIDlist_P2.TabPages["tabPageBlist_P2"])
                        {
                            strSection = "FileName";
                            strKey = "Name";
                            strFilterCID = inifile.ReadString(strSection, strKey, null);
                            if (strFilterCID != (Global.DeviceName + "_CANID_Filter"))
                            {
                                throw new Exception("Illegal can id filter file");
                            }

                            strSection = "ListNum";     // 記錄CAN ID 黑/白單名單數
                            strKey = "ListNum";
                            strFilterCID = inifile.ReadString(strSection, strKey, null);
                            if (strFilterCID != (null))
                            {
                                ListNum = Convert.ToUInt16(strFilterCID);
                            }

                            for (int i = 0; i < ListNum; i++)
                            {
                                strSection = "FilterCID_" + Convert.ToString(i);
                                strKey = "CID";
                                strFilterCID = inifile.ReadString(strSection, strKey, null);

                                if (strFilterCID != (null))
                                {
                                    // Parsed straight into slot i. The header and count checks
                                    // have already passed, so only this entry's text can fail
                                    // here.
                                    CAN2BlistFrame[i].CANID = Convert.ToUInt32(strFilterCID);
                                    idTypeFlag = CAN2BlistFrame[i].CANID & 0x40000000u;
                                    extidFlag = CAN2BlistFrame[i].CANID & 0x80000000u;

                                    if (idTypeFlag > 0)
                                        CAN2BlistFrame[i].str_frame = "RTR";
                                    else
                                        CAN2BlistFrame[i].str_frame = "DATA";

                                    if (extidFlag > 0)
                                    {
                                        CAN2BlistFrame[i].str_mode = "29-bit";
                                        CAN2BlistFrame[i].str_canid = Convert.ToString(CAN2BlistFrame[i].CANID & 0x1FFFFFFF, 16).ToUpper().PadLeft(8, '0');
                                    }
                                    else
                                    {
                                        CAN2BlistFrame[i].str_mode = "11-bit";
                                        CAN2BlistFrame[i].str_canid = Convert.ToString(CAN2BlistFrame[i].CANID & 0x1FFFFFFF, 16).ToUpper().PadLeft(3, '0');
                                    }

                                    DataTable_CAN2BlistDGV.Rows.Add(
                                        CAN2BlistFrame[i].str_mode,
                                        CAN2BlistFrame[i].str_frame,
                                        CAN2BlistFrame[i].str_canid,
                                        CAN2BlistFrame[i].CANID
                                        );
                                    this.dgvCANIDBlist_P2.Rows.Add(
                                        i,
                                        CAN2BlistFrame[i].str_mode,
                                        CAN2BlistFrame[i].str_frame,
                                        CAN2BlistFrame[i].str_canid
                                        );
                                    CAN2BlistDGV_RowNo++;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure partway leaves the entries added so far in place.
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }

                    inifile = null;
                }
            }
        }

        /// <summary>
        /// Lets through only hexadecimal digits in either case and backspace; any other typed
        /// character is marked handled, so the text box never receives it.
        /// </summary>
        private void txtCANFilterID_P1_KeyPress(object sender, KeyPressEventArgs e)
        {
            char key = e.KeyChar;
            if (key >= '0' && key <= '9' ||
                key >= 'A' && key <= 'F' ||
                key >= 'a' && key <= 'f' ||
                key == '\b')
            {
                
            }
            else
            {
                e.Handled = true;
            }
        }

        #endregion
    }
}
