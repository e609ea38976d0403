/*
 * Tests the form with no meter: Folder_With links COM<n> names in a new folder to /dev/null, and
 * the App is started on that folder. The COM port list follows links added and removed while the
 * form runs. The back colour menus recolour the form and write App.Manage_File, which a second App
 * reads back together with the chosen port. Save without data is refused, and Exit ends the UI
 * thread after writing the manage file.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace Torque_Meter_Tool.Tests
{
    // The window, its COM port list, the back color and the manage file, and File's menu without a meter.
    public class Start_Tests
    {
        [DllImport("libc")]
        private static extern int symlink(string target, string link);

        // A working folder whose COM<n> links point at a device.
        private static string Folder_With(params string[] ports)
        {
            string folder = App.New_Folder();
            foreach (string port in ports)
            {
                // symlink returns 0 on success and -1 on failure.
                Assert.Equal(0, symlink("/dev/null", Path.Combine(folder, port)));
            }
            return folder;
        }

        private static string[] Ports(App app)
        {
            return app.Do(() => app.Get<ComboBox>("cmb_Port_Sr").Items.Cast<string>().ToArray());
        }

        [Fact]
        public void Com_Ports_Follow_The_Links_In_The_Working_Folder()
        {
            string folder = Folder_With("COM5");
            using (App app = new App(folder))
            {
                Assert.Equal(new[] { "COM5" }, Ports(app));
                // The label shows where the listed port's link points.
                Assert.Equal("/dev/null", app.Text("lbl_Comm_Device_Name"));

                Assert.Equal(0, symlink("/dev/null", Path.Combine(folder, "COM12")));
                // The list changes after the link appears, so the test waits. COM12 comes after
                // COM5, which is not plain string order.
                App.Wait(() => Ports(app).Length == 2);
                Assert.Equal(new[] { "COM5", "COM12" }, Ports(app));

                File.Delete(Path.Combine(folder, "COM5"));
                App.Wait(() => Ports(app).Length == 1);
                Assert.Equal(new[] { "COM12" }, Ports(app));
                // With COM5 gone, the selection moves to the remaining COM12.
                Assert.Equal("COM12", app.Text("cmb_Port_Sr"));
            }
        }

        [Fact]
        public void Back_Color_Recolours_And_Is_Restored_With_The_Com_Port()
        {
            string folder = Folder_With("COM2", "COM5");
            string[] menus = { "mnu_Back_LightBlue", "mnu_Back_Ivory", "mnu_Back_MintCream", "mnu_Back_SeaShell", "mnu_Back_Black" };
            // Colours are matched to menus by index, and the Black menu is checked against
            // SystemColors.WindowText.
            Color[] colors = { Color.LightBlue, Color.Ivory, Color.MintCream, Color.SeaShell, SystemColors.WindowText };
            using (App app = new App(folder))
            {
                app.Do(() => app.Get<ComboBox>("cmb_Port_Sr").SelectedItem = "COM5");
                for (int i = 0; i < menus.Length; i++)
                {
                    app.Click(menus[i]);
                    App.Wait(() => app.Do(() => app.Get<Panel>("pnl_Base").BackColor) == colors[i]);
                    Assert.Equal(colors[i], app.Do(() => app.Get<Label>("lbl_Model_Title").BackColor));
                    // Color.ToString gives, for example, "Color [LightBlue]", so after the first
                    // click the file holds "Back Color:Color [LightBlue]".
                    Assert.Contains("Back Color:" + colors[i], File.ReadAllText(App.Manage_File));
                }
            }
            // A new App on the same folder restores the last colour, its menu tick and the chosen
            // COM5.
            using (App app = new App(folder))
            {
                Assert.Equal(SystemColors.WindowText, app.Do(() => app.Get<Panel>("pnl_Base").BackColor));
                Assert.True(app.Do(() => app.Get<ToolStripMenuItem>("mnu_Back_Black").Checked));
                Assert.Equal("COM5", app.Text("cmb_Port_Sr"));
            }
        }

        [Fact]
        public void Save_With_Nothing_Received_Says_So()
        {
            using (App app = new App(Folder_With()))
            {
                app.Click("mnu_Save_Data");
                Assert.Equal("There is no data to save.", app.Answer("OK"));
            }
        }

        [Fact]
        public void Exit_Ends_The_Program_And_Saves_The_Manage_File()
        {
            // The file is deleted first so that the file read below can only come from this Exit.
            File.Delete(App.Manage_File);
            App app = new App(Folder_With("COM2", "COM5"));
            app.Do(() => app.Get<ComboBox>("cmb_Port_Sr").SelectedItem = "COM5");
            app.Click("mnu_Exit");
            Assert.True(app.Ui.Join(5000));
            // TrimStart drops a leading byte order mark, if the file starts with one, before
            // matching the first entry.
            Assert.StartsWith("COM Port:COM5", File.ReadAllText(App.Manage_File).TrimStart('\uFEFF'));
        }
    }
}
