/*
 * Drives the tool's form through App against a Meter that plays the torque meter on a pty, and
 * checks what a connection shows and what the program sends. Connect runs the handshake in a fixed
 * order: click connect, answer Yes, expect TRAK TRQ=START, send the meter's report, then wait
 * until cmb_Unit is enabled. Connected gives each test a new folder and creates the Meter before
 * the App, so the COM3 link already exists when the App starts. The using blocks dispose the App
 * before the Meter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Serial_Port;
using Xunit;

namespace Torque_Meter_Tool.Tests
{
    // Connecting to the meter, its readings, saving them, and closing while connected.
    public class Connect_Tests
    {
        // Connect, Yes to the start-up question, and the meter's answer to TRAK TRQ=START.
        public static void Connect(App app, Meter meter)
        {
            app.Click("btn_Serial_Connect");
            app.Answer("Yes");
            meter.Expect("TRAK TRQ=START");
            meter.Send(Meter.Report);
            App.Wait(() => app.Do(() => app.Get<ComboBox>("cmb_Unit").Enabled));
        }

        // A test of a connected meter, in a folder of its own.
        public static void Connected(Action<App, Meter> test)
        {
            string folder = App.New_Folder();
            using (Meter meter = new Meter(folder))
            using (App app = new App(folder))
            {
                Connect(app, meter);
                test(app, meter);
            }
        }

        /// <summary>
        /// Reads the Serial held in the form's sr_Port field, which tests poll with App.Wait or
        /// check after a prompt.
        /// </summary>
        public static Serial.STATUS Status(App app)
        {
            return app.Do(() => app.Get<Serial>("sr_Port").Status);
        }

        /// <summary>
        /// These are the readings the form chose to show, not every one received; the full set is
        /// kept in save_rcv_data.
        /// </summary>
        public static string[] Listed(App app)
        {
            return app.Do(() => app.Get<ListBox>("lst_AD_Val").Items.Cast<string>().ToArray());
        }

        [Fact]
        public void Connect_Shows_The_Meter_And_Disconnect_Stops_It()
        {
            Connected((app, meter) =>
            {
                // Status texts keep their leading space, and the version label shows VERSION=TM-50
                // Ver1.00 from Meter.Report without its key.
                Assert.Equal(" Connected", app.Do(() => app.Get<ToolStripStatusLabel>("stb_Serial").Text));
                Assert.Equal("TM-50 Ver1.00", app.Do(() => app.Get<ToolStripStatusLabel>("stb_Trq_Meter_Ver").Text));
                Assert.Equal(new[] { "TM-50", "N.m", "PEAK", "A12345" },
                    new[] { "lbl_Model", "lbl_Unit", "lbl_Mode", "lbl_ID_Code" }.Select(app.Text));
                // Values come from the report: SET VALUE=1.50,3.00 gives txt_Min_Val "1.50 " and
                // txt_Max_Val "3.00 ", each with a trailing space. CW and the Judgement ON are not
                // in the report.
                Assert.Equal(new[] { "N.m", "PEAK", "10", "MR", "ON", "ON", "CW", "1.50 ", "3.00 " },
                    new[] { "cmb_Unit", "cmb_Mode", "cmb_Err_Rate", "cmb_Clear_Type", "cmb_Buzzer", "cmb_Judgement",
                        "cmb_Rotate", "txt_Min_Val", "txt_Max_Val" }.Select(app.Text));
                // The unit list is the names inside the parentheses of
                // UNIT=N.m,(N.m:2,kgf.cm:1,lbf.in:1), in that order.
                Assert.Equal(new[] { "N.m", "kgf.cm", "lbf.in" }, app.Do(() => app.Get<ComboBox>("cmb_Unit").Items.Cast<string>().ToArray()));

                // A second click on the same button disconnects: the program sends TRAK TRQ=STOP,
                // the port closes, and cmb_Unit is disabled again.
                app.Click("btn_Serial_Connect");
                meter.Expect("TRAK TRQ=STOP");
                App.Wait(() => Status(app) == Serial.STATUS.Close);
                Assert.Equal(" Disconn.", app.Do(() => app.Get<ToolStripStatusLabel>("stb_Serial").Text));
                Assert.False(app.Do(() => app.Get<ComboBox>("cmb_Unit").Enabled));
            });
        }

        [Fact]
        public void A_Meter_That_Says_Nothing_Is_Disconnected()
        {
            // Connect is not used here because this meter never sends its report. After the start
            // command the program gives up with a message box, answered OK, and the port ends up
            // closed.
            string folder = App.New_Folder();
            using (Meter meter = new Meter(folder))
            using (App app = new App(folder))
            {
                app.Click("btn_Serial_Connect");
                app.Answer("Yes");
                meter.Expect("TRAK TRQ=START");
                Assert.StartsWith("No response from torque meter", app.Answer("OK"));
                Assert.Equal(Serial.STATUS.Close, Status(app));
            }
        }

        [Fact]
        public void Readings_Are_Listed_Every_Sampling_Th_And_Last_And_Cleared()
        {
            Connected((app, meter) =>
            {
                // Empty, zero and non-numeric entries all read back as "10 ", while 3 reads back
                // as "3 ", so the cycle is 3 when the readings arrive.
                foreach (string typed in new[] { "", "0", "abc", "3" })
                {
                    app.Type("txt_Disp_Cycle", typed);
                    Assert.Equal(typed == "3" ? "3 " : "10 ", app.Text("txt_Disp_Cycle"));
                }

                // With a cycle of 3, the eight readings give positions 1, 4 and 7 (1, 12.5 and
                // -0.75) plus the last one (1.70). Each is shown to two decimals, right-aligned in
                // seven characters, followed by the unit.
                meter.Send("TRQ=1", "TRQ=1.10", "TRQ=1.20", "TRQ=12.5", "TRQ=1.40", "TRQ=1.50", "TRQ=-0.75", "TRQ=1.70");
                App.Wait(() => Listed(app).Length == 4);
                Assert.Equal(new[] { "TRQ =   1.00 N.m", "TRQ =  12.50 N.m", "TRQ =  -0.75 N.m", "TRQ =   1.70 N.m" }, Listed(app));
                // The shown list is thinned, but save_rcv_data keeps all eight readings.
                Assert.Equal(8, app.Do(() => app.Get<List<string>>("save_rcv_data").Count));

                // Clear empties both the shown list and the saved readings.
                app.Click("btn_Clear");
                App.Wait(() => Listed(app).Length == 0);
                Assert.Empty(app.Do(() => app.Get<List<string>>("save_rcv_data")));
            });
        }

        [Fact]
        public void A_Line_Longer_Than_The_Buffer_Does_Not_Stop_The_Readings()
        {
            Connected((app, meter) =>
            {
                // in UTF-8 no read of it ends on a whole Shift_JIS character: the buffer fills before its line end
                meter.Send(new string('\u3042', 400), "TRQ=1.50");
                // The reading after the long line must still be listed, which shows that reading
                // went on past it.
                App.Wait(() => Listed(app).LastOrDefault() == "TRQ =   1.50 N.m");
            });
        }

        [Fact]
        public void Save_Writes_Every_Reading_As_Csv()
        {
            // Connect is called directly here, not through Connected, because the file is checked
            // after the using block has disposed the App and the Meter.
            string folder = App.New_Folder();
            string file = Path.Combine(folder, "data.csv");
            using (Meter meter = new Meter(folder))
            using (App app = new App(folder))
            {
                Connect(app, meter);
                meter.Send("TRQ=1.00", "TRQ=2.50", "TRQ=-0.75");
                // All three readings must be in save_rcv_data, which the CSV rows below match.
                App.Wait(() => app.Do(() => app.Get<List<string>>("save_rcv_data").Count) == 3);

                app.Click("mnu_Save_Data");
                // The save dialog is driven through its non-public form, file name box and save
                // button, fetched with Field. The test waits for the form to be visible before
                // typing, because the dialog opens after the click returns.
                FileDialog dialog = app.Get<SaveFileDialog>("saveFileDialog1");
                Form form = (Form)Field(dialog, "form");
                App.Wait(() => app.Do(() => form.Visible));
                app.Do(() =>
                {
                    ((ComboBox)Field(dialog, "fileNameComboBox")).Text = file;
                    ((Button)Field(dialog, "openSaveButton")).PerformClick();
                });
                // Answering No declines opening the saved file.
                Assert.Equal("The file has been saved. Do you want to open the saved file?", app.Answer("No"));
            }
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(new[] { "Model,TM-50", "Serial No,A12345" }, lines.Take(2));
            // The save time differs on each run, so only its shape is checked: the date is written
            // as ="yyyy/MM/dd HH:mm:ss".
            Assert.Matches("^Save Date,=\"\\d{4}/\\d\\d/\\d\\d \\d\\d:\\d\\d:\\d\\d\"$", lines[2]);
            // The judge line holds the rotation, min and max from the report. Readings are
            // numbered from 1 with two decimals, so TRQ=-0.75 becomes 3,-0.75.
            Assert.Equal(new[] { "Trq. Judge Min/Max,CW,1.50,3.00", "Unit,N.m", "Mode,PEAK", "No,Torque", "1,1.00", "2,2.50", "3,-0.75" },
                lines.Skip(3));
        }

        /// <summary>
        /// Reads a non-public instance field of FileDialog by name. If no field has that name,
        /// GetField returns null and the call throws, which fails the test.
        /// </summary>
        private static object Field(FileDialog dialog, string name)
        {
            return typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
        }

        [Fact]
        public void Closing_While_Connected_Asks_First()
        {
            Connected((app, meter) =>
            {
                // BeginInvoke queues Close on the form's thread and returns at once, so the test
                // is free to answer the prompt that Close raises.
                app.Form.BeginInvoke((Action)app.Form.Close);
                Assert.StartsWith("Connecting to torque meter.", app.Answer("No"));
                // Answering No cancels the close and keeps the connection open.
                Assert.Equal(Serial.STATUS.Open, Status(app));

                app.Form.BeginInvoke((Action)app.Form.Close);
                app.Answer("Yes");
                meter.Expect("TRAK TRQ=STOP");
                // Answering Yes sends TRAK TRQ=STOP and ends the program, which shows as the UI
                // thread finishing within five seconds.
                Assert.True(app.Ui.Join(5000));
            });
        }
    }
}
