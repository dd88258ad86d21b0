using System;
using System.Threading;

namespace I_7565_HS2_Utility
{
    partial class frmModuleConfig
    {
        private void btnSend_Click(object sender, EventArgs e)
        {
            int iRet;
            int nOption = 0;
            ushort wValue = 0;
            uint dwStatus = 0;
            uint dwErrorCounter = 0;
            uint dwBufferStatus = 0;
            string strMsg = "";

            btnSend.Enabled = false;
            lstResponse.Items.Clear();
            nOption = cboConfigOption.SelectedIndex;

            switch (nOption)
            {
                case 0:
                    iRet = CAN_HS_Net.CAN_HS.CANHS_GetFwVer(CANHS_DEVID, ref wValue);
                    if (iRet == CAN_HS_Net.CAN_HS.CANHS_ERR_SUCCESS)
                        strMsg = string.Format("Module FW Ver = v{0}.{1:00}", wValue / 100, wValue % 100);
                    else
                        strMsg = string.Format("Get FW error, iRet=0x{0:X}", iRet);
                    lstResponse.Items.Add(strMsg);

                    iRet = CAN_HS_Net.CAN_HS.CANHS_GetModuleStatus(CANHS_DEVID, ref dwStatus);
                    if (iRet == CAN_HS_Net.CAN_HS.CANHS_ERR_SUCCESS)
                        strMsg = string.Format("Module Status = 0x{0:X8}", dwStatus);
                    else
                        strMsg = string.Format("Get Status error, iRet=0x{0:X}", iRet);
                    lstResponse.Items.Add(strMsg);
                    break;

                case 1:
                    if (tabCtl_CANPort.SelectedTab == tabCtl_CANPort.TabPages["tabPage1"])
                    {
                        iRet = CAN_HS_Net.CAN_HS.CANHS_GetCANStatus(CANHS_DEVID, 1, ref dwStatus, ref dwErrorCounter, ref dwBufferStatus);
                        if (iRet == CAN_HS_Net.CAN_HS.CANHS_ERR_SUCCESS)
                        {
                            strMsg = string.Format("CAN1 Status = 0x{0:X8}", dwStatus);
                            lstResponse.Items.Add(strMsg);
                            strMsg = string.Format("CAN1 Error Counter = 0x{0:X8}", dwErrorCounter);
                            lstResponse.Items.Add(strMsg);
                            strMsg = string.Format("CAN1 Buffer Status = 0x{0:X8}", dwBufferStatus);
                            lstResponse.Items.Add(strMsg);
                        }
                        else
                        {
                            strMsg = string.Format("Get CAN1 Status error, iRet=0x{0:X}", iRet);
                            lstResponse.Items.Add(strMsg);
                        }
                    }
                    else if (tabCtl_CANPort.SelectedTab == tabCtl_CANPort.TabPages["tabPage2"])
                    {
                        iRet = CAN_HS_Net.CAN_HS.CANHS_GetCANStatus(CANHS_DEVID, 2, ref dwStatus, ref dwErrorCounter, ref dwBufferStatus);
                        if (iRet == CAN_HS_Net.CAN_HS.CANHS_ERR_SUCCESS)
                        {
                            strMsg = string.Format("CAN2 Status = 0x{0:X8}", dwStatus);
                            lstResponse.Items.Add(strMsg);
                            strMsg = string.Format("CAN2 Error Counter = 0x{0:X8}", dwErrorCounter);
                            lstResponse.Items.Add(strMsg);
                            strMsg = string.Format("CAN2 Buffer Status = 0x{0:X8}", dwBufferStatus);
                            lstResponse.Items.Add(strMsg);
                        }
                        else
                        {
                            strMsg = string.Format("Get CAN2 Status error, iRet=0x{0:X}", iRet);
                            lstResponse.Items.Add(strMsg);
                        }
                    }
                    break;

                case 2:
                    if (tabCtl_CANPort.SelectedTab == tabCtl_CANPort.TabPages["tabPage1"])
                    {
                        iRet = CAN_HS_Net.CAN_HS.CANHS_GetCANRxFramePerSec(CANHS_DEVID, 1, ref wValue);
                        if (iRet == CAN_HS_Net.CAN_HS.CANHS_ERR_SUCCESS)
                        {
                            strMsg = string.Format("CAN1 Rx FPS = {0}", wValue);
                            lstResponse.Items.Add(strMsg);
                        }
                        else
                        {
                            strMsg = string.Format("Get CAN1 Rx FPS error, iRet=0x{0:X}", iRet);
                            lstResponse.Items.Add(strMsg);
                        }
                    }
                    else if (tabCtl_CANPort.SelectedTab == tabCtl_CANPort.TabPages["tabPage2"])
                    {
                        iRet = CAN_HS_Net.CAN_HS.CANHS_GetCANRxFramePerSec(CANHS_DEVID, 2, ref wValue);
                        if (iRet == CAN_HS_Net.CAN_HS.CANHS_ERR_SUCCESS)
                        {
                            strMsg = string.Format("CAN2 Rx FPS = {0}", wValue);
                            lstResponse.Items.Add(strMsg);
                        }
                        else
                        {
                            strMsg = string.Format("Get CAN2 Rx FPS error, iRet=0x{0:X}", iRet);
                            lstResponse.Items.Add(strMsg);
                        }
                    }
                    break;

                case 3:
                    iRet = CAN_HS_Net.CAN_HS.CANHS_ResetModule(CANHS_DEVID);
                    if (iRet == CAN_HS_Net.CAN_HS.CANHS_ERR_SUCCESS)
                    {
                        Thread.Sleep(500);
                        iRet = CAN_HS_Net.CAN_HS.CANHS_CloseDevice(CANHS_DEVID);
                        if (iRet == CAN_HS_Net.CAN_HS.CANHS_ERR_SUCCESS)
                        {
                            ((mainForm)Owner).tspDisconnect_Click(null, null);
                        }
                        else
                            lstResponse.Items.Add(string.Format("Close Device error, iRet=0x{0:X}", iRet));
                    }
                    else
                        lstResponse.Items.Add(string.Format("Reset Module error, iRet=0x{0:X}", iRet));
                    break;
            }

            btnSend.Enabled = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvCANIDWlist_P1 = new System.Windows.Forms.DataGridView();
            this.tabPageWlist_P1 = new System.Windows.Forms.TabPage();
            this.dgvCANIDBlist_P1 = new System.Windows.Forms.DataGridView();
            this.tabPageBlist_P1 = new System.Windows.Forms.TabPage();
            this.tabctlCANIDlist_P1 = new System.Windows.Forms.TabControl();
            this.rdoWlistModeEnable_P1 = new System.Windows.Forms.RadioButton();
            this.rdoWlistModeDisable_P1 = new System.Windows.Forms.RadioButton();
            this.grpWlistMode_P1 = new System.Windows.Forms.GroupBox();
            this.rdoBlistModeEnable_P1 = new System.Windows.Forms.RadioButton();
            this.rdoBlistModeDisable_P1 = new System.Windows.Forms.RadioButton();
            this.grpBlistMode_P1 = new System.Windows.Forms.GroupBox();
            this.txtCANFilterID_P1 = new System.Windows.Forms.TextBox();
            this.rdoCID_20A_P1 = new System.Windows.Forms.RadioButton();
            this.rdoCID_20B_P1 = new System.Windows.Forms.RadioButton();
            this.pnlIDFormat_P1 = new System.Windows.Forms.Panel();
            this.rdoCID_Data_P1 = new System.Windows.Forms.RadioButton();
            this.rdoCID_RTR_P1 = new System.Windows.Forms.RadioButton();
            this.pnlFrameType_P1 = new System.Windows.Forms.Panel();
            this.btnAddCANFID_P1 = new System.Windows.Forms.Button();
            this.grpCANFilterID_P1 = new System.Windows.Forms.GroupBox();
            this.btnDelRow_P1 = new System.Windows.Forms.Button();
            this.btnClearTable_P1 = new System.Windows.Forms.Button();
            this.btnGetlistID_P1 = new System.Windows.Forms.Button();
            this.btnSetlistID_P1 = new System.Windows.Forms.Button();
            this.btnSaveFile_P1 = new System.Windows.Forms.Button();
            this.btnLoadFile_P1 = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgvCANIDWlist_P2 = new System.Windows.Forms.DataGridView();
            this.tabPageWlist_P2 = new System.Windows.Forms.TabPage();
            this.dgvCANIDBlist_P2 = new System.Windows.Forms.DataGridView();
            this.tabPageBlist_P2 = new System.Windows.Forms.TabPage();
            this.tabctlCANIDlist_P2 = new System.Windows.Forms.TabControl();
            this.rdoWlistModeEnable_P2 = new System.Windows.Forms.RadioButton();
            this.rdoWlistModeDisable_P2 = new System.Windows.Forms.RadioButton();
            this.grpWlistMode_P2 = new System.Windows.Forms.GroupBox();
            this.rdoBlistModeEnable_P2 = new System.Windows.Forms.RadioButton();
            this.rdoBlistModeDisable_P2 = new System.Windows.Forms.RadioButton();
            this.grpBlistMode_P2 = new System.Windows.Forms.GroupBox();
            this.txtCANFilterID_P2 = new System.Windows.Forms.TextBox();
            this.rdoCID_20A_P2 = new System.Windows.Forms.RadioButton();
            this.rdoCID_20B_P2 = new System.Windows.Forms.RadioButton();
            this.pnlIDFormat_P2 = new System.Windows.Forms.Panel();
            this.rdoCID_Data_P2 = new System.Windows.Forms.RadioButton();
            this.rdoCID_RTR_P2 = new System.Windows.Forms.RadioButton();
            this.pnlFrameType_P2 = new System.Windows.Forms.Panel();
            this.btnAddCANFID_P2 = new System.Windows.Forms.Button();
            this.grpCANFilterID_P2 = new System.Windows.Forms.GroupBox();
            this.btnDelRow_P2 = new System.Windows.Forms.Button();
            this.btnClearTable_P2 = new System.Windows.Forms.Button();
            this.btnGetlistID_P2 = new System.Windows.Forms.Button();
            this.btnSetlistID_P2 = new System.Windows.Forms.Button();
            this.btnSaveFile_P2 = new System.Windows.Forms.Button();
            this.btnLoadFile_P2 = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabCtl_CANPort = new System.Windows.Forms.TabControl();
            this.lblConfigOption = new System.Windows.Forms.Label();
            this.cboConfigOption = new System.Windows.Forms.ComboBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.lstResponse = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCANIDWlist_P1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCANIDBlist_P1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCANIDWlist_P2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCANIDBlist_P2)).BeginInit();
            this.SuspendLayout();
            //
            // dgvCANIDWlist_P1
            //
            this.dgvCANIDWlist_P1.AllowUserToAddRows = false;
            this.dgvCANIDWlist_P1.AllowUserToDeleteRows = false;
            this.dgvCANIDWlist_P1.AllowUserToResizeRows = false;
            this.dgvCANIDWlist_P1.ReadOnly = true;
            this.dgvCANIDWlist_P1.RowHeadersVisible = false;
            this.dgvCANIDWlist_P1.MultiSelect = false;
            this.dgvCANIDWlist_P1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCANIDWlist_P1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCANIDWlist_P1.Name = "dgvCANIDWlist_P1";
            this.dgvCANIDWlist_P1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCANIDWlist_P1_CellClick);
            //
            // tabPageWlist_P1
            //
            this.tabPageWlist_P1.Controls.Add(this.dgvCANIDWlist_P1);
            this.tabPageWlist_P1.Text = "Whitelist";
            this.tabPageWlist_P1.Name = "tabPageWlist_P1";
            //
            // dgvCANIDBlist_P1
            //
            this.dgvCANIDBlist_P1.AllowUserToAddRows = false;
            this.dgvCANIDBlist_P1.AllowUserToDeleteRows = false;
            this.dgvCANIDBlist_P1.AllowUserToResizeRows = false;
            this.dgvCANIDBlist_P1.ReadOnly = true;
            this.dgvCANIDBlist_P1.RowHeadersVisible = false;
            this.dgvCANIDBlist_P1.MultiSelect = false;
            this.dgvCANIDBlist_P1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCANIDBlist_P1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCANIDBlist_P1.Name = "dgvCANIDBlist_P1";
            this.dgvCANIDBlist_P1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCANIDBlist_P1_CellClick);
            //
            // tabPageBlist_P1
            //
            this.tabPageBlist_P1.Controls.Add(this.dgvCANIDBlist_P1);
            this.tabPageBlist_P1.Text = "Blacklist";
            this.tabPageBlist_P1.Name = "tabPageBlist_P1";
            //
            // tabctlCANIDlist_P1
            //
            this.tabctlCANIDlist_P1.Controls.Add(this.tabPageWlist_P1);
            this.tabctlCANIDlist_P1.Controls.Add(this.tabPageBlist_P1);
            this.tabctlCANIDlist_P1.Location = new System.Drawing.Point(6, 6);
            this.tabctlCANIDlist_P1.Size = new System.Drawing.Size(360, 340);
            this.tabctlCANIDlist_P1.Name = "tabctlCANIDlist_P1";
            this.tabctlCANIDlist_P1.SelectedIndexChanged += new System.EventHandler(this.tabctlCANIDlist_P1_SelectedIndexChanged);
            //
            // rdoWlistModeEnable_P1
            //
            this.rdoWlistModeEnable_P1.Location = new System.Drawing.Point(8, 20);
            this.rdoWlistModeEnable_P1.Size = new System.Drawing.Size(65, 22);
            this.rdoWlistModeEnable_P1.Text = "Enable";
            this.rdoWlistModeEnable_P1.Name = "rdoWlistModeEnable_P1";
            this.rdoWlistModeEnable_P1.CheckedChanged += new System.EventHandler(this.rdoWlistModeEnable_P1_CheckedChanged);
            //
            // rdoWlistModeDisable_P1
            //
            this.rdoWlistModeDisable_P1.Location = new System.Drawing.Point(78, 20);
            this.rdoWlistModeDisable_P1.Size = new System.Drawing.Size(68, 22);
            this.rdoWlistModeDisable_P1.Text = "Disable";
            this.rdoWlistModeDisable_P1.Name = "rdoWlistModeDisable_P1";
            //
            // grpWlistMode_P1
            //
            this.grpWlistMode_P1.Controls.Add(this.rdoWlistModeEnable_P1);
            this.grpWlistMode_P1.Controls.Add(this.rdoWlistModeDisable_P1);
            this.grpWlistMode_P1.Location = new System.Drawing.Point(375, 6);
            this.grpWlistMode_P1.Size = new System.Drawing.Size(150, 48);
            this.grpWlistMode_P1.Text = "Whitelist Mode";
            this.grpWlistMode_P1.Name = "grpWlistMode_P1";
            //
            // rdoBlistModeEnable_P1
            //
            this.rdoBlistModeEnable_P1.Location = new System.Drawing.Point(8, 20);
            this.rdoBlistModeEnable_P1.Size = new System.Drawing.Size(65, 22);
            this.rdoBlistModeEnable_P1.Text = "Enable";
            this.rdoBlistModeEnable_P1.Name = "rdoBlistModeEnable_P1";
            this.rdoBlistModeEnable_P1.CheckedChanged += new System.EventHandler(this.rdoBlistModeEnable_P1_CheckedChanged);
            //
            // rdoBlistModeDisable_P1
            //
            this.rdoBlistModeDisable_P1.Location = new System.Drawing.Point(78, 20);
            this.rdoBlistModeDisable_P1.Size = new System.Drawing.Size(68, 22);
            this.rdoBlistModeDisable_P1.Text = "Disable";
            this.rdoBlistModeDisable_P1.Name = "rdoBlistModeDisable_P1";
            //
            // grpBlistMode_P1
            //
            this.grpBlistMode_P1.Controls.Add(this.rdoBlistModeEnable_P1);
            this.grpBlistMode_P1.Controls.Add(this.rdoBlistModeDisable_P1);
            this.grpBlistMode_P1.Location = new System.Drawing.Point(530, 6);
            this.grpBlistMode_P1.Size = new System.Drawing.Size(150, 48);
            this.grpBlistMode_P1.Text = "Blacklist Mode";
            this.grpBlistMode_P1.Name = "grpBlistMode_P1";
            //
            // txtCANFilterID_P1
            //
            this.txtCANFilterID_P1.Location = new System.Drawing.Point(10, 22);
            this.txtCANFilterID_P1.Size = new System.Drawing.Size(80, 22);
            this.txtCANFilterID_P1.MaxLength = 3;
            this.txtCANFilterID_P1.Text = "000";
            this.txtCANFilterID_P1.Name = "txtCANFilterID_P1";
            this.txtCANFilterID_P1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCANFilterID_P1_KeyPress);
            this.txtCANFilterID_P1.TextChanged += new System.EventHandler(this.txtCANFilterID_P1_TextChanged);
            this.txtCANFilterID_P1.Leave += new System.EventHandler(this.txtCANFilterID_P1_Leave);
            //
            // rdoCID_20A_P1
            //
            this.rdoCID_20A_P1.Location = new System.Drawing.Point(0, 0);
            this.rdoCID_20A_P1.Size = new System.Drawing.Size(80, 22);
            this.rdoCID_20A_P1.Checked = true;
            this.rdoCID_20A_P1.Text = "11-bit";
            this.rdoCID_20A_P1.Name = "rdoCID_20A_P1";
            this.rdoCID_20A_P1.CheckedChanged += new System.EventHandler(this.rdoCID_20A_P1_CheckedChanged);
            //
            // rdoCID_20B_P1
            //
            this.rdoCID_20B_P1.Location = new System.Drawing.Point(90, 0);
            this.rdoCID_20B_P1.Size = new System.Drawing.Size(80, 22);
            this.rdoCID_20B_P1.Text = "29-bit";
            this.rdoCID_20B_P1.Name = "rdoCID_20B_P1";
            //
            // pnlIDFormat_P1
            //
            this.pnlIDFormat_P1.Controls.Add(this.rdoCID_20A_P1);
            this.pnlIDFormat_P1.Controls.Add(this.rdoCID_20B_P1);
            this.pnlIDFormat_P1.Location = new System.Drawing.Point(100, 22);
            this.pnlIDFormat_P1.Size = new System.Drawing.Size(190, 24);
            this.pnlIDFormat_P1.Name = "pnlIDFormat_P1";
            //
            // rdoCID_Data_P1
            //
            this.rdoCID_Data_P1.Location = new System.Drawing.Point(0, 0);
            this.rdoCID_Data_P1.Size = new System.Drawing.Size(80, 22);
            this.rdoCID_Data_P1.Checked = true;
            this.rdoCID_Data_P1.Text = "Data";
            this.rdoCID_Data_P1.Name = "rdoCID_Data_P1";
            //
            // rdoCID_RTR_P1
            //
            this.rdoCID_RTR_P1.Location = new System.Drawing.Point(90, 0);
            this.rdoCID_RTR_P1.Size = new System.Drawing.Size(80, 22);
            this.rdoCID_RTR_P1.Text = "RTR";
            this.rdoCID_RTR_P1.Name = "rdoCID_RTR_P1";
            //
            // pnlFrameType_P1
            //
            this.pnlFrameType_P1.Controls.Add(this.rdoCID_Data_P1);
            this.pnlFrameType_P1.Controls.Add(this.rdoCID_RTR_P1);
            this.pnlFrameType_P1.Location = new System.Drawing.Point(100, 50);
            this.pnlFrameType_P1.Size = new System.Drawing.Size(190, 24);
            this.pnlFrameType_P1.Name = "pnlFrameType_P1";
            //
            // btnAddCANFID_P1
            //
            this.btnAddCANFID_P1.Location = new System.Drawing.Point(10, 50);
            this.btnAddCANFID_P1.Size = new System.Drawing.Size(80, 25);
            this.btnAddCANFID_P1.Text = "Add";
            this.btnAddCANFID_P1.Name = "btnAddCANFID_P1";
            this.btnAddCANFID_P1.Click += new System.EventHandler(this.btnAddCANFID_P1_Click);
            //
            // grpCANFilterID_P1
            //
            this.grpCANFilterID_P1.Controls.Add(this.txtCANFilterID_P1);
            this.grpCANFilterID_P1.Controls.Add(this.pnlIDFormat_P1);
            this.grpCANFilterID_P1.Controls.Add(this.pnlFrameType_P1);
            this.grpCANFilterID_P1.Controls.Add(this.btnAddCANFID_P1);
            this.grpCANFilterID_P1.Location = new System.Drawing.Point(375, 60);
            this.grpCANFilterID_P1.Size = new System.Drawing.Size(305, 85);
            this.grpCANFilterID_P1.Text = "CAN ID (hex)";
            this.grpCANFilterID_P1.Name = "grpCANFilterID_P1";
            //
            // btnDelRow_P1
            //
            this.btnDelRow_P1.Location = new System.Drawing.Point(375, 155);
            this.btnDelRow_P1.Size = new System.Drawing.Size(200, 25);
            this.btnDelRow_P1.Text = "Delete Row";
            this.btnDelRow_P1.Name = "btnDelRow_P1";
            this.btnDelRow_P1.Click += new System.EventHandler(this.btnDelRow_P1_Click);
            //
            // btnClearTable_P1
            //
            this.btnClearTable_P1.Location = new System.Drawing.Point(375, 186);
            this.btnClearTable_P1.Size = new System.Drawing.Size(200, 25);
            this.btnClearTable_P1.Text = "Clear Table";
            this.btnClearTable_P1.Name = "btnClearTable_P1";
            this.btnClearTable_P1.Click += new System.EventHandler(this.btnClearTable_P1_Click);
            //
            // btnGetlistID_P1
            //
            this.btnGetlistID_P1.Location = new System.Drawing.Point(375, 217);
            this.btnGetlistID_P1.Size = new System.Drawing.Size(200, 25);
            this.btnGetlistID_P1.Text = "Get CAN Whitelist IDs";
            this.btnGetlistID_P1.Name = "btnGetlistID_P1";
            this.btnGetlistID_P1.Click += new System.EventHandler(this.btnGetlistID_P1_Click);
            //
            // btnSetlistID_P1
            //
            this.btnSetlistID_P1.Location = new System.Drawing.Point(375, 248);
            this.btnSetlistID_P1.Size = new System.Drawing.Size(200, 25);
            this.btnSetlistID_P1.Text = "Set CAN Whitelist IDs";
            this.btnSetlistID_P1.Name = "btnSetlistID_P1";
            this.btnSetlistID_P1.Click += new System.EventHandler(this.btnSetlistID_P1_Click);
            //
            // btnSaveFile_P1
            //
            this.btnSaveFile_P1.Location = new System.Drawing.Point(375, 279);
            this.btnSaveFile_P1.Size = new System.Drawing.Size(200, 25);
            this.btnSaveFile_P1.Text = "Save File";
            this.btnSaveFile_P1.Name = "btnSaveFile_P1";
            this.btnSaveFile_P1.Click += new System.EventHandler(this.btnSaveFile_P1_Click);
            //
            // btnLoadFile_P1
            //
            this.btnLoadFile_P1.Location = new System.Drawing.Point(375, 310);
            this.btnLoadFile_P1.Size = new System.Drawing.Size(200, 25);
            this.btnLoadFile_P1.Text = "Load File";
            this.btnLoadFile_P1.Name = "btnLoadFile_P1";
            this.btnLoadFile_P1.Click += new System.EventHandler(this.btnLoadFile_P1_Click);
            //
            // tabPage1
            //
            this.tabPage1.Controls.Add(this.tabctlCANIDlist_P1);
            this.tabPage1.Controls.Add(this.grpWlistMode_P1);
            this.tabPage1.Controls.Add(this.grpBlistMode_P1);
            this.tabPage1.Controls.Add(this.grpCANFilterID_P1);
            this.tabPage1.Controls.Add(this.btnDelRow_P1);
            this.tabPage1.Controls.Add(this.btnClearTable_P1);
            this.tabPage1.Controls.Add(this.btnGetlistID_P1);
            this.tabPage1.Controls.Add(this.btnSetlistID_P1);
            this.tabPage1.Controls.Add(this.btnSaveFile_P1);
            this.tabPage1.Controls.Add(this.btnLoadFile_P1);
            this.tabPage1.Text = "CAN Port 1";
            this.tabPage1.Name = "tabPage1";
            //
            // dgvCANIDWlist_P2
            //
            this.dgvCANIDWlist_P2.AllowUserToAddRows = false;
            this.dgvCANIDWlist_P2.AllowUserToDeleteRows = false;
            this.dgvCANIDWlist_P2.AllowUserToResizeRows = false;
            this.dgvCANIDWlist_P2.ReadOnly = true;
            this.dgvCANIDWlist_P2.RowHeadersVisible = false;
            this.dgvCANIDWlist_P2.MultiSelect = false;
            this.dgvCANIDWlist_P2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCANIDWlist_P2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCANIDWlist_P2.Name = "dgvCANIDWlist_P2";
            this.dgvCANIDWlist_P2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCANIDWlist_P2_CellClick);
            //
            // tabPageWlist_P2
            //
            this.tabPageWlist_P2.Controls.Add(this.dgvCANIDWlist_P2);
            this.tabPageWlist_P2.Text = "Whitelist";
            this.tabPageWlist_P2.Name = "tabPageWlist_P2";
            //
            // dgvCANIDBlist_P2
            //
            this.dgvCANIDBlist_P2.AllowUserToAddRows = false;
            this.dgvCANIDBlist_P2.AllowUserToDeleteRows = false;
            this.dgvCANIDBlist_P2.AllowUserToResizeRows = false;
            this.dgvCANIDBlist_P2.ReadOnly = true;
            this.dgvCANIDBlist_P2.RowHeadersVisible = false;
            this.dgvCANIDBlist_P2.MultiSelect = false;
            this.dgvCANIDBlist_P2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCANIDBlist_P2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCANIDBlist_P2.Name = "dgvCANIDBlist_P2";
            this.dgvCANIDBlist_P2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCANIDBlist_P2_CellClick);
            //
            // tabPageBlist_P2
            //
            this.tabPageBlist_P2.Controls.Add(this.dgvCANIDBlist_P2);
            this.tabPageBlist_P2.Text = "Blacklist";
            this.tabPageBlist_P2.Name = "tabPageBlist_P2";
            //
            // tabctlCANIDlist_P2
            //
            this.tabctlCANIDlist_P2.Controls.Add(this.tabPageWlist_P2);
            this.tabctlCANIDlist_P2.Controls.Add(this.tabPageBlist_P2);
            this.tabctlCANIDlist_P2.Location = new System.Drawing.Point(6, 6);
            this.tabctlCANIDlist_P2.Size = new System.Drawing.Size(360, 340);
            this.tabctlCANIDlist_P2.Name = "tabctlCANIDlist_P2";
            this.tabctlCANIDlist_P2.SelectedIndexChanged += new System.EventHandler(this.tabctlCANIDlist_P2_SelectedIndexChanged);
            //
            // rdoWlistModeEnable_P2
            //
            this.rdoWlistModeEnable_P2.Location = new System.Drawing.Point(8, 20);
            this.rdoWlistModeEnable_P2.Size = new System.Drawing.Size(65, 22);
            this.rdoWlistModeEnable_P2.Text = "Enable";
            this.rdoWlistModeEnable_P2.Name = "rdoWlistModeEnable_P2";
            this.rdoWlistModeEnable_P2.CheckedChanged += new System.EventHandler(this.rdoWlistModeEnable_P2_CheckedChanged);
            //
            // rdoWlistModeDisable_P2
            //
            this.rdoWlistModeDisable_P2.Location = new System.Drawing.Point(78, 20);
            this.rdoWlistModeDisable_P2.Size = new System.Drawing.Size(68, 22);
            this.rdoWlistModeDisable_P2.Text = "Disable";
            this.rdoWlistModeDisable_P2.Name = "rdoWlistModeDisable_P2";
            //
            // grpWlistMode_P2
            //
            this.grpWlistMode_P2.Controls.Add(this.rdoWlistModeEnable_P2);
            this.grpWlistMode_P2.Controls.Add(this.rdoWlistModeDisable_P2);
            this.grpWlistMode_P2.Location = new System.Drawing.Point(375, 6);
            this.grpWlistMode_P2.Size = new System.Drawing.Size(150, 48);
            this.grpWlistMode_P2.Text = "Whitelist Mode";
            this.grpWlistMode_P2.Name = "grpWlistMode_P2";
            //
            // rdoBlistModeEnable_P2
            //
            this.rdoBlistModeEnable_P2.Location = new System.Drawing.Point(8, 20);
            this.rdoBlistModeEnable_P2.Size = new System.Drawing.Size(65, 22);
            this.rdoBlistModeEnable_P2.Text = "Enable";
            this.rdoBlistModeEnable_P2.Name = "rdoBlistModeEnable_P2";
            this.rdoBlistModeEnable_P2.CheckedChanged += new System.EventHandler(this.rdoBlistModeEnable_P2_CheckedChanged);
            //
            // rdoBlistModeDisable_P2
            //
            this.rdoBlistModeDisable_P2.Location = new System.Drawing.Point(78, 20);
            this.rdoBlistModeDisable_P2.Size = new System.Drawing.Size(68, 22);
            this.rdoBlistModeDisable_P2.Text = "Disable";
            this.rdoBlistModeDisable_P2.Name = "rdoBlistModeDisable_P2";
            //
            // grpBlistMode_P2
            //
            this.grpBlistMode_P2.Controls.Add(this.rdoBlistModeEnable_P2);
            this.grpBlistMode_P2.Controls.Add(this.rdoBlistModeDisable_P2);
            this.grpBlistMode_P2.Location = new System.Drawing.Point(530, 6);
            this.grpBlistMode_P2.Size = new System.Drawing.Size(150, 48);
            this.grpBlistMode_P2.Text = "Blacklist Mode";
            this.grpBlistMode_P2.Name = "grpBlistMode_P2";
            //
            // txtCANFilterID_P2
            //
            this.txtCANFilterID_P2.Location = new System.Drawing.Point(10, 22);
            this.txtCANFilterID_P2.Size = new System.Drawing.Size(80, 22);
            this.txtCANFilterID_P2.MaxLength = 3;
            this.txtCANFilterID_P2.Text = "000";
            this.txtCANFilterID_P2.Name = "txtCANFilterID_P2";
            this.txtCANFilterID_P2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCANFilterID_P1_KeyPress);
            this.txtCANFilterID_P2.TextChanged += new System.EventHandler(this.txtCANFilterID_P2_TextChanged);
            this.txtCANFilterID_P2.Leave += new System.EventHandler(this.txtCANFilterID_P2_Leave);
            //
            // rdoCID_20A_P2
            //
            this.rdoCID_20A_P2.Location = new System.Drawing.Point(0, 0);
            this.rdoCID_20A_P2.Size = new System.Drawing.Size(80, 22);
            this.rdoCID_20A_P2.Checked = true;
            this.rdoCID_20A_P2.Text = "11-bit";
            this.rdoCID_20A_P2.Name = "rdoCID_20A_P2";
            this.rdoCID_20A_P2.CheckedChanged += new System.EventHandler(this.rdoCID_20A_P2_CheckedChanged);
            //
            // rdoCID_20B_P2
            //
            this.rdoCID_20B_P2.Location = new System.Drawing.Point(90, 0);
            this.rdoCID_20B_P2.Size = new System.Drawing.Size(80, 22);
            this.rdoCID_20B_P2.Text = "29-bit";
            this.rdoCID_20B_P2.Name = "rdoCID_20B_P2";
            //
            // pnlIDFormat_P2
            //
            this.pnlIDFormat_P2.Controls.Add(this.rdoCID_20A_P2);
            this.pnlIDFormat_P2.Controls.Add(this.rdoCID_20B_P2);
            this.pnlIDFormat_P2.Location = new System.Drawing.Point(100, 22);
            this.pnlIDFormat_P2.Size = new System.Drawing.Size(190, 24);
            this.pnlIDFormat_P2.Name = "pnlIDFormat_P2";
            //
            // rdoCID_Data_P2
            //
            this.rdoCID_Data_P2.Location = new System.Drawing.Point(0, 0);
            this.rdoCID_Data_P2.Size = new System.Drawing.Size(80, 22);
            this.rdoCID_Data_P2.Checked = true;
            this.rdoCID_Data_P2.Text = "Data";
            this.rdoCID_Data_P2.Name = "rdoCID_Data_P2";
            //
            // rdoCID_RTR_P2
            //
            this.rdoCID_RTR_P2.Location = new System.Drawing.Point(90, 0);
            this.rdoCID_RTR_P2.Size = new System.Drawing.Size(80, 22);
            this.rdoCID_RTR_P2.Text = "RTR";
            this.rdoCID_RTR_P2.Name = "rdoCID_RTR_P2";
            //
            // pnlFrameType_P2
            //
            this.pnlFrameType_P2.Controls.Add(this.rdoCID_Data_P2);
            this.pnlFrameType_P2.Controls.Add(this.rdoCID_RTR_P2);
            this.pnlFrameType_P2.Location = new System.Drawing.Point(100, 50);
            this.pnlFrameType_P2.Size = new System.Drawing.Size(190, 24);
            this.pnlFrameType_P2.Name = "pnlFrameType_P2";
            //
            // btnAddCANFID_P2
            //
            this.btnAddCANFID_P2.Location = new System.Drawing.Point(10, 50);
            this.btnAddCANFID_P2.Size = new System.Drawing.Size(80, 25);
            this.btnAddCANFID_P2.Text = "Add";
            this.btnAddCANFID_P2.Name = "btnAddCANFID_P2";
            this.btnAddCANFID_P2.Click += new System.EventHandler(this.btnAddCANFID_P2_Click);
            //
            // grpCANFilterID_P2
            //
            this.grpCANFilterID_P2.Controls.Add(this.txtCANFilterID_P2);
            this.grpCANFilterID_P2.Controls.Add(this.pnlIDFormat_P2);
            this.grpCANFilterID_P2.Controls.Add(this.pnlFrameType_P2);
            this.grpCANFilterID_P2.Controls.Add(this.btnAddCANFID_P2);
            this.grpCANFilterID_P2.Location = new System.Drawing.Point(375, 60);
            this.grpCANFilterID_P2.Size = new System.Drawing.Size(305, 85);
            this.grpCANFilterID_P2.Text = "CAN ID (hex)";
            this.grpCANFilterID_P2.Name = "grpCANFilterID_P2";
            //
            // btnDelRow_P2
            //
            this.btnDelRow_P2.Location = new System.Drawing.Point(375, 155);
            this.btnDelRow_P2.Size = new System.Drawing.Size(200, 25);
            this.btnDelRow_P2.Text = "Delete Row";
            this.btnDelRow_P2.Name = "btnDelRow_P2";
            this.btnDelRow_P2.Click += new System.EventHandler(this.btnDelRow_P2_Click);
            //
            // btnClearTable_P2
            //
            this.btnClearTable_P2.Location = new System.Drawing.Point(375, 186);
            this.btnClearTable_P2.Size = new System.Drawing.Size(200, 25);
            this.btnClearTable_P2.Text = "Clear Table";
            this.btnClearTable_P2.Name = "btnClearTable_P2";
            this.btnClearTable_P2.Click += new System.EventHandler(this.btnClearTable_P2_Click);
            //
            // btnGetlistID_P2
            //
            this.btnGetlistID_P2.Location = new System.Drawing.Point(375, 217);
            this.btnGetlistID_P2.Size = new System.Drawing.Size(200, 25);
            this.btnGetlistID_P2.Text = "Get CAN Whitelist IDs";
            this.btnGetlistID_P2.Name = "btnGetlistID_P2";
            this.btnGetlistID_P2.Click += new System.EventHandler(this.btnGetlistID_P2_Click);
            //
            // btnSetlistID_P2
            //
            this.btnSetlistID_P2.Location = new System.Drawing.Point(375, 248);
            this.btnSetlistID_P2.Size = new System.Drawing.Size(200, 25);
            this.btnSetlistID_P2.Text = "Set CAN Whitelist IDs";
            this.btnSetlistID_P2.Name = "btnSetlistID_P2";
            this.btnSetlistID_P2.Click += new System.EventHandler(this.btnSetlistID_P2_Click);
            //
            // btnSaveFile_P2
            //
            this.btnSaveFile_P2.Location = new System.Drawing.Point(375, 279);
            this.btnSaveFile_P2.Size = new System.Drawing.Size(200, 25);
            this.btnSaveFile_P2.Text = "Save File";
            this.btnSaveFile_P2.Name = "btnSaveFile_P2";
            this.btnSaveFile_P2.Click += new System.EventHandler(this.btnSaveFile_P2_Click);
            //
            // btnLoadFile_P2
            //
            this.btnLoadFile_P2.Location = new System.Drawing.Point(375, 310);
            this.btnLoadFile_P2.Size = new System.Drawing.Size(200, 25);
            this.btnLoadFile_P2.Text = "Load File";
            this.btnLoadFile_P2.Name = "btnLoadFile_P2";
            this.btnLoadFile_P2.Click += new System.EventHandler(this.btnLoadFile_P2_Click);
            //
            // tabPage2
            //
            this.tabPage2.Controls.Add(this.tabctlCANIDlist_P2);
            this.tabPage2.Controls.Add(this.grpWlistMode_P2);
            this.tabPage2.Controls.Add(this.grpBlistMode_P2);
            this.tabPage2.Controls.Add(this.grpCANFilterID_P2);
            this.tabPage2.Controls.Add(this.btnDelRow_P2);
            this.tabPage2.Controls.Add(this.btnClearTable_P2);
            this.tabPage2.Controls.Add(this.btnGetlistID_P2);
            this.tabPage2.Controls.Add(this.btnSetlistID_P2);
            this.tabPage2.Controls.Add(this.btnSaveFile_P2);
            this.tabPage2.Controls.Add(this.btnLoadFile_P2);
            this.tabPage2.Text = "CAN Port 2";
            this.tabPage2.Name = "tabPage2";
            //
            // tabCtl_CANPort
            //
            this.tabCtl_CANPort.Controls.Add(this.tabPage1);
            this.tabCtl_CANPort.Controls.Add(this.tabPage2);
            this.tabCtl_CANPort.Location = new System.Drawing.Point(6, 6);
            this.tabCtl_CANPort.Size = new System.Drawing.Size(700, 380);
            this.tabCtl_CANPort.Name = "tabCtl_CANPort";
            //
            // lblConfigOption
            //
            this.lblConfigOption.Location = new System.Drawing.Point(10, 397);
            this.lblConfigOption.AutoSize = true;
            this.lblConfigOption.Text = "Command";
            this.lblConfigOption.Name = "lblConfigOption";
            //
            // cboConfigOption
            //
            this.cboConfigOption.Location = new System.Drawing.Point(80, 394);
            this.cboConfigOption.Size = new System.Drawing.Size(300, 21);
            this.cboConfigOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboConfigOption.Items.AddRange(new object[] { "Module information and status", "CAN status", "CAN Rx frames per second", "Reset module" });
            this.cboConfigOption.Name = "cboConfigOption";
            //
            // btnSend
            //
            this.btnSend.Location = new System.Drawing.Point(390, 392);
            this.btnSend.Size = new System.Drawing.Size(80, 25);
            this.btnSend.Text = "Send";
            this.btnSend.Name = "btnSend";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            //
            // lstResponse
            //
            this.lstResponse.Location = new System.Drawing.Point(10, 425);
            this.lstResponse.Size = new System.Drawing.Size(696, 100);
            this.lstResponse.Name = "lstResponse";
            //
            // frmModuleConfig
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(714, 535);
            this.Controls.Add(this.tabCtl_CANPort);
            this.Controls.Add(this.lblConfigOption);
            this.Controls.Add(this.cboConfigOption);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.lstResponse);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmModuleConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Module Configuration";
            this.Load += new System.EventHandler(this.frmModuleConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCANIDWlist_P1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCANIDBlist_P1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCANIDWlist_P2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCANIDBlist_P2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvCANIDWlist_P1;
        private System.Windows.Forms.TabPage tabPageWlist_P1;
        private System.Windows.Forms.DataGridView dgvCANIDBlist_P1;
        private System.Windows.Forms.TabPage tabPageBlist_P1;
        private System.Windows.Forms.TabControl tabctlCANIDlist_P1;
        private System.Windows.Forms.RadioButton rdoWlistModeEnable_P1;
        private System.Windows.Forms.RadioButton rdoWlistModeDisable_P1;
        private System.Windows.Forms.GroupBox grpWlistMode_P1;
        private System.Windows.Forms.RadioButton rdoBlistModeEnable_P1;
        private System.Windows.Forms.RadioButton rdoBlistModeDisable_P1;
        private System.Windows.Forms.GroupBox grpBlistMode_P1;
        private System.Windows.Forms.TextBox txtCANFilterID_P1;
        private System.Windows.Forms.RadioButton rdoCID_20A_P1;
        private System.Windows.Forms.RadioButton rdoCID_20B_P1;
        private System.Windows.Forms.Panel pnlIDFormat_P1;
        private System.Windows.Forms.RadioButton rdoCID_Data_P1;
        private System.Windows.Forms.RadioButton rdoCID_RTR_P1;
        private System.Windows.Forms.Panel pnlFrameType_P1;
        private System.Windows.Forms.Button btnAddCANFID_P1;
        private System.Windows.Forms.GroupBox grpCANFilterID_P1;
        private System.Windows.Forms.Button btnDelRow_P1;
        private System.Windows.Forms.Button btnClearTable_P1;
        private System.Windows.Forms.Button btnGetlistID_P1;
        private System.Windows.Forms.Button btnSetlistID_P1;
        private System.Windows.Forms.Button btnSaveFile_P1;
        private System.Windows.Forms.Button btnLoadFile_P1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGridView dgvCANIDWlist_P2;
        private System.Windows.Forms.TabPage tabPageWlist_P2;
        private System.Windows.Forms.DataGridView dgvCANIDBlist_P2;
        private System.Windows.Forms.TabPage tabPageBlist_P2;
        private System.Windows.Forms.TabControl tabctlCANIDlist_P2;
        private System.Windows.Forms.RadioButton rdoWlistModeEnable_P2;
        private System.Windows.Forms.RadioButton rdoWlistModeDisable_P2;
        private System.Windows.Forms.GroupBox grpWlistMode_P2;
        private System.Windows.Forms.RadioButton rdoBlistModeEnable_P2;
        private System.Windows.Forms.RadioButton rdoBlistModeDisable_P2;
        private System.Windows.Forms.GroupBox grpBlistMode_P2;
        private System.Windows.Forms.TextBox txtCANFilterID_P2;
        private System.Windows.Forms.RadioButton rdoCID_20A_P2;
        private System.Windows.Forms.RadioButton rdoCID_20B_P2;
        private System.Windows.Forms.Panel pnlIDFormat_P2;
        private System.Windows.Forms.RadioButton rdoCID_Data_P2;
        private System.Windows.Forms.RadioButton rdoCID_RTR_P2;
        private System.Windows.Forms.Panel pnlFrameType_P2;
        private System.Windows.Forms.Button btnAddCANFID_P2;
        private System.Windows.Forms.GroupBox grpCANFilterID_P2;
        private System.Windows.Forms.Button btnDelRow_P2;
        private System.Windows.Forms.Button btnClearTable_P2;
        private System.Windows.Forms.Button btnGetlistID_P2;
        private System.Windows.Forms.Button btnSetlistID_P2;
        private System.Windows.Forms.Button btnSaveFile_P2;
        private System.Windows.Forms.Button btnLoadFile_P2;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabControl tabCtl_CANPort;
        private System.Windows.Forms.Label lblConfigOption;
        private System.Windows.Forms.ComboBox cboConfigOption;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.ListBox lstResponse;
    }
}
