/*
 * Saves both ports' transmit tables to a configuration file, clears them, loads the file back and
 * compares the restored cells. It then checks that a file naming another module is refused. Rows
 * are entered with the AddTxRow and EnterTxRow helpers from FormTestBase.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace I_7565_HS2_Utility.Tests
{
    public class TransmitConfigurationTests : FormTestBase
    {
        [Test]
        public void SaveAndLoadBothPortsTables()
        {
            ConnectAndWait();
            TabControl tabs = Get<TabControl>("tabCtl_CANPort");
            // D2 is set before the row is added, so the 123 row carries 00 and C4 as its two
            // bytes. After loading, CAN1TxFrame[0].DATA[1] must hold 0xC4.
            Get<TextBox>("txtSendMsg_P1_D2").Text = "C4";
            AddTxRow(1, "123", 2, "12.5");
            EnterTxRow(1, "1ABCDEF", 0, "0", mode: 1, rtr: 1);
            Get<Button>("btnSendMsg_P1_Add").PerformClick();
            tabs.SelectedIndex = 1;
            AddTxRow(2, "7FF", 8, "100");

            List<string> messages = AnswerMessageBox();
            // The name has no extension, and the save adds .ini.
            AnswerFileDialog(Path.Combine(tempDir, "config"));
            Get<ToolStripMenuItem>("tspsaveConfiguration").PerformClick();
            string file = Path.Combine(tempDir, "config.ini");
            Assert.IsTrue(File.Exists(file));
            StringAssert.Contains("successfully", messages[0]);

            Get<Button>("btnSendMsg_P2_DelTable").PerformClick();
            tabs.SelectedIndex = 0;
            Get<Button>("btnSendMsg_P1_DelTable").PerformClick();
            AnswerFileDialog(file);
            Get<ToolStripMenuItem>("tsploadConfiguration").PerformClick();

            DataGridView table1 = Get<DataGridView>("dgvSendMsg_P1"), table2 = Get<DataGridView>("dgvSendMsg_P2");
            Assert.AreEqual(2, table1.RowCount);
            // Row 0 reads mode 0, ID 123, RTR 0, DLC 2, D1 00, D2 C4, 12.5 at column 13 and NONE
            // at column 14.
            Assert.AreEqual(new[] { "0", "123", "0", "2", "00", "C4", "12.5", "NONE" },
                            new[] { Cell(table1, 0, 1), Cell(table1, 0, 2), Cell(table1, 0, 3), Cell(table1, 0, 4), Cell(table1, 0, 5), Cell(table1, 0, 6), Cell(table1, 0, 13), Cell(table1, 0, 14) });
            Assert.AreEqual(new[] { "1", "01ABCDEF", "1" }, new[] { Cell(table1, 1, 1), Cell(table1, 1, 2), Cell(table1, 1, 3) });
            Assert.AreEqual(1, table2.RowCount);
            Assert.AreEqual(new[] { "7FF", "8", "100" }, new[] { Cell(table2, 0, 2), Cell(table2, 0, 4), Cell(table2, 0, 13) });
            Assert.AreEqual(0xC4, form.CAN1TxFrame[0].DATA[1]);

            // A file made for another module is refused.
            string other = Path.Combine(tempDir, "other.ini");
            // Changing the Name entry to another module makes the load fail. Both tables, which
            // held the loaded rows, are left empty.
            File.WriteAllText(other, File.ReadAllText(file).Replace("Name=" + Global.DeviceName, "Name=OTHER_MODULE"));
            messages = AnswerMessageBox();
            AnswerFileDialog(other);
            Get<ToolStripMenuItem>("tsploadConfiguration").PerformClick();
            Assert.AreEqual(1, messages.Count);
            StringAssert.Contains("Illegal configuration file", messages[0]);
            Assert.AreEqual(0, table1.RowCount);
            Assert.AreEqual(0, table2.RowCount);
        }
    }
}
