/*
 * Each test gets a connected program and meter from Connect_Tests.Connected, or builds them itself
 * for the pulled cable. It drives the window through App: clicks, typing, picking combo items and
 * answering message boxes. On the meter side it checks the lines the program sends with Expect and
 * feeds it replies with Send. App.Wait polls and fails the test if the awaited state never comes.
 */
using System.Linq;
using System.Windows.Forms;
using Serial_Port;
using Xunit;

namespace Torque_Meter_Tool.Tests
{
    // The meter's commands (BT name, Reset, Send set value and its checks), what it says unasked,
    // and the cable pulled.
    public class Command_Tests
    {
        /// <summary>
        /// Signed limits: with the direction set to CCW, the limits shown as 15.0 and 30.0 go out
        /// negated.
        /// </summary>
        private static readonly string[] Set_Values = {
            "SET START", "SET UNIT=kgf.cm", "SET MODE=TR1", "SET ERR RATE=5", "SET RESET CLEAR=AR2",
            "SET BUZZER=OFF", "SET JUDGE VAL=-15.0,-30.0", "SET END" };

        private static void Select(App app, string name, string item)
        {
            // Run through app.Do, so the selection is made on the window's own thread, as WinForms
            // controls require.
            app.Do(() => app.Get<ComboBox>(name).SelectedItem = item);
        }

        [Fact]
        public void Get_Bt_Name_Shows_The_Answer()
        {
            Connect_Tests.Connected((app, meter) =>
            {
                app.Click("btn_Get_BT_Name");
                meter.Expect("MD:GET BT NAME");
                meter.Send("BT NAME=TM-50-A12345");
                // The label only changes once the meter's BT NAME answer has arrived, so the test
                // waits for it instead of reading at once.
                App.Wait(() => app.Text("lbl_BT_Name") == "Connection BT name  [TM-50-A12345]");
            });
        }

        [Fact]
        public void Reset_Sends_Trq_Reset()
        {
            Connect_Tests.Connected((app, meter) =>
            {
                app.Click("btn_Trq_Reset");
                meter.Expect("TRQ RESET");
            });
        }

        [Fact]
        public void Send_Set_Value_Sends_The_Chosen_Settings_With_Signed_Limits()
        {
            Connect_Tests.Connected((app, meter) =>
            {
                Select(app, "cmb_Unit", "kgf.cm");
                // Changing the unit keeps the digits and moves the point: the report's 1.50,3.00
                // at two decimals become 15.0 and 30.0 at kgf.cm's one decimal.
                Assert.Equal(new[] { "15.0 ", "30.0 " }, new[] { "txt_Min_Val", "txt_Max_Val" }.Select(app.Text));
                Select(app, "cmb_Mode", "TR1");
                Select(app, "cmb_Err_Rate", "5");
                Select(app, "cmb_Clear_Type", "AR2");
                Select(app, "cmb_Buzzer", "OFF");
                Select(app, "cmb_Rotate", "CCW");

                app.Click("btn_Set_Val");
                // Answer clicks Yes on the confirmation and returns its text; only after that do
                // the SET lines go out.
                Assert.StartsWith("The setting information will be set to the value shown.", app.Answer("Yes"));
                meter.Expect(Set_Values);

                // The meter answers with its report rewritten to the new settings. The negative
                // SET VALUE comes back and the form shows it unsigned, with CCW restored.
                meter.Send(Meter.Report.Select(line => line
                    .Replace("UNIT=N.m", "UNIT=kgf.cm").Replace("MODE=PEAK", "MODE=TR1")
                    .Replace("SET VALUE=1.50,3.00", "SET VALUE=-15.0,-30.0")).ToArray());
                // Mode is awaited first, so the other fields are read only after the report has
                // been applied.
                App.Wait(() => app.Text("lbl_Mode") == "TR1");
                Assert.Equal(new[] { "kgf.cm", "CCW", "15.0 ", "30.0 " },
                    new[] { "lbl_Unit", "cmb_Rotate", "txt_Min_Val", "txt_Max_Val" }.Select(app.Text));
            });
        }

        [Fact]
        public void Send_Set_Value_Without_Judgement_Sends_Empty_Limits_And_No_Restarts_Tracking()
        {
            Connect_Tests.Connected((app, meter) =>
            {
                Select(app, "cmb_Judgement", "OFF");
                app.Click("btn_Set_Val");
                // Answering No sends nothing but TRAK TRQ=START, which resumes tracking.
                app.Answer("No");
                meter.Expect("TRAK TRQ=START");

                app.Click("btn_Set_Val");
                app.Answer("Yes");
                // With judgement OFF, both limits go out empty as "JUDGE VAL=,", and the other
                // values are the report's defaults.
                meter.Expect("SET START", "SET UNIT=N.m", "SET MODE=PEAK", "SET ERR RATE=10", "SET RESET CLEAR=MR",
                    "SET BUZZER=ON", "SET JUDGE VAL=,", "SET END");
            });
        }

