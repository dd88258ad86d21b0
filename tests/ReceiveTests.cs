/*
 * Checks the main form's receive side. This covers the scroll-mode grid with one row per frame,
 * list mode with one row per ID, pause, clear, auto-scroll, recording to a file, saving shown rows
 * and disconnecting. Frames are injected with SendFrom from the opposite port: a frame sent from
 * port 2 lands in DataTable_CAN1RxDGV, and one from port 1 lands in DataTable_CAN2RxDGV. Rows
 * arrive asynchronously, so each check first waits with WaitFor for the row count or counter it
 * relies on.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using CAN_HS_Net;
using NUnit.Framework;

namespace I_7565_HS2_Utility.Tests
{
    public class ReceiveTests : FormTestBase
    {
        [Test]
        public void ScrollModeShowsEachFrameAsARowAndCountsThem()
        {
            ConnectAndWait();
            SendFrom(2, 0, 0x123, 0, 0x11, 0x22, 0xA3);
            SendFrom(2, 1, 0x1ABCDEF, 1, 0, 0, 0, 0);
            DataGridView grid = Get<DataGridView>("dgvRecvMsg_P1");
            WaitFor(() => form.DataTable_CAN1RxDGV.Rows.Count == 2, "two rows");
            WaitFor(() => Get<TextBox>("txtRecvMsg_P1_RecvCnt").Text == "2", "count 2");

            // Scroll-mode columns are index, mode, ID, RTR, DLC, D1 to D8, and the timestamp at
            // column 13. An 11-bit ID is padded to three hex digits and a 29-bit ID to eight, and
            // bytes past the DLC stay empty.
            Assert.AreEqual(new[] { "0", "0", "123", "No", "3", "11", "22", "A3", "", "", "", "", "" },
                            Enumerable.Range(0, 13).Select(c => Cell(grid, 0, c)).ToArray());
            StringAssert.IsMatch(@"^\d+\.\d{6}$", Cell(grid, 0, 13));
            // The RTR frame shows its DLC of 4 but no data, even though four bytes were passed to
            // SendFrom.
            Assert.AreEqual(new[] { "1", "1", "01ABCDEF", "Yes", "4", "", "", "", "" },
                            Enumerable.Range(0, 9).Select(c => Cell(grid, 1, c)).ToArray());
            Assert.AreEqual(0, form.DataTable_CAN2RxDGV.Rows.Count);
        }
    

        [Test]
        public void ListModeKeepsOneRowPerIdWithCountAndIntervals()
        {
            ConnectAndWait();
            DataGridView grid = Get<DataGridView>("dgvRecvMsg_P1");
            // A first frame in scroll mode tells the module's clock, so that the list mode's first
            // frame can be sent just past a whole second (a time with leading zeros).
            Stopwatch sw = Stopwatch.StartNew();
            SendFrom(2, 0, 0x7, 0);
            double sentAt = sw.Elapsed.TotalSeconds;
            WaitFor(() => form.DataTable_CAN1RxDGV.Rows.Count == 1, "probe row");
            // The probe row's timestamp is the module's clock on arrival. Later module times are
            // estimated as moduleAt plus the stopwatch time since sentAt, ignoring transfer delay.
            double moduleAt = double.Parse(Cell(grid, 0, 13));

            Get<RadioButton>("rdoRecvMsg_P1_OverwriteMode").PerformClick();
            // Switching to list mode rebuilds the grid with 14 columns, Num first, and 50 rows. It
            // also disables the scroll check box.
            WaitFor(() => grid.Columns.Count == 14 && grid.Columns[0].Name == "Num" && grid.RowCount == 50, "list grid");
            Assert.IsFalse(Get<CheckBox>("chkRecvMsg_P1_Scroll").Enabled);

            // Waits until the estimated module time is 0.02 to 0.06 s past a whole second, e.g.
            // 12.03. The 0x200 frame's fraction then starts with 0, and the window leaves margin
            // for error in the estimate.
            WaitFor(() =>
            {
                double t = moduleAt + sw.Elapsed.TotalSeconds - sentAt;
                return t - Math.Floor(t) > 0.02 && t - Math.Floor(t) < 0.06;
            }, "module time just past a whole second");
            SendFrom(2, 0, 0x200, 0, 2);
            SendFrom(2, 0, 0x100, 0, 1, 0x11);
            Thread.Sleep(150);
            SendFrom(2, 0, 0x100, 0, 3);
            Thread.Sleep(50);
            SendFrom(2, 0, 0x100, 0, 4);
            // The count includes the probe received before the switch: one probe, one 0x200 and
            // three 0x100 frames make 5.
            WaitFor(() => Get<TextBox>("txtRecvMsg_P1_RecvCnt").Text == "5", "count of all five frames");

            // The probe's row does not carry over, so two IDs give two rows. Column 0 counts each
            // ID's frames, so 0x100 shows 3.
            Assert.AreEqual(2, form.DataTable_CAN1RxDGV.Rows.Count);
            // The ID's first frame had two bytes, the later ones one: D2 is empty again.
            Assert.AreEqual(new[] { "3", "100", "1", "04", "" }, new[] { Cell(grid, 1, 0), Cell(grid, 1, 2), Cell(grid, 1, 4), Cell(grid, 1, 5), Cell(grid, 1, 6) });
            // In list mode the time column reads "last (max/min)" with four decimals, taken from
            // intervals between frames of the same ID. With gaps of about 150 ms then 50 ms, the
            // last interval equals the minimum, and the maximum is at least 0.15.
            Match m = Regex.Match(Cell(grid, 1, 13), @"^(\d+\.\d{4}) \((\d+\.\d{4})/(\d+\.\d{4})\)$");
            Assert.IsTrue(m.Success, Cell(grid, 1, 13));
            double last = double.Parse(m.Groups[1].Value), max = double.Parse(m.Groups[2].Value), min = double.Parse(m.Groups[3].Value);
            Assert.AreEqual(last, min);
            Assert.That(max, Is.GreaterThanOrEqualTo(0.15).And.GreaterThan(min));
            Assert.AreEqual(new[] { "1", "200", "02" }, new[] { Cell(grid, 0, 0), Cell(grid, 0, 2), Cell(grid, 0, 5) });
            // The single 0x200 frame shows a plain timestamp whose fraction keeps its leading
            // zero, as in 12.034567.
            StringAssert.IsMatch(@"^\d+\.0\d{5}$", Cell(grid, 0, 13));
        }
    

        [Test]
        public void RxPauseClearAndScroll()
        {
            ConnectAndWait();
            DataGridView grid = Get<DataGridView>("dgvRecvMsg_P1");
            TextBox count = Get<TextBox>("txtRecvMsg_P1_RecvCnt");
            Button pause = Get<Button>("btnRecvMsg_P1_RxPause");
            uint waiting = 1;

            // Paused: frames are drained from the module but neither shown nor counted.
            pause.PerformClick();
            Assert.AreEqual("Rx Start", pause.Text);
            SendFrom(2, 0, 0x10, 0, 1);
            SendFrom(2, 0, 0x11, 0, 2);
            // Both the call's return code and the pending count must be 0, showing the form kept
            // reading the module while paused. The pump then gives any late row time to appear.
            WaitFor(() => CAN_HS.CANHS_GetCANRxMsgCount(1, 1, ref waiting) == 0 && waiting == 0, "queue drained");
            Pump(300);
            Assert.AreEqual(0, form.DataTable_CAN1RxDGV.Rows.Count);
            Assert.AreEqual("0", count.Text);
            pause.PerformClick();
            Assert.AreEqual("Rx Pause", pause.Text);

            // Scrolling keeps the newest row in view; without it the view stays where it is.
            for (int i = 0; i < 60; i++) SendFrom(2, 0, 0x20, 0, (byte)i);
            WaitFor(() => form.DataTable_CAN1RxDGV.Rows.Count == 60, "60 rows");
            // With 60 rows, the grid must have scrolled so that row 59, the newest, is fully
            // displayed.
            WaitFor(() => grid.FirstDisplayedScrollingRowIndex > 0 && InView(grid, 59), "scrolled to row 59");
            Get<CheckBox>("chkRecvMsg_P1_Scroll").Checked = false;
            // With scrolling off, this position must survive 60 more frames, and the count of 120
            // proves they were received.
            int first = grid.FirstDisplayedScrollingRowIndex;
            for (int i = 0; i < 60; i++) SendFrom(2, 0, 0x21, 0, (byte)i);
            WaitFor(() => count.Text == "120", "count 120");
            Pump(300);
            Assert.AreEqual(first, grid.FirstDisplayedScrollingRowIndex);
            Get<CheckBox>("chkRecvMsg_P1_Scroll").Checked = true;
            WaitFor(() => InView(grid, 119), "scrolled to row 119");

            // Clear empties the grid, the count and the module's queue.
            Get<Button>("btnRecvMsg_P1_Clear").PerformClick();
            WaitFor(() => form.DataTable_CAN1RxDGV.Rows.Count == 0, "cleared grid");
            Assert.AreEqual("0", count.Text);
            SendFrom(2, 0, 0x30, 0, 9);
            WaitFor(() => form.DataTable_CAN1RxDGV.Rows.Count == 1, "one row after clear");
            // A fresh frame gets index 0, showing that the numbering restarted.
            Assert.AreEqual("0", Cell(grid, 0, 0));
            Assert.AreEqual("030", Cell(grid, 0, 2));
        }

        [Test]
        public void RecordWritesReceivedFramesToCANnFile()
        {
            ConnectAndWait();
            Get<TabControl>("tabCtl_CANPort").SelectedIndex = 1;
            Button record = Get<Button>("btnRecordData_P2");
            record.PerformClick();
            Assert.AreEqual("Stop Record", record.Text);
            string path = form.RecordFilePath_C2Rx;
            StringAssert.IsMatch(@"CAN2_\d{14}\.txt$", path);
            Assert.AreEqual(AppPaths.Path, Path.GetDirectoryName(path) + Path.DirectorySeparatorChar);

            SendFrom(1, 0, 0x123, 0, 0x11, 0x22);
            SendFrom(1, 1, 0x1ABCDEF, 1);
            WaitFor(() => form.DataTable_CAN2RxDGV.Rows.Count == 2, "two rows");
            record.PerformClick();
            Assert.AreEqual("Start Record", record.Text);
            // This frame, received after Stop Record, shows in the grid but must not reach the
            // file.
            SendFrom(1, 0, 0x124, 0);
            WaitFor(() => form.DataTable_CAN2RxDGV.Rows.Count == 3, "three rows");

            string[] lines = File.ReadAllLines(path);
            // The file holds a quoted header, one quoted line per frame received while recording,
            // and a trailing empty line: 4 lines for 2 frames.
            Assert.AreEqual(4, lines.Length);
            Assert.AreEqual("\"     No  MODE    ID(hex)   RTR   DLC    D1    D2    D3    D4    D5    D6    D7    D8     TimeStamp(sec)\"", lines[0]);
            StringAssert.IsMatch(@"^""      0    0         123    No    2     11    22\s+\d+\.\d{6}""$", lines[1]);
            StringAssert.IsMatch(@"^""      1    1    01ABCDEF   Yes    0\s+\d+\.\d{6}""$", lines[2]);
            Assert.AreEqual("", lines[3]);
        }

        [Test]
        public void SaveReceivedDataWritesTheShownPortsRows()
        {
            ConnectAndWait();
            SendFrom(1, 0, 0x55, 0, 0xAA);
            SendFrom(2, 0, 0x66, 0, 0xBB);
            WaitFor(() => form.DataTable_CAN2RxDGV.Rows.Count == 1 && form.DataTable_CAN1RxDGV.Rows.Count == 1, "a row on each port");
            // With port 2's tab shown, only CAN2's table is saved. That is the 0x55 frame sent
            // from port 1, not the 0x66 frame in CAN1's table.
            Get<TabControl>("tabCtl_CANPort").SelectedIndex = 1;
            AnswerFileDialog(Path.Combine(tempDir, "received"));
            Get<ToolStripMenuItem>("tspsaveReceivedData").PerformClick();

            // The dialog answer had no extension, and the saved file gets .txt.
            string[] lines = File.ReadAllLines(Path.Combine(tempDir, "received.txt"));
            Assert.AreEqual(3, lines.Length);
            StringAssert.StartsWith("\"     No  MODE", lines[0]);
            StringAssert.IsMatch(@"^""      0    0         055    No    1     AA\s+\d+\.\d{6}""$", lines[1]);
            Assert.AreEqual("", lines[2]);
        }

        [Test]
        public void DisconnectClosesModuleHidesPanelsAndStopsRecording()
        {
            ConnectAndWait();
            Get<Button>("btnRecordData_P1").PerformClick();
            Assert.IsTrue(form.RecordFlag_C1Rx);
            Get<ToolStripMenuItem>("tspDisconnect").PerformClick();

            uint status = 0;
            Assert.AreNotEqual(0, CAN_HS.CANHS_GetModuleStatus(1, ref status));
            Assert.IsFalse(form.SelectedDeviceOpen);
            Assert.IsFalse(form.RecordFlag_C1Rx);
            Assert.IsNull(form.twDevice_P1);
            Assert.AreEqual("Start Record", Get<Button>("btnRecordData_P1").Text);
            Assert.IsTrue(Get<ToolStripMenuItem>("tspConnect").Enabled);
            // Each module-dependent menu item must be disabled again. The item name is the
            // assertion message, so a failure says which one.
            foreach (string item in new[] { "tspDisconnect", "tsploadConfiguration", "tspsaveConfiguration", "tspsaveReceivedData", "tspModuleConfig" })
                Assert.IsFalse(Get<ToolStripMenuItem>(item).Enabled, item);
            Assert.AreEqual("PortStatus: Disable", Get<ToolStripStatusLabel>("tsslabel_PortStatus").Text);
            foreach (int tab in new[] { 0, 1 })
            {
                Get<TabControl>("tabCtl_CANPort").SelectedIndex = tab;
                // The tab switch is pumped so that visibility on the newly shown page has settled
                // before it is read.
                Application.DoEvents();
                Assert.IsFalse(Get<GroupBox>("grpRecvMsg_P" + (tab + 1)).Visible);
                Assert.IsFalse(Get<GroupBox>("grpSendMsg_P" + (tab + 1)).Visible);
            }
        }
    

        /// <summary>
        /// A row counts only when fully displayed: DisplayedRowCount(false) leaves out a partly
        /// shown last row.
        /// </summary>
        private static bool InView(DataGridView grid, int row)
        {
            return row >= grid.FirstDisplayedScrollingRowIndex && row < grid.FirstDisplayedScrollingRowIndex + grid.DisplayedRowCount(false);
        }
    }
}
