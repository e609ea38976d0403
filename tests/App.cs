using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Torque_Meter_Tool;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Torque_Meter_Tool.Tests
{
    // The program started as a user starts it (Program.Main), in a working folder of its own,
    // driven through its window's controls.
    public class App : IDisposable
    {
        /// <summary>
        /// Beside the executable, not in the working folder, so every App shares this one file.
        /// </summary>
        public static readonly string Manage_File = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Torque_Meter_Manage.txt");

        public Form_Main Form;
        public Thread Ui;

        public App(string folder)
        {
            // The current directory is process-wide and the program looks for its COM links in it,
            // so it is set before the program starts.
            Directory.SetCurrentDirectory(folder);
            // Invoking with no arguments suits only a Main that takes none.
            Ui = new Thread(() => typeof(Form_Main).Assembly.EntryPoint.Invoke(null, null));
            // Windows Forms needs a single-threaded apartment, and it must be set before Start.
            Ui.SetApartmentState(ApartmentState.STA);
            Ui.Start();
            // Form_Main_Load starts its receiving thread last
            Wait(() => (Form = Application.OpenForms.OfType<Form_Main>().FirstOrDefault()) != null
                && Field("Receive_Pickup") != null);
        }

        public static string New_Folder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "tmt_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public T Get<T>(string name)
        {
            return Do(() => (T)Field(name));
        }

        private object Field(string name)
        {
            return typeof(Form_Main).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public string Text(string name)
        {
            return Do(() => ((Control)Field(name)).Text);
        }

        public T Do<T>(Func<T> f)
        {
            // A modal dialog keeps pumping messages, so this still runs while a message box is
            // open.
            return (T)Form.Invoke(f);
        }

        public void Do(Action a)
        {
            Form.Invoke(a);
        }

        // A click that may open a dialog: it runs on the window's thread, the test goes on.
        public void Click(string name)
        {
            // Invoke would block until a modal dialog opened here had closed.
            Form.BeginInvoke((Action)(() =>
            {
                object c = Field(name);
                if (c is ToolStripMenuItem)
                {
                    ((ToolStripMenuItem)c).PerformClick();
                }
                else
                {
                    ((Button)c).PerformClick();
                }
            }));
        }

        // Types into a text box and leaves it, as a user does; a dialog it opens may be answered next.
        public void Type(string name, string text)
        {
            Form.BeginInvoke((Action)(() =>
            {
                TextBox txt = (TextBox)Field(name);
                // Focused first so that moving the focus to txt_Dummy fires its leave and
                // validation.
                txt.Focus();
                txt.Text = text;
                ((TextBox)Field("txt_Dummy")).Focus();
            }));
        }

        // The message box on show, if any (on the window's thread).
        public static Form Box()
        {
            // Only a visible one counts, since an answered box is hidden, not gone.
            return Application.OpenForms.OfType<Message_Box.Form_MessageBox>().FirstOrDefault(f => f.Visible);
        }

        // Waits for the message box, answers it with the button, and returns its message.
        public string Answer(string button)
        {
            string msg = null;
            Form box = null;
            Wait(() => Do(() =>
            {
                box = Box();
                // Only a visible, enabled button with exactly this text; until one shows, false
                // keeps the Wait polling.
                Button btn = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.CanSelect && b.Text == button);
                if (btn != null)
                {
                    // Read before the click, which ends the dialog.
                    msg = box.Controls["lbl_Message"].Text;
                    btn.PerformClick();
                }
                return btn != null;
            }));
            // the dialog has ended when it is hidden
            Wait(() => Do(() => !box.Visible));
            return msg;
        }

        // Ends the program as File > Exit does, answering Yes (or OK) to what it asks.
        public void Dispose()
        {
            if (Ui.IsAlive)
            {
                Click("mnu_Exit");
            }
            Wait(() =>
            {
                try
                {
                    // Once the window is gone Invoke throws, and the loop ends when the thread
                    // has.
                    Do(() =>
                    {
                        Form box = Box();
                        if (box != null)
                        {
                            // The first visible button, taken to be Yes or OK.
                            box.Controls.OfType<Button>().First(b => b.Visible).PerformClick();
                        }
                    });
                }
                catch (Exception)
                {
                    // the window has gone
                }
                return !Ui.IsAlive;
            });
        }

        public static void Wait(Func<bool> done, int ms = 5000, bool must = true)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done())
            {
                if (DateTime.Now > end)
                {
                    // Fails the test only when must is set; otherwise a timeout just returns.
                    Assert.False(must, "timed out");
                    return;
                }
                Thread.Sleep(50);
            }
        }
    }
}
