namespace I_7565_HS2_Utility
{
    partial class mainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgvRecvMsg_P1 = new System.Windows.Forms.DataGridView();
            this.lblRecvCnt_P1 = new System.Windows.Forms.Label();
            this.txtRecvMsg_P1_RecvCnt = new System.Windows.Forms.TextBox();
            this.btnRecvMsg_P1_Clear = new System.Windows.Forms.Button();
            this.btnRecvMsg_P1_RxPause = new System.Windows.Forms.Button();
            this.chkRecvMsg_P1_Scroll = new System.Windows.Forms.CheckBox();
            this.rdoRecvMsg_P1_ScrollMode = new System.Windows.Forms.RadioButton();
            this.rdoRecvMsg_P1_OverwriteMode = new System.Windows.Forms.RadioButton();
            this.btnRecordData_P1 = new System.Windows.Forms.Button();
            this.lblMode_P1 = new System.Windows.Forms.Label();
            this.lblID_P1 = new System.Windows.Forms.Label();
            this.lblRTR_P1 = new System.Windows.Forms.Label();
            this.lblDLC_P1 = new System.Windows.Forms.Label();
            this.lblData_P1 = new System.Windows.Forms.Label();
            this.lblTimer_P1 = new System.Windows.Forms.Label();
            this.cboSendMsg_P1_Mode = new System.Windows.Forms.ComboBox();
            this.txtSendMsg_P1_ID = new System.Windows.Forms.TextBox();
            this.cboSendMsg_P1_RTR = new System.Windows.Forms.ComboBox();
            this.cboSendMsg_P1_DLC = new System.Windows.Forms.ComboBox();
            this.txtSendMsg_P1_D1 = new System.Windows.Forms.TextBox();
            this.txtSendMsg_P1_D2 = new System.Windows.Forms.TextBox();
            this.txtSendMsg_P1_D3 = new System.Windows.Forms.TextBox();
            this.txtSendMsg_P1_D4 = new System.Windows.Forms.TextBox();
            this.txtSendMsg_P1_D5 = new System.Windows.Forms.TextBox();
            this.txtSendMsg_P1_D6 = new System.Windows.Forms.TextBox();
            this.txtSendMsg_P1_D7 = new System.Windows.Forms.TextBox();
            this.txtSendMsg_P1_D8 = new System.Windows.Forms.TextBox();
            this.txtSendMsg_P1_Timer = new System.Windows.Forms.TextBox();
            this.chkHWSendCnt_P1 = new System.Windows.Forms.CheckBox();
            this.txtHWSendCnt_P1 = new System.Windows.Forms.TextBox();
            this.btnSendMsg_P1_Add = new System.Windows.Forms.Button();
            this.btnSendMsg_P1_Modify = new System.Windows.Forms.Button();
            this.btnSendMsg_P1_Delete = new System.Windows.Forms.Button();
            this.btnSendMsg_P1_DelTable = new System.Windows.Forms.Button();
            this.btnSendMsg_P1_Send = new System.Windows.Forms.Button();
            this.btnSendMsg_P1_HWSend = new System.Windows.Forms.Button();
            this.lblSendCnt_P1 = new System.Windows.Forms.Label();
            this.txtSendMsg_P1_SendCnt = new System.Windows.Forms.TextBox();
            this.btnSendMsg_P1_ClrCnt = new System.Windows.Forms.Button();
            this.btnHWSendTest_P1 = new System.Windows.Forms.Button();
            this.dgvSendMsg_P1 = new System.Windows.Forms.DataGridView();
            this.grpRecvMsg_P1 = new System.Windows.Forms.GroupBox();
            this.grpSendMsg_P1 = new System.Windows.Forms.GroupBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgvRecvMsg_P2 = new System.Windows.Forms.DataGridView();
            this.lblRecvCnt_P2 = new System.Windows.Forms.Label();
            this.txtRecvMsg_P2_RecvCnt = new System.Windows.Forms.TextBox();
            this.btnRecvMsg_P2_Clear = new System.Windows.Forms.Button();
            this.btnRecvMsg_P2_RxPause = new System.Windows.Forms.Button();
            this.chkRecvMsg_P2_Scroll = new System.Windows.Forms.CheckBox();
            this.rdoRecvMsg_P2_ScrollMode = new System.Windows.Forms.RadioButton();
            this.rdoRecvMsg_P2_OverwriteMode = new System.Windows.Forms.RadioButton();
            this.btnRecordData_P2 = new System.Windows.Forms.Button();
            this.lblMode_P2 = new System.Windows.Forms.Label();
            this.lblID_P2 = new System.Windows.Forms.Label();
            this.lblRTR_P2 = new System.Windows.Forms.Label();
            this.lblDLC_P2 = new System.Windows.Forms.Label();
            this.lblData_P2 = new System.Windows.Forms.Label();
            this.lblTimer_P2 = new System.Windows.Forms.Label();
            this.cboSendMsg_P2_Mode = new System.Windows.Forms.ComboBox();
            this.txtSendMsg_P2_ID = new System.Windows.Forms.TextBox();
            this.cboSendMsg_P2_RTR = new System.Windows.Forms.ComboBox();
            this.cboSendMsg_P2_DLC = new System.Windows.Forms.ComboBox();
            this.txtSendMsg_P2_D1 = new System.Windows.Forms.TextBox();
            this.txtSendMsg_P2_D2 = new System.Windows.Forms.TextBox();
            this.txtSendMsg_P2_D3 = new System.Windows.Forms.TextBox();
            this.txtSendMsg_P2_D4 = new System.Windows.Forms.TextBox();
            this.txtSendMsg_P2_D5 = new System.Windows.Forms.TextBox();
            this.txtSendMsg_P2_D6 = new System.Windows.Forms.TextBox();
            this.txtSendMsg_P2_D7 = new System.Windows.Forms.TextBox();
            this.txtSendMsg_P2_D8 = new System.Windows.Forms.TextBox();
            this.txtSendMsg_P2_Timer = new System.Windows.Forms.TextBox();
            this.chkHWSendCnt_P2 = new System.Windows.Forms.CheckBox();
            this.txtHWSendCnt_P2 = new System.Windows.Forms.TextBox();
            this.btnSendMsg_P2_Add = new System.Windows.Forms.Button();
            this.btnSendMsg_P2_Modify = new System.Windows.Forms.Button();
            this.btnSendMsg_P2_Delete = new System.Windows.Forms.Button();
            this.btnSendMsg_P2_DelTable = new System.Windows.Forms.Button();
            this.btnSendMsg_P2_Send = new System.Windows.Forms.Button();
            this.btnSendMsg_P2_HWSend = new System.Windows.Forms.Button();
            this.lblSendCnt_P2 = new System.Windows.Forms.Label();
            this.txtSendMsg_P2_SendCnt = new System.Windows.Forms.TextBox();
            this.btnSendMsg_P2_ClrCnt = new System.Windows.Forms.Button();
            this.dgvSendMsg_P2 = new System.Windows.Forms.DataGridView();
            this.grpRecvMsg_P2 = new System.Windows.Forms.GroupBox();
            this.grpSendMsg_P2 = new System.Windows.Forms.GroupBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabCtl_CANPort = new System.Windows.Forms.TabControl();
            this.tspConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.tspDisconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsploadConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.tspsaveConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.tspsaveReceivedData = new System.Windows.Forms.ToolStripMenuItem();
            this.tspExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tspModuleConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tspLanguage_EN = new System.Windows.Forms.ToolStripMenuItem();
            this.tspLanguage_TC = new System.Windows.Forms.ToolStripMenuItem();
            this.tspLanguage_SC = new System.Windows.Forms.ToolStripMenuItem();
            this.tspAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tspSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tspSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tspFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tspModule = new System.Windows.Forms.ToolStripMenuItem();
            this.tspLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.tspHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsslabel_PortStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslabel_Baudrate = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tmrModuleAlive = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecvMsg_P1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSendMsg_P1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecvMsg_P2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSendMsg_P2)).BeginInit();
            this.SuspendLayout();
            //
            // dgvRecvMsg_P1
            //
            this.dgvRecvMsg_P1.Location = new System.Drawing.Point(10, 20);
            this.dgvRecvMsg_P1.Size = new System.Drawing.Size(700, 270);
            this.dgvRecvMsg_P1.AllowUserToAddRows = false;
            this.dgvRecvMsg_P1.AllowUserToDeleteRows = false;
            this.dgvRecvMsg_P1.AllowUserToResizeRows = false;
            this.dgvRecvMsg_P1.ReadOnly = true;
            this.dgvRecvMsg_P1.RowHeadersVisible = false;
            this.dgvRecvMsg_P1.MultiSelect = false;
            this.dgvRecvMsg_P1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRecvMsg_P1.Name = "dgvRecvMsg_P1";
            //
            // lblRecvCnt_P1
            //
            this.lblRecvCnt_P1.Location = new System.Drawing.Point(720, 22);
            this.lblRecvCnt_P1.AutoSize = true;
            this.lblRecvCnt_P1.Text = "Count";
            this.lblRecvCnt_P1.Name = "lblRecvCnt_P1";
            //
            // txtRecvMsg_P1_RecvCnt
            //
            this.txtRecvMsg_P1_RecvCnt.Location = new System.Drawing.Point(720, 40);
            this.txtRecvMsg_P1_RecvCnt.Size = new System.Drawing.Size(130, 22);
            this.txtRecvMsg_P1_RecvCnt.ReadOnly = true;
            this.txtRecvMsg_P1_RecvCnt.Text = "0";
            this.txtRecvMsg_P1_RecvCnt.Name = "txtRecvMsg_P1_RecvCnt";
            //
            // btnRecvMsg_P1_Clear
            //
            this.btnRecvMsg_P1_Clear.Location = new System.Drawing.Point(720, 70);
            this.btnRecvMsg_P1_Clear.Size = new System.Drawing.Size(130, 25);
            this.btnRecvMsg_P1_Clear.Text = "Clear";
            this.btnRecvMsg_P1_Clear.Name = "btnRecvMsg_P1_Clear";
            this.btnRecvMsg_P1_Clear.Click += new System.EventHandler(this.btnRecvMsg_P1_Clear_Click);
            //
            // btnRecvMsg_P1_RxPause
            //
            this.btnRecvMsg_P1_RxPause.Location = new System.Drawing.Point(720, 100);
            this.btnRecvMsg_P1_RxPause.Size = new System.Drawing.Size(130, 25);
            this.btnRecvMsg_P1_RxPause.Text = "Rx Pause";
            this.btnRecvMsg_P1_RxPause.Name = "btnRecvMsg_P1_RxPause";
            this.btnRecvMsg_P1_RxPause.Click += new System.EventHandler(this.btnRecvMsg_P1_RxPause_Click);
            //
            // chkRecvMsg_P1_Scroll
            //
            this.chkRecvMsg_P1_Scroll.Location = new System.Drawing.Point(720, 132);
            this.chkRecvMsg_P1_Scroll.AutoSize = true;
            this.chkRecvMsg_P1_Scroll.Checked = true;
            this.chkRecvMsg_P1_Scroll.Text = "Scroll";
            this.chkRecvMsg_P1_Scroll.Name = "chkRecvMsg_P1_Scroll";
            this.chkRecvMsg_P1_Scroll.CheckedChanged += new System.EventHandler(this.chkRecvMsg_P1_Scroll_CheckedChanged);
            //
            // rdoRecvMsg_P1_ScrollMode
            //
            this.rdoRecvMsg_P1_ScrollMode.Location = new System.Drawing.Point(720, 160);
            this.rdoRecvMsg_P1_ScrollMode.AutoSize = true;
            this.rdoRecvMsg_P1_ScrollMode.Checked = true;
            this.rdoRecvMsg_P1_ScrollMode.Text = "Scroll Mode";
            this.rdoRecvMsg_P1_ScrollMode.Name = "rdoRecvMsg_P1_ScrollMode";
            this.rdoRecvMsg_P1_ScrollMode.CheckedChanged += new System.EventHandler(this.rdoRecvMsg_P1_ScrollMode_CheckedChanged);
            //
            // rdoRecvMsg_P1_OverwriteMode
            //
            this.rdoRecvMsg_P1_OverwriteMode.Location = new System.Drawing.Point(720, 185);
            this.rdoRecvMsg_P1_OverwriteMode.AutoSize = true;
            this.rdoRecvMsg_P1_OverwriteMode.Text = "List Mode";
            this.rdoRecvMsg_P1_OverwriteMode.Name = "rdoRecvMsg_P1_OverwriteMode";
            this.rdoRecvMsg_P1_OverwriteMode.CheckedChanged += new System.EventHandler(this.rdoRecvMsg_P1_OverwriteMode_CheckedChanged);
            //
            // btnRecordData_P1
            //
            this.btnRecordData_P1.Location = new System.Drawing.Point(720, 220);
            this.btnRecordData_P1.Size = new System.Drawing.Size(130, 25);
            this.btnRecordData_P1.Text = "Start Record";
            this.btnRecordData_P1.Name = "btnRecordData_P1";
            this.btnRecordData_P1.Click += new System.EventHandler(this.btnRecordData_P1_Click);
            //
            // lblMode_P1
            //
            this.lblMode_P1.Location = new System.Drawing.Point(10, 20);
            this.lblMode_P1.AutoSize = true;
            this.lblMode_P1.Text = "Mode";
            this.lblMode_P1.Name = "lblMode_P1";
            //
            // lblID_P1
            //
            this.lblID_P1.Location = new System.Drawing.Point(100, 20);
            this.lblID_P1.AutoSize = true;
            this.lblID_P1.Text = "ID(hex)";
            this.lblID_P1.Name = "lblID_P1";
            //
            // lblRTR_P1
            //
            this.lblRTR_P1.Location = new System.Drawing.Point(180, 20);
            this.lblRTR_P1.AutoSize = true;
            this.lblRTR_P1.Text = "RTR";
            this.lblRTR_P1.Name = "lblRTR_P1";
            //
            // lblDLC_P1
            //
            this.lblDLC_P1.Location = new System.Drawing.Point(260, 20);
            this.lblDLC_P1.AutoSize = true;
            this.lblDLC_P1.Text = "DLC";
            this.lblDLC_P1.Name = "lblDLC_P1";
            //
            // lblData_P1
            //
            this.lblData_P1.Location = new System.Drawing.Point(320, 20);
            this.lblData_P1.AutoSize = true;
            this.lblData_P1.Text = "D1 - D8 (hex)";
            this.lblData_P1.Name = "lblData_P1";
            //
            // lblTimer_P1
            //
            this.lblTimer_P1.Location = new System.Drawing.Point(615, 20);
            this.lblTimer_P1.AutoSize = true;
            this.lblTimer_P1.Text = "Timer(ms)";
            this.lblTimer_P1.Name = "lblTimer_P1";
            //
            // cboSendMsg_P1_Mode
            //
            this.cboSendMsg_P1_Mode.Location = new System.Drawing.Point(10, 38);
            this.cboSendMsg_P1_Mode.Size = new System.Drawing.Size(85, 21);
            this.cboSendMsg_P1_Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSendMsg_P1_Mode.Items.AddRange(new object[] { "Standard", "Extended" });
            this.cboSendMsg_P1_Mode.Name = "cboSendMsg_P1_Mode";
            this.cboSendMsg_P1_Mode.SelectedIndexChanged += new System.EventHandler(this.cboSendMsg_P1_Mode_SelectedIndexChanged);
            //
            // txtSendMsg_P1_ID
            //
            this.txtSendMsg_P1_ID.Location = new System.Drawing.Point(100, 38);
            this.txtSendMsg_P1_ID.Size = new System.Drawing.Size(75, 22);
            this.txtSendMsg_P1_ID.MaxLength = 3;
            this.txtSendMsg_P1_ID.Text = "000";
            this.txtSendMsg_P1_ID.Name = "txtSendMsg_P1_ID";
            this.txtSendMsg_P1_ID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSendMsg_P1_ID_KeyPress);
            this.txtSendMsg_P1_ID.TextChanged += new System.EventHandler(this.txtSendMsg_P1_ID_TextChanged);
            this.txtSendMsg_P1_ID.Leave += new System.EventHandler(this.txtSendMsg_P1_ID_Leave);
            //
            // cboSendMsg_P1_RTR
            //
            this.cboSendMsg_P1_RTR.Location = new System.Drawing.Point(180, 38);
            this.cboSendMsg_P1_RTR.Size = new System.Drawing.Size(75, 21);
            this.cboSendMsg_P1_RTR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSendMsg_P1_RTR.Items.AddRange(new object[] { "Data", "Remote" });
            this.cboSendMsg_P1_RTR.Name = "cboSendMsg_P1_RTR";
            this.cboSendMsg_P1_RTR.SelectedIndexChanged += new System.EventHandler(this.cboSendMsg_P1_DLC_SelectedIndexChanged);
            //
            // cboSendMsg_P1_DLC
            //
            this.cboSendMsg_P1_DLC.Location = new System.Drawing.Point(260, 38);
            this.cboSendMsg_P1_DLC.Size = new System.Drawing.Size(55, 21);
            this.cboSendMsg_P1_DLC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSendMsg_P1_DLC.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8" });
            this.cboSendMsg_P1_DLC.Name = "cboSendMsg_P1_DLC";
            this.cboSendMsg_P1_DLC.SelectedIndexChanged += new System.EventHandler(this.cboSendMsg_P1_DLC_SelectedIndexChanged);
            //
            // txtSendMsg_P1_D1
            //
            this.txtSendMsg_P1_D1.Location = new System.Drawing.Point(320, 38);
            this.txtSendMsg_P1_D1.Size = new System.Drawing.Size(32, 22);
            this.txtSendMsg_P1_D1.MaxLength = 2;
            this.txtSendMsg_P1_D1.Text = "00";
            this.txtSendMsg_P1_D1.Name = "txtSendMsg_P1_D1";
            this.txtSendMsg_P1_D1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSendMsg_P1_D1_KeyPress);
            this.txtSendMsg_P1_D1.TextChanged += new System.EventHandler(this.txtSendMsg_P1_D1_TextChanged);
            this.txtSendMsg_P1_D1.Leave += new System.EventHandler(this.txtSendMsg_P1_D1_Leave);
            //
            // txtSendMsg_P1_D2
            //
            this.txtSendMsg_P1_D2.Location = new System.Drawing.Point(356, 38);
            this.txtSendMsg_P1_D2.Size = new System.Drawing.Size(32, 22);
            this.txtSendMsg_P1_D2.MaxLength = 2;
            this.txtSendMsg_P1_D2.Text = "00";
            this.txtSendMsg_P1_D2.Name = "txtSendMsg_P1_D2";
            this.txtSendMsg_P1_D2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSendMsg_P1_D1_KeyPress);
            this.txtSendMsg_P1_D2.TextChanged += new System.EventHandler(this.txtSendMsg_P1_D1_TextChanged);
            this.txtSendMsg_P1_D2.Leave += new System.EventHandler(this.txtSendMsg_P1_D1_Leave);
            //
            // txtSendMsg_P1_D3
            //
            this.txtSendMsg_P1_D3.Location = new System.Drawing.Point(392, 38);
            this.txtSendMsg_P1_D3.Size = new System.Drawing.Size(32, 22);
            this.txtSendMsg_P1_D3.MaxLength = 2;
            this.txtSendMsg_P1_D3.Text = "00";
            this.txtSendMsg_P1_D3.Name = "txtSendMsg_P1_D3";
            this.txtSendMsg_P1_D3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSendMsg_P1_D1_KeyPress);
            this.txtSendMsg_P1_D3.TextChanged += new System.EventHandler(this.txtSendMsg_P1_D1_TextChanged);
            this.txtSendMsg_P1_D3.Leave += new System.EventHandler(this.txtSendMsg_P1_D1_Leave);
            //
            // txtSendMsg_P1_D4
            //
            this.txtSendMsg_P1_D4.Location = new System.Drawing.Point(428, 38);
            this.txtSendMsg_P1_D4.Size = new System.Drawing.Size(32, 22);
            this.txtSendMsg_P1_D4.MaxLength = 2;
            this.txtSendMsg_P1_D4.Text = "00";
            this.txtSendMsg_P1_D4.Name = "txtSendMsg_P1_D4";
            this.txtSendMsg_P1_D4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSendMsg_P1_D1_KeyPress);
            this.txtSendMsg_P1_D4.TextChanged += new System.EventHandler(this.txtSendMsg_P1_D1_TextChanged);
            this.txtSendMsg_P1_D4.Leave += new System.EventHandler(this.txtSendMsg_P1_D1_Leave);
            //
            // txtSendMsg_P1_D5
            //
            this.txtSendMsg_P1_D5.Location = new System.Drawing.Point(464, 38);
            this.txtSendMsg_P1_D5.Size = new System.Drawing.Size(32, 22);
            this.txtSendMsg_P1_D5.MaxLength = 2;
            this.txtSendMsg_P1_D5.Text = "00";
            this.txtSendMsg_P1_D5.Name = "txtSendMsg_P1_D5";
            this.txtSendMsg_P1_D5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSendMsg_P1_D1_KeyPress);
            this.txtSendMsg_P1_D5.TextChanged += new System.EventHandler(this.txtSendMsg_P1_D1_TextChanged);
            this.txtSendMsg_P1_D5.Leave += new System.EventHandler(this.txtSendMsg_P1_D1_Leave);
            //
            // txtSendMsg_P1_D6
            //
            this.txtSendMsg_P1_D6.Location = new System.Drawing.Point(500, 38);
            this.txtSendMsg_P1_D6.Size = new System.Drawing.Size(32, 22);
            this.txtSendMsg_P1_D6.MaxLength = 2;
            this.txtSendMsg_P1_D6.Text = "00";
            this.txtSendMsg_P1_D6.Name = "txtSendMsg_P1_D6";
            this.txtSendMsg_P1_D6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSendMsg_P1_D1_KeyPress);
            this.txtSendMsg_P1_D6.TextChanged += new System.EventHandler(this.txtSendMsg_P1_D1_TextChanged);
            this.txtSendMsg_P1_D6.Leave += new System.EventHandler(this.txtSendMsg_P1_D1_Leave);
            //
            // txtSendMsg_P1_D7
            //
            this.txtSendMsg_P1_D7.Location = new System.Drawing.Point(536, 38);
            this.txtSendMsg_P1_D7.Size = new System.Drawing.Size(32, 22);
            this.txtSendMsg_P1_D7.MaxLength = 2;
            this.txtSendMsg_P1_D7.Text = "00";
            this.txtSendMsg_P1_D7.Name = "txtSendMsg_P1_D7";
            this.txtSendMsg_P1_D7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSendMsg_P1_D1_KeyPress);
            this.txtSendMsg_P1_D7.TextChanged += new System.EventHandler(this.txtSendMsg_P1_D1_TextChanged);
            this.txtSendMsg_P1_D7.Leave += new System.EventHandler(this.txtSendMsg_P1_D1_Leave);
            //
            // txtSendMsg_P1_D8
            //
            this.txtSendMsg_P1_D8.Location = new System.Drawing.Point(572, 38);
            this.txtSendMsg_P1_D8.Size = new System.Drawing.Size(32, 22);
            this.txtSendMsg_P1_D8.MaxLength = 2;
            this.txtSendMsg_P1_D8.Text = "00";
            this.txtSendMsg_P1_D8.Name = "txtSendMsg_P1_D8";
            this.txtSendMsg_P1_D8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSendMsg_P1_D1_KeyPress);
            this.txtSendMsg_P1_D8.TextChanged += new System.EventHandler(this.txtSendMsg_P1_D1_TextChanged);
            this.txtSendMsg_P1_D8.Leave += new System.EventHandler(this.txtSendMsg_P1_D1_Leave);
            //
            // txtSendMsg_P1_Timer
            //
            this.txtSendMsg_P1_Timer.Location = new System.Drawing.Point(615, 38);
            this.txtSendMsg_P1_Timer.Size = new System.Drawing.Size(70, 22);
            this.txtSendMsg_P1_Timer.Text = "0";
            this.txtSendMsg_P1_Timer.Name = "txtSendMsg_P1_Timer";
            this.txtSendMsg_P1_Timer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSendMsg_P1_Timer_KeyPress);
            this.txtSendMsg_P1_Timer.Leave += new System.EventHandler(this.txtSendMsg_P1_Timer_Leave);
            //
            // chkHWSendCnt_P1
            //
            this.chkHWSendCnt_P1.Location = new System.Drawing.Point(700, 18);
            this.chkHWSendCnt_P1.AutoSize = true;
            this.chkHWSendCnt_P1.Text = "HW Send Count";
            this.chkHWSendCnt_P1.Name = "chkHWSendCnt_P1";
            //
            // txtHWSendCnt_P1
            //
            this.txtHWSendCnt_P1.Location = new System.Drawing.Point(700, 38);
            this.txtHWSendCnt_P1.Size = new System.Drawing.Size(70, 22);
            this.txtHWSendCnt_P1.Text = "1";
            this.txtHWSendCnt_P1.Name = "txtHWSendCnt_P1";
            this.txtHWSendCnt_P1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHWSendCnt_P1_KeyPress);
            this.txtHWSendCnt_P1.Leave += new System.EventHandler(this.txtHWSendCnt_P1_Leave);
            //
            // btnSendMsg_P1_Add
            //
            this.btnSendMsg_P1_Add.Location = new System.Drawing.Point(10, 70);
            this.btnSendMsg_P1_Add.Size = new System.Drawing.Size(80, 25);
            this.btnSendMsg_P1_Add.Text = "Add";
            this.btnSendMsg_P1_Add.Name = "btnSendMsg_P1_Add";
            this.btnSendMsg_P1_Add.Click += new System.EventHandler(this.btnSendMsg_P1_Add_Click);
            //
            // btnSendMsg_P1_Modify
            //
            this.btnSendMsg_P1_Modify.Location = new System.Drawing.Point(95, 70);
            this.btnSendMsg_P1_Modify.Size = new System.Drawing.Size(80, 25);
            this.btnSendMsg_P1_Modify.Text = "Modify";
            this.btnSendMsg_P1_Modify.Name = "btnSendMsg_P1_Modify";
            this.btnSendMsg_P1_Modify.Click += new System.EventHandler(this.btnSendMsg_P1_Modify_Click);
            //
            // btnSendMsg_P1_Delete
            //
            this.btnSendMsg_P1_Delete.Location = new System.Drawing.Point(180, 70);
            this.btnSendMsg_P1_Delete.Size = new System.Drawing.Size(80, 25);
            this.btnSendMsg_P1_Delete.Text = "Delete";
            this.btnSendMsg_P1_Delete.Name = "btnSendMsg_P1_Delete";
            this.btnSendMsg_P1_Delete.Click += new System.EventHandler(this.btnSendMsg_P1_Delete_Click);
            //
            // btnSendMsg_P1_DelTable
            //
            this.btnSendMsg_P1_DelTable.Location = new System.Drawing.Point(265, 70);
            this.btnSendMsg_P1_DelTable.Size = new System.Drawing.Size(95, 25);
            this.btnSendMsg_P1_DelTable.Text = "Delete Table";
            this.btnSendMsg_P1_DelTable.Name = "btnSendMsg_P1_DelTable";
            this.btnSendMsg_P1_DelTable.Click += new System.EventHandler(this.btnSendMsg_P1_DelTable_Click);
            //
            // btnSendMsg_P1_Send
            //
            this.btnSendMsg_P1_Send.Location = new System.Drawing.Point(365, 70);
            this.btnSendMsg_P1_Send.Size = new System.Drawing.Size(80, 25);
            this.btnSendMsg_P1_Send.Text = "Send";
            this.btnSendMsg_P1_Send.Name = "btnSendMsg_P1_Send";
            this.btnSendMsg_P1_Send.Click += new System.EventHandler(this.btnSendMsg_P1_Send_Click);
            //
            // btnSendMsg_P1_HWSend
            //
            this.btnSendMsg_P1_HWSend.Location = new System.Drawing.Point(450, 70);
            this.btnSendMsg_P1_HWSend.Size = new System.Drawing.Size(80, 25);
            this.btnSendMsg_P1_HWSend.Text = "HWSend";
            this.btnSendMsg_P1_HWSend.Name = "btnSendMsg_P1_HWSend";
            this.btnSendMsg_P1_HWSend.Click += new System.EventHandler(this.btnSendMsg_P1_HWSend_Click);
            //
            // lblSendCnt_P1
            //
            this.lblSendCnt_P1.Location = new System.Drawing.Point(540, 76);
            this.lblSendCnt_P1.AutoSize = true;
            this.lblSendCnt_P1.Text = "Send Count";
            this.lblSendCnt_P1.Name = "lblSendCnt_P1";
            //
            // txtSendMsg_P1_SendCnt
            //
            this.txtSendMsg_P1_SendCnt.Location = new System.Drawing.Point(615, 72);
            this.txtSendMsg_P1_SendCnt.Size = new System.Drawing.Size(80, 22);
            this.txtSendMsg_P1_SendCnt.ReadOnly = true;
            this.txtSendMsg_P1_SendCnt.Text = "0";
            this.txtSendMsg_P1_SendCnt.Name = "txtSendMsg_P1_SendCnt";
            //
            // btnSendMsg_P1_ClrCnt
            //
            this.btnSendMsg_P1_ClrCnt.Location = new System.Drawing.Point(700, 70);
            this.btnSendMsg_P1_ClrCnt.Size = new System.Drawing.Size(60, 25);
            this.btnSendMsg_P1_ClrCnt.Text = "Clear";
            this.btnSendMsg_P1_ClrCnt.Name = "btnSendMsg_P1_ClrCnt";
            this.btnSendMsg_P1_ClrCnt.Click += new System.EventHandler(this.btnSendMsg_P1_ClrCnt_Click);
            //
            // btnHWSendTest_P1
            //
            this.btnHWSendTest_P1.Location = new System.Drawing.Point(765, 70);
            this.btnHWSendTest_P1.Size = new System.Drawing.Size(70, 25);
            this.btnHWSendTest_P1.Text = "button1";
            this.btnHWSendTest_P1.Name = "btnHWSendTest_P1";
            this.btnHWSendTest_P1.Click += new System.EventHandler(this.btnHWSendTest_P1_Click);
            //
            // dgvSendMsg_P1
            //
            this.dgvSendMsg_P1.Location = new System.Drawing.Point(10, 105);
            this.dgvSendMsg_P1.Size = new System.Drawing.Size(840, 205);
            this.dgvSendMsg_P1.AllowUserToAddRows = false;
            this.dgvSendMsg_P1.AllowUserToDeleteRows = false;
            this.dgvSendMsg_P1.AllowUserToResizeRows = false;
            this.dgvSendMsg_P1.ReadOnly = true;
            this.dgvSendMsg_P1.RowHeadersVisible = false;
            this.dgvSendMsg_P1.MultiSelect = false;
            this.dgvSendMsg_P1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSendMsg_P1.Name = "dgvSendMsg_P1";
            this.dgvSendMsg_P1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSendMsg_P1_CellClick);
            //
            // grpRecvMsg_P1
            //
            this.grpRecvMsg_P1.Controls.Add(this.dgvRecvMsg_P1);
            this.grpRecvMsg_P1.Controls.Add(this.lblRecvCnt_P1);
            this.grpRecvMsg_P1.Controls.Add(this.txtRecvMsg_P1_RecvCnt);
            this.grpRecvMsg_P1.Controls.Add(this.btnRecvMsg_P1_Clear);
            this.grpRecvMsg_P1.Controls.Add(this.btnRecvMsg_P1_RxPause);
            this.grpRecvMsg_P1.Controls.Add(this.chkRecvMsg_P1_Scroll);
            this.grpRecvMsg_P1.Controls.Add(this.rdoRecvMsg_P1_ScrollMode);
            this.grpRecvMsg_P1.Controls.Add(this.rdoRecvMsg_P1_OverwriteMode);
            this.grpRecvMsg_P1.Controls.Add(this.btnRecordData_P1);
            this.grpRecvMsg_P1.Location = new System.Drawing.Point(6, 6);
            this.grpRecvMsg_P1.Size = new System.Drawing.Size(860, 300);
            this.grpRecvMsg_P1.Text = "Receive Message";
            this.grpRecvMsg_P1.Visible = false;
            this.grpRecvMsg_P1.Name = "grpRecvMsg_P1";
            //
            // grpSendMsg_P1
            //
            this.grpSendMsg_P1.Controls.Add(this.lblMode_P1);
            this.grpSendMsg_P1.Controls.Add(this.lblID_P1);
            this.grpSendMsg_P1.Controls.Add(this.lblRTR_P1);
            this.grpSendMsg_P1.Controls.Add(this.lblDLC_P1);
            this.grpSendMsg_P1.Controls.Add(this.lblData_P1);
            this.grpSendMsg_P1.Controls.Add(this.lblTimer_P1);
            this.grpSendMsg_P1.Controls.Add(this.cboSendMsg_P1_Mode);
            this.grpSendMsg_P1.Controls.Add(this.txtSendMsg_P1_ID);
            this.grpSendMsg_P1.Controls.Add(this.cboSendMsg_P1_RTR);
            this.grpSendMsg_P1.Controls.Add(this.cboSendMsg_P1_DLC);
            this.grpSendMsg_P1.Controls.Add(this.txtSendMsg_P1_D1);
            this.grpSendMsg_P1.Controls.Add(this.txtSendMsg_P1_D2);
            this.grpSendMsg_P1.Controls.Add(this.txtSendMsg_P1_D3);
            this.grpSendMsg_P1.Controls.Add(this.txtSendMsg_P1_D4);
            this.grpSendMsg_P1.Controls.Add(this.txtSendMsg_P1_D5);
            this.grpSendMsg_P1.Controls.Add(this.txtSendMsg_P1_D6);
            this.grpSendMsg_P1.Controls.Add(this.txtSendMsg_P1_D7);
            this.grpSendMsg_P1.Controls.Add(this.txtSendMsg_P1_D8);
            this.grpSendMsg_P1.Controls.Add(this.txtSendMsg_P1_Timer);
            this.grpSendMsg_P1.Controls.Add(this.chkHWSendCnt_P1);
            this.grpSendMsg_P1.Controls.Add(this.txtHWSendCnt_P1);
            this.grpSendMsg_P1.Controls.Add(this.btnSendMsg_P1_Add);
            this.grpSendMsg_P1.Controls.Add(this.btnSendMsg_P1_Modify);
            this.grpSendMsg_P1.Controls.Add(this.btnSendMsg_P1_Delete);
            this.grpSendMsg_P1.Controls.Add(this.btnSendMsg_P1_DelTable);
            this.grpSendMsg_P1.Controls.Add(this.btnSendMsg_P1_Send);
            this.grpSendMsg_P1.Controls.Add(this.btnSendMsg_P1_HWSend);
            this.grpSendMsg_P1.Controls.Add(this.lblSendCnt_P1);
            this.grpSendMsg_P1.Controls.Add(this.txtSendMsg_P1_SendCnt);
            this.grpSendMsg_P1.Controls.Add(this.btnSendMsg_P1_ClrCnt);
            this.grpSendMsg_P1.Controls.Add(this.btnHWSendTest_P1);
            this.grpSendMsg_P1.Controls.Add(this.dgvSendMsg_P1);
            this.grpSendMsg_P1.Location = new System.Drawing.Point(6, 312);
            this.grpSendMsg_P1.Size = new System.Drawing.Size(860, 320);
            this.grpSendMsg_P1.Text = "Send Message";
            this.grpSendMsg_P1.Visible = false;
            this.grpSendMsg_P1.Name = "grpSendMsg_P1";
            //
            // tabPage1
            //
            this.tabPage1.Controls.Add(this.grpRecvMsg_P1);
            this.tabPage1.Controls.Add(this.grpSendMsg_P1);
            this.tabPage1.Text = "CAN Port 1";
            this.tabPage1.Name = "tabPage1";
            //
            // dgvRecvMsg_P2
            //
            this.dgvRecvMsg_P2.Location = new System.Drawing.Point(10, 20);
            this.dgvRecvMsg_P2.Size = new System.Drawing.Size(700, 270);
            this.dgvRecvMsg_P2.AllowUserToAddRows = false;
            this.dgvRecvMsg_P2.AllowUserToDeleteRows = false;
            this.dgvRecvMsg_P2.AllowUserToResizeRows = false;
            this.dgvRecvMsg_P2.ReadOnly = true;
            this.dgvRecvMsg_P2.RowHeadersVisible = false;
            this.dgvRecvMsg_P2.MultiSelect = false;
            this.dgvRecvMsg_P2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRecvMsg_P2.Name = "dgvRecvMsg_P2";
            //
            // lblRecvCnt_P2
            //
            this.lblRecvCnt_P2.Location = new System.Drawing.Point(720, 22);
            this.lblRecvCnt_P2.AutoSize = true;
            this.lblRecvCnt_P2.Text = "Count";
            this.lblRecvCnt_P2.Name = "lblRecvCnt_P2";
            //
            // txtRecvMsg_P2_RecvCnt
            //
            this.txtRecvMsg_P2_RecvCnt.Location = new System.Drawing.Point(720, 40);
            this.txtRecvMsg_P2_RecvCnt.Size = new System.Drawing.Size(130, 22);
            this.txtRecvMsg_P2_RecvCnt.ReadOnly = true;
            this.txtRecvMsg_P2_RecvCnt.Text = "0";
            this.txtRecvMsg_P2_RecvCnt.Name = "txtRecvMsg_P2_RecvCnt";
            //
            // btnRecvMsg_P2_Clear
            //
            this.btnRecvMsg_P2_Clear.Location = new System.Drawing.Point(720, 70);
            this.btnRecvMsg_P2_Clear.Size = new System.Drawing.Size(130, 25);
            this.btnRecvMsg_P2_Clear.Text = "Clear";
            this.btnRecvMsg_P2_Clear.Name = "btnRecvMsg_P2_Clear";
            this.btnRecvMsg_P2_Clear.Click += new System.EventHandler(this.btnRecvMsg_P2_Clear_Click);
            //
            // btnRecvMsg_P2_RxPause
            //
            this.btnRecvMsg_P2_RxPause.Location = new System.Drawing.Point(720, 100);
            this.btnRecvMsg_P2_RxPause.Size = new System.Drawing.Size(130, 25);
            this.btnRecvMsg_P2_RxPause.Text = "Rx Pause";
            this.btnRecvMsg_P2_RxPause.Name = "btnRecvMsg_P2_RxPause";
            this.btnRecvMsg_P2_RxPause.Click += new System.EventHandler(this.btnRecvMsg_P2_RxPause_Click);
            //
            // chkRecvMsg_P2_Scroll
            //
            this.chkRecvMsg_P2_Scroll.Location = new System.Drawing.Point(720, 132);
            this.chkRecvMsg_P2_Scroll.AutoSize = true;
            this.chkRecvMsg_P2_Scroll.Checked = true;
            this.chkRecvMsg_P2_Scroll.Text = "Scroll";
            this.chkRecvMsg_P2_Scroll.Name = "chkRecvMsg_P2_Scroll";
            this.chkRecvMsg_P2_Scroll.CheckedChanged += new System.EventHandler(this.chkRecvMsg_P2_Scroll_CheckedChanged);
            //
            // rdoRecvMsg_P2_ScrollMode
            //
            this.rdoRecvMsg_P2_ScrollMode.Location = new System.Drawing.Point(720, 160);
            this.rdoRecvMsg_P2_ScrollMode.AutoSize = true;
            this.rdoRecvMsg_P2_ScrollMode.Checked = true;
            this.rdoRecvMsg_P2_ScrollMode.Text = "Scroll Mode";
            this.rdoRecvMsg_P2_ScrollMode.Name = "rdoRecvMsg_P2_ScrollMode";
            this.rdoRecvMsg_P2_ScrollMode.CheckedChanged += new System.EventHandler(this.rdoRecvMsg_P2_ScrollMode_CheckedChanged);
            //
            // rdoRecvMsg_P2_OverwriteMode
            //
            this.rdoRecvMsg_P2_OverwriteMode.Location = new System.Drawing.Point(720, 185);
            this.rdoRecvMsg_P2_OverwriteMode.AutoSize = true;
            this.rdoRecvMsg_P2_OverwriteMode.Text = "List Mode";
            this.rdoRecvMsg_P2_OverwriteMode.Name = "rdoRecvMsg_P2_OverwriteMode";
            this.rdoRecvMsg_P2_OverwriteMode.CheckedChanged += new System.EventHandler(this.rdoRecvMsg_P2_OverwriteMode_CheckedChanged);
            //
            // btnRecordData_P2
            //
            this.btnRecordData_P2.Location = new System.Drawing.Point(720, 220);
            this.btnRecordData_P2.Size = new System.Drawing.Size(130, 25);
            this.btnRecordData_P2.Text = "Start Record";
            this.btnRecordData_P2.Name = "btnRecordData_P2";
            this.btnRecordData_P2.Click += new System.EventHandler(this.btnRecordData_P2_Click);
            //
            // lblMode_P2
            //
            this.lblMode_P2.Location = new System.Drawing.Point(10, 20);
            this.lblMode_P2.AutoSize = true;
            this.lblMode_P2.Text = "Mode";
            this.lblMode_P2.Name = "lblMode_P2";
            //
            // lblID_P2
            //
            this.lblID_P2.Location = new System.Drawing.Point(100, 20);
            this.lblID_P2.AutoSize = true;
            this.lblID_P2.Text = "ID(hex)";
            this.lblID_P2.Name = "lblID_P2";
            //
            // lblRTR_P2
            //
            this.lblRTR_P2.Location = new System.Drawing.Point(180, 20);
            this.lblRTR_P2.AutoSize = true;
            this.lblRTR_P2.Text = "RTR";
            this.lblRTR_P2.Name = "lblRTR_P2";
            //
            // lblDLC_P2
            //
            this.lblDLC_P2.Location = new System.Drawing.Point(260, 20);
            this.lblDLC_P2.AutoSize = true;
            this.lblDLC_P2.Text = "DLC";
            this.lblDLC_P2.Name = "lblDLC_P2";
            //
            // lblData_P2
            //
            this.lblData_P2.Location = new System.Drawing.Point(320, 20);
            this.lblData_P2.AutoSize = true;
            this.lblData_P2.Text = "D1 - D8 (hex)";
            this.lblData_P2.Name = "lblData_P2";
            //
            // lblTimer_P2
            //
            this.lblTimer_P2.Location = new System.Drawing.Point(615, 20);
            this.lblTimer_P2.AutoSize = true;
            this.lblTimer_P2.Text = "Timer(ms)";
            this.lblTimer_P2.Name = "lblTimer_P2";
            //
            // cboSendMsg_P2_Mode
            //
            this.cboSendMsg_P2_Mode.Location = new System.Drawing.Point(10, 38);
            this.cboSendMsg_P2_Mode.Size = new System.Drawing.Size(85, 21);
            this.cboSendMsg_P2_Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSendMsg_P2_Mode.Items.AddRange(new object[] { "Standard", "Extended" });
            this.cboSendMsg_P2_Mode.Name = "cboSendMsg_P2_Mode";
            this.cboSendMsg_P2_Mode.SelectedIndexChanged += new System.EventHandler(this.cboSendMsg_P2_Mode_SelectedIndexChanged);
            //
            // txtSendMsg_P2_ID
            //
            this.txtSendMsg_P2_ID.Location = new System.Drawing.Point(100, 38);
            this.txtSendMsg_P2_ID.Size = new System.Drawing.Size(75, 22);
            this.txtSendMsg_P2_ID.MaxLength = 3;
            this.txtSendMsg_P2_ID.Text = "000";
            this.txtSendMsg_P2_ID.Name = "txtSendMsg_P2_ID";
            this.txtSendMsg_P2_ID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSendMsg_P1_ID_KeyPress);
            this.txtSendMsg_P2_ID.TextChanged += new System.EventHandler(this.txtSendMsg_P2_ID_TextChanged);
            this.txtSendMsg_P2_ID.Leave += new System.EventHandler(this.txtSendMsg_P2_ID_Leave);
            //
            // cboSendMsg_P2_RTR
            //
            this.cboSendMsg_P2_RTR.Location = new System.Drawing.Point(180, 38);
            this.cboSendMsg_P2_RTR.Size = new System.Drawing.Size(75, 21);
            this.cboSendMsg_P2_RTR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSendMsg_P2_RTR.Items.AddRange(new object[] { "Data", "Remote" });
            this.cboSendMsg_P2_RTR.Name = "cboSendMsg_P2_RTR";
            this.cboSendMsg_P2_RTR.SelectedIndexChanged += new System.EventHandler(this.cboSendMsg_P2_DLC_SelectedIndexChanged);
            //
            // cboSendMsg_P2_DLC
            //
            this.cboSendMsg_P2_DLC.Location = new System.Drawing.Point(260, 38);
            this.cboSendMsg_P2_DLC.Size = new System.Drawing.Size(55, 21);
            this.cboSendMsg_P2_DLC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSendMsg_P2_DLC.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8" });
            this.cboSendMsg_P2_DLC.Name = "cboSendMsg_P2_DLC";
            this.cboSendMsg_P2_DLC.SelectedIndexChanged += new System.EventHandler(this.cboSendMsg_P2_DLC_SelectedIndexChanged);
            //
            // txtSendMsg_P2_D1
            //
            this.txtSendMsg_P2_D1.Location = new System.Drawing.Point(320, 38);
            this.txtSendMsg_P2_D1.Size = new System.Drawing.Size(32, 22);
            this.txtSendMsg_P2_D1.MaxLength = 2;
            this.txtSendMsg_P2_D1.Text = "00";
            this.txtSendMsg_P2_D1.Name = "txtSendMsg_P2_D1";
            this.txtSendMsg_P2_D1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSendMsg_P1_D1_KeyPress);
            this.txtSendMsg_P2_D1.TextChanged += new System.EventHandler(this.txtSendMsg_P1_D1_TextChanged);
            this.txtSendMsg_P2_D1.Leave += new System.EventHandler(this.txtSendMsg_P1_D1_Leave);
            //
            // txtSendMsg_P2_D2
            //
            this.txtSendMsg_P2_D2.Location = new System.Drawing.Point(356, 38);
            this.txtSendMsg_P2_D2.Size = new System.Drawing.Size(32, 22);
            this.txtSendMsg_P2_D2.MaxLength = 2;
            this.txtSendMsg_P2_D2.Text = "00";
            this.txtSendMsg_P2_D2.Name = "txtSendMsg_P2_D2";
            this.txtSendMsg_P2_D2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSendMsg_P1_D1_KeyPress);
            this.txtSendMsg_P2_D2.TextChanged += new System.EventHandler(this.txtSendMsg_P1_D1_TextChanged);
            this.txtSendMsg_P2_D2.Leave += new System.EventHandler(this.txtSendMsg_P1_D1_Leave);
            //
            // txtSendMsg_P2_D3
            //
            this.txtSendMsg_P2_D3.Location = new System.Drawing.Point(392, 38);
            this.txtSendMsg_P2_D3.Size = new System.Drawing.Size(32, 22);
            this.txtSendMsg_P2_D3.MaxLength = 2;
            this.txtSendMsg_P2_D3.Text = "00";
            this.txtSendMsg_P2_D3.Name = "txtSendMsg_P2_D3";
            this.txtSendMsg_P2_D3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSendMsg_P1_D1_KeyPress);
            this.txtSendMsg_P2_D3.TextChanged += new System.EventHandler(this.txtSendMsg_P1_D1_TextChanged);
            this.txtSendMsg_P2_D3.Leave += new System.EventHandler(this.txtSendMsg_P1_D1_Leave);
            //
            // txtSendMsg_P2_D4
            //
            this.txtSendMsg_P2_D4.Location = new System.Drawing.Point(428, 38);
            this.txtSendMsg_P2_D4.Size = new System.Drawing.Size(32, 22);
            this.txtSendMsg_P2_D4.MaxLength = 2;
            this.txtSendMsg_P2_D4.Text = "00";
            this.txtSendMsg_P2_D4.Name = "txtSendMsg_P2_D4";
            this.txtSendMsg_P2_D4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSendMsg_P1_D1_KeyPress);
            this.txtSendMsg_P2_D4.TextChanged += new System.EventHandler(this.txtSendMsg_P1_D1_TextChanged);
            this.txtSendMsg_P2_D4.Leave += new System.EventHandler(this.txtSendMsg_P1_D1_Leave);
            //
            // txtSendMsg_P2_D5
            //
            this.txtSendMsg_P2_D5.Location = new System.Drawing.Point(464, 38);
            this.txtSendMsg_P2_D5.Size = new System.Drawing.Size(32, 22);
            this.txtSendMsg_P2_D5.MaxLength = 2;
            this.txtSendMsg_P2_D5.Text = "00";
            this.txtSendMsg_P2_D5.Name = "txtSendMsg_P2_D5";
            this.txtSendMsg_P2_D5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSendMsg_P1_D1_KeyPress);
            this.txtSendMsg_P2_D5.TextChanged += new System.EventHandler(this.txtSendMsg_P1_D1_TextChanged);
            this.txtSendMsg_P2_D5.Leave += new System.EventHandler(this.txtSendMsg_P1_D1_Leave);
            //
            // txtSendMsg_P2_D6
            //
            this.txtSendMsg_P2_D6.Location = new System.Drawing.Point(500, 38);
            this.txtSendMsg_P2_D6.Size = new System.Drawing.Size(32, 22);
            this.txtSendMsg_P2_D6.MaxLength = 2;
            this.txtSendMsg_P2_D6.Text = "00";
            this.txtSendMsg_P2_D6.Name = "txtSendMsg_P2_D6";
            this.txtSendMsg_P2_D6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSendMsg_P1_D1_KeyPress);
            this.txtSendMsg_P2_D6.TextChanged += new System.EventHandler(this.txtSendMsg_P1_D1_TextChanged);
            this.txtSendMsg_P2_D6.Leave += new System.EventHandler(this.txtSendMsg_P1_D1_Leave);
            //
            // txtSendMsg_P2_D7
            //
            this.txtSendMsg_P2_D7.Location = new System.Drawing.Point(536, 38);
            this.txtSendMsg_P2_D7.Size = new System.Drawing.Size(32, 22);
            this.txtSendMsg_P2_D7.MaxLength = 2;
            this.txtSendMsg_P2_D7.Text = "00";
            this.txtSendMsg_P2_D7.Name = "txtSendMsg_P2_D7";
            this.txtSendMsg_P2_D7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSendMsg_P1_D1_KeyPress);
            this.txtSendMsg_P2_D7.TextChanged += new System.EventHandler(this.txtSendMsg_P1_D1_TextChanged);
            this.txtSendMsg_P2_D7.Leave += new System.EventHandler(this.txtSendMsg_P1_D1_Leave);
            //
            // txtSendMsg_P2_D8
            //
            this.txtSendMsg_P2_D8.Location = new System.Drawing.Point(572, 38);
            this.txtSendMsg_P2_D8.Size = new System.Drawing.Size(32, 22);
            this.txtSendMsg_P2_D8.MaxLength = 2;
            this.txtSendMsg_P2_D8.Text = "00";
            this.txtSendMsg_P2_D8.Name = "txtSendMsg_P2_D8";
            this.txtSendMsg_P2_D8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSendMsg_P1_D1_KeyPress);
            this.txtSendMsg_P2_D8.TextChanged += new System.EventHandler(this.txtSendMsg_P1_D1_TextChanged);
            this.txtSendMsg_P2_D8.Leave += new System.EventHandler(this.txtSendMsg_P1_D1_Leave);
            //
            // txtSendMsg_P2_Timer
            //
            this.txtSendMsg_P2_Timer.Location = new System.Drawing.Point(615, 38);
            this.txtSendMsg_P2_Timer.Size = new System.Drawing.Size(70, 22);
            this.txtSendMsg_P2_Timer.Text = "0";
            this.txtSendMsg_P2_Timer.Name = "txtSendMsg_P2_Timer";
            this.txtSendMsg_P2_Timer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSendMsg_P1_Timer_KeyPress);
            this.txtSendMsg_P2_Timer.Leave += new System.EventHandler(this.txtSendMsg_P1_Timer_Leave);
            //
            // chkHWSendCnt_P2
            //
            this.chkHWSendCnt_P2.Location = new System.Drawing.Point(700, 18);
            this.chkHWSendCnt_P2.AutoSize = true;
            this.chkHWSendCnt_P2.Text = "HW Send Count";
            this.chkHWSendCnt_P2.Name = "chkHWSendCnt_P2";
            //
            // txtHWSendCnt_P2
            //
            this.txtHWSendCnt_P2.Location = new System.Drawing.Point(700, 38);
            this.txtHWSendCnt_P2.Size = new System.Drawing.Size(70, 22);
            this.txtHWSendCnt_P2.Text = "1";
            this.txtHWSendCnt_P2.Name = "txtHWSendCnt_P2";
            this.txtHWSendCnt_P2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHWSendCnt_P1_KeyPress);
            this.txtHWSendCnt_P2.Leave += new System.EventHandler(this.txtHWSendCnt_P1_Leave);
            //
            // btnSendMsg_P2_Add
            //
            this.btnSendMsg_P2_Add.Location = new System.Drawing.Point(10, 70);
            this.btnSendMsg_P2_Add.Size = new System.Drawing.Size(80, 25);
            this.btnSendMsg_P2_Add.Text = "Add";
            this.btnSendMsg_P2_Add.Name = "btnSendMsg_P2_Add";
            this.btnSendMsg_P2_Add.Click += new System.EventHandler(this.btnSendMsg_P2_Add_Click);
            //
            // btnSendMsg_P2_Modify
            //
            this.btnSendMsg_P2_Modify.Location = new System.Drawing.Point(95, 70);
            this.btnSendMsg_P2_Modify.Size = new System.Drawing.Size(80, 25);
            this.btnSendMsg_P2_Modify.Text = "Modify";
            this.btnSendMsg_P2_Modify.Name = "btnSendMsg_P2_Modify";
            this.btnSendMsg_P2_Modify.Click += new System.EventHandler(this.btnSendMsg_P2_Modify_Click);
            //
            // btnSendMsg_P2_Delete
            //
            this.btnSendMsg_P2_Delete.Location = new System.Drawing.Point(180, 70);
            this.btnSendMsg_P2_Delete.Size = new System.Drawing.Size(80, 25);
            this.btnSendMsg_P2_Delete.Text = "Delete";
            this.btnSendMsg_P2_Delete.Name = "btnSendMsg_P2_Delete";
            this.btnSendMsg_P2_Delete.Click += new System.EventHandler(this.btnSendMsg_P2_Delete_Click);
            //
            // btnSendMsg_P2_DelTable
            //
            this.btnSendMsg_P2_DelTable.Location = new System.Drawing.Point(265, 70);
            this.btnSendMsg_P2_DelTable.Size = new System.Drawing.Size(95, 25);
            this.btnSendMsg_P2_DelTable.Text = "Delete Table";
            this.btnSendMsg_P2_DelTable.Name = "btnSendMsg_P2_DelTable";
            this.btnSendMsg_P2_DelTable.Click += new System.EventHandler(this.btnSendMsg_P2_DelTable_Click);
            //
            // btnSendMsg_P2_Send
            //
            this.btnSendMsg_P2_Send.Location = new System.Drawing.Point(365, 70);
            this.btnSendMsg_P2_Send.Size = new System.Drawing.Size(80, 25);
            this.btnSendMsg_P2_Send.Text = "Send";
            this.btnSendMsg_P2_Send.Name = "btnSendMsg_P2_Send";
            this.btnSendMsg_P2_Send.Click += new System.EventHandler(this.btnSendMsg_P2_Send_Click);
            //
            // btnSendMsg_P2_HWSend
            //
            this.btnSendMsg_P2_HWSend.Location = new System.Drawing.Point(450, 70);
            this.btnSendMsg_P2_HWSend.Size = new System.Drawing.Size(80, 25);
            this.btnSendMsg_P2_HWSend.Text = "HWSend";
            this.btnSendMsg_P2_HWSend.Name = "btnSendMsg_P2_HWSend";
            this.btnSendMsg_P2_HWSend.Click += new System.EventHandler(this.btnSendMsg_P2_HWSend_Click);
            //
            // lblSendCnt_P2
            //
            this.lblSendCnt_P2.Location = new System.Drawing.Point(540, 76);
            this.lblSendCnt_P2.AutoSize = true;
            this.lblSendCnt_P2.Text = "Send Count";
            this.lblSendCnt_P2.Name = "lblSendCnt_P2";
            //
            // txtSendMsg_P2_SendCnt
            //
            this.txtSendMsg_P2_SendCnt.Location = new System.Drawing.Point(615, 72);
            this.txtSendMsg_P2_SendCnt.Size = new System.Drawing.Size(80, 22);
            this.txtSendMsg_P2_SendCnt.ReadOnly = true;
            this.txtSendMsg_P2_SendCnt.Text = "0";
            this.txtSendMsg_P2_SendCnt.Name = "txtSendMsg_P2_SendCnt";
            //
            // btnSendMsg_P2_ClrCnt
            //
            this.btnSendMsg_P2_ClrCnt.Location = new System.Drawing.Point(700, 70);
            this.btnSendMsg_P2_ClrCnt.Size = new System.Drawing.Size(60, 25);
            this.btnSendMsg_P2_ClrCnt.Text = "Clear";
            this.btnSendMsg_P2_ClrCnt.Name = "btnSendMsg_P2_ClrCnt";
            this.btnSendMsg_P2_ClrCnt.Click += new System.EventHandler(this.btnSendMsg_P2_ClrCnt_Click);
            //
            // dgvSendMsg_P2
            //
            this.dgvSendMsg_P2.Location = new System.Drawing.Point(10, 105);
            this.dgvSendMsg_P2.Size = new System.Drawing.Size(840, 205);
            this.dgvSendMsg_P2.AllowUserToAddRows = false;
            this.dgvSendMsg_P2.AllowUserToDeleteRows = false;
            this.dgvSendMsg_P2.AllowUserToResizeRows = false;
            this.dgvSendMsg_P2.ReadOnly = true;
            this.dgvSendMsg_P2.RowHeadersVisible = false;
            this.dgvSendMsg_P2.MultiSelect = false;
            this.dgvSendMsg_P2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSendMsg_P2.Name = "dgvSendMsg_P2";
            this.dgvSendMsg_P2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSendMsg_P2_CellClick);
            //
            // grpRecvMsg_P2
            //
            this.grpRecvMsg_P2.Controls.Add(this.dgvRecvMsg_P2);
            this.grpRecvMsg_P2.Controls.Add(this.lblRecvCnt_P2);
            this.grpRecvMsg_P2.Controls.Add(this.txtRecvMsg_P2_RecvCnt);
            this.grpRecvMsg_P2.Controls.Add(this.btnRecvMsg_P2_Clear);
            this.grpRecvMsg_P2.Controls.Add(this.btnRecvMsg_P2_RxPause);
            this.grpRecvMsg_P2.Controls.Add(this.chkRecvMsg_P2_Scroll);
            this.grpRecvMsg_P2.Controls.Add(this.rdoRecvMsg_P2_ScrollMode);
            this.grpRecvMsg_P2.Controls.Add(this.rdoRecvMsg_P2_OverwriteMode);
            this.grpRecvMsg_P2.Controls.Add(this.btnRecordData_P2);
            this.grpRecvMsg_P2.Location = new System.Drawing.Point(6, 6);
            this.grpRecvMsg_P2.Size = new System.Drawing.Size(860, 300);
            this.grpRecvMsg_P2.Text = "Receive Message";
            this.grpRecvMsg_P2.Visible = false;
            this.grpRecvMsg_P2.Name = "grpRecvMsg_P2";
            //
            // grpSendMsg_P2
            //
            this.grpSendMsg_P2.Controls.Add(this.lblMode_P2);
            this.grpSendMsg_P2.Controls.Add(this.lblID_P2);
            this.grpSendMsg_P2.Controls.Add(this.lblRTR_P2);
            this.grpSendMsg_P2.Controls.Add(this.lblDLC_P2);
            this.grpSendMsg_P2.Controls.Add(this.lblData_P2);
            this.grpSendMsg_P2.Controls.Add(this.lblTimer_P2);
            this.grpSendMsg_P2.Controls.Add(this.cboSendMsg_P2_Mode);
            this.grpSendMsg_P2.Controls.Add(this.txtSendMsg_P2_ID);
            this.grpSendMsg_P2.Controls.Add(this.cboSendMsg_P2_RTR);
            this.grpSendMsg_P2.Controls.Add(this.cboSendMsg_P2_DLC);
            this.grpSendMsg_P2.Controls.Add(this.txtSendMsg_P2_D1);
            this.grpSendMsg_P2.Controls.Add(this.txtSendMsg_P2_D2);
            this.grpSendMsg_P2.Controls.Add(this.txtSendMsg_P2_D3);
            this.grpSendMsg_P2.Controls.Add(this.txtSendMsg_P2_D4);
            this.grpSendMsg_P2.Controls.Add(this.txtSendMsg_P2_D5);
            this.grpSendMsg_P2.Controls.Add(this.txtSendMsg_P2_D6);
            this.grpSendMsg_P2.Controls.Add(this.txtSendMsg_P2_D7);
            this.grpSendMsg_P2.Controls.Add(this.txtSendMsg_P2_D8);
            this.grpSendMsg_P2.Controls.Add(this.txtSendMsg_P2_Timer);
            this.grpSendMsg_P2.Controls.Add(this.chkHWSendCnt_P2);
            this.grpSendMsg_P2.Controls.Add(this.txtHWSendCnt_P2);
            this.grpSendMsg_P2.Controls.Add(this.btnSendMsg_P2_Add);
            this.grpSendMsg_P2.Controls.Add(this.btnSendMsg_P2_Modify);
            this.grpSendMsg_P2.Controls.Add(this.btnSendMsg_P2_Delete);
            this.grpSendMsg_P2.Controls.Add(this.btnSendMsg_P2_DelTable);
            this.grpSendMsg_P2.Controls.Add(this.btnSendMsg_P2_Send);
            this.grpSendMsg_P2.Controls.Add(this.btnSendMsg_P2_HWSend);
            this.grpSendMsg_P2.Controls.Add(this.lblSendCnt_P2);
            this.grpSendMsg_P2.Controls.Add(this.txtSendMsg_P2_SendCnt);
            this.grpSendMsg_P2.Controls.Add(this.btnSendMsg_P2_ClrCnt);
            this.grpSendMsg_P2.Controls.Add(this.dgvSendMsg_P2);
            this.grpSendMsg_P2.Location = new System.Drawing.Point(6, 312);
            this.grpSendMsg_P2.Size = new System.Drawing.Size(860, 320);
            this.grpSendMsg_P2.Text = "Send Message";
            this.grpSendMsg_P2.Visible = false;
            this.grpSendMsg_P2.Name = "grpSendMsg_P2";
            //
            // tabPage2
            //
            this.tabPage2.Controls.Add(this.grpRecvMsg_P2);
            this.tabPage2.Controls.Add(this.grpSendMsg_P2);
            this.tabPage2.Text = "CAN Port 2";
            this.tabPage2.Name = "tabPage2";
            //
            // tabCtl_CANPort
            //
            this.tabCtl_CANPort.Controls.Add(this.tabPage1);
            this.tabCtl_CANPort.Controls.Add(this.tabPage2);
            this.tabCtl_CANPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtl_CANPort.Name = "tabCtl_CANPort";
            this.tabCtl_CANPort.SelectedIndexChanged += new System.EventHandler(this.tabCtl_CANPort_SelectedIndexChanged);
            //
            // tspConnect
            //
            this.tspConnect.Text = "Connect";
            this.tspConnect.Name = "tspConnect";
            this.tspConnect.Click += new System.EventHandler(this.tspConnect_Click);
            //
            // tspDisconnect
            //
            this.tspDisconnect.Text = "Disconnect";
            this.tspDisconnect.Enabled = false;
            this.tspDisconnect.Name = "tspDisconnect";
            this.tspDisconnect.Click += new System.EventHandler(this.tspDisconnect_Click);
            //
            // tsploadConfiguration
            //
            this.tsploadConfiguration.Text = "Load Configuration";
            this.tsploadConfiguration.Enabled = false;
            this.tsploadConfiguration.Name = "tsploadConfiguration";
            this.tsploadConfiguration.Click += new System.EventHandler(this.tsploadConfiguration_Click);
            //
            // tspsaveConfiguration
            //
            this.tspsaveConfiguration.Text = "Save Configuration";
            this.tspsaveConfiguration.Enabled = false;
            this.tspsaveConfiguration.Name = "tspsaveConfiguration";
            this.tspsaveConfiguration.Click += new System.EventHandler(this.tspsaveConfiguration_Click);
            //
            // tspsaveReceivedData
            //
            this.tspsaveReceivedData.Text = "Save Received Data";
            this.tspsaveReceivedData.Enabled = false;
            this.tspsaveReceivedData.Name = "tspsaveReceivedData";
            this.tspsaveReceivedData.Click += new System.EventHandler(this.tspsaveReceivedData_Click);
            //
            // tspExit
            //
            this.tspExit.Text = "Exit";
            this.tspExit.Name = "tspExit";
            this.tspExit.Click += new System.EventHandler(this.tspExit_Click);
            //
            // tspModuleConfig
            //
            this.tspModuleConfig.Text = "Module Configuration";
            this.tspModuleConfig.Enabled = false;
            this.tspModuleConfig.Name = "tspModuleConfig";
            this.tspModuleConfig.Click += new System.EventHandler(this.tspModuleConfig_Click);
            //
            // tspLanguage_EN
            //
            this.tspLanguage_EN.Text = "English";
            this.tspLanguage_EN.Name = "tspLanguage_EN";
            this.tspLanguage_EN.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tspLanguage_EN_MouseUp);
            //
            // tspLanguage_TC
            //
            this.tspLanguage_TC.Text = "繁體中文";
            this.tspLanguage_TC.Name = "tspLanguage_TC";
            this.tspLanguage_TC.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tspLanguage_TC_MouseUp);
            //
            // tspLanguage_SC
            //
            this.tspLanguage_SC.Text = "简体中文";
            this.tspLanguage_SC.Name = "tspLanguage_SC";
            this.tspLanguage_SC.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tspLanguage_SC_MouseUp);
            //
            // tspAbout
            //
            this.tspAbout.Text = "About";
            this.tspAbout.Name = "tspAbout";
            this.tspAbout.Click += new System.EventHandler(this.tspAbout_Click);
            //
            // tspSeparator1
            //
            this.tspSeparator1.Name = "tspSeparator1";
            //
            // tspSeparator2
            //
            this.tspSeparator2.Name = "tspSeparator2";
            //
            // tspFile
            //
            this.tspFile.Text = "File";
            this.tspFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tspConnect, this.tspDisconnect, this.tspSeparator1, this.tsploadConfiguration, this.tspsaveConfiguration, this.tspsaveReceivedData, this.tspSeparator2, this.tspExit });
            this.tspFile.Name = "tspFile";
            //
            // tspModule
            //
            this.tspModule.Text = "Module";
            this.tspModule.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tspModuleConfig });
            this.tspModule.Name = "tspModule";
            //
            // tspLanguage
            //
            this.tspLanguage.Text = "Language";
            this.tspLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tspLanguage_EN, this.tspLanguage_TC, this.tspLanguage_SC });
            this.tspLanguage.Name = "tspLanguage";
            //
            // tspHelp
            //
            this.tspHelp.Text = "Help";
            this.tspHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tspAbout });
            this.tspHelp.Name = "tspHelp";
            //
            // menuStrip1
            //
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tspFile, this.tspModule, this.tspLanguage, this.tspHelp });
            this.menuStrip1.Name = "menuStrip1";
            //
            // tsslabel_PortStatus
            //
            this.tsslabel_PortStatus.Text = "PortStatus: Disable";
            this.tsslabel_PortStatus.Name = "tsslabel_PortStatus";
            //
            // tsslabel_Baudrate
            //
            this.tsslabel_Baudrate.Text = "Baudrate: ?? kbps";
            this.tsslabel_Baudrate.Name = "tsslabel_Baudrate";
            //
            // statusStrip1
            //
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsslabel_PortStatus, this.tsslabel_Baudrate });
            this.statusStrip1.Name = "statusStrip1";
            //
            // tmrModuleAlive
            //
            this.tmrModuleAlive.Interval = 500;
            this.tmrModuleAlive.Tick += new System.EventHandler(this.tmrModuleAlive_Tick);
            //
            // mainForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 712);
            this.Controls.Add(this.tabCtl_CANPort);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "mainForm";
            this.Text = "I_7565_HS2 Utility";
            this.Load += new System.EventHandler(this.mainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecvMsg_P1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSendMsg_P1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecvMsg_P2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSendMsg_P2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView dgvRecvMsg_P1;
        private System.Windows.Forms.Label lblRecvCnt_P1;
        private System.Windows.Forms.TextBox txtRecvMsg_P1_RecvCnt;
        private System.Windows.Forms.Button btnRecvMsg_P1_Clear;
        private System.Windows.Forms.Button btnRecvMsg_P1_RxPause;
        private System.Windows.Forms.CheckBox chkRecvMsg_P1_Scroll;
        private System.Windows.Forms.RadioButton rdoRecvMsg_P1_ScrollMode;
        private System.Windows.Forms.RadioButton rdoRecvMsg_P1_OverwriteMode;
        private System.Windows.Forms.Button btnRecordData_P1;
        private System.Windows.Forms.Label lblMode_P1;
        private System.Windows.Forms.Label lblID_P1;
        private System.Windows.Forms.Label lblRTR_P1;
        private System.Windows.Forms.Label lblDLC_P1;
        private System.Windows.Forms.Label lblData_P1;
        private System.Windows.Forms.Label lblTimer_P1;
        private System.Windows.Forms.ComboBox cboSendMsg_P1_Mode;
        private System.Windows.Forms.TextBox txtSendMsg_P1_ID;
        private System.Windows.Forms.ComboBox cboSendMsg_P1_RTR;
        private System.Windows.Forms.ComboBox cboSendMsg_P1_DLC;
        private System.Windows.Forms.TextBox txtSendMsg_P1_D1;
        private System.Windows.Forms.TextBox txtSendMsg_P1_D2;
        private System.Windows.Forms.TextBox txtSendMsg_P1_D3;
        private System.Windows.Forms.TextBox txtSendMsg_P1_D4;
        private System.Windows.Forms.TextBox txtSendMsg_P1_D5;
        private System.Windows.Forms.TextBox txtSendMsg_P1_D6;
        private System.Windows.Forms.TextBox txtSendMsg_P1_D7;
        private System.Windows.Forms.TextBox txtSendMsg_P1_D8;
        private System.Windows.Forms.TextBox txtSendMsg_P1_Timer;
        private System.Windows.Forms.CheckBox chkHWSendCnt_P1;
        private System.Windows.Forms.TextBox txtHWSendCnt_P1;
        private System.Windows.Forms.Button btnSendMsg_P1_Add;
        private System.Windows.Forms.Button btnSendMsg_P1_Modify;
        private System.Windows.Forms.Button btnSendMsg_P1_Delete;
        private System.Windows.Forms.Button btnSendMsg_P1_DelTable;
        private System.Windows.Forms.Button btnSendMsg_P1_Send;
        private System.Windows.Forms.Button btnSendMsg_P1_HWSend;
        private System.Windows.Forms.Label lblSendCnt_P1;
        private System.Windows.Forms.TextBox txtSendMsg_P1_SendCnt;
        private System.Windows.Forms.Button btnSendMsg_P1_ClrCnt;
        private System.Windows.Forms.Button btnHWSendTest_P1;
        private System.Windows.Forms.DataGridView dgvSendMsg_P1;
        private System.Windows.Forms.GroupBox grpRecvMsg_P1;
        private System.Windows.Forms.GroupBox grpSendMsg_P1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGridView dgvRecvMsg_P2;
        private System.Windows.Forms.Label lblRecvCnt_P2;
        private System.Windows.Forms.TextBox txtRecvMsg_P2_RecvCnt;
        private System.Windows.Forms.Button btnRecvMsg_P2_Clear;
        private System.Windows.Forms.Button btnRecvMsg_P2_RxPause;
        private System.Windows.Forms.CheckBox chkRecvMsg_P2_Scroll;
        private System.Windows.Forms.RadioButton rdoRecvMsg_P2_ScrollMode;
        private System.Windows.Forms.RadioButton rdoRecvMsg_P2_OverwriteMode;
        private System.Windows.Forms.Button btnRecordData_P2;
        private System.Windows.Forms.Label lblMode_P2;
        private System.Windows.Forms.Label lblID_P2;
        private System.Windows.Forms.Label lblRTR_P2;
        private System.Windows.Forms.Label lblDLC_P2;
        private System.Windows.Forms.Label lblData_P2;
        private System.Windows.Forms.Label lblTimer_P2;
        private System.Windows.Forms.ComboBox cboSendMsg_P2_Mode;
        private System.Windows.Forms.TextBox txtSendMsg_P2_ID;
        private System.Windows.Forms.ComboBox cboSendMsg_P2_RTR;
        private System.Windows.Forms.ComboBox cboSendMsg_P2_DLC;
        private System.Windows.Forms.TextBox txtSendMsg_P2_D1;
        private System.Windows.Forms.TextBox txtSendMsg_P2_D2;
        private System.Windows.Forms.TextBox txtSendMsg_P2_D3;
        private System.Windows.Forms.TextBox txtSendMsg_P2_D4;
        private System.Windows.Forms.TextBox txtSendMsg_P2_D5;
        private System.Windows.Forms.TextBox txtSendMsg_P2_D6;
        private System.Windows.Forms.TextBox txtSendMsg_P2_D7;
        private System.Windows.Forms.TextBox txtSendMsg_P2_D8;
        private System.Windows.Forms.TextBox txtSendMsg_P2_Timer;
        private System.Windows.Forms.CheckBox chkHWSendCnt_P2;
        private System.Windows.Forms.TextBox txtHWSendCnt_P2;
        private System.Windows.Forms.Button btnSendMsg_P2_Add;
        private System.Windows.Forms.Button btnSendMsg_P2_Modify;
        private System.Windows.Forms.Button btnSendMsg_P2_Delete;
        private System.Windows.Forms.Button btnSendMsg_P2_DelTable;
        private System.Windows.Forms.Button btnSendMsg_P2_Send;
        private System.Windows.Forms.Button btnSendMsg_P2_HWSend;
        private System.Windows.Forms.Label lblSendCnt_P2;
        private System.Windows.Forms.TextBox txtSendMsg_P2_SendCnt;
        private System.Windows.Forms.Button btnSendMsg_P2_ClrCnt;
        private System.Windows.Forms.DataGridView dgvSendMsg_P2;
        private System.Windows.Forms.GroupBox grpRecvMsg_P2;
        private System.Windows.Forms.GroupBox grpSendMsg_P2;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabControl tabCtl_CANPort;
        private System.Windows.Forms.ToolStripMenuItem tspConnect;
        private System.Windows.Forms.ToolStripMenuItem tspDisconnect;
        private System.Windows.Forms.ToolStripMenuItem tsploadConfiguration;
        private System.Windows.Forms.ToolStripMenuItem tspsaveConfiguration;
        private System.Windows.Forms.ToolStripMenuItem tspsaveReceivedData;
        private System.Windows.Forms.ToolStripMenuItem tspExit;
        private System.Windows.Forms.ToolStripMenuItem tspModuleConfig;
        private System.Windows.Forms.ToolStripMenuItem tspLanguage_EN;
        private System.Windows.Forms.ToolStripMenuItem tspLanguage_TC;
        private System.Windows.Forms.ToolStripMenuItem tspLanguage_SC;
        private System.Windows.Forms.ToolStripMenuItem tspAbout;
        private System.Windows.Forms.ToolStripSeparator tspSeparator1;
        private System.Windows.Forms.ToolStripSeparator tspSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tspFile;
        private System.Windows.Forms.ToolStripMenuItem tspModule;
        private System.Windows.Forms.ToolStripMenuItem tspLanguage;
        private System.Windows.Forms.ToolStripMenuItem tspHelp;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsslabel_PortStatus;
        private System.Windows.Forms.ToolStripStatusLabel tsslabel_Baudrate;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Timer tmrModuleAlive;
    }
}
