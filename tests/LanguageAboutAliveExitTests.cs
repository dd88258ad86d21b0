/*
 * Drives the main form's language, About, module-alive and Exit behaviour through its menu items,
 * and checks the captions, files, dialogs and threads that result. The language test rewrites
 * Language.xml on disk, so it reads the file first and writes it back in a finally block. Each
 * dialog handler is registered with Answer before the menu click that opens the dialog, and the
 * values the handler captures are checked only after that click returns.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CAN_HS_Net;
using NUnit.Framework;

namespace I_7565_HS2_Utility.Tests
{
    public class LanguageAboutAliveExitTests : FormTestBase
    {
        /// <summary>
        /// Calls the protected OnMouseUp by reflection with a left-button event. The language items
        /// are driven this way because PerformClick raises only Click.
        /// </summary>
        private static void MouseUp(ToolStripItem item)
        {
            typeof(ToolStripItem).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(item, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
        }

        [Test]
        public void LanguageMenuSwitchesCaptionsAndIsKeptInLanguageXml()
        {
            string xml = AppPaths.Path + "Language.xml";
            string saved = File.ReadAllText(xml);
            try
            {
                MouseUp(Get<ToolStripMenuItem>("tspLanguage_SC"));
                Assert.AreEqual("文件", Get<ToolStripMenuItem>("tspFile").Text);
                Assert.AreEqual("发送消息", Get<GroupBox>("grpSendMsg_P1").Text);
                StringAssert.Contains("<Language_Init>SC</Language_Init>", File.ReadAllText(xml));
                MouseUp(Get<ToolStripMenuItem>("tspLanguage_TC"));
                Assert.AreEqual("傳送訊息", Get<GroupBox>("grpSendMsg_P1").Text);
                Assert.AreEqual("Rx Pause", Get<Button>("btnRecvMsg_P1_RxPause").Text);

                // A second form built after the switch must open with TC captions. This shows the
                // choice was read back from Language.xml and not only applied to the open form.
                using (mainForm next = new mainForm())
                {
                    next.Show();
                    Assert.AreEqual("檔案", Get<ToolStripMenuItem>(next, "tspFile").Text);
                }
                ConnectAndWait();
                string caption = null;
                // The module configuration dialog, opened once connected, must use the TC caption
                // as well.
                Answer<frmModuleConfig>(dlg =>
                {
                    caption = Get<TabPage>(dlg, "tabPageWlist_P1").Text;
                    dlg.Close();
                });
                Get<ToolStripMenuItem>("tspModuleConfig").PerformClick();
                Assert.AreEqual("白名單", caption);

                MouseUp(Get<ToolStripMenuItem>("tspLanguage_EN"));
                Assert.AreEqual("File", Get<ToolStripMenuItem>("tspFile").Text);
                StringAssert.Contains("<Language_Init>EN</Language_Init>", File.ReadAllText(xml));
            }
            finally
            {
                // Restores the file even when an assertion fails, so later tests start with the
                // saved language.
                File.WriteAllText(xml, saved);
            }
        }

        [Test]
        public void AboutBoxOpensFromMenuAndClosesWithOK()
        {
            string name = null, version = null;
            bool closed = false;
            Answer<AboutBox>(dlg =>
            {
                name = Get<Label>(dlg, "lblProductName").Text;
                version = Get<Label>(dlg, "lblVersion").Text;
                Get<Button>(dlg, "btnOK").PerformClick();
                // Visible is read right after OK, to show that the click alone hides the box.
                closed = !dlg.Visible;
            });
            Get<ToolStripMenuItem>("tspAbout").PerformClick();
            Assert.AreEqual("I_7565_HS2_Utility", name);
            StringAssert.StartsWith("Version 2.0.1", version);
            Assert.IsTrue(closed);
        }

        [Test]
        public void ThreeFailedAlivePollsDisconnectWithMessage()
        {
            ConnectAndWait();
            Assert.IsTrue(Get<System.Windows.Forms.Timer>("tmrModuleAlive").Enabled);
            List<string> messages = AnswerMessageBox();
            // Closes the device directly through the library, so only the alive timer can notice.
            // The wait allows up to 10 s for its failed polls to end in a single message.
            CAN_HS.CANHS_CloseDevice(1);
            WaitFor(() => messages.Count == 1, "the message", 10000);
            StringAssert.Contains("Fail to connect with module.", messages[0]);
            Assert.IsFalse(form.SelectedDeviceOpen);
            Assert.IsFalse(Get<System.Windows.Forms.Timer>("tmrModuleAlive").Enabled);
            Assert.IsFalse(Get<GroupBox>("grpRecvMsg_P1").Visible);
            Assert.IsTrue(Get<ToolStripMenuItem>("tspConnect").Enabled);
        }

        [Test]
        public void ExitClosesTheWindowAndEndsTheThreads()
        {
            ConnectAndWait();
            // The four worker threads are captured while connected. After Exit, each must finish
            // within 5 s.
            Thread[] threads = { form.Thread_C1Rx_RTimeDataToDGV, form.Thread_C2Rx_RTimeDataToDGV, form.Thread_C1Tx_DGVDataToCAN, form.Thread_C2Tx_DGVDataToCAN };
            Get<ToolStripMenuItem>("tspExit").PerformClick();
            Assert.IsTrue(form.IsDisposed);
            foreach (Thread thread in threads)
                Assert.IsTrue(thread.Join(5000));
        }
    }
}
