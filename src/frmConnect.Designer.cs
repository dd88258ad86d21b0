namespace I_7565_HS2_Utility
{
    partial class frmConnect
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.lblDeviceID = new System.Windows.Forms.Label();
            this.nudDeviceID = new System.Windows.Forms.NumericUpDown();
            this.chkPortEnable_P1 = new System.Windows.Forms.CheckBox();
            this.lblBaudRate_P1 = new System.Windows.Forms.Label();
            this.cboBaudRate_P1 = new System.Windows.Forms.ComboBox();
            this.chkSilentMode_P1 = new System.Windows.Forms.CheckBox();
            this.grpPort_P1 = new System.Windows.Forms.GroupBox();
            this.chkPortEnable_P2 = new System.Windows.Forms.CheckBox();
            this.lblBaudRate_P2 = new System.Windows.Forms.Label();
            this.cboBaudRate_P2 = new System.Windows.Forms.ComboBox();
            this.chkSilentMode_P2 = new System.Windows.Forms.CheckBox();
            this.grpPort_P2 = new System.Windows.Forms.GroupBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lblDeviceID
            //
            this.lblDeviceID.Location = new System.Drawing.Point(12, 15);
            this.lblDeviceID.AutoSize = true;
            this.lblDeviceID.Text = "Device ID";
            this.lblDeviceID.Name = "lblDeviceID";
            //
            // nudDeviceID
            //
            this.nudDeviceID.Location = new System.Drawing.Point(90, 12);
            this.nudDeviceID.Size = new System.Drawing.Size(80, 22);
            this.nudDeviceID.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudDeviceID.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudDeviceID.Name = "nudDeviceID";
            //
            // chkPortEnable_P1
            //
            this.chkPortEnable_P1.Location = new System.Drawing.Point(10, 20);
            this.chkPortEnable_P1.AutoSize = true;
            this.chkPortEnable_P1.Checked = true;
            this.chkPortEnable_P1.Text = "Enable";
            this.chkPortEnable_P1.Name = "chkPortEnable_P1";
            //
            // lblBaudRate_P1
            //
            this.lblBaudRate_P1.Location = new System.Drawing.Point(10, 50);
            this.lblBaudRate_P1.AutoSize = true;
            this.lblBaudRate_P1.Text = "Baud rate";
            this.lblBaudRate_P1.Name = "lblBaudRate_P1";
            //
            // cboBaudRate_P1
            //
            this.cboBaudRate_P1.Location = new System.Drawing.Point(80, 47);
            this.cboBaudRate_P1.Size = new System.Drawing.Size(100, 21);
            this.cboBaudRate_P1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBaudRate_P1.Items.AddRange(new object[] { "10 kbps", "20 kbps", "50 kbps", "100 kbps", "125 kbps", "250 kbps", "500 kbps", "800 kbps", "1000 kbps" });
            this.cboBaudRate_P1.Name = "cboBaudRate_P1";
            //
            // chkSilentMode_P1
            //
            this.chkSilentMode_P1.Location = new System.Drawing.Point(10, 78);
            this.chkSilentMode_P1.AutoSize = true;
            this.chkSilentMode_P1.Text = "Silent (listen only)";
            this.chkSilentMode_P1.Name = "chkSilentMode_P1";
            //
            // grpPort_P1
            //
            this.grpPort_P1.Controls.Add(this.chkPortEnable_P1);
            this.grpPort_P1.Controls.Add(this.lblBaudRate_P1);
            this.grpPort_P1.Controls.Add(this.cboBaudRate_P1);
            this.grpPort_P1.Controls.Add(this.chkSilentMode_P1);
            this.grpPort_P1.Location = new System.Drawing.Point(12, 45);
            this.grpPort_P1.Size = new System.Drawing.Size(200, 105);
            this.grpPort_P1.Text = "CAN Port 1";
            this.grpPort_P1.Name = "grpPort_P1";
            //
            // chkPortEnable_P2
            //
            this.chkPortEnable_P2.Location = new System.Drawing.Point(10, 20);
            this.chkPortEnable_P2.AutoSize = true;
            this.chkPortEnable_P2.Checked = true;
            this.chkPortEnable_P2.Text = "Enable";
            this.chkPortEnable_P2.Name = "chkPortEnable_P2";
            //
            // lblBaudRate_P2
            //
            this.lblBaudRate_P2.Location = new System.Drawing.Point(10, 50);
            this.lblBaudRate_P2.AutoSize = true;
            this.lblBaudRate_P2.Text = "Baud rate";
            this.lblBaudRate_P2.Name = "lblBaudRate_P2";
            //
            // cboBaudRate_P2
            //
            this.cboBaudRate_P2.Location = new System.Drawing.Point(80, 47);
            this.cboBaudRate_P2.Size = new System.Drawing.Size(100, 21);
            this.cboBaudRate_P2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBaudRate_P2.Items.AddRange(new object[] { "10 kbps", "20 kbps", "50 kbps", "100 kbps", "125 kbps", "250 kbps", "500 kbps", "800 kbps", "1000 kbps" });
            this.cboBaudRate_P2.Name = "cboBaudRate_P2";
            //
            // chkSilentMode_P2
            //
            this.chkSilentMode_P2.Location = new System.Drawing.Point(10, 78);
            this.chkSilentMode_P2.AutoSize = true;
            this.chkSilentMode_P2.Text = "Silent (listen only)";
            this.chkSilentMode_P2.Name = "chkSilentMode_P2";
            //
            // grpPort_P2
            //
            this.grpPort_P2.Controls.Add(this.chkPortEnable_P2);
            this.grpPort_P2.Controls.Add(this.lblBaudRate_P2);
            this.grpPort_P2.Controls.Add(this.cboBaudRate_P2);
            this.grpPort_P2.Controls.Add(this.chkSilentMode_P2);
            this.grpPort_P2.Location = new System.Drawing.Point(12, 160);
            this.grpPort_P2.Size = new System.Drawing.Size(200, 105);
            this.grpPort_P2.Text = "CAN Port 2";
            this.grpPort_P2.Name = "grpPort_P2";
            //
            // btnConnect
            //
            this.btnConnect.Location = new System.Drawing.Point(30, 280);
            this.btnConnect.Size = new System.Drawing.Size(75, 25);
            this.btnConnect.Text = "Connect";
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(115, 280);
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // frmConnect
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(224, 320);
            this.Controls.Add(this.lblDeviceID);
            this.Controls.Add(this.nudDeviceID);
            this.Controls.Add(this.grpPort_P1);
            this.Controls.Add(this.grpPort_P2);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnConnect;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connect";
            this.Name = "frmConnect";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblDeviceID;
        private System.Windows.Forms.NumericUpDown nudDeviceID;
        private System.Windows.Forms.CheckBox chkPortEnable_P1;
        private System.Windows.Forms.Label lblBaudRate_P1;
        private System.Windows.Forms.ComboBox cboBaudRate_P1;
        private System.Windows.Forms.CheckBox chkSilentMode_P1;
        private System.Windows.Forms.GroupBox grpPort_P1;
        private System.Windows.Forms.CheckBox chkPortEnable_P2;
        private System.Windows.Forms.Label lblBaudRate_P2;
        private System.Windows.Forms.ComboBox cboBaudRate_P2;
        private System.Windows.Forms.CheckBox chkSilentMode_P2;
        private System.Windows.Forms.GroupBox grpPort_P2;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnCancel;
    }
}