        [Fact]
        public void Send_Set_Value_Refuses_Wrong_Limits_And_Mode_Sets_The_Clear_Types()
        {
            Connect_Tests.Connected((app, meter) =>
            {

                // 10000 counts in the unit's decimals is too many
                app.Type("txt_Max_Val", "100");
                // 100 at two decimals is 10000 counts, one too many, so 99.99 is the largest value
                // allowed.
                Assert.Equal("The setting value is less than or equal to \"99.99\".", app.Answer("OK"));
                app.Type("txt_Max_Val", "99.99");
                Assert.Equal("99.99 ", app.Text("txt_Max_Val"));

                // the lower limit above the upper
                app.Type("txt_Min_Val", "100.5");
                app.Answer("OK");
                // 99.995 raises no message when typed, yet Send set value still refuses the pair
                // below.
                app.Type("txt_Min_Val", "99.995");
                app.Click("btn_Set_Val");
                Assert.Equal("Please set the upper and lower limits of the torque judgment value correctly.", app.Answer("OK"));

                // an empty limit empties both, and the direction
                app.Type("txt_Min_Val", "");
                // Emptying either limit also clears the other one and the direction.
                Assert.Equal(new[] { "", "", "" }, new[] { "cmb_Rotate", "txt_Min_Val", "txt_Max_Val" }.Select(app.Text));
                app.Click("btn_Set_Val");
                Assert.Equal("Please set \"Torque judgement setting value\"", app.Answer("OK"));

                // a point alone is no number either
                app.Type("txt_Max_Val", "2");
                // A lone point counts as an empty value and clears all three again.
                app.Type("txt_Min_Val", ".");
                Assert.Equal(new[] { "", "", "" }, new[] { "cmb_Rotate", "txt_Min_Val", "txt_Max_Val" }.Select(app.Text));

                Select(app, "cmb_Mode", "TR2");
                // Mode TR2 allows only MR as the clear type; TR1 allows all four.
                Assert.Equal(new[] { "MR" }, app.Do(() => app.Get<ComboBox>("cmb_Clear_Type").Items.Cast<string>().ToArray()));
                Select(app, "cmb_Mode", "TR1");
                Assert.Equal(new[] { "MR", "AR1", "AR2", "AR3" }, app.Do(() => app.Get<ComboBox>("cmb_Clear_Type").Items.Cast<string>().ToArray()));

                // nothing was sent
                app.Click("btn_Serial_Connect");
                // Disconnecting sends TRAK TRQ=STOP, and expecting it here shows that no SET lines
                // went out before it.
                meter.Expect("TRAK TRQ=STOP");
            });
        }

        [Fact]
        public void Power_Off_Disconnects()
        {
            Connect_Tests.Connected((app, meter) =>
            {
                // Power Off arrives unasked; the program stops tracking, tells the user and closes
                // the port.
                meter.Send("Power Off");
                meter.Expect("TRAK TRQ=STOP");
                Assert.Equal("The torque meter has been \"powered OFF\".", app.Answer("OK"));
                Assert.Equal(Serial.STATUS.Close, Connect_Tests.Status(app));
            });
        }

        [Fact]
        public void Set_Command_Error_Is_Shown()
        {
            Connect_Tests.Connected((app, meter) =>
            {
                meter.Send("SET COMMAND ERROR.");
                Assert.Equal("The configuration command is in error", app.Answer("OK"));
            });
        }

        [Fact]
        public void Comm_Reset_Port_Restarts_The_Sampling_Count()
        {
            Connect_Tests.Connected((app, meter) =>
            {
                meter.Send("TRQ=1.00");
                App.Wait(() => app.Get<int>("save_count") == 1);
                meter.Send("Comm Reset Port");
                // Comm Reset Port sets save_count back to 0, but the listed sample stays, so three
                // lines follow.
                App.Wait(() => app.Get<int>("save_count") == 0);
                meter.Send("TRQ=2.00", "TRQ=3.00");
                App.Wait(() => Connect_Tests.Listed(app).Length == 3);
                Assert.Equal(new[] { "TRQ =   1.00 N.m", "TRQ =   2.00 N.m", "TRQ =   3.00 N.m" }, Connect_Tests.Listed(app));
            });
        }

        [Fact]
        public void A_Pulled_Cable_Disconnects_And_The_Meter_Connects_Again()
        {
            string folder = App.New_Folder();
            // The meter is made before the program starts, so COM3 already exists in the new
            // folder.
            Meter meter = new Meter(folder);
            using (App app = new App(folder))
            {
                Connect_Tests.Connect(app, meter);
                meter.Unplug();
                // Unplugging removes the port while the program is connected; it reports COM3 gone
                // and closes.
                Assert.StartsWith("The COM3 port is no longer available.", app.Answer("OK"));
                Assert.Equal(Serial.STATUS.Close, Connect_Tests.Status(app));

                meter = new Meter(folder);
                // A new meter in the same folder brings COM3 back into the port list without
                // restarting the program.
                App.Wait(() => app.Text("cmb_Port_Sr") == "COM3");
                Connect_Tests.Connect(app, meter);
            }
            // Only the second meter is disposed here, after the program has ended; the first was
            // already unplugged.
            meter.Dispose();
        }
    }
}
