/*
 * Exercises the module configuration dialog against a connected module: status queries, whitelist
 * and blacklist modes, and the CAN ID filter lists with add, delete, clear, send, read-back, save
 * and load. Each test opens the dialog through WithModuleConfig and works inside its callback. It
 * then checks the module's state afterwards, either through CAN_HS calls or by reopening the
 * dialog. Controls for port 1 and 2 carry _P1 and _P2 suffixes, and the port tab is switched
 * before port 2's controls are used. A frame sent from one port arrives in the other port's
 * receive table, which lets the filter test prove that the lists reached the module.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CAN_HS_Net;
using NUnit.Framework;

namespace I_7565_HS2_Utility.Tests
{
    public class ModuleConfigTests : FormTestBase
    {
        /// <summary>
        /// Opens the module configuration dialog from the menu and runs act inside it.
        /// </summary>
        private void WithModuleConfig(Action<frmModuleConfig> act)
        {
            // The handler is registered before the menu click. act may dispose the dialog itself,
            // as query option 3 does, so Close is called only on a dialog that is still alive.
            Answer<frmModuleConfig>(dlg =>
            {
                act(dlg);
                if (!dlg.IsDisposed) dlg.Close();
            });
            Get<ToolStripMenuItem>("tspModuleConfig").PerformClick();
            ThrowIfAnswerFailed();
        }

        /// <summary>
        /// Selects a query by its position in cboConfigOption, sends it and returns every line of
        /// the response list. Option 3 ends with the dialog disposed and the device closed, so
        /// callers use it only for that effect.
        /// </summary>
        private static string[] Query(frmModuleConfig dlg, int option)
        {
            Get<ComboBox>(dlg, "cboConfigOption").SelectedIndex = option;
            Get<Button>(dlg, "btnSend").PerformClick();
            return Get<ListBox>(dlg, "lstResponse").Items.Cast<string>().ToArray();
        }

        /// <summary>
        /// Builds control names from the port number, so port 2's tab must be showing first. The
        /// defaults give an 11-bit data-frame ID. The ID text is read as hex and shown zero-padded,
        /// so "5" becomes 005.
        /// </summary>
        private static void AddFilterID(frmModuleConfig dlg, int port, string id, bool bits29 = false, bool rtr = false)
        {
            Get<RadioButton>(dlg, (bits29 ? "rdoCID_20B_P" : "rdoCID_20A_P") + port).Checked = true;
            Get<RadioButton>(dlg, (rtr ? "rdoCID_RTR_P" : "rdoCID_Data_P") + port).Checked = true;
            Get<TextBox>(dlg, "txtCANFilterID_P" + port).Text = id;
            Get<Button>(dlg, "btnAddCANFID_P" + port).PerformClick();
        }

        /// <summary>
        /// Joins columns 1 to 3 (format, frame type and padded ID) into one string per row, e.g.
        /// "11-bit DATA 005". Column 0 holds the row index.
        /// </summary>
        private static string[] ListRows(DataGridView grid)
        {
            return Enumerable.Range(0, grid.RowCount).Select(r => Cell(grid, r, 1) + " " + Cell(grid, r, 2) + " " + Cell(grid, r, 3)).ToArray();
        }

        [Test]
        public void QueriesShowModuleAndPortStatusAndResetDisconnects()
        {
            ConnectAndWait();
            WithModuleConfig(dlg =>
            {
                Assert.AreEqual(new[] { "Module FW Ver = v1.00", "Module Status = 0x00000000" }, Query(dlg, 0));
                Assert.AreEqual(new[] { "CAN1 Status = 0x00000000", "CAN1 Error Counter = 0x00000000", "CAN1 Buffer Status = 0x00000000" }, Query(dlg, 1));
                // Seven frames sent from port 1 arrive on CAN2, so port 2's receive-rate query
                // reports 7.
                for (int i = 0; i < 7; i++) SendFrom(1, 0, 0x300, 0);
                Get<TabControl>(dlg, "tabCtl_CANPort").SelectedIndex = 1;
                Assert.AreEqual(new[] { "CAN2 Rx FPS = 7" }, Query(dlg, 2));
                StringAssert.StartsWith("CAN2 Status", Query(dlg, 1)[0]);

                Query(dlg, 3);
                Assert.IsTrue(dlg.IsDisposed);
            });
            uint status = 0;
            // After the reset, the status call on this handle returns a nonzero error code, and
            // the form shows itself disconnected.
            Assert.AreNotEqual(0, CAN_HS.CANHS_GetModuleStatus(1, ref status));
            Assert.IsFalse(form.SelectedDeviceOpen);
            Assert.IsTrue(Get<ToolStripMenuItem>("tspConnect").Enabled);
            Assert.IsFalse(Get<GroupBox>("grpRecvMsg_P1").Visible);
        }

        [Test]
        public void ListModesAreSentToTheModuleAndReadBack()
        {
            ConnectAndWait();
            byte mode = 0;
            WithModuleConfig(dlg =>
            {
                Assert.IsTrue(Get<RadioButton>(dlg, "rdoWlistModeDisable_P1").Checked);
                Get<RadioButton>(dlg, "rdoWlistModeEnable_P1").PerformClick();
                Get<TabControl>(dlg, "tabCtl_CANPort").SelectedIndex = 1;
                Get<RadioButton>(dlg, "rdoBlistModeEnable_P2").PerformClick();
            });
            // Modes are read straight from the module: 1 is enabled and 0 is disabled. Port 1's
            // blacklist stays 0 because only its whitelist was enabled.
            Assert.AreEqual(0, CAN_HS.CANHS_GetCANWhiteListMode(1, 1, ref mode));
            Assert.AreEqual(1, mode);
            CAN_HS.CANHS_GetCANBlackListMode(1, 2, ref mode);
            Assert.AreEqual(1, mode);
            CAN_HS.CANHS_GetCANBlackListMode(1, 1, ref mode);
            Assert.AreEqual(0, mode);

            WithModuleConfig(dlg =>
            {
                // The reopened dialog shows the modes as the module holds them, not the disabled
                // defaults seen on the first open.
                Assert.IsTrue(Get<RadioButton>(dlg, "rdoWlistModeEnable_P1").Checked);
                Assert.IsTrue(Get<RadioButton>(dlg, "rdoBlistModeDisable_P1").Checked);
                Assert.IsTrue(Get<RadioButton>(dlg, "rdoBlistModeEnable_P2").Checked);
                Get<RadioButton>(dlg, "rdoWlistModeDisable_P1").PerformClick();
            });
            CAN_HS.CANHS_GetCANWhiteListMode(1, 1, ref mode);
            Assert.AreEqual(0, mode);
        }

        [Test]
        public void FilterListAddKeepsSortedUniqueAndLimitedDeleteAndClear()
        {
            ConnectAndWait();
            WithModuleConfig(dlg =>
            {
                DataGridView list = Get<DataGridView>(dlg, "dgvCANIDWlist_P1");
                // A comma typed into the ID box is refused.
                Assert.IsFalse(Type(Get<TextBox>(dlg, "txtCANFilterID_P1"), ','));
                AddFilterID(dlg, 1, "123");
                AddFilterID(dlg, 1, "100", bits29: true, rtr: true);
                AddFilterID(dlg, 1, "10", rtr: true);
                AddFilterID(dlg, 1, "5");
                // Rows are kept sorted on the encoded frame ID. RTR adds 0x40000000, as the RTR
                // 010 entry's 0x40000010 below shows. So data IDs 0x005 and 0x123 come before it,
                // and the 29-bit RTR entry sorts last.
                Assert.AreEqual(new[] { "11-bit DATA 005", "11-bit DATA 123", "11-bit RTR 010", "29-bit RTR 00000100" }, ListRows(list));
                Assert.AreEqual(new[] { "0", "1", "2", "3" }, Enumerable.Range(0, 4).Select(r => Cell(list, r, 0)).ToArray());

                // A duplicate only selects its row.
                AddFilterID(dlg, 1, "123");
                Assert.AreEqual(4, list.RowCount);
                Assert.AreEqual(1, dlg.CAN1WlistDGV_SelectedRowNo);

                // Delete removes the row selected by the duplicate (123). The frame array shifts
                // with it, so index 1 is now RTR 010, whose stored ID is 0x10 plus the RTR flag
                // 0x40000000.
                Get<Button>(dlg, "btnDelRow_P1").PerformClick();
                Assert.AreEqual(new[] { "11-bit DATA 005", "11-bit RTR 010", "29-bit RTR 00000100" }, ListRows(list));
                Assert.AreEqual(0x40000010u, dlg.CAN1WlistFrame[1].CANID);

                Get<Button>(dlg, "btnClearTable_P1").PerformClick();
                Assert.AreEqual(0, list.RowCount);

                // At most 128 IDs: the 129th is refused with a message.
                for (int i = 0; i < 128; i++) AddFilterID(dlg, 1, (0x200 + i).ToString("X"));
                // The message handler is armed only after the 128 accepted IDs (0x200 to 0x27F).
                // The single message collected must therefore come from the refused 7FF.
                List<string> messages = AnswerMessageBox();
                AddFilterID(dlg, 1, "7FF");
                Assert.AreEqual(128, list.RowCount);
                StringAssert.Contains("Maximum support 128 CAN filter IDs.", messages.Single());
            });
        }

        [Test]
        public void FilterListsSetToModuleFilterReceivedFramesAndGetReadsThemBack()
        {
            ConnectAndWait();
            WithModuleConfig(dlg =>
            {
                // Port 1 gets a whitelist holding 123, and port 2 a blacklist holding the 29-bit
                // 1ABCDEF. Each list is sent with its Set button before its mode is enabled.
                AddFilterID(dlg, 1, "123");
                Get<Button>(dlg, "btnSetlistID_P1").PerformClick();
                Get<RadioButton>(dlg, "rdoWlistModeEnable_P1").PerformClick();

                Get<TabControl>(dlg, "tabCtl_CANPort").SelectedIndex = 1;
                Get<TabControl>(dlg, "tabctlCANIDlist_P2").SelectedIndex = 1;
                // Inner tab 1 is the blacklist page, as its Set button's caption shows.
                Assert.AreEqual("Set CAN Blacklist IDs", Get<Button>(dlg, "btnSetlistID_P2").Text);
                AddFilterID(dlg, 2, "1ABCDEF", bits29: true);
                Get<Button>(dlg, "btnSetlistID_P2").PerformClick();
                Get<RadioButton>(dlg, "rdoBlistModeEnable_P2").PerformClick();
            });

            // On CAN1, the whitelist drops 0x124 and passes 0x123. On CAN2, the blacklist drops
            // the 29-bit 0x1ABCDEF, while the 11-bit frame 0x1ABCDEF & 0x7FF = 0x5EF passes. Each
            // table should end with one row.
            SendFrom(2, 0, 0x124, 0);
            SendFrom(2, 0, 0x123, 0);
            SendFrom(1, 1, 0x1ABCDEF, 0);
            SendFrom(1, 0, 0x1ABCDEF & 0x7FF, 0);
            WaitFor(() => form.DataTable_CAN1RxDGV.Rows.Count == 1 && form.DataTable_CAN2RxDGV.Rows.Count == 1, "the frames that pass");
            // Pumping another 300 ms gives any frame that passed by mistake time to appear before
            // the rows are checked.
            Pump(300);
            Assert.AreEqual("123", form.DataTable_CAN1RxDGV.Rows[0][2]);
            Assert.AreEqual("5EF", form.DataTable_CAN2RxDGV.Rows[0][2]);

            WithModuleConfig(dlg =>
            {
                DataGridView list = Get<DataGridView>(dlg, "dgvCANIDWlist_P1");
                // A newly opened dialog starts with an empty list; only Get fills it, from what
                // the module holds.
                Assert.AreEqual(0, list.RowCount);
                Get<Button>(dlg, "btnGetlistID_P1").PerformClick();
                Assert.AreEqual(new[] { "11-bit DATA 123" }, ListRows(list));
                Get<TabControl>(dlg, "tabCtl_CANPort").SelectedIndex = 1;
                Get<TabControl>(dlg, "tabctlCANIDlist_P2").SelectedIndex = 1;
                Get<Button>(dlg, "btnGetlistID_P2").PerformClick();
                Assert.AreEqual(new[] { "29-bit DATA 01ABCDEF" }, ListRows(Get<DataGridView>(dlg, "dgvCANIDBlist_P2")));
            });
        }

        [Test]
        public void FilterListSaveAndLoadWithNameCheck()
        {
            ConnectAndWait();
            WithModuleConfig(dlg =>
            {
                Get<TabControl>(dlg, "tabCtl_CANPort").SelectedIndex = 1;
                DataGridView list = Get<DataGridView>(dlg, "dgvCANIDWlist_P2");
                AddFilterID(dlg, 2, "3A");
                AddFilterID(dlg, 2, "1FFFFFFF", bits29: true, rtr: true);
                List<string> messages = AnswerMessageBox();
                // The name is given without an extension, and the save adds .ini.
                AnswerFileDialog(Path.Combine(tempDir, "filter"));
                Get<Button>(dlg, "btnSaveFile_P2").PerformClick();
                string file = Path.Combine(tempDir, "filter.ini");
                StringAssert.Contains("successfully", messages.Single());

                Get<Button>(dlg, "btnClearTable_P2").PerformClick();
                AnswerFileDialog(file);
                Get<Button>(dlg, "btnLoadFile_P2").PerformClick();
                Assert.AreEqual(new[] { "11-bit DATA 03A", "29-bit RTR 1FFFFFFF" }, ListRows(list));
                Assert.AreEqual(2u, dlg.CAN2WlistDGV_RowNo);

                string other = Path.Combine(tempDir, "other.ini");
                // Renaming the section that carries the device name makes the file belong to
                // another device. The refused load leaves the list empty rather than keeping the
                // two rows just loaded.
                File.WriteAllText(other, File.ReadAllText(file).Replace(Global.DeviceName + "_CANID_Filter", "OTHER_CANID_Filter"));
                messages = AnswerMessageBox();
                AnswerFileDialog(other);
                Get<Button>(dlg, "btnLoadFile_P2").PerformClick();
                StringAssert.Contains("Illegal can id filter file", messages.Single());
                Assert.AreEqual(0, list.RowCount);
            });
        }
    }
}
