/*
 * Runs the connect sequence and the send and receive controls for two CAN ports of a device opened
 * through CAN_HS. Connecting closes any open device, shows the connect dialog modally, then reads
 * SelectedDeviceOpen, PortEnable_P1/P2 and SilentMode_P1/P2 to decide which menu items are enabled
 * and which group boxes show. For each enabled port it resets that port's grids, counters and
 * flags, then replaces a reader thread running ReadCANRxData and a writer thread running
 * WriteCANTxData. The handlers share state with those threads through fields such as the
 * ThreadFlag_ values and the CAN1/CAN2 counters. The remaining handlers keep the ID, data and
 * timer boxes in range, and a send-grid click copies the stored frame back into them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using CAN_HS_Net;

namespace I_7565_HS2_Utility
{
	public partial class mainForm : Form
	{
		// Event handler Methods
		private void tspConnect_Click(System.Object sender, System.EventArgs e)
		{
            // 連線設定參數
			if (SelectedDeviceOpen)
			{
				// A device that is already open is closed before the dialog opens, so every
				// connect starts from a closed device with SelectedDeviceOpen false.
				CAN_HS.CANHS_CloseDevice(CANHS_DEVID);
				SelectedDeviceOpen = false;
			}
			// ShowDialog blocks until the dialog closes. SelectedDeviceOpen was false on entry or
			// was cleared above, so if it is true below, it was set while the dialog was open.
			frmConnect = new frmConnect();
			frmConnect.Owner = this;
			frmConnect.ShowDialog();

            // 連線後的 button enable/disable 設定
			if (SelectedDeviceOpen)
			{
				// Connected: Connect is disabled and Disconnect and module config are enabled. A
				// silent port shows only its receive box, because it has no send box.
				tspConnect.Enabled = false;
				tspDisconnect.Enabled = true;
				tspModuleConfig.Enabled = true;
				if (PortEnable_P1)
				{
					grpRecvMsg_P1.Visible = true;
					if (SilentMode_P1)
					{
						grpSendMsg_P1.Visible = false;
					}
					else
					{
						grpSendMsg_P1.Visible = true;
					}
				}
				else
				{
					grpRecvMsg_P1.Visible = false;
					grpSendMsg_P1.Visible = false;
				}
				if (PortEnable_P2)
				{
					grpRecvMsg_P2.Visible = true;
					if (SilentMode_P2)
					{
						grpSendMsg_P2.Visible = false;
					}
					else
					{
						grpSendMsg_P2.Visible = true;
					}
				}
				else
				{
					grpRecvMsg_P2.Visible = false;
					grpSendMsg_P2.Visible = false;
				}
				tsploadConfiguration.Enabled = true;
				tspsaveConfiguration.Enabled = true;
				tspsaveReceivedData.Enabled = true;
				// While connected the alive timer ticks every 500 ms. It is switched off on the
				// failed-connect branch below.
				tmrModuleAlive.Interval = 500;
				tmrModuleAlive.Enabled = true;
			}
			else
			{
				// Not connected: all four port group boxes are hidden, and the configuration and
				// save items are disabled.
				tspConnect.Enabled = true;
				tspDisconnect.Enabled = false;
				tspModuleConfig.Enabled = false;
				grpSendMsg_P1.Visible = false;
				grpRecvMsg_P1.Visible = false;
				grpSendMsg_P2.Visible = false;
				grpRecvMsg_P2.Visible = false;
				tsploadConfiguration.Enabled = false;
				tspsaveConfiguration.Enabled = false;
				tspsaveReceivedData.Enabled = false;
				tmrModuleAlive.Enabled = false;
			}
			// Blocks the UI thread for 100 ms before the per-port setup. The setup below runs
			// whenever the port flags are set, even if the connect failed.
			Thread.Sleep(100);

            // 開啟 監視視窗時的初始化
			if (PortEnable_P1)
			{
				// Port 1 setup. Setting Checked raises CheckedChanged only if the box was
				// unchecked, so the scroll flag flips only on a real change.
				SetCANRxGrid_DataSource(1, null); // 將資料庫連接到DataGridView控件上
				chkRecvMsg_P1_Scroll.Checked = true;
				rdoRecvMsg_P1_ScrollMode.Checked = true;

                btnRecvMsg_P1_Clear_Click(null, null);  // 清除 Rx 資料
				// The pause flag is forced true and then the click handler toggles it, so the end
				// state is always false (receiving) with the button reading "Rx Pause", whatever
				// it was before.
				ThreadFlag_C1Rx_RxPause = true;         // Rx 資料 Pause
				btnRecvMsg_P1_RxPause_Click(null, null);    // 執行 Pause

				// Init Tx-Frame
				SetCANTxGrid_DataSource(1, null);
				SetCANTxDGV_Initialize(1, true);
				SetCANTx_SendBtnText(1, "Send");        // Tx-Frame Period Send
				SetCANTx_HWSendBtnText(1, "HWSend");    // Tx-Frame One time Send
				btnSendMsg_P1_ClrCnt_Click(null, null);
				// ******* 開啟錄製
				RecordFlag_C1Rx = true;
				// RecordFlag_C1Rx is set to a known value before the record handler runs, so that
				// handler starts from the same state on every connect.
				btnRecordData_P1_Click(null, null);

                // 開執行緒，讀取 CAN-Rx-Frame 與 寫入 CAN-Tx-Frame
				try
				{
					// On the first connect the thread field may still be null. Abort then throws a
					// NullReferenceException, and the empty catch swallows it, as it does any
					// failure to abort.
					Thread_C1Rx_RTimeDataToDGV.Abort();
				}
				catch { }
				try
				{
					Thread_C1Tx_DGVDataToCAN.Abort();
				}
				catch { }
				// The thread calls ReadCANRxData with the device id, port 1 and true. IsBackground
				// lets the process exit while the loop is still running.
				Thread_C1Rx_RTimeDataToDGV = new Thread(new ThreadStart(delegate()
				{
					ReadCANRxData(CANHS_DEVID, 1, true);
				}));
				Thread_C1Rx_RTimeDataToDGV.Priority = ThreadPriority.Normal;
				Thread_C1Rx_RTimeDataToDGV.IsBackground = true;
				Thread_C1Rx_RTimeDataToDGV.Start();

				// The writer thread runs WriteCANTxData for port 1. It is built the same way as
				// the reader: normal priority and background.
				Thread_C1Tx_DGVDataToCAN = new Thread(new ThreadStart(delegate()
				{
					WriteCANTxData(CANHS_DEVID, 1);
				}));
				Thread_C1Tx_DGVDataToCAN.Priority = ThreadPriority.Normal;
				Thread_C1Tx_DGVDataToCAN.IsBackground = true;
				Thread_C1Tx_DGVDataToCAN.Start();
			}

			if (PortEnable_P2)
			{
				// Port 2 repeats the port 1 sequence with the C2/P2 fields and port number 2.
				SetCANRxGrid_DataSource(2, null);
				chkRecvMsg_P2_Scroll.Checked = true;
				rdoRecvMsg_P2_ScrollMode.Checked = true;

				btnRecvMsg_P2_Clear_Click(null, null);
				ThreadFlag_C2Rx_RxPause = true;
				btnRecvMsg_P2_RxPause_Click(null, null);

				// Init Tx-Frame
				SetCANTxGrid_DataSource(2, null);
				SetCANTxDGV_Initialize(2, true);
				SetCANTx_SendBtnText(2, "Send");
				SetCANTx_HWSendBtnText(2, "HWSend");
				btnSendMsg_P2_ClrCnt_Click(null, null);

				// ******* 開啟錄製
				RecordFlag_C2Rx = true;
				btnRecordData_P2_Click(null, null);

				// Init Threads of Accepting CAN Frame
				// Init Threads of Transmitting CAN Frame
				try
				{
					// The same null-tolerant abort as port 1 stops any reader and writer threads
					// left from an earlier connect before new ones are made.
					Thread_C2Rx_RTimeDataToDGV.Abort();
				}
				catch
				{
				}
				try
				{
					Thread_C2Tx_DGVDataToCAN.Abort();
				}
				catch
				{
				}
				Thread_C2Rx_RTimeDataToDGV = new Thread(new ThreadStart(delegate()
				{
					ReadCANRxData(CANHS_DEVID, 2, true);
				}));
				Thread_C2Rx_RTimeDataToDGV.Priority = ThreadPriority.Normal;
				Thread_C2Rx_RTimeDataToDGV.IsBackground = true;
				Thread_C2Rx_RTimeDataToDGV.Start();

				Thread_C2Tx_DGVDataToCAN = new Thread(new ThreadStart(delegate()
				{
					WriteCANTxData(CANHS_DEVID, 2);
				}));
				Thread_C2Tx_DGVDataToCAN.Priority = ThreadPriority.Normal;
				Thread_C2Tx_DGVDataToCAN.IsBackground = true;
				Thread_C2Tx_DGVDataToCAN.Start();
			}
			// Called with null arguments to bring the tab-dependent parts of the form in line with
			// the port setup just done.
			tabCtl_CANPort_SelectedIndexChanged(null, null);
		}

        //**********************************************************
        // Receive Message & Send Message Area
        //**********************************************************

		// Receive Message User Interface Event handler.
        
        // 按 Clear 鈕時觸發
		private void btnRecvMsg_P1_Clear_Click(System.Object sender, System.EventArgs e)
		{
			// The handler does not touch the grid itself. It sets a flag for the reader thread and
			// resets the receive count to 0 on screen.
			ThreadFlag_C1Rx_ClearDGV = true;  // 在 ReadCANRxData() thread 內清除內容
			// 清除計數器
			CAN1_RecvCnt = 0;
			SetCANRx_RecvCnt(1, CAN1_RecvCnt); // Set Receive Message Count
            // 清除 HS2-CAN 接收到的資料，避免 外部 CAN 未傳資料時，內部仍會將已收的資料重複輸送到 PC 內
			CAN_HS.CANHS_ClearCANRxBuf(CANHS_DEVID, 1);
		}
		/// <summary>
		/// Port 2 version of the clear: it sets the clear flag, zeroes the count and display, and
		/// empties the port 2 receive buffer on the device.
		/// </summary>
		private void btnRecvMsg_P2_Clear_Click(System.Object sender, System.EventArgs e)
		{
			ThreadFlag_C2Rx_ClearDGV = true;
			CAN2_RecvCnt = 0;
			SetCANRx_RecvCnt(2, CAN2_RecvCnt); // Set Receive Message Count
			CAN_HS.CANHS_ClearCANRxBuf(CANHS_DEVID, 2);
		}

        // Pause/Run 切換
		private void btnRecvMsg_P1_RxPause_Click(System.Object sender, System.EventArgs e)
		{
			// The button caption names the next action. While paused it reads "Rx Start", and
			// while running it reads "Rx Pause".
			ThreadFlag_C1Rx_RxPause = !(ThreadFlag_C1Rx_RxPause);
			if (ThreadFlag_C1Rx_RxPause)
				btnRecvMsg_P1_RxPause.Text = "Rx Start";
			else
				btnRecvMsg_P1_RxPause.Text = "Rx Pause";
		}
		/// <summary>
		/// Port 2 pause toggle, with the same caption rule as port 1.
		/// </summary>
		private void btnRecvMsg_P2_RxPause_Click(System.Object sender, System.EventArgs e)
		{
			ThreadFlag_C2Rx_RxPause = !(ThreadFlag_C2Rx_RxPause);
			if (ThreadFlag_C2Rx_RxPause)
				btnRecvMsg_P2_RxPause.Text = "Rx Start";
			else
				btnRecvMsg_P2_RxPause.Text = "Rx Pause";
		}

        // 選擇停止畫面更新
		private void chkRecvMsg_P1_Scroll_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			// The flag is toggled and Checked is never read, so it matches the box only while
			// every change raises this event once.
			ThreadFlag_C1Rx_Scrolling = !(ThreadFlag_C1Rx_Scrolling);
		}

		/// <summary>
		/// Port 2 scroll toggle. It keeps the same flip-on-every-change rule as port 1.
		/// </summary>
		private void chkRecvMsg_P2_Scroll_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			ThreadFlag_C2Rx_Scrolling = !(ThreadFlag_C2Rx_Scrolling);
		}
        //***************************************************
        // Send Message User Interface Event handler
        //***************************************************
        
        // 輸入文字格式的限制，在 txtSendMsg_P1_ID
		private void txtSendMsg_P1_ID_KeyPress(System.Object sender, KeyPressEventArgs e)
		{
			// Accepted keys are backspace (char 8), 0-9, a-f and A-F. Every other key
			// press, including other control characters, is dropped by setting Handled. Text
			// assigned by code does not pass through this filter.
			char cKeyChar = e.KeyChar;
			// 含 Backspace
			if (cKeyChar != (char) 8)
			{
				// The checks are nested, so a key is dropped only when it is outside all three
				// ranges. Example: 'g' is past 'f', outside A-F and not a digit, so Handled is
				// set; 'B' fails the a-f test but passes A-F and is kept.
				if (cKeyChar > 'f' || cKeyChar < 'a')
				{
					if (cKeyChar > 'F' || cKeyChar < 'A')
					{
						if (cKeyChar < '0' || cKeyChar > '9')
						{
							e.Handled = true;
						}
					}
				}
			}
		}

        // 輸入文字格式的限制，在 txtSendMsg_P1_D1
		private void txtSendMsg_P1_D1_KeyPress(System.Object sender, KeyPressEventArgs e)
		{
			// This is the same filter as the ID box: hex digits and backspace.
			char cKeyChar = e.KeyChar;
			// 含 Backspace
			if (cKeyChar != (char) 8)
			{
				// Same nested range test as the ID filter. For example, '3' passes the digit test
				// and is kept, while '-' fails all three tests and is dropped.
				if (cKeyChar > 'f' || cKeyChar < 'a')
				{
					if (cKeyChar > 'F' || cKeyChar < 'A')
					{
						if (cKeyChar < '0' || cKeyChar > '9')
						{
							e.Handled = true;
						}
					}
				}
			}
		}

        // 切換文字格式為大寫
		private void txtSendMsg_P1_D1_TextChanged(System.Object sender, System.EventArgs e)
		{
			((TextBox) sender).Text = ((TextBox) sender).Text.ToUpper();
			((TextBox) sender).SelectionStart = ((TextBox) sender).Text.Length;
        }

		/// <summary>
		/// On leaving a data box its text is padded to two hex digits, so "A" becomes "0A" and an
		/// empty box becomes "00".
		/// </summary>
		private void txtSendMsg_P1_D1_Leave(System.Object sender, EventArgs e)
		{
			((TextBox) sender).Text = ((TextBox) sender).Text.PadLeft(2, '0');
		}

		/// <summary>
		/// Pads the ID to the width of the selected mode: index 0 (standard) uses 3 digits and
		/// extended uses 8, so "5" becomes "005" or "00000005". Text already at or above that width
		/// is unchanged.
		/// </summary>
		private void txtSendMsg_P1_ID_Leave(System.Object sender, EventArgs e)
		{
			if (cboSendMsg_P1_Mode.SelectedIndex == 0)
			{
				txtSendMsg_P1_ID.Text = txtSendMsg_P1_ID.Text.PadLeft(3, '0');
			}
			else
			{
				txtSendMsg_P1_ID.Text = txtSendMsg_P1_ID.Text.PadLeft(8, '0');
			}
		}
		/// <summary>
		/// Port 2 ID padding on leave, using the same rule and widths as port 1: 3 digits for
		/// standard, 8 for extended.
		/// </summary>
		private void txtSendMsg_P2_ID_Leave(System.Object sender, EventArgs e)
		{
			if (cboSendMsg_P2_Mode.SelectedIndex == 0)
			{
				txtSendMsg_P2_ID.Text = txtSendMsg_P2_ID.Text.PadLeft(3, '0');
			}
			else
			{
				txtSendMsg_P2_ID.Text = txtSendMsg_P2_ID.Text.PadLeft(8, '0');
			}
		}

		/// <summary>
		/// On each edit the ID is parsed as hex and capped at the mode's limit. Example: "FFF" in
		/// standard mode is 4095 &gt; 2047, so it becomes "7FF". "20000000" in extended mode is
		/// 536870912 &gt; 536870911, so it becomes "1FFFFFFF". An empty box skips parsing.
		/// </summary>
		private void txtSendMsg_P1_ID_TextChanged(System.Object sender, System.EventArgs e)
		{
			// ID Range Checking.
			if (txtSendMsg_P1_ID.Text != "")
			{
				uint id = Convert.ToUInt32(txtSendMsg_P1_ID.Text, 16);
				if (cboSendMsg_P1_Mode.SelectedIndex == 0)  // Standard ID
				{
					if (id > 2047U)  // 0x000-0x7FF
					{
						txtSendMsg_P1_ID.Text = "7FF";
					}
				}
				else  // Extended ID
				{
					if (id > 536870911U)    // 0x00000000~0x1FFFFFFF
					{
						txtSendMsg_P1_ID.Text = "1FFFFFFF";
					}
				}
			}
			// Assigning Text puts the caret back at the start. Moving SelectionStart to the end
			// lets typing carry on after the last character. A capped value is within range, so a
			// nested pass leaves it alone.
			txtSendMsg_P1_ID.Text = txtSendMsg_P1_ID.Text.ToUpper();
			txtSendMsg_P1_ID.SelectionStart = txtSendMsg_P1_ID.Text.Length;
		}

		/// <summary>
		/// Port 2 range check with the same limits and caret handling as port 1, reading
		/// cboSendMsg_P2_Mode for the mode.
		/// </summary>
		private void txtSendMsg_P2_ID_TextChanged(System.Object sender, System.EventArgs e)
		{
			// ID Range Checking.
			if (txtSendMsg_P2_ID.Text != "")
			{
				uint id = Convert.ToUInt32(txtSendMsg_P2_ID.Text, 16);
				if (cboSendMsg_P2_Mode.SelectedIndex == 0)  // Standard ID
				{
					if (id > 2047)  // 0x000-0x7FF
					{
						txtSendMsg_P2_ID.Text = "7FF";
					}
				}
				else  // Extended ID
				{
					if (id > 536870911)    // 0x00000000~0x1FFFFFFF
					{
						txtSendMsg_P2_ID.Text = "1FFFFFFF";
					}
				}
			}
			txtSendMsg_P2_ID.Text = txtSendMsg_P2_ID.Text.ToUpper();
			txtSendMsg_P2_ID.SelectionStart = txtSendMsg_P2_ID.Text.Length;
		}

		/// <summary>
		/// On a mode change the ID value is kept and only its width changes. Example: extended
		/// "000007FF" becomes 2047, then "7ff" padded to 3 characters. The ID TextChanged handler
		/// then uppercases it.
		/// </summary>
		private void cboSendMsg_P1_Mode_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			// The changed must save
			uint Tmp_ID = Convert.ToUInt32(txtSendMsg_P1_ID.Text, 16);
			// Set the TextBox Max Length & Changed to new Value.
			if (cboSendMsg_P1_Mode.SelectedIndex == 0)
			{
				// MaxLength limits only typing, not text set by code. Switching to standard with
				// "12345678" sets the 8-character text, and the range check then caps it to "7FF".
				txtSendMsg_P1_ID.MaxLength = 3;
				txtSendMsg_P1_ID.Text = Convert.ToString(Tmp_ID, 16).PadLeft(3, '0');
			}
			else
			{
				txtSendMsg_P1_ID.MaxLength = 8;
				txtSendMsg_P1_ID.Text = Convert.ToString(Tmp_ID, 16).PadLeft(8, '0');
			}
		}
		/// <summary>
		/// Port 2 mode change, using the same keep-value and re-pad rule as port 1.
		/// </summary>
		private void cboSendMsg_P2_Mode_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			// The changed must save
			uint Tmp_ID = Convert.ToUInt32(txtSendMsg_P2_ID.Text, 16);
			// Set the TextBox Max Length & Changed to new Value.
			if (cboSendMsg_P2_Mode.SelectedIndex == 0)
			{
				txtSendMsg_P2_ID.MaxLength = 3;
				txtSendMsg_P2_ID.Text = Convert.ToString(Tmp_ID, 16).PadLeft(3, '0');
			}
			else
			{
				txtSendMsg_P2_ID.MaxLength = 8;
				txtSendMsg_P2_ID.Text = Convert.ToString(Tmp_ID, 16).PadLeft(8, '0');
			}
		}

        //*****************************************************
		// DLC Combo Box 為 Data Length Code
        // Standard ID: 接收端的資料是不設定 DLC 的，但是在傳送端需設定 DLC，接收端以此對應到數值 Length
        //*****************************************************
		private void cboSendMsg_P1_DLC_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			// Reads the RTR combo, so callers must set RTR before DLC for the boxes to match a
			// remote frame. With a data frame, DLC index N enables exactly the first N data boxes.
			// Example: index 3 enables D1 to D3.
			if (cboSendMsg_P1_RTR.SelectedIndex == 0)   // Not Remote Frame
			{
				// An index outside 0 to 8 matches no case, so the boxes keep their last state.
				switch (cboSendMsg_P1_DLC.SelectedIndex)
				{
					case 0:
						txtSendMsg_P1_D1.Enabled = false;
						txtSendMsg_P1_D2.Enabled = false;
						txtSendMsg_P1_D3.Enabled = false;
						txtSendMsg_P1_D4.Enabled = false;
						txtSendMsg_P1_D5.Enabled = false;
						txtSendMsg_P1_D6.Enabled = false;
						txtSendMsg_P1_D7.Enabled = false;
						txtSendMsg_P1_D8.Enabled = false;
						break;
					case 1:
						txtSendMsg_P1_D1.Enabled = true;
						txtSendMsg_P1_D2.Enabled = false;
						txtSendMsg_P1_D3.Enabled = false;
						txtSendMsg_P1_D4.Enabled = false;
						txtSendMsg_P1_D5.Enabled = false;
						txtSendMsg_P1_D6.Enabled = false;
						txtSendMsg_P1_D7.Enabled = false;
						txtSendMsg_P1_D8.Enabled = false;
						break;
					case 2:
						txtSendMsg_P1_D1.Enabled = true;
						txtSendMsg_P1_D2.Enabled = true;
						txtSendMsg_P1_D3.Enabled = false;
						txtSendMsg_P1_D4.Enabled = false;
						txtSendMsg_P1_D5.Enabled = false;
						txtSendMsg_P1_D6.Enabled = false;
						txtSendMsg_P1_D7.Enabled = false;
						txtSendMsg_P1_D8.Enabled = false;
						break;
					case 3:
						txtSendMsg_P1_D1.Enabled = true;
						txtSendMsg_P1_D2.Enabled = true;
						txtSendMsg_P1_D3.Enabled = true;
						txtSendMsg_P1_D4.Enabled = false;
						txtSendMsg_P1_D5.Enabled = false;
						txtSendMsg_P1_D6.Enabled = false;
						txtSendMsg_P1_D7.Enabled = false;
						txtSendMsg_P1_D8.Enabled = false;
						break;
					case 4:
						txtSendMsg_P1_D1.Enabled = true;
						txtSendMsg_P1_D2.Enabled = true;
						txtSendMsg_P1_D3.Enabled = true;
						txtSendMsg_P1_D4.Enabled = true;
						txtSendMsg_P1_D5.Enabled = false;
						txtSendMsg_P1_D6.Enabled = false;
						txtSendMsg_P1_D7.Enabled = false;
						txtSendMsg_P1_D8.Enabled = false;
						break;
					case 5:
						txtSendMsg_P1_D1.Enabled = true;
						txtSendMsg_P1_D2.Enabled = true;
						txtSendMsg_P1_D3.Enabled = true;
						txtSendMsg_P1_D4.Enabled = true;
						txtSendMsg_P1_D5.Enabled = true;
						txtSendMsg_P1_D6.Enabled = false;
						txtSendMsg_P1_D7.Enabled = false;
						txtSendMsg_P1_D8.Enabled = false;
						break;
					case 6:
						txtSendMsg_P1_D1.Enabled = true;
						txtSendMsg_P1_D2.Enabled = true;
						txtSendMsg_P1_D3.Enabled = true;
						txtSendMsg_P1_D4.Enabled = true;
						txtSendMsg_P1_D5.Enabled = true;
						txtSendMsg_P1_D6.Enabled = true;
						txtSendMsg_P1_D7.Enabled = false;
						txtSendMsg_P1_D8.Enabled = false;
						break;
					case 7:
						txtSendMsg_P1_D1.Enabled = true;
						txtSendMsg_P1_D2.Enabled = true;
						txtSendMsg_P1_D3.Enabled = true;
						txtSendMsg_P1_D4.Enabled = true;
						txtSendMsg_P1_D5.Enabled = true;
						txtSendMsg_P1_D6.Enabled = true;
						txtSendMsg_P1_D7.Enabled = true;
						txtSendMsg_P1_D8.Enabled = false;
						break;
					case 8:
						txtSendMsg_P1_D1.Enabled = true;
						txtSendMsg_P1_D2.Enabled = true;
						txtSendMsg_P1_D3.Enabled = true;
						txtSendMsg_P1_D4.Enabled = true;
						txtSendMsg_P1_D5.Enabled = true;
						txtSendMsg_P1_D6.Enabled = true;
						txtSendMsg_P1_D7.Enabled = true;
						txtSendMsg_P1_D8.Enabled = true;
						break;
				}
			}
			else   // Remote Frame
			{
				// A remote frame carries no data bytes, so all eight boxes are disabled whatever
				// the DLC.
				txtSendMsg_P1_D1.Enabled = false;
				txtSendMsg_P1_D2.Enabled = false;
				txtSendMsg_P1_D3.Enabled = false;
				txtSendMsg_P1_D4.Enabled = false;
				txtSendMsg_P1_D5.Enabled = false;
				txtSendMsg_P1_D6.Enabled = false;
				txtSendMsg_P1_D7.Enabled = false;
				txtSendMsg_P1_D8.Enabled = false;
			}
		}

		/// <summary>
		/// Port 2 DLC handler with the same RTR-first rule and N-boxes mapping as port 1.
		/// </summary>
		private void cboSendMsg_P2_DLC_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			if (cboSendMsg_P2_RTR.SelectedIndex == 0)   // Not Remote Frame
			{
				switch (cboSendMsg_P2_DLC.SelectedIndex)
				{
					case 0:
						txtSendMsg_P2_D1.Enabled = false;
						txtSendMsg_P2_D2.Enabled = false;
						txtSendMsg_P2_D3.Enabled = false;
						txtSendMsg_P2_D4.Enabled = false;
						txtSendMsg_P2_D5.Enabled = false;
						txtSendMsg_P2_D6.Enabled = false;
						txtSendMsg_P2_D7.Enabled = false;
						txtSendMsg_P2_D8.Enabled = false;
						break;
					case 1:
						txtSendMsg_P2_D1.Enabled = true;
						txtSendMsg_P2_D2.Enabled = false;
						txtSendMsg_P2_D3.Enabled = false;
						txtSendMsg_P2_D4.Enabled = false;
						txtSendMsg_P2_D5.Enabled = false;
						txtSendMsg_P2_D6.Enabled = false;
						txtSendMsg_P2_D7.Enabled = false;
						txtSendMsg_P2_D8.Enabled = false;
						break;
					case 2:
						txtSendMsg_P2_D1.Enabled = true;
						txtSendMsg_P2_D2.Enabled = true;
						txtSendMsg_P2_D3.Enabled = false;
						txtSendMsg_P2_D4.Enabled = false;
						txtSendMsg_P2_D5.Enabled = false;
						txtSendMsg_P2_D6.Enabled = false;
						txtSendMsg_P2_D7.Enabled = false;
						txtSendMsg_P2_D8.Enabled = false;
						break;
					case 3:
						txtSendMsg_P2_D1.Enabled = true;
						txtSendMsg_P2_D2.Enabled = true;
						txtSendMsg_P2_D3.Enabled = true;
						txtSendMsg_P2_D4.Enabled = false;
						txtSendMsg_P2_D5.Enabled = false;
						txtSendMsg_P2_D6.Enabled = false;
						txtSendMsg_P2_D7.Enabled = false;
						txtSendMsg_P2_D8.Enabled = false;
						break;
					case 4:
						txtSendMsg_P2_D1.Enabled = true;
						txtSendMsg_P2_D2.Enabled = true;
						txtSendMsg_P2_D3.Enabled = true;
						txtSendMsg_P2_D4.Enabled = true;
						txtSendMsg_P2_D5.Enabled = false;
						txtSendMsg_P2_D6.Enabled = false;
						txtSendMsg_P2_D7.Enabled = false;
						txtSendMsg_P2_D8.Enabled = false;
						break;
					case 5:
						txtSendMsg_P2_D1.Enabled = true;
						txtSendMsg_P2_D2.Enabled = true;
						txtSendMsg_P2_D3.Enabled = true;
						txtSendMsg_P2_D4.Enabled = true;
						txtSendMsg_P2_D5.Enabled = true;
						txtSendMsg_P2_D6.Enabled = false;
						txtSendMsg_P2_D7.Enabled = false;
						txtSendMsg_P2_D8.Enabled = false;
						break;
					case 6:
						txtSendMsg_P2_D1.Enabled = true;
						txtSendMsg_P2_D2.Enabled = true;
						txtSendMsg_P2_D3.Enabled = true;
						txtSendMsg_P2_D4.Enabled = true;
						txtSendMsg_P2_D5.Enabled = true;
						txtSendMsg_P2_D6.Enabled = true;
						txtSendMsg_P2_D7.Enabled = false;
						txtSendMsg_P2_D8.Enabled = false;
						break;
					case 7:
						txtSendMsg_P2_D1.Enabled = true;
						txtSendMsg_P2_D2.Enabled = true;
						txtSendMsg_P2_D3.Enabled = true;
						txtSendMsg_P2_D4.Enabled = true;
						txtSendMsg_P2_D5.Enabled = true;
						txtSendMsg_P2_D6.Enabled = true;
						txtSendMsg_P2_D7.Enabled = true;
						txtSendMsg_P2_D8.Enabled = false;
						break;
					case 8:
						txtSendMsg_P2_D1.Enabled = true;
						txtSendMsg_P2_D2.Enabled = true;
						txtSendMsg_P2_D3.Enabled = true;
						txtSendMsg_P2_D4.Enabled = true;
						txtSendMsg_P2_D5.Enabled = true;
						txtSendMsg_P2_D6.Enabled = true;
						txtSendMsg_P2_D7.Enabled = true;
						txtSendMsg_P2_D8.Enabled = true;
						break;
				}
			}
			else   // Remote Frame
			{
				txtSendMsg_P2_D1.Enabled = false;
				txtSendMsg_P2_D2.Enabled = false;
				txtSendMsg_P2_D3.Enabled = false;
				txtSendMsg_P2_D4.Enabled = false;
				txtSendMsg_P2_D5.Enabled = false;
				txtSendMsg_P2_D6.Enabled = false;
				txtSendMsg_P2_D7.Enabled = false;
				txtSendMsg_P2_D8.Enabled = false;
			}
		}

		/// <summary>
		/// Accepted keys are backspace, digits and '.', so a decimal number can be entered. A '.'
		/// is dropped when the text outside the selection already holds one: Add can't read two.
		/// </summary>
		private void txtSendMsg_P1_Timer_KeyPress(System.Object sender, KeyPressEventArgs e)
		{
			// Accepts only digits, backspace and at most one '.'.
			char cKeyChar = e.KeyChar;
			TextBox box = (TextBox) sender;
			// 含 Backspace
			if (cKeyChar != (char) 8)
			{
				if (cKeyChar < '0' || cKeyChar > '9')
				{
					// The '.' check ignores the selected text, because typing replaces it.
					// Example: "1.5" with nothing selected already has a '.', so a new '.' is
					// dropped. With ".5" selected, the rest is "1" and the '.' is kept.
					if (cKeyChar != '.' || box.Text.Remove(box.SelectionStart, box.SelectionLength).Contains("."))
					{
						e.Handled = true;
					}
				}
			}
		}

		/// <summary>
		/// A trailing '.' is dropped and PadLeft(1) changes only an empty box, so "5." becomes "5"
		/// and "" or a lone "." becomes "0", which Add can read.
		/// </summary>
		private void txtSendMsg_P1_Timer_Leave(System.Object sender, EventArgs e)
		{
			((TextBox) sender).Text = ((TextBox) sender).Text.TrimEnd('.').PadLeft(1, '0');
		}

		/// <summary>
		/// Resets the port 1 send count and its display. tspConnect_Click also calls it with null
		/// arguments on connect.
		/// </summary>
		private void btnSendMsg_P1_ClrCnt_Click(System.Object sender, System.EventArgs e)
		{
			CAN1_SendCnt = 0;
			SetCANTx_SendCnt(1, CAN1_SendCnt); // 顯示 Send Count Value in User-Interface.
		}

		/// <summary>
		/// Port 2 send count reset, the same as port 1.
		/// </summary>
		private void btnSendMsg_P2_ClrCnt_Click(System.Object sender, System.EventArgs e)
		{
			CAN2_SendCnt = 0;
			SetCANTx_SendCnt(2, CAN2_SendCnt); // 顯示 Send Count Value in User-Interface.
		}


		//*********************************************
		// DataGridView event handler
		//*********************************************
		private void dgvSendMsg_P1_CellClick(System.Object sender, DataGridViewCellEventArgs e)
		{
			// A click on a column header gives row -1; the row selected before stays selected.
			if (e.RowIndex < 0) return;
			// Set HWSend DataGridView 目前所點選的資料行編號。
			CAN1TxDGV_SelectedRowNo = e.RowIndex;

			// 依目前該資料行的 [Timer, List] 狀態顯示
			switch (CAN1TxFrame[CAN1TxDGV_SelectedRowNo].Status)
			{
				// The captions follow the row's status. A status matching none of these cases
				// leaves both captions as they were.
				case (int)CANTxStatus.NONE: // [Send/Pause] 顯示（未使用），[HWSend/HWStop] 顯示（未使用）
					SetCANTx_SendBtnText(1, "Send");
					SetCANTx_HWSendBtnText(1, "HWSend");
					break;
				case (int)CANTxStatus.Sending: // [Pause/Send] 顯示（使用中），[HWSend/HWStop] 顯示（未使用）
					SetCANTx_SendBtnText(1, "Pause");
					SetCANTx_HWSendBtnText(1, "HWSend");
					break;
				case (int)CANTxStatus.HWSending: // [Send/Pause] 顯示（未使用），[HWStop/HWSend] 顯示（執行中）
				case (int)CANTxStatus.HWSendStart: // [Send/Pause] 顯示（未使用），[HWStop/HWSend] 顯示（執行中）
					SetCANTx_SendBtnText(1, "Send");
					SetCANTx_HWSendBtnText(1, "HWStop");
					break;
			}

			// Mode is set before the ID. The range check in txtSendMsg_P1_ID_TextChanged reads the
			// mode combo, so the new ID is checked against the row's own mode. Only MODE2A counts
			// as standard, and any other MODE shows as extended.
			if (CAN1TxFrame[CAN1TxDGV_SelectedRowNo].MODE == (int)CANMode.MODE2A) // Standard ID
			{
				cboSendMsg_P1_Mode.SelectedIndex = 0; // Standard ID
				// X3 and X8 give fixed-width uppercase hex. Example: ID 0x123 shows as "123" in
				// standard mode, and 0x1ABCDEF shows as "01ABCDEF" in extended mode.
				txtSendMsg_P1_ID.Text = string.Format("{0:X3}", CAN1TxFrame[CAN1TxDGV_SelectedRowNo].ID);  // Set ID, Standard ID always 3. Extended ID always 8.
			}
			else
			{
				cboSendMsg_P1_Mode.SelectedIndex = 1; // Extended ID
				txtSendMsg_P1_ID.Text = string.Format("{0:X8}", CAN1TxFrame[CAN1TxDGV_SelectedRowNo].ID);  // Set ID, Standard ID always 3. Extended ID always 8.
			}
			// RTR is set before DLC because the DLC handler reads the RTR combo to decide whether
			// any data boxes are enabled. If the DLC index is already equal, no
			// SelectedIndexChanged fires, so the box states are not recalculated.
			if (CAN1TxFrame[CAN1TxDGV_SelectedRowNo].RTR == 0) // Not Remote Frame
			{
				cboSendMsg_P1_RTR.SelectedIndex = 0;
			}
			else
			{
				cboSendMsg_P1_RTR.SelectedIndex = 1; // is RTR
			}
			// DLC is used directly as the combo index, so a stored DLC must lie within the combo's
			// items.
			cboSendMsg_P1_DLC.SelectedIndex = CAN1TxFrame[CAN1TxDGV_SelectedRowNo].DLC; // CAN1_NewTxMsg.DLC

			// Set txtSendMsg_P1_Data[1~8]
			txtSendMsg_P1_D1.Text = string.Format("{0:X2}", CAN1TxFrame[CAN1TxDGV_SelectedRowNo].DATA[0]);
			// All eight bytes are shown even when DLC is smaller. Boxes past the DLC keep their
			// stored values but stay disabled.
			txtSendMsg_P1_D2.Text = string.Format("{0:X2}", CAN1TxFrame[CAN1TxDGV_SelectedRowNo].DATA[1]);
			txtSendMsg_P1_D3.Text = string.Format("{0:X2}", CAN1TxFrame[CAN1TxDGV_SelectedRowNo].DATA[2]);
			txtSendMsg_P1_D4.Text = string.Format("{0:X2}", CAN1TxFrame[CAN1TxDGV_SelectedRowNo].DATA[3]);
			txtSendMsg_P1_D5.Text = string.Format("{0:X2}", CAN1TxFrame[CAN1TxDGV_SelectedRowNo].DATA[4]);
			txtSendMsg_P1_D6.Text = string.Format("{0:X2}", CAN1TxFrame[CAN1TxDGV_SelectedRowNo].DATA[5]);
			txtSendMsg_P1_D7.Text = string.Format("{0:X2}", CAN1TxFrame[CAN1TxDGV_SelectedRowNo].DATA[6]);
			txtSendMsg_P1_D8.Text = string.Format("{0:X2}", CAN1TxFrame[CAN1TxDGV_SelectedRowNo].DATA[7]);

			// The timer box is filled last with the row's stored Timer value.
			txtSendMsg_P1_Timer.Text = Convert.ToString(CAN1TxFrame[CAN1TxDGV_SelectedRowNo].Timer);
		}

		/// <summary>
		/// Port 2 row click. A header click gives row -1 and returns early. Otherwise it fills the
		/// port 2 boxes from CAN2TxFrame in the same order and for the same reasons as port 1.
		/// </summary>
		private void dgvSendMsg_P2_CellClick(System.Object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0) return;
			CAN2TxDGV_SelectedRowNo = e.RowIndex;
			// To Know HWSend DataGridView is user to click which one Row-ID
			switch (CAN2TxFrame[CAN2TxDGV_SelectedRowNo].Status)
			{
				// This is the same mapping as port 1.
				case (int)CANTxStatus.NONE:
					SetCANTx_SendBtnText(2, "Send");
					SetCANTx_HWSendBtnText(2, "HWSend");
					break;
				case (int)CANTxStatus.Sending:
					SetCANTx_SendBtnText(2, "Pause");
					SetCANTx_HWSendBtnText(2, "HWSend");
					break;
				case (int)CANTxStatus.HWSending:
				case (int)CANTxStatus.HWSendStart:
					SetCANTx_SendBtnText(2, "Send");
					SetCANTx_HWSendBtnText(2, "HWStop");
					break;
			}

			// Mode is set before the ID so that txtSendMsg_P2_ID_TextChanged checks the new ID
			// against this row's mode.
			if (CAN2TxFrame[CAN2TxDGV_SelectedRowNo].MODE == (int)CANMode.MODE2A) // Standard ID
			{
				cboSendMsg_P2_Mode.SelectedIndex = 0; // Standard ID
				txtSendMsg_P2_ID.Text = string.Format("{0:X3}", CAN2TxFrame[CAN2TxDGV_SelectedRowNo].ID);  // Set ID, Standard ID always 3. Extended ID always 8.
			}
			else
			{
				cboSendMsg_P2_Mode.SelectedIndex = 1; // Extended ID
				txtSendMsg_P2_ID.Text = string.Format("{0:X8}", CAN2TxFrame[CAN2TxDGV_SelectedRowNo].ID);  // Set ID, Standard ID always 3. Extended ID always 8.
			}
			// RTR is set ahead of DLC so the DLC handler sees this row's frame type.
			if (CAN2TxFrame[CAN2TxDGV_SelectedRowNo].RTR == 0) // Not Remote Frame
			{
				cboSendMsg_P2_RTR.SelectedIndex = 0;
			}
			else
			{
				cboSendMsg_P2_RTR.SelectedIndex = 1; // is RTR
			}
			// The stored DLC is used as the combo index, as it is for port 1.
			cboSendMsg_P2_DLC.SelectedIndex = CAN2TxFrame[CAN2TxDGV_SelectedRowNo].DLC; // CAN2_NewTxMsg.DLC

			// Set txtSendMsg_P2_Data[1~8]
			txtSendMsg_P2_D1.Text = string.Format("{0:X2}", CAN2TxFrame[CAN2TxDGV_SelectedRowNo].DATA[0]);
			// The remaining bytes are shown as two hex digits each, regardless of DLC.
			txtSendMsg_P2_D2.Text = string.Format("{0:X2}", CAN2TxFrame[CAN2TxDGV_SelectedRowNo].DATA[1]);
			txtSendMsg_P2_D3.Text = string.Format("{0:X2}", CAN2TxFrame[CAN2TxDGV_SelectedRowNo].DATA[2]);
			txtSendMsg_P2_D4.Text = string.Format("{0:X2}", CAN2TxFrame[CAN2TxDGV_SelectedRowNo].DATA[3]);
			txtSendMsg_P2_D5.Text = string.Format("{0:X2}", CAN2TxFrame[CAN2TxDGV_SelectedRowNo].DATA[4]);
			txtSendMsg_P2_D6.Text = string.Format("{0:X2}", CAN2TxFrame[CAN2TxDGV_SelectedRowNo].DATA[5]);
			txtSendMsg_P2_D7.Text = string.Format("{0:X2}", CAN2TxFrame[CAN2TxDGV_SelectedRowNo].DATA[6]);
			txtSendMsg_P2_D8.Text = string.Format("{0:X2}", CAN2TxFrame[CAN2TxDGV_SelectedRowNo].DATA[7]);

			// The timer box is filled last with the row's stored Timer value, as for port 1.
			txtSendMsg_P2_Timer.Text = Convert.ToString(CAN2TxFrame[CAN2TxDGV_SelectedRowNo].Timer);
		}
	}
}
