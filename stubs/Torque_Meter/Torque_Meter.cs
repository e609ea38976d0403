// ****************************************************************
// Torque_Meter (stand-in)
//
// Stands in for the torque meter, a device that is not here. It makes
// a pseudo-terminal pair with socat, linked as COM<n> (COM3 unless an
// argument names another) into the working folder, and speaks the
// meter's protocol as Form_Main speaks it, from the settings below.
// Each line it receives is printed. A number typed on standard input
// is sent as TRQ=<number> in the current unit's decimals; any other
// typed line is sent as it is (e.g. "Power Off", "Comm Reset Port").
// ****************************************************************
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace Torque_Meter_Stand_In
{
    class Torque_Meter
    {
        #region Settings
        private static string Model = "TM-50";
        private static string Serial_No = "A12345";
        private static string Version = "TM-50 Ver1.00";
        private static string[] Units = { "N.m:2", "kgf.cm:1", "lbf.in:1" };
        private static string Unit = "N.m";
        private static string Mode = "PEAK";
        private static string Set_Value = "1.50,3.00";
        private static string Reset_Type = "MR";
        private static string Error_Rate = "10";
        private static string Buzzer = "ON";
        private static string BT_Name = "TM-50-A12345";

        private static string[] Modes = { "PEAK", "F.PEAK", "TR1", "TR2" };
        private static string[] Error_Rates = { "0", "5", "10", "15", "20" };
        private static string[] Reset_Types = { "MR", "AR1", "AR2", "AR3" };
        private static string[] Buzzers = { "ON", "OFF" };
        #endregion

        private static Process socat;
        private static List<string> Set_Lines;

        static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : "COM3";
            string line;
            double value;

            // socat in a session of its own: Ctrl+C reaches the meter only, which unplugs it
            ProcessStartInfo info = new ProcessStartInfo("setsid", "socat pty,raw,echo=0,link=" + port + " STDIO");
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            socat = Process.Start(info);
            new Thread(Receive) { IsBackground = true }.Start();
            Console.CancelKeyPress += (sender, e) => Unplug(port);
            Console.WriteLine("Torque meter on " + port + ": type a torque value, or a line to send; Ctrl+C unplugs it.");

            while ((line = Console.ReadLine()) != null)
            {
                if (double.TryParse(line.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    Send("TRQ=" + value.ToString("F" + Decimals(Unit), CultureInfo.InvariantCulture));
                }
                else
                {
                    Send(line);
                }
            }
            Unplug(port);
        }

        // ケーブルを抜いた時のように、ポートが消えてから回線が切れる
        private static void Unplug(string port)
        {
            File.Delete(port);
            socat.Kill();
        }

        // 受信した行を表示し、コマンドに答える
        private static void Receive()
        {
            string line;
            while ((line = socat.StandardOutput.ReadLine()) != null)
            {
                line = line.TrimEnd('\r');
                Console.WriteLine("received: " + line);
                if (line == "TRAK TRQ=START")
                {
                    Report();
                }
                else if (line == "MD:GET BT NAME")
                {
                    Send("BT NAME=" + BT_Name);
                }
                else if (line == "SET START")
                {
                    Set_Lines = new List<string>();
                }
                else if (line == "SET END" && Set_Lines != null)
                {
                    Apply(Set_Lines);
                    Set_Lines = null;
                }
                else if (line.StartsWith("SET ") && Set_Lines != null)
                {
                    Set_Lines.Add(line.Substring(4));
                }
            }
        }

        // 設定情報を返す
        private static void Report()
        {
            Send("VERSION=" + Version);
            Send("MODEL=" + Model);
            Send("UNIT=" + Unit + ",(" + string.Join(",", Units) + ")");
            Send("TRQ METER S/N=" + Serial_No);
            Send("MODE=" + Mode);
            Send("SET VALUE=" + Set_Value);
            Send("RESET TYPE=" + Reset_Type);
            Send("ERROR RATE=" + Error_Rate);
            Send("BUZZER=" + Buzzer);
        }

        // SET START～SET ENDの設定を反映する、知らない値があればエラー
        private static void Apply(List<string> lines)
        {
            string unit = Unit, mode = Mode, set_value = Set_Value;
            string reset_type = Reset_Type, error_rate = Error_Rate, buzzer = Buzzer;
            bool ok = true;

            foreach (string line in lines)
            {
                int pos = line.IndexOf('=');
                string name = pos < 0 ? line : line.Substring(0, pos);
                string val = pos < 0 ? "" : line.Substring(pos + 1).Trim();
                switch (name)
                {
                    case "UNIT":        unit = val;       ok &= Decimals(val) >= 0;            break;
                    case "MODE":        mode = val;       ok &= Modes.Contains(val);           break;
                    case "ERR RATE":    error_rate = val; ok &= Error_Rates.Contains(val);     break;
                    case "RESET CLEAR": reset_type = val; ok &= Reset_Types.Contains(val);     break;
                    case "BUZZER":      buzzer = val;     ok &= Buzzers.Contains(val);         break;
                    case "JUDGE VAL":   set_value = val;  ok &= Is_Judge_Value(val);           break;
                    default:            ok = false;                                            break;
                }
            }
            if (!ok)
            {
                Send("SET COMMAND ERROR.");
                return;
            }
            Unit = unit; Mode = mode; Set_Value = set_value;
            Reset_Type = reset_type; Error_Rate = error_rate; Buzzer = buzzer;
            Report();
        }

        // 判定値：両方空(判定OFF)か、両方数値
        private static bool Is_Judge_Value(string val)
        {
            double d;
            string[] limits = val.Split(',');
            if (limits.Length != 2)
            {
                return false;
            }
            if (limits[0] == "" && limits[1] == "")
            {
                return true;
            }
            return limits.All(s => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d));
        }

        // 単位の小数点以下桁数(知らない単位は-1)
        private static int Decimals(string unit)
        {
            foreach (string u in Units)
            {
                string[] s = u.Split(':');
                if (s[0] == unit)
                {
                    return int.Parse(s[1]);
                }
            }
            return -1;
        }

        private static void Send(string line)
        {
            lock (socat)
            {
                socat.StandardInput.Write(line + "\n");
                socat.StandardInput.Flush();
            }
        }
    }
}
