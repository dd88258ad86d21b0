/*
 * Handles the port-2 hardware-send button, the configuration and about dialogs, a watchdog that
 * disconnects an unresponsive module, status-bar text on tab change, per-port recording to text
 * files, language switching, and shutdown. The hardware-send handler reads and writes the selected
 * CAN2TxFrame row's Status and HWSendCnt and then rebuilds that grid row. Recording keeps a flag,
 * a file path, a row index and a StreamWriter per port; all of them are set when recording starts,
 * and the flag, path and writer are cleared when it stops. Dispose aborts the four worker threads
 * before releasing components.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using CAN_HS_Net;

namespace I_7565_HS2_Utility
{
	public partial class mainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Does nothing unless a row is selected and the device's current hardware-send mode for
		/// port 2 can be read. A positive Timer toggles hardware sending on or off, while a zero
		/// Timer always marks the row HWSending with a count of 1. In every case the grid row is
		/// then redrawn with the new status text.
		/// </summary>
		private void btnSendMsg_P2_HWSend_Click(object sender, System.EventArgs e)
		{
			int rowNo, ret;
			string strID, strStatus;
			uint hwSendCnt;

			rowNo = CAN2TxDGV_SelectedRowNo;

			if (rowNo >= 0)
			{
				byte HW_SendMode = 0;

				ret = CAN_HS.CANHS_GetCANHWSendMode(CANHS_DEVID, (byte)CAN_HS.CANPORT.CHANNEL_P2, ref HW_SendMode);

				if (ret != CAN_HS.CANHS_ERR_SUCCESS) { return; }

				if (CAN2TxFrame[rowNo].Timer > 0)				// HWSend mode is enable.
				{
					if (chkHWSendCnt_P2.Checked) 
					{ 
						// If the text does not parse, TryParse leaves hwSendCnt at 0, so "abc" or
						// an empty box makes the start check below fail and the status shows NONE.
						UInt32.TryParse(txtHWSendCnt_P2.Text, out hwSendCnt); 
					}
					else									
					{ 
						hwSendCnt = 0;
					}
				
					switch (CAN2TxFrame[rowNo].Status)
					{
						case (int)CANTxStatus.NONE:
						case (int)CANTxStatus.Sending:
							// Starting needs the device to report mode 0 and a count above zero.
							// This branch only stores the count, sets Status and swaps the button
							// texts; it makes no device call itself.
							if ((HW_SendMode == 0) & (hwSendCnt > 0))
							{
								strStatus = Convert.ToString(CANTxStatus.HWSending);
								SetCANTx_HWSendBtnText((byte)CAN_HS.CANPORT.CHANNEL_P2, "HWStop");
								SetCANTx_SendBtnText((byte)CAN_HS.CANPORT.CHANNEL_P2, "Send");
								CAN2TxFrame[rowNo].HWSendCnt = hwSendCnt;
								CAN2TxFrame[rowNo].Status = (int)CANTxStatus.HWSending;
							}
							else
							{
								// Only the grid text becomes NONE here; the row's Status field is
								// left unchanged.
								strStatus = Convert.ToString(CANTxStatus.NONE);
							}
							break;

						case (int)CANTxStatus.HWSending:
						case (int)CANTxStatus.HWSendStart:
							// Writing mode 0 stops hardware sending on port 2. Only on success
							// does the row go back to NONE.
							ret = CAN_HS.CANHS_SetCANHWSendMode(CANHS_DEVID, (byte)CAN_HS.CANPORT.CHANNEL_P2, 0);

							if (ret == CAN_HS.CANHS_ERR_SUCCESS)
							{
								strStatus = Convert.ToString(CANTxStatus.NONE);
								SetCANTx_HWSendBtnText((byte)CAN_HS.CANPORT.CHANNEL_P2, "HWSend");
								CAN2TxFrame[rowNo].Status = (int)CANTxStatus.NONE;
							}
							else
							{
								// If stopping fails, the row's Status is kept and the grid shows
								// it.
								if (CAN2TxFrame[rowNo].Status == (int)CANTxStatus.HWSending)
								{
									strStatus = Convert.ToString(CANTxStatus.HWSending);
								}
								else
								{
									strStatus = Convert.ToString(CANTxStatus.HWSendStart);
								}
							}
							break;

						// Any other status resets the row to NONE and puts the button text back
						// to HWSend.
						default:
							// Unlike the stop case above, no device call is made before resetting.
							strStatus = Convert.ToString(CANTxStatus.NONE);
							SetCANTx_HWSendBtnText((byte)CAN_HS.CANPORT.CHANNEL_P2, "HWSend");
							CAN2TxFrame[rowNo].Status = (int)CANTxStatus.NONE;
							break;
					}
				}
				else
				{
					// With Timer 0 the row is treated as a single hardware send. The device mode
					// is not checked and the count box is ignored.
					hwSendCnt = 1;
					strStatus = Convert.ToString(CANTxStatus.HWSending);
					SetCANTx_HWSendBtnText((byte)CAN_HS.CANPORT.CHANNEL_P2, "HWStop");
					CAN2TxFrame[rowNo].HWSendCnt = hwSendCnt;
					CAN2TxFrame[rowNo].Status = (int)CANTxStatus.HWSending;
				}

				// MODE2A IDs are shown with 3 hex digits and other modes with 8, so ID 0x12
				// appears as "012" or "00000012".
				if (CAN2TxFrame[rowNo].MODE == (int)CANMode.MODE2A)
				{
					strID = string.Format("{0:X3}", CAN2TxFrame[rowNo].ID);
				}
				else
				{
					strID = string.Format("{0:X8}", CAN2TxFrame[rowNo].ID);
				}

				// The row index is passed twice, once to locate the row and once as the displayed
				// number.
				ModifyCANTxGrid_RowData((byte)CAN_HS.CANPORT.CHANNEL_P2, 
										rowNo,
										Convert.ToUInt32(rowNo),
										string.Format("{0:X1}", CAN2TxFrame[rowNo].MODE),
										strID,
										string.Format("{0:X1}", CAN2TxFrame[rowNo].RTR),
										string.Format("{0:X1}", CAN2TxFrame[rowNo].DLC),
										string.Format("{0:X2}", CAN2TxFrame[rowNo].DATA[0]),
										string.Format("{0:X2}", CAN2TxFrame[rowNo].DATA[1]),
										string.Format("{0:X2}", CAN2TxFrame[rowNo].DATA[2]),
										string.Format("{0:X2}", CAN2TxFrame[rowNo].DATA[3]),
										string.Format("{0:X2}", CAN2TxFrame[rowNo].DATA[4]),
										string.Format("{0:X2}", CAN2TxFrame[rowNo].DATA[5]),
										string.Format("{0:X2}", CAN2TxFrame[rowNo].DATA[6]),
										string.Format("{0:X2}", CAN2TxFrame[rowNo].DATA[7]),
										Convert.ToString(CAN2TxFrame[rowNo].Timer),
										strStatus
										);
			}
		}

		private void tspModuleConfig_Click(object sender, System.EventArgs e)
		{
			// Each click creates a new dialog and stores it in the field. ShowDialog blocks until
			// the dialog is closed.
			frmModuleConfig = new frmModuleConfig();
			frmModuleConfig.Owner = this;
			frmModuleConfig.ShowDialog();
		}

		private void tspAbout_Click(object sender, System.EventArgs e)
		{
			frmAboutBox = new AboutBox();
			frmAboutBox.Owner = this;
			frmAboutBox.ShowDialog();
		}

		/// <summary>
		/// Polls the module status while a device is open. Each failed poll adds 1 to
		/// ModuleAliveCnt and any success resets it to 0. After three failures in a row (1, 2, 3,
		/// and 3 &gt; 2) the timer is disabled before disconnecting, so it stops ticking while the
		/// error box is open.
		/// </summary>
		private void tmrModuleAlive_Tick(object sender, System.EventArgs e)
		{
			int ret;
			uint status = 0;
		
			if (SelectedDeviceOpen == true)
			{
				ret = CAN_HS.CANHS_GetModuleStatus(CANHS_DEVID, ref status);

				if (ret != CAN_HS.CANHS_ERR_SUCCESS) 
				{ ModuleAliveCnt = Convert.ToUInt16(ModuleAliveCnt + 1); }
				else { ModuleAliveCnt = 0; }

				if (ModuleAliveCnt > 2)
				{
					tmrModuleAlive.Enabled = false;
					tspDisconnect_Click(null, null);

					MessageBox.Show("Fail to connect with module.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void tabCtl_CANPort_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//Select Port 1
			if (tabCtl_CANPort.SelectedTab == tabCtl_CANPort.TabPages["tabPage1"])
			{
				if (SelectedDeviceOpen == true)
				{
					if(PortEnable_P1 == true)
					{
						tsslabel_PortStatus.Text = "PortStatus: Enable";
						// BaudRate_P1 is divided by 1000 and shown with three decimals, so 125000
						// is shown as "125.000 kbps".
						tsslabel_Baudrate.Text = string.Format("Baudrate: {0:0.000} kbps", BaudRate_P1/1000.0);
					}
					else
					{
						tsslabel_PortStatus.Text = "PortStatus: Disable"; 
						tsslabel_Baudrate.Text = "Baudrate: ?? kbps";
					}
				}
				else
				{
					tsslabel_PortStatus.Text = "PortStatus: Disable";
					tsslabel_Baudrate.Text = "Baudrate: ?? kbps";
				}
				return;
			}

			//Select Port 2
			if (tabCtl_CANPort.SelectedTab == tabCtl_CANPort.TabPages["tabPage2"])
			{
				// Same logic as port 1, using the port-2 enable flag and baud rate.
				if (SelectedDeviceOpen == true)
				{
					if(PortEnable_P2 == true)
					{
						tsslabel_PortStatus.Text = "PortStatus: Enable";
						tsslabel_Baudrate.Text = string.Format("Baudrate: {0:0.000} kbps", BaudRate_P2/1000.0);
					}
					else
					{
						tsslabel_PortStatus.Text = "PortStatus: Disable";
						tsslabel_Baudrate.Text = "Baudrate: ?? kbps";
					}
				}
				else
				{
					tsslabel_PortStatus.Text = "PortStatus: Disable";
					tsslabel_Baudrate.Text = "Baudrate: ?? kbps";
				}
			}
		}

		/// <summary>
		/// Toggles recording for port 1. The file name carries the start time to the second, for
		/// example CAN1_ followed by 14 digits and .txt, under AppPaths.Path.
		/// </summary>
		private void btnRecordData_P1_Click(object sender, System.EventArgs e)
		{
			if (!RecordFlag_C1Rx)
			{
				//Define port1 record filepath.
				RecordFilePath_C1Rx = AppPaths.Path + "CAN1_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";

				//Initiates the write output data.
				RecordDataIdx_P1 = 0;
				// The StreamWriter constructor creates or overwrites the file. An I/O exception
				// here escapes before the flag is set, so the button stays on "Start Record".
				twDevice_P1 = new StreamWriter(RecordFilePath_C1Rx);

				//Write the invariable data
				twDevice_P1.WriteLine("\"     No  MODE    ID(hex)   RTR   DLC    D1    D2    D3    D4    D5    D6    D7    D8     TimeStamp(sec)\"");

				//Open the record flag.
				RecordFlag_C1Rx = true;
				
				btnRecordData_P1.Text = "Stop Record";
			}
			else
			{
				// Stopping clears the path and flag first, then writes a trailing blank line,
				// closes the writer and nulls it, so a later start opens a fresh file.
				RecordFilePath_C1Rx = null;
				
				RecordFlag_C1Rx = false;

				if (twDevice_P1 != null)
				{
					twDevice_P1.WriteLine("");
					twDevice_P1.Close();
					twDevice_P1 = null;
				}
					
				btnRecordData_P1.Text = "Start Record";			
			}	
		}

		/// <summary>
		/// Mirrors the port-1 handler with the CAN2_ prefix and the port-2 flag, index and writer.
		/// </summary>
		private void btnRecordData_P2_Click(object sender, System.EventArgs e)
		{
			if (!RecordFlag_C2Rx)
			{
				//Define port2 record filepath.
				RecordFilePath_C2Rx = AppPaths.Path + "CAN2_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";

				//Initiates the write output data.
				RecordDataIdx_P2 = 0;
				twDevice_P2 = new StreamWriter(RecordFilePath_C2Rx);

				//Write the invariable data
				twDevice_P2.WriteLine("\"     No  MODE    ID(hex)   RTR   DLC    D1    D2    D3    D4    D5    D6    D7    D8     TimeStamp(sec)\"");

				//Open the record flag.
				RecordFlag_C2Rx = true;
				
				btnRecordData_P2.Text = "Stop Record";
			}
			else
			{
				RecordFilePath_C2Rx = null;
				
				RecordFlag_C2Rx = false;

				if (twDevice_P2 != null)
				{
					twDevice_P2.WriteLine("");
					twDevice_P2.Close();
					twDevice_P2 = null;
				}
					
				btnRecordData_P2.Text = "Start Record";			
			}				
		}

		private void tspExit_Click(object sender, System.EventArgs e)
		{
			// Calls Dispose directly, which runs the override below and aborts the worker threads.
			this.Dispose();
		}

		private void tspLanguage_EN_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The same language code goes to both calls, ChangeLanguage first and LanguageInit
			// second.
			ChangeLanguage("EN");
			LanguageInit("EN");
		}

		private void tspLanguage_TC_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ChangeLanguage("TC");
			LanguageInit("TC");
		}

		private void tspLanguage_SC_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ChangeLanguage("SC");
			LanguageInit("SC");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				// Each abort has its own empty catch, so a null, unstarted or failing thread does
				// not stop the remaining aborts or the disposal.
				Thread_C1Rx_RTimeDataToDGV.Abort();
			}
			catch{}
			
			try
			{
				Thread_C2Rx_RTimeDataToDGV.Abort();
			}
			catch{}

			try
			{
				Thread_C1Tx_DGVDataToCAN.Abort();
			}
			catch{}

			try
			{
				Thread_C2Tx_DGVDataToCAN.Abort();
			}
			catch{}

			// Components are released only when disposing is true; the thread aborts above run on
			// either path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
