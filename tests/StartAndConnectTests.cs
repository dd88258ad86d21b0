/*
 * Checks start-up and connection. A new main form takes its language and default selections from
 * Language.xml, a good device ID connects and shows both ports' panels and status, and a wrong ID
 * leaves the form disconnected after an error message. Language.xml is rewritten for one test and
 * restored in a finally block, so the fixture's own form and later tests are unaffected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace I_7565_HS2_Utility.Tests
{
    public class StartAndConnectTests : FormTestBase
    {
        [Test]
        public void StartOpensMainWindowInLanguageXmlsLanguage()
        {
            string xml = AppPaths.Path + "Language.xml";
            string saved = File.ReadAllText(xml);
            try
            {
                // Replacing >EN< with >TC< switches the saved start-up language for the form built
                // next.
                File.WriteAllText(xml, saved.Replace(">EN<", ">TC<"));
                using (mainForm started = new mainForm())
                {
                    started.Show();
                    Application.DoEvents();
                    Assert.IsTrue(started.Visible);
                    Assert.AreEqual("檔案", Get<ToolStripMenuItem>(started, "tspFile").Text);
                    Assert.AreEqual("接收訊息", Get<GroupBox>(started, "grpRecvMsg_P1").Text);
                    // Start-up defaults are send-mode index 0 and DLC index 8.
                    Assert.AreEqual(0, Get<ComboBox>(started, "cboSendMsg_P1_Mode").SelectedIndex);
                    Assert.AreEqual(8, Get<ComboBox>(started, "cboSendMsg_P1_DLC").SelectedIndex);
                }
            }
            finally
            {
                File.WriteAllText(xml, saved);
            }
            // The fixture's form was built before the file changed, so it keeps its English
            // captions.
            Assert.AreEqual("File", Get<ToolStripMenuItem>("tspFile").Text);
        }

        [Test]
        public void ConnectWithGoodIdShowsPanelsAndStatus()
        {
            ConnectAndWait();
            Assert.IsTrue(form.SelectedDeviceOpen);
            Assert.IsFalse(Get<ToolStripMenuItem>("tspConnect").Enabled);
            Assert.IsTrue(Get<ToolStripMenuItem>("tspDisconnect").Enabled);
            Assert.IsTrue(Get<GroupBox>("grpRecvMsg_P1").Visible && Get<GroupBox>("grpSendMsg_P1").Visible);
            Assert.AreEqual("PortStatus: Enable", Get<ToolStripStatusLabel>("tsslabel_PortStatus").Text);
            Assert.AreEqual("Baudrate: 125.000 kbps", Get<ToolStripStatusLabel>("tsslabel_Baudrate").Text);
            // The status bar follows the selected port tab. Port 2's panels must show once its tab
            // is selected and pumped.
            Get<TabControl>("tabCtl_CANPort").SelectedIndex = 1;
            Application.DoEvents();
            Assert.IsTrue(Get<GroupBox>("grpRecvMsg_P2").Visible && Get<GroupBox>("grpSendMsg_P2").Visible);
            Assert.AreEqual("Baudrate: 125.000 kbps", Get<ToolStripStatusLabel>("tsslabel_Baudrate").Text);
        }

        [Test]
        public void ConnectWithWrongIdShowsErrorAndStaysDisconnected()
        {
            List<string> messages = AnswerMessageBox();
            bool stayedOpen = false;
            Answer<frmConnect>(dlg =>
            {
                // Device ID 2 fails to open here. The dialog must still be visible after the
                // error, and Cancel then closes it.
                Get<NumericUpDown>(dlg, "nudDeviceID").Value = 2;
                Get<Button>(dlg, "btnConnect").PerformClick();
                stayedOpen = dlg.Visible;
                Get<Button>(dlg, "btnCancel").PerformClick();
            });
            Get<ToolStripMenuItem>("tspConnect").PerformClick();

            Assert.IsTrue(stayedOpen);
            Assert.AreEqual(1, messages.Count);
            StringAssert.Contains("error code", messages[0]);
            Assert.IsFalse(form.SelectedDeviceOpen);
            Assert.IsTrue(Get<ToolStripMenuItem>("tspConnect").Enabled);
            Assert.IsFalse(Get<GroupBox>("grpRecvMsg_P1").Visible);
            // With no device open, the baud rate reads ?? kbps.
            Assert.AreEqual("Baudrate: ?? kbps", Get<ToolStripStatusLabel>("tsslabel_Baudrate").Text);
        }
    }
}
