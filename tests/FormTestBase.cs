using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CAN_HS_Net;
using NUnit.Framework;
using Timer = System.Windows.Forms.Timer;

[assembly: Apartment(ApartmentState.STA)]

namespace I_7565_HS2_Utility.Tests
{
    /// <summary>
    /// Shows a real mainForm on the test thread and gives the tests its private controls and
    /// fields, a message pump with a time-out, and answers for modal windows.
    /// </summary>
    public abstract class FormTestBase
    {
        protected mainForm form;
        protected string tempDir;
        private readonly List<Timer> answerTimers = new List<Timer>();
        private Exception answerError;

        [SetUp]
        public void OpenMainForm()
        {
            tempDir = Path.Combine(Path.GetTempPath(), "hs2test_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(tempDir);
            form = new mainForm();
            form.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Fails with what went wrong inside an answer to a modal window.
        /// </summary>
        protected void ThrowIfAnswerFailed()
        {
            Exception ex = answerError;
            answerError = null;
            if (ex != null) throw new Exception("In a modal window: " + ex.Message, ex);
        }

        [TearDown]
        public void CloseMainForm()
        {
            foreach (Timer timer in answerTimers) timer.Dispose();
            answerTimers.Clear();
            foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) other.Dispose();
            if (!form.IsDisposed)
            {
                form.tspDisconnect_Click(null, null);
                form.Dispose();
            }
            CAN_HS.CANHS_CloseDevice(1);
            Directory.Delete(tempDir, true);
            foreach (string file in Directory.GetFiles(AppPaths.Path, "CAN?_*.txt")) File.Delete(file);
            ThrowIfAnswerFailed();
        }

        protected T Get<T>(string name) { return Get<T>(form, name); }

        protected static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Pumps messages until the condition holds; fails after the time-out.
        /// </summary>
        protected static void WaitFor(Func<bool> condition, string what, int timeoutMs = 30000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.ElapsedMilliseconds > timeoutMs) Assert.Fail("Timed out waiting for " + what);
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Pumps messages for a while, for things that must not happen.
        /// </summary>
        protected static void Pump(int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Answers the next window of type T that opens (a modal dialog runs its own loop, so the
        /// answer comes from a timer).
        /// </summary>
        protected void Answer<T>(Action<T> act) where T : Form
        {
            Answer(f => f is T, f => act((T)f));
        }

        protected void Answer(Func<Form, bool> match, Action<Form> act)
        {
            Timer timer = new Timer { Interval = 50 };
            answerTimers.Add(timer);
            timer.Tick += (s, e) =>
            {
                Form found = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (found == null) return;
                timer.Stop();
                try
                {
                    act(found);
                }
                catch (Exception ex)
                {
                    answerError = answerError ?? ex;
                    found.Close();
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the next message box: returns its text through the list and presses OK.
        /// </summary>
        protected List<string> AnswerMessageBox()
        {
            List<string> texts = new List<string>();
            Answer(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                texts.Add(string.Join("\n", AllControls(f).Select(c => c.Text)) + "\n" + Get<string>(f, "msgbox_text"));
                f.Close();
            });
            return texts;
        }

        /// <summary>
        /// Answers the next file dialog (Mono's managed one): types the path into its file name
        /// box and presses Save or Open.
        /// </summary>
        protected void AnswerFileDialog(string path)
        {
            Answer(f => f.GetType().Name == "DialogForm", f =>
            {
                AllControls(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                AllControls(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save" || b.Text.Replace("&", "") == "Open").PerformClick();
            });
        }

        protected void EnterTxRow(int port, string id, int dlc, string timer, int mode = 0, int rtr = 0)
        {
            Get<ComboBox>("cboSendMsg_P" + port + "_Mode").SelectedIndex = mode;
            Get<TextBox>("txtSendMsg_P" + port + "_ID").Text = id;
            Get<ComboBox>("cboSendMsg_P" + port + "_RTR").SelectedIndex = rtr;
            Get<ComboBox>("cboSendMsg_P" + port + "_DLC").SelectedIndex = dlc;
            Get<TextBox>("txtSendMsg_P" + port + "_Timer").Text = timer;
        }

        protected void AddTxRow(int port, string id, int dlc, string timer)
        {
            EnterTxRow(port, id, dlc, timer);
            Get<Button>("btnSendMsg_P" + port + "_Add").PerformClick();
        }

        /// <summary>
        /// Puts a frame on the bus from the given port, as another node would.
        /// </summary>
        protected static void SendFrom(byte port, byte mode, uint id, byte rtr, params byte[] data)
        {
            byte[] buffer = new byte[8];
            data.CopyTo(buffer, 0);
            Assert.AreEqual(0, CAN_HS.CANHS_SetCANTxMsg(1, port, mode, id, rtr, (byte)data.Length, buffer));
        }

        /// <summary>
        /// Raises a key press on the control as typing would; true when the key is accepted.
        /// </summary>
        protected static bool Type(Control control, char key)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(key);
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
            return !e.Handled;
        }

        protected static void Leave(Control control)
        {
            typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        protected static void ClickCell(DataGridView grid, int row)
        {
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, row) });
        }

        protected static string Cell(DataGridView grid, int row, int column)
        {
            return Convert.ToString(grid.Rows[row].Cells[column].Value);
        }

        protected static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in AllControls(c)) yield return child;
            }
        }

        /// <summary>
        /// Connects through the real connect dialog, both ports enabled at the dialog's defaults,
        /// and waits until both receive grids are set up.
        /// </summary>
        protected void Connect(int deviceId = 1)
        {
            Answer<frmConnect>(dlg =>
            {
                Get<NumericUpDown>(dlg, "nudDeviceID").Value = deviceId;
                Get<Button>(dlg, "btnConnect").PerformClick();
            });
            Get<ToolStripMenuItem>("tspConnect").PerformClick();
        }

        protected void ConnectAndWait()
        {
            Connect();
            WaitFor(() => form.DataTable_CAN1RxDGV != null && form.DataTable_CAN2RxDGV != null
                          && Get<DataGridView>("dgvRecvMsg_P1").RowCount == 100000 && Get<DataGridView>("dgvRecvMsg_P2").RowCount == 100000,
                    "receive grids", 120000);
            // Under Mono a control on a tab never shown has no handle and answers InvokeRequired
            // false, so that port's reader would fill its receive table from its own thread while
            // a test reads it. Showing each tab once, as a user looks at both ports, gives the
            // controls their handles: both readers then hand their rows to this thread.
            TabControl tabs = Get<TabControl>("tabCtl_CANPort");
            tabs.SelectedIndex = 1;
            Application.DoEvents();
            tabs.SelectedIndex = 0;
            Application.DoEvents();
            Assert.IsTrue(Get<DataGridView>("dgvRecvMsg_P2").IsHandleCreated && Get<TextBox>("txtRecvMsg_P2_RecvCnt").IsHandleCreated);
        }
    }
}
