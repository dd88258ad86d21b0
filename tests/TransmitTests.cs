/*
 * NUnit tests that drive one CAN port's transmit controls on the form and count what arrives in
 * the opposite port's receive table. The whole fixture runs twice, once per port, and every name
 * written with "Pn" is resolved to that port. Each test first connects and selects the port's tab.
 * The tests then check input rules, table editing, software sending (once or periodic) and counted
 * hardware sending.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace I_7565_HS2_Utility.Tests
{
    /// <summary>
    /// Each fixture argument becomes the constructor's port, so every test runs against port 1 and
    /// then port 2.
    /// </summary>
    [TestFixture(1)]
    [TestFixture(2)]
    public class TransmitTests : FormTestBase
    {
        private readonly int port;

        public TransmitTests(int port)
        {
            this.port = port;
        }

        /// <summary>
        /// Every "Pn" in the name becomes "P" plus the port, so "txtSendMsg_Pn_ID" on port 2 looks
        /// up "txtSendMsg_P2_ID".
        /// </summary>
        private T P<T>(string name) { return Get<T>(name.Replace("Pn", "P" + port)); }

        private DataGridView Table { get { return P<DataGridView>("dgvSendMsg_Pn"); } }

        private void ConnectOnPortTab()
        {
            ConnectAndWait();
            // Tabs are zero-based, so port 1 selects tab 0 and port 2 selects tab 1.
            Get<TabControl>("tabCtl_CANPort").SelectedIndex = port - 1;
            // Pending window messages are processed so the tab switch has taken effect before any
            // control on it is used.
            Application.DoEvents();
        }

        private void Enter(string id, int dlc, string timer, int mode = 0, int rtr = 0)
        {
            EnterTxRow(port, id, dlc, timer, mode, rtr);
        }

        private void AddRow(string id, int dlc, string timer)
        {
            AddTxRow(port, id, dlc, timer);
        }

        /// <summary>
        /// How many frames of this ID the other port's receive grid shows.
        /// </summary>
        private int Arrived(string id)
        {
            // A frame sent on port 1 is read from the CAN2 receive table, and one sent on port 2
            // from the CAN1 table. Column 2 is compared as exact text, so the ID must be written
            // as the table shows it.
            System.Data.DataTable rows = port == 1 ? form.DataTable_CAN2RxDGV : form.DataTable_CAN1RxDGV;
            return rows.Rows.Cast<System.Data.DataRow>().Count(r => (string)r[2] == id);
        }

        /// <summary>
        /// Waits for frames already under way, then checks that no more of this ID arrive;
        /// returns how many did.
        /// </summary>
        private int AssertNoMoreArrive(string id)
        {
            // The first pump lets frames already sent land. The count taken after it must then
            // stay unchanged through a further 300 ms pump.
            Pump(200);
            int arrived = Arrived(id);
            Pump(300);
            Assert.AreEqual(arrived, Arrived(id));
            return arrived;
        }

        [Test]
        public void TableAddLoadModifyDeleteAndInputRules()
        {
            ConnectOnPortTab();
            TextBox id = P<TextBox>("txtSendMsg_Pn_ID"), d1 = P<TextBox>("txtSendMsg_Pn_D1");

            // Input rules: hex keys only, clamped and padded IDs, upper-case padded data bytes.
            Assert.IsTrue(Type(id, 'a') && Type(id, 'F') && Type(id, '7') && Type(id, '\b'));
            // Type reports whether the box accepted the key. Letters past F, spaces and commas are
            // refused, and the timer box takes no letters.
            Assert.IsFalse(Type(id, 'g') || Type(id, ' ') || Type(id, ',') || Type(d1, 'x') || Type(d1, ',') || Type(P<TextBox>("txtSendMsg_Pn_Timer"), 'a'));
            Assert.IsTrue(Type(P<TextBox>("txtSendMsg_Pn_Timer"), '.') && Type(P<TextBox>("txtHWSendCnt_Pn"), '5'));
            P<TextBox>("txtSendMsg_Pn_Timer").Text = "1.5";
            // Once the timer text holds a decimal point, a second one is refused.
            Assert.IsFalse(Type(P<TextBox>("txtSendMsg_Pn_Timer"), '.'));
            P<TextBox>("txtSendMsg_Pn_Timer").Text = ".";
            Leave(P<TextBox>("txtSendMsg_Pn_Timer"));
            // Leaving the timer box with only "." turns it into "0".
            Assert.AreEqual("0", P<TextBox>("txtSendMsg_Pn_Timer").Text);
            Assert.IsFalse(Type(P<TextBox>("txtHWSendCnt_Pn"), '.'));
            id.Text = "800";
            // 0x800 exceeds the standard 11-bit maximum, so it is clamped to 7FF.
            Assert.AreEqual("7FF", id.Text);
            P<ComboBox>("cboSendMsg_Pn_Mode").SelectedIndex = 1;
            // Extended mode (index 1) shows the ID padded to eight digits and clamps at 1FFFFFFF.
            // Switching back to mode 0 clamps it to 7FF again.
            Assert.AreEqual("000007FF", id.Text);
            id.Text = "20000000";
            Assert.AreEqual("1FFFFFFF", id.Text);
            P<ComboBox>("cboSendMsg_Pn_Mode").SelectedIndex = 0;
            Assert.AreEqual("7FF", id.Text);
            id.Text = "7f";
            Leave(id);
            // On leave, the ID is upper-cased and padded to three digits, and data bytes to two.
            Assert.AreEqual("07F", id.Text);
            d1.Text = "a";
            Leave(d1);
            Assert.AreEqual("0A", d1.Text);

            // Data boxes follow DLC, and a remote frame has none.
            P<ComboBox>("cboSendMsg_Pn_DLC").SelectedIndex = 3;
            // With DLC index 3, only D1 to D3 are enabled.
            Assert.AreEqual(new[] { true, true, true, false, false, false, false, false },
                            Enumerable.Range(1, 8).Select(i => P<TextBox>("txtSendMsg_Pn_D" + i).Enabled).ToArray());
            P<ComboBox>("cboSendMsg_Pn_RTR").SelectedIndex = 1;
            Assert.IsFalse(Enumerable.Range(1, 8).Any(i => P<TextBox>("txtSendMsg_Pn_D" + i).Enabled));
            P<ComboBox>("cboSendMsg_Pn_RTR").SelectedIndex = 0;
            Assert.IsTrue(P<TextBox>("txtSendMsg_Pn_D3").Enabled);

            // Add: up to 20 rows; a period under 0.1 ms becomes 0.1.
            d1.Text = "5A";
            AddRow("100", 1, "0.05");
            // The period 0.05 is raised to 0.1 in column 13, and column 14 shows the row's send
            // state, NONE when idle. Unset data bytes show "00".
            Assert.AreEqual(new[] { "0", "0", "100", "0", "1", "5A", "00" }, Enumerable.Range(0, 7).Select(c => Cell(Table, 0, c)).ToArray());
            Assert.AreEqual(new[] { "0.1", "NONE" }, new[] { Cell(Table, 0, 13), Cell(Table, 0, 14) });
            // The loop attempts 20 more rows, 21 in all, but only 20 are kept. The last kept ID is
            // 0x100 + 19 = 0x113, also found at index 19 of the port's frame array.
            for (int i = 1; i < 21; i++) AddRow((0x100 + i).ToString("X"), 0, "0");
            Assert.AreEqual(20, Table.RowCount);
            Assert.AreEqual(0x113u, (port == 1 ? form.CAN1TxFrame : form.CAN2TxFrame)[19].ID);

            // Clicking a row loads it into the boxes.
            ClickCell(Table, 0);
            Assert.AreEqual(new[] { "100", "5A", "0.1" }, new[] { id.Text, d1.Text, P<TextBox>("txtSendMsg_Pn_Timer").Text });
            Assert.AreEqual(1, P<ComboBox>("cboSendMsg_Pn_DLC").SelectedIndex);
            // On .NET a column header click raises CellClick with row -1 (Mono's grid raises
            // none); the selected row stays.
            form.GetType().GetMethod("dgvSendMsg_P" + port + "_CellClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { Table, new DataGridViewCellEventArgs(0, -1) });
            Assert.AreEqual(0, port == 1 ? form.CAN1TxDGV_SelectedRowNo : form.CAN2TxDGV_SelectedRowNo);

            // Modify the clicked row.
            ClickCell(Table, 2);
            Enter("1ABCDEF", 2, "20", mode: 1);
            P<Button>("btnSendMsg_Pn_Modify").PerformClick();
            // The row keeps its number 2, takes mode 1 and shows the ID padded to eight digits.
            Assert.AreEqual(new[] { "2", "1", "01ABCDEF", "0", "2" }, Enumerable.Range(0, 5).Select(c => Cell(Table, 2, c)).ToArray());
            Assert.AreEqual("20", Cell(Table, 2, 13));

            // Delete moves the later rows up.
            P<Button>("btnSendMsg_Pn_Delete").PerformClick();
            // Deleting row 2 leaves 19 rows. ID 103 moves up to row 2 and is renumbered 2, and 113
            // now sits at row 18 and at array index 18.
            Assert.AreEqual(19, Table.RowCount);
            Assert.AreEqual(new[] { "2", "103" }, new[] { Cell(Table, 2, 0), Cell(Table, 2, 2) });
            Assert.AreEqual("113", Cell(Table, 18, 2));
            Assert.AreEqual(0x113u, (port == 1 ? form.CAN1TxFrame : form.CAN2TxFrame)[18].ID);

            P<Button>("btnSendMsg_Pn_DelTable").PerformClick();
            Assert.AreEqual(0, Table.RowCount);
            AddRow("7", 0, "0");
            // After clearing the table, numbering restarts at 0 and the new ID is padded to "007".
            Assert.AreEqual(new[] { "0", "007" }, new[] { Cell(Table, 0, 0), Cell(Table, 0, 2) });
        }
    

        [Test]
        public void SendOnceOrPeriodicallyUntilPauseAndCount()
        {
            ConnectOnPortTab();
            Button send = P<Button>("btnSendMsg_Pn_Send");
            TextBox count = P<TextBox>("txtSendMsg_Pn_SendCnt");
            // Timer 0 makes a one-shot row, while the 50 ms timer row repeats until paused.
            AddRow("101", 1, "0");
            AddRow("102", 1, "50");

            ClickCell(Table, 0);
            send.PerformClick();
            // The send count box counts every frame this port sent in software.
            WaitFor(() => Arrived("101") == 1 && count.Text == "1", "one frame sent");
            Assert.AreEqual("Send", send.Text);
            Assert.AreEqual("NONE", Cell(Table, 0, 14));

            ClickCell(Table, 1);
            send.PerformClick();
            Assert.AreEqual("Pause", send.Text);
            Assert.AreEqual("Sending", Cell(Table, 1, 14));
            WaitFor(() => Arrived("102") >= 3, "periodic frames");
            // While a periodic row is sending, the Send button reads Pause, and clicking it stops
            // the row.
            send.PerformClick();
            Assert.AreEqual("Send", send.Text);
            Assert.AreEqual("NONE", Cell(Table, 1, 14));
            int sent = AssertNoMoreArrive("102");
            Assert.AreEqual(1, Arrived("101"));
            // The count equals the single one-shot frame plus however many periodic frames
            // arrived.
            Assert.AreEqual((1 + sent).ToString(), count.Text);

            P<Button>("btnSendMsg_Pn_ClrCnt").PerformClick();
            Assert.AreEqual("0", count.Text);
        }

        [Test]
        public void HWSendSendsTheCountThenReturnsToNoneAndHWStopStops()
        {
            ConnectOnPortTab();
            Button hwSend = P<Button>("btnSendMsg_Pn_HWSend");
            AddRow("201", 0, "10");
            AddRow("202", 0, "0");
            AddRow("203", 0, "100");
            P<CheckBox>("chkHWSendCnt_Pn").Checked = true;
            // With the count check box ticked, hardware sending stops after the count in the text
            // box.
            P<TextBox>("txtHWSendCnt_Pn").Text = "5";

            ClickCell(Table, 0);
            hwSend.PerformClick();
            Assert.AreEqual("HWStop", hwSend.Text);
            Assert.AreEqual("HWSending", Cell(Table, 0, 14));
            // The 10 ms row sends exactly five frames, then returns to NONE by itself.
            WaitFor(() => Arrived("201") == 5, "five frames");
            WaitFor(() => hwSend.Text == "HWSend" && Cell(Table, 0, 14) == "NONE", "row back to NONE");
            Assert.AreEqual(5, Arrived("201"));

            // Timer 0: one frame, whatever the count.
            ClickCell(Table, 1);
            hwSend.PerformClick();
            WaitFor(() => hwSend.Text == "HWSend" && Cell(Table, 1, 14) == "NONE", "one-shot row back to NONE");
            Assert.AreEqual(1, Arrived("202"));

            // A large count keeps row 203 sending until HWStop is clicked.
            P<TextBox>("txtHWSendCnt_Pn").Text = "1000";
            ClickCell(Table, 2);
            hwSend.PerformClick();
            WaitFor(() => Arrived("203") >= 2, "hardware frames");
            hwSend.PerformClick();
            Assert.AreEqual("HWSend", hwSend.Text);
            Assert.AreEqual("NONE", Cell(Table, 2, 14));
            // A count past UInt32 starts nothing, as an unchecked count does.
            P<TextBox>("txtHWSendCnt_Pn").Text = "4294967296";
            hwSend.PerformClick();
            Assert.AreEqual("HWSend", hwSend.Text);
            Assert.AreEqual("NONE", Cell(Table, 2, 14));
            // Neither the stopped row nor the refused start sends any further frames.
            AssertNoMoreArrive("203");

            if (port == 1)
            {
                // The HW send test button loads its fixed frame (remote 7FF, 100 times) into port 1's hardware send.
                Get<Button>("btnHWSendTest_P1").PerformClick();
                WaitFor(() => Arrived("7FF") == 100, "the test button's frames");
                // The last row received on CAN2 shows "Yes" in column 3, matching the remote frame
                // the button loads.
                Assert.AreEqual("Yes", (string)form.DataTable_CAN2RxDGV.Rows[form.DataTable_CAN2RxDGV.Rows.Count - 1][3]);
            }
        }
    }
}
