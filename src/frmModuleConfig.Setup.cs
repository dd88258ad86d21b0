/*
 * Sets up the per-port whitelist and blacklist state of the module configuration dialog and
 * switches its captions between three languages. Each port has one DataTable, one fixed array of
 * frames, a row counter and a selected-row index per list. The Initialize methods replace these
 * for one port and give the matching grid its columns. Until they run for a port and list, that
 * table field and every frame slot are null. ChangeLanguage only rewrites control text.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace I_7565_HS2_Utility
{
    public partial class frmModuleConfig : Form
    {
        /// <summary>
        /// Signature for callbacks that take a port number and one row's cell values.
        /// </summary>
        public delegate void AddCANWhitelistDGVRowsCallback(Byte CANPort, Object[] rowdata);
        public delegate void AddCANBlacklistDGVRowsCallback(Byte CANPort, Object[] rowdata);

        public UInt16 CANHS_DEVID;
        public Byte CAN1WlistEnableMode, CAN1BlistEnableMode, CAN2WlistEnableMode, CAN2BlistEnableMode;

        public DataTable DataTable_CAN1WlistDGV, DataTable_CAN1BlistDGV, DataTable_CAN2WlistDGV, DataTable_CAN2BlistDGV;
        /// <summary>
        /// Each array has DGVListSuppMaxRowCount (128) slots. They are allocated here but stay null
        /// until the matching Initialize call fills them.
        /// </summary>
        public CANFilterListFrame[] CAN1WlistFrame = new CANFilterListFrame[DGVListSuppMaxRowCount];
        public CANFilterListFrame[] CAN1BlistFrame = new CANFilterListFrame[DGVListSuppMaxRowCount];
        public CANFilterListFrame[] CAN2WlistFrame = new CANFilterListFrame[DGVListSuppMaxRowCount];
        public CANFilterListFrame[] CAN2BlistFrame = new CANFilterListFrame[DGVListSuppMaxRowCount];
        /// <summary>
        /// The number of rows in use in each list. Initialize resets it to 0.
        /// </summary>
        public UInt32 CAN1WlistDGV_RowNo, CAN1BlistDGV_RowNo, CAN2WlistDGV_RowNo, CAN2BlistDGV_RowNo;
        /// <summary>
        /// -1 means no row is selected. Initialize restores this value.
        /// </summary>
        public int CAN1WlistDGV_SelectedRowNo = -1, CAN1BlistDGV_SelectedRowNo = -1, CAN2WlistDGV_SelectedRowNo = -1, CAN2BlistDGV_SelectedRowNo = -1;
        // The most IDs a list holds.
        public const UInt32 DGVListSuppMaxRowCount = 128;

        public frmModuleConfig()
        {
            // Builds the controls only. The list tables and frames are created later by the
            // Initialize methods.
            InitializeComponent();
        }

        /// <summary>
        /// Gives a port's whitelist grid its columns and a new empty table, fills every slot with
        /// a fresh frame and resets the counters. The table's "CAN ID(dec)" column holds the
        /// flagged ID, which the add handlers sort on.
        /// </summary>
        public void SetCANWhitelistDGV_Initialize(byte CANPort)
        {
            // Any port other than 1 or 2 leaves every field and grid untouched.
            if (CANPort == 1)
            {
                // A new table object replaces the old one, so code still holding the old reference
                // keeps seeing the old rows.
                DataTable_CAN1WlistDGV = NewCANIDListTable();
                SetCANIDListColumns(dgvCANIDWlist_P1);
                // Every slot gets a fresh frame, so no entry from an earlier list survives.
                for (int i = 0; i < DGVListSuppMaxRowCount; i++)
                    CAN1WlistFrame[i] = new CANFilterListFrame();
                CAN1WlistDGV_RowNo = 0;
                CAN1WlistDGV_SelectedRowNo = -1;
            }
            else if (CANPort == 2)
            {
                DataTable_CAN2WlistDGV = NewCANIDListTable();
                SetCANIDListColumns(dgvCANIDWlist_P2);
                for (int i = 0; i < DGVListSuppMaxRowCount; i++)
                    CAN2WlistFrame[i] = new CANFilterListFrame();
                CAN2WlistDGV_RowNo = 0;
                CAN2WlistDGV_SelectedRowNo = -1;
            }
        }

        /// <summary>
        /// The blacklist counterpart of SetCANWhitelistDGV_Initialize.
        /// </summary>
        public void SetCANBlacklistDGV_Initialize(byte CANPort)
        {
            if (CANPort == 1)
            {
                DataTable_CAN1BlistDGV = NewCANIDListTable();
                SetCANIDListColumns(dgvCANIDBlist_P1);
                for (int i = 0; i < DGVListSuppMaxRowCount; i++)
                    CAN1BlistFrame[i] = new CANFilterListFrame();
                CAN1BlistDGV_RowNo = 0;
                CAN1BlistDGV_SelectedRowNo = -1;
            }
            else if (CANPort == 2)
            {
                DataTable_CAN2BlistDGV = NewCANIDListTable();
                SetCANIDListColumns(dgvCANIDBlist_P2);
                for (int i = 0; i < DGVListSuppMaxRowCount; i++)
                    CAN2BlistFrame[i] = new CANFilterListFrame();
                CAN2BlistDGV_RowNo = 0;
                CAN2BlistDGV_SelectedRowNo = -1;
            }
        }

        /// <summary>
        /// The table's columns differ from the grid's. The grid has a "No" column and one "CAN ID"
        /// column, while the table holds the ID twice: as hex text and as a UInt32.
        /// </summary>
        private static DataTable NewCANIDListTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Mode", typeof(string));
            table.Columns.Add("Frame", typeof(string));
            table.Columns.Add("CAN ID(hex)", typeof(string));
            // The UInt32 type makes ordering numeric. For example, 0x100 (256) comes after 0x20
            // (32), whereas the hex strings "100" and "20" would put "100" first.
            table.Columns.Add("CAN ID(dec)", typeof(UInt32));
            return table;
        }

        private static void SetCANIDListColumns(DataGridView dgv)
        {
            // Clearing first lets this run again on the same grid without duplicating columns.
            // Setting ColumnCount to 4 then creates four plain columns.
            dgv.Columns.Clear();
            dgv.ColumnCount = 4;
            // Name and HeaderText get the same text, so cells can be looked up by these names.
            dgv.Columns[0].Name = dgv.Columns[0].HeaderText = "No";
            dgv.Columns[1].Name = dgv.Columns[1].HeaderText = "Mode";
            dgv.Columns[2].Name = dgv.Columns[2].HeaderText = "Frame";
            dgv.Columns[3].Name = dgv.Columns[3].HeaderText = "CAN ID";
            // User sorting is switched off on every column, so the row order stays as the code
            // sets it.
            foreach (DataGridViewColumn column in dgv.Columns)
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// Switches this dialog's static captions to English ("EN"), Traditional ("TC") or
        /// Simplified ("SC") Chinese.
        /// </summary>
        public void ChangeLanguage(string lang)
        {
            // Any code other than "TC" or "SC", null included, falls back to English.
            Func<string, string, string, string> T = (en, tc, sc) => lang == "TC" ? tc : (lang == "SC" ? sc : en);

            Text = T("Module Configuration", "模組設定", "模块配置");
            tabPage1.Text = T("CAN Port 1", "CAN 埠 1", "CAN 端口 1");
            tabPage2.Text = T("CAN Port 2", "CAN 埠 2", "CAN 端口 2");
            // One assignment covers the matching control on both port tabs, so the two tabs always
            // show the same caption.
            tabPageWlist_P1.Text = tabPageWlist_P2.Text = T("Whitelist", "白名單", "白名单");
            tabPageBlist_P1.Text = tabPageBlist_P2.Text = T("Blacklist", "黑名單", "黑名单");
            grpWlistMode_P1.Text = grpWlistMode_P2.Text = T("Whitelist Mode", "白名單模式", "白名单模式");
            grpBlistMode_P1.Text = grpBlistMode_P2.Text = T("Blacklist Mode", "黑名單模式", "黑名单模式");
            rdoWlistModeEnable_P1.Text = rdoWlistModeEnable_P2.Text = rdoBlistModeEnable_P1.Text = rdoBlistModeEnable_P2.Text = T("Enable", "啟用", "启用");
            rdoWlistModeDisable_P1.Text = rdoWlistModeDisable_P2.Text = rdoBlistModeDisable_P1.Text = rdoBlistModeDisable_P2.Text = T("Disable", "停用", "停用");
            grpCANFilterID_P1.Text = grpCANFilterID_P2.Text = T("CAN ID (hex)", "CAN ID (十六進位)", "CAN ID (十六进制)");
            rdoCID_Data_P1.Text = rdoCID_Data_P2.Text = T("Data", "資料", "数据");
            btnAddCANFID_P1.Text = btnAddCANFID_P2.Text = T("Add", "新增", "新增");
            btnDelRow_P1.Text = btnDelRow_P2.Text = T("Delete Row", "刪除列", "删除行");
            btnClearTable_P1.Text = btnClearTable_P2.Text = T("Clear Table", "清除表格", "清除表格");
            btnSaveFile_P1.Text = btnSaveFile_P2.Text = T("Save File", "儲存檔案", "保存文件");
            btnLoadFile_P1.Text = btnLoadFile_P2.Text = T("Load File", "載入檔案", "载入文件");
            lblConfigOption.Text = T("Command", "命令", "命令");
            // Only Text properties change, so calling this again with another code just overwrites
            // the captions and leaves list contents and selections alone.
            btnSend.Text = T("Send", "送出", "发送");
        }
    }
}
