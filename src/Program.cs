/*
 * Entry point: turns on visual styles and GDI text rendering, then runs Form_Main until it closes.
 */
using System;
using System.Windows.Forms;

namespace Torque_Meter_Tool
{
    static class Program
    {
        // ****************************************************************
        // Main
        //
        // 機　能：アプリケーションのメイン エントリ ポイント
        //         起動時に押されていたキーをForm_Mainに渡す
        // ****************************************************************
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Control.ModifierKeys is read once here, giving the keys held down as the program
            // starts.
            Application.Run(new Form_Main(Control.ModifierKeys));
        }
    }
}
