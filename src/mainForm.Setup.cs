/*
 * Holds the shared state of the two-port CAN utility's main window: per-port enable, silent-mode
 * and baud settings, frame tables, grid row counters, reader/sender threads with their flags,
 * send/receive counters and record-file state. On load, mainForm_Load reads the saved language
 * from Language.xml, applies it through ChangeLanguage and presets each port's send combo boxes.
 * LanguageInit writes a language back to that file, so the next load applies it. EnsureVisibleRow
 * scrolls a grid as little as needed to show one row, and CompressMemory forces a garbage
 * collection.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace I_7565_HS2_Utility
{
    public partial class mainForm : Form
    {
        // Set by the connect dialog on its Owner.
        public UInt16 CANHS_DEVID;
        public bool SelectedDeviceOpen;
        public bool PortEnable_P1, PortEnable_P2;
        public bool SilentMode_P1, SilentMode_P2;
        public UInt32 BaudRate_P1, BaudRate_P2;     // bit/s

        /// <summary>
        /// The arrays have fixed sizes: 20 send entries and 50 receive entries per port. An index
        /// past these throws IndexOutOfRangeException.
        /// </summary>
        public CANTxFrame[] CAN1TxFrame = new CANTxFrame[20];
        public CANTxFrame[] CAN2TxFrame = new CANTxFrame[20];
        public CANRxFrame[] CAN1RxFrame = new CANRxFrame[50];
        public CANRxFrame[] CAN2RxFrame = new CANRxFrame[50];

        public DataTable DataTable_CAN1RxDGV, DataTable_CAN2RxDGV, DataTable_CAN1TxDGV, DataTable_CAN2TxDGV;
        public UInt32 CAN1RxDGV_RowNo, CAN2RxDGV_RowNo, CAN1TxDGV_RowNo, CAN2TxDGV_RowNo;
        /// <summary>
        /// -1 means no send row is selected. If -1 is passed to EnsureVisibleRow, that method
        /// returns without scrolling.
        /// </summary>
        public int CAN1TxDGV_SelectedRowNo = -1, CAN2TxDGV_SelectedRowNo = -1;
        // The scroll grid's fixed row count.
        public const int DGVDisplayMaxRowCount = 100000;

        // The Scroll boxes start checked, so the flags start true.
        public bool ThreadFlag_C1Rx_Scrolling = true, ThreadFlag_C2Rx_Scrolling = true;
        public bool ThreadFlag_C1Rx_RxPause, ThreadFlag_C2Rx_RxPause;
        public bool ThreadFlag_C1Rx_ClearDGV, ThreadFlag_C2Rx_ClearDGV;
        public Thread Thread_C1Rx_RTimeDataToDGV, Thread_C2Rx_RTimeDataToDGV;
        public Thread Thread_C1Tx_DGVDataToCAN, Thread_C2Tx_DGVDataToCAN;

        public UInt32 CAN1_RecvCnt, CAN2_RecvCnt, CAN1_SendCnt, CAN2_SendCnt;

        public bool RecordFlag_C1Rx, RecordFlag_C2Rx;
        public StreamWriter twDevice_P1, twDevice_P2;
        public UInt32 RecordDataIdx_P1, RecordDataIdx_P2;
        public string RecordFilePath_C1Rx, RecordFilePath_C2Rx;

        public UInt16 ModuleAliveCnt;

        public frmConnect frmConnect;
        public frmModuleConfig frmModuleConfig;
        public AboutBox frmAboutBox;

        public mainForm()
        {
            InitializeComponent();
        }

        private void mainForm_Load(object sender, EventArgs e)
        {
            XmlDocument myLanguageSelect = new XmlDocument();
            // The file name is appended directly to AppPaths.Path, with no separator added here.
            // XmlDocument.Load throws if the file is missing or is not well-formed XML.
            myLanguageSelect.Load(AppPaths.Path + "Language.xml");
            // If there is no Language_Init element, the indexer returns null and this line throws
            // NullReferenceException. Any text other than exactly "TC" or "SC" gives English.
            ChangeLanguage(myLanguageSelect.DocumentElement["Language_Init"].InnerText);

            // Standard ID, data frame, DLC 8.
            cboSendMsg_P1_Mode.SelectedIndex = 0;
            cboSendMsg_P1_RTR.SelectedIndex = 0;
            // Index 8 is the ninth item, so each DLC list must hold nine entries (DLC 0 through 8)
            // or setting the index throws.
            cboSendMsg_P1_DLC.SelectedIndex = 8;
            cboSendMsg_P2_Mode.SelectedIndex = 0;
            cboSendMsg_P2_RTR.SelectedIndex = 0;
            cboSendMsg_P2_DLC.SelectedIndex = 8;
        }

        /// <summary>
        /// Scrolls the grid so that the row is shown. A row outside the grid, such as -1, does
        /// nothing.
        /// </summary>
        private void EnsureVisibleRow(DataGridView view, int rowToShow)
        {
            // This also covers an empty grid: with RowCount 0, every row number returns here.
            if (rowToShow < 0 || rowToShow >= view.RowCount)
                return;
            int firstVisible = view.FirstDisplayedScrollingRowIndex;
            // Passing false counts only fully shown rows, so a half-visible last row counts as
            // outside the view and gets scrolled into full view.
            int countVisible = view.DisplayedRowCount(false);
            // Example: firstVisible 10 and countVisible 20 show rows 10–29. Row 5 sets the first
            // row to 5, placing it at the top. Row 40 sets it to 40 − 20 + 1 = 21, so rows 21–40
            // show with 40 at the bottom. Rows 10 to 29 cause no scrolling.
            if (rowToShow < firstVisible)
                view.FirstDisplayedScrollingRowIndex = rowToShow;
            else if (rowToShow >= firstVisible + countVisible)
                view.FirstDisplayedScrollingRowIndex = Math.Max(0, rowToShow - countVisible + 1);
        }

        /// <summary>
        /// Frees the memory of rows just cleared.
        /// </summary>
        private void CompressMemory()
        {
            // Collect runs a full, blocking collection on the calling thread.
            // WaitForPendingFinalizers then blocks until the finalizers that collection queued
            // have run.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Switches the static captions to English ("EN"), Traditional ("TC") or Simplified ("SC")
        /// Chinese. Captions the code sets at run time are left as they are.
        /// </summary>
        public void ChangeLanguage(string lang)
        {
            // The match is exact and case-sensitive: "tc", "" or null all fall through to English.
            Func<string, string, string, string> T = (en, tc, sc) => lang == "TC" ? tc : (lang == "SC" ? sc : en);

            tspFile.Text = T("File", "檔案", "文件");
            tspConnect.Text = T("Connect", "連線", "连接");
            tspDisconnect.Text = T("Disconnect", "中斷連線", "断开连接");
            tsploadConfiguration.Text = T("Load Configuration", "載入設定", "载入配置");
            tspsaveConfiguration.Text = T("Save Configuration", "儲存設定", "保存配置");
            tspsaveReceivedData.Text = T("Save Received Data", "儲存接收資料", "保存接收数据");
            tspExit.Text = T("Exit", "結束", "退出");
            tspModule.Text = T("Module", "模組", "模块");
            tspModuleConfig.Text = T("Module Configuration", "模組設定", "模块配置");
            tspLanguage.Text = T("Language", "語言", "语言");
            tspHelp.Text = T("Help", "說明", "帮助");
            tspAbout.Text = T("About", "關於", "关于");
            tabPage1.Text = T("CAN Port 1", "CAN 埠 1", "CAN 端口 1");
            tabPage2.Text = T("CAN Port 2", "CAN 埠 2", "CAN 端口 2");

            // Chained assignment gives both ports' controls the same caption, so each line covers
            // port 1 and port 2.
            grpRecvMsg_P1.Text = grpRecvMsg_P2.Text = T("Receive Message", "接收訊息", "接收消息");
            grpSendMsg_P1.Text = grpSendMsg_P2.Text = T("Send Message", "傳送訊息", "发送消息");
            lblRecvCnt_P1.Text = lblRecvCnt_P2.Text = T("Count", "計數", "计数");
            btnRecvMsg_P1_Clear.Text = btnRecvMsg_P2_Clear.Text = T("Clear", "清除", "清除");
            chkRecvMsg_P1_Scroll.Text = chkRecvMsg_P2_Scroll.Text = T("Scroll", "捲動", "滚动");
            rdoRecvMsg_P1_ScrollMode.Text = rdoRecvMsg_P2_ScrollMode.Text = T("Scroll Mode", "捲動模式", "滚动模式");
            rdoRecvMsg_P1_OverwriteMode.Text = rdoRecvMsg_P2_OverwriteMode.Text = T("List Mode", "列表模式", "列表模式");
            lblMode_P1.Text = lblMode_P2.Text = T("Mode", "模式", "模式");
            lblTimer_P1.Text = lblTimer_P2.Text = T("Timer(ms)", "週期(ms)", "周期(ms)");
            chkHWSendCnt_P1.Text = chkHWSendCnt_P2.Text = T("HW Send Count", "硬體傳送次數", "硬件发送次数");
            btnSendMsg_P1_Add.Text = btnSendMsg_P2_Add.Text = T("Add", "新增", "新增");
            btnSendMsg_P1_Modify.Text = btnSendMsg_P2_Modify.Text = T("Modify", "修改", "修改");
            btnSendMsg_P1_Delete.Text = btnSendMsg_P2_Delete.Text = T("Delete", "刪除", "删除");
            btnSendMsg_P1_DelTable.Text = btnSendMsg_P2_DelTable.Text = T("Delete Table", "刪除表格", "删除表格");
            lblSendCnt_P1.Text = lblSendCnt_P2.Text = T("Send Count", "傳送計數", "发送计数");
            btnSendMsg_P1_ClrCnt.Text = btnSendMsg_P2_ClrCnt.Text = T("Clear", "清除", "清除");
        }

        /// <summary>
        /// Stores lang as Language_Init in Language.xml, so the next start and the module
        /// configuration dialog use it.
        /// </summary>
        public void LanguageInit(string lang)
        {
            // Rewrites the whole file through a load, edit and save round trip. If the file is
            // missing, or Language_Init is absent, this throws before Save and the file stays
            // unchanged.
            string sLanguageSelect_XMLFilePath = AppPaths.Path + "Language.xml";
            XmlDocument myLanguageSelect = new XmlDocument();
            myLanguageSelect.Load(sLanguageSelect_XMLFilePath);
            // Only the stored value changes. The captions on screen stay as they are unless the
            // caller also calls ChangeLanguage.
            myLanguageSelect.DocumentElement["Language_Init"].InnerText = lang;
            myLanguageSelect.Save(sLanguageSelect_XMLFilePath);
        }
    }
}
