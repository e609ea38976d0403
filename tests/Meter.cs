/*
 * Plays the torque meter from the test's side: socat makes a raw pty and links it under the port
 * name in the folder, so the program opens it like a COM port. Lines written to socat's input
 * reach the program. A background thread queues each line the program writes, and Expect takes
 * them in order. The constructor returns only once the link exists, and Dispose stops socat.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Xunit;

namespace Torque_Meter_Tool.Tests
{
    // The test plays the torque meter on a pty pair of its own, linked as COM<n> into the folder.
    public class Meter : IDisposable
    {
        /// <summary>
        /// These are the nine lines Connect sends after TRAK TRQ=START; Connect_Tests checks the
        /// form against these values.
        /// </summary>
        public static readonly string[] Report = {
            "VERSION=TM-50 Ver1.00", "MODEL=TM-50", "UNIT=N.m,(N.m:2,kgf.cm:1,lbf.in:1)",
            "TRQ METER S/N=A12345", "MODE=PEAK", "SET VALUE=1.50,3.00",
            "RESET TYPE=MR", "ERROR RATE=10", "BUZZER=ON" };

        private string link;
        private Process socat;
        /// <summary>
        /// Lines not taken by Expect stay queued, so a later Expect sees them first.
        /// </summary>
        private BlockingCollection<string> received = new BlockingCollection<string>();

        public Meter(string folder, string port = "COM3")
        {
            // echo=0 keeps the program's own writes from coming back to it as input.
            ProcessStartInfo info = new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + port + " STDIO");
            info.WorkingDirectory = folder;
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            socat = Process.Start(info);
            // IsBackground lets the process end while ReadLine waits. The loop stops when socat
            // exits and its output ends.
            new Thread(() =>
            {
                string line;
                while ((line = socat.StandardOutput.ReadLine()) != null)
                {
                    received.Add(line);
                }
            }) { IsBackground = true }.Start();
            link = Path.Combine(folder, port);
            App.Wait(() => File.Exists(link));
        }

        // Each line in UTF-8, whatever the locale.
        public void Send(params string[] lines)
        {
            foreach (string line in lines)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(line + "\n");
                // Writing the bytes straight to BaseStream bypasses the writer's own encoding, and
                // one Flush after the loop sends all the lines.
                socat.StandardInput.BaseStream.Write(bytes, 0, bytes.Length);
            }
            socat.StandardInput.BaseStream.Flush();
        }

        // The lines the program sends next, in order.
        public void Expect(params string[] lines)
        {
            string line;
            foreach (string expected in lines)
            {
                Assert.True(received.TryTake(out line, 5000), "nothing received, expected " + expected);
                Assert.Equal(expected, line);
            }
        }

        // The cable pulled: the port goes, then the meter's side of the pty.
        public void Unplug()
        {
            File.Delete(link);
            Dispose();
        }

        public void Dispose()
        {
            // Dispose can run twice, after Unplug and again at the end of a using block. The
            // HasExited check skips Kill the second time, and WaitForExit makes sure socat has
            // ended before returning.
            if (!socat.HasExited)
            {
                socat.Kill();
            }
            socat.WaitForExit();
        }
    }
}
