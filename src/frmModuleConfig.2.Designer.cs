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
                    if (iRet == 0)
                        strMsg = string.Format("Module FW Ver = v{0}.{1:00}", wValue / 100, wValue % 100);
                    else
                        strMsg = string.Format("Get FW error, iRet=0x{0:X}", iRet);
                    lstResponse.Items.Add(strMsg);

                    iRet = CAN_HS_Net.CAN_HS.CANHS_GetModuleStatus(CANHS_DEVID, ref dwStatus);
                    if (iRet == 0)
                        strMsg = string.Format("Module Status = 0x{0:X8}", dwStatus);
                    else
                        strMsg = string.Format("Get Status error, iRet=0x{0:X}", iRet);
                    lstResponse.Items.Add(strMsg);
                    break;

                case 1:
                    if (tabControl1.SelectedTab == tabControl1.TabPages["tabPage1"])
                    {
                        iRet = CAN_HS_Net.CAN_HS.CANHS_GetCANStatus(CANHS_DEVID, 1, ref dwStatus, ref dwErrorCounter, ref dwBufferStatus);
                        if (iRet == 0)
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
                    else if (tabControl1.SelectedTab == tabControl1.TabPages["tabPage2"])
                    {
                        iRet = CAN_HS_Net.CAN_HS.CANHS_GetCANStatus(CANHS_DEVID, 2, ref dwStatus, ref dwErrorCounter, ref dwBufferStatus);
                        if (iRet == 0)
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
                    if (tabControl1.SelectedTab == tabControl1.TabPages["tabPage1"])
                    {
                        iRet = CAN_HS_Net.CAN_HS.CANHS_GetCANRxFramePerSec(CANHS_DEVID, 1, ref wValue);
                        if (iRet == 0)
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
                    else if (tabControl1.SelectedTab == tabControl1.TabPages["tabPage2"])
                    {
                        iRet = CAN_HS_Net.CAN_HS.CANHS_GetCANRxFramePerSec(CANHS_DEVID, 2, ref wValue);
                        if (iRet == 0)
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
                    if (iRet == 0)
                    {
                        Thread.Sleep(500);
                        iRet = CAN_HS_Net.CAN_HS.CANHS_CloseDevice(CANHS_DEVID);
                        if (iRet == 0)
                        {
                            ((mainForm)Owner).tspDisconnect_Click(null, null);
                        }
                    }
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
    }
}
