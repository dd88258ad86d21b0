/*
 * Opens the module by device ID and sets up both CAN ports with the chosen enable, baud rate and
 * silent settings. On success it copies those settings into the owning mainForm and closes; on any
 * failure it shows the error code and the dialog stays open.
 */
using System;
using System.Windows.Forms;
using CAN_HS_Net;

namespace I_7565_HS2_Utility
{
    /// <summary>
    /// Opens the module and sets up its two CAN ports, then hands the settings to the Owner
    /// mainForm.
    /// </summary>
    public partial class frmConnect : Form
    {
        // Baud rates of the combo boxes' items, in bit/s.
        private static readonly UInt32[] BaudRates = { 10000, 20000, 50000, 100000, 125000, 250000, 500000, 800000, 1000000 };

        public frmConnect()
        {
            InitializeComponent();
            // Index 4 is 125000 bit/s in BaudRates, so the order of that array must match the
            // combo items.
            cboBaudRate_P1.SelectedIndex = 4;   // 125 kbps
            cboBaudRate_P2.SelectedIndex = 4;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            UInt16 devID = (UInt16)nudDeviceID.Value;
            int rc = CAN_HS.CANHS_OpenDevice(devID);
            if (rc == CAN_HS.CANHS_ERR_SUCCESS)
            {
                // Flags go to the device as 1 or 0. Port 2 is set up only after port 1 succeeds,
                // and a failure of either port closes the opened device again.
                rc = CAN_HS.CANHS_SetCANConfig(devID, 1, (Byte)(chkPortEnable_P1.Checked ? 1 : 0), BaudRates[cboBaudRate_P1.SelectedIndex], (Byte)(chkSilentMode_P1.Checked ? 1 : 0));
                if (rc == CAN_HS.CANHS_ERR_SUCCESS)
                    rc = CAN_HS.CANHS_SetCANConfig(devID, 2, (Byte)(chkPortEnable_P2.Checked ? 1 : 0), BaudRates[cboBaudRate_P2.SelectedIndex], (Byte)(chkSilentMode_P2.Checked ? 1 : 0));
                if (rc != CAN_HS.CANHS_ERR_SUCCESS)
                    CAN_HS.CANHS_CloseDevice(devID);
            }
            // One check covers both a failed open and a failed port setup, and it reports
            // whichever code came last.
            if (rc != CAN_HS.CANHS_ERR_SUCCESS)
            {
                MessageBox.Show(string.Format("Fail to connect with module, error code = {0}", rc), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The dialog must be shown with a mainForm as Owner; settings are copied only once the
            // device is open and both ports are set.
            mainForm owner = (mainForm)Owner;
            owner.CANHS_DEVID = devID;
            owner.PortEnable_P1 = chkPortEnable_P1.Checked;
            owner.PortEnable_P2 = chkPortEnable_P2.Checked;
            owner.SilentMode_P1 = chkSilentMode_P1.Checked;
            owner.SilentMode_P2 = chkSilentMode_P2.Checked;
            owner.BaudRate_P1 = BaudRates[cboBaudRate_P1.SelectedIndex];
            owner.BaudRate_P2 = BaudRates[cboBaudRate_P2.SelectedIndex];
            owner.SelectedDeviceOpen = true;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
