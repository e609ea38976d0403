/*
 * Tests the Serial class on its own against a Meter pty, with no form. Open sets the encoding and
 * then opens the COM3 link at 9600 baud without parity. Opened hooks DataReceive so that each
 * Read_Line result lands in a queue, runs the test, then closes and disposes the port. Received
 * joins queued pieces up to the wanted length, counting the line end, so "TRQ=1.00\n" is 9. The
 * Dispose test uses readlink on /proc/self/fd to see whether the process still holds the pty.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Serial_Port;
using Xunit;

namespace Torque_Meter_Tool.Tests
{
    // The serial-port layer on the meter's pty: its encodings, its reads and its Dispose.
    public class Serial_Tests
    {
        [DllImport("libc")]
        private static extern int readlink(string path, byte[] buf, int bufsiz);

        /// <summary>
        /// Returns the target of a symbolic link, or null when readlink fails (-1) or returns
        /// nothing. readlink adds no terminating zero, so only len bytes are decoded, and targets
        /// longer than 256 bytes come back cut.
        /// </summary>
        private static string Link(string path)
        {
            byte[] buf = new byte[256];
            int len = readlink(path, buf, buf.Length);
            return len > 0 ? Encoding.ASCII.GetString(buf, 0, len) : null;
        }

        // A Serial with the encoding, opened on the meter's port in the folder.
        private static Serial Open(string folder, string encoding)
        {
            Serial sr_Port = new Serial();
            sr_Port.Comm_Ecd = Encoding.GetEncoding(encoding);
            Assert.True(sr_Port.Open_Proc(Path.Combine(folder, "COM3"), 9600, Serial.PARITY.None));
            return sr_Port;
        }

        // The opened Serial collecting each line it registers.
        private static void Opened(string encoding, Action<Serial, Meter, BlockingCollection<string>> test)
        {
            string folder = App.New_Folder();
            BlockingCollection<string> lines = new BlockingCollection<string>();
            using (Meter meter = new Meter(folder))
            {
                Serial sr_Port = Open(folder, encoding);
                sr_Port.DataReceive += (sender, e) => lines.Add(sr_Port.Read_Line());
                test(sr_Port, meter, lines);
                sr_Port.Close_Proc();
                sr_Port.Dispose();
            }
        }

        /// <summary>
        /// Stops once the length is reached or when no piece arrives for five seconds. A short
        /// result then makes the following Assert.Equal show what did arrive.
        /// </summary>
        private static string Received(BlockingCollection<string> lines, int length)
        {
            string text = "";
            string line;
            while (text.Length < length && lines.TryTake(out line, 5000))
            {
                text += line;
            }
            return text;
        }

        [Fact]
        public void Utf8_Lines_Arrive_Before_New_Line_Is_Set()
        {
            Opened("utf-8", (sr_Port, meter, lines) =>
            {
                meter.Send("TRQ=1.00");
                // No New_Line has been set, yet the line still arrives whole with its line end.
                Assert.Equal("TRQ=1.00\n", Received(lines, 9));
                Assert.Equal(Serial.STATUS.Open, sr_Port.Status);
            });
        }

        [Fact]
        public void Jis_Text_That_Fills_The_Buffer_Arrives_Whole()
        {
            Opened(Serial.JIS_CP, (sr_Port, meter, lines) =>
            {
                // 1100 characters plus LF must come through as one text of 1101 characters, and
                // the port must stay open afterwards.
                sr_Port.New_Line = "LF";
                string text = new string('a', 1100);
                meter.Send(text);
                Assert.Equal(text + "\n", Received(lines, 1101));
                Assert.Equal(Serial.STATUS.Open, sr_Port.Status);
            });
        }

        [Fact]
        public void ReadBytes_Reads_A_Received_Line_And_Nothing_Once_Closed()
        {
            string folder = App.New_Folder();
            BlockingCollection<string> read = new BlockingCollection<string>();
            using (Meter meter = new Meter(folder))
            {
                Serial sr_Port = Open(folder, Serial.SHIFT_JIS_CP);
                sr_Port.DataReceive += (sender, e) =>
                {
                    byte[] buf = new byte[64];
                    // ReadBytes fills buf from offset 0 and returns the count. The line is plain
                    // ASCII, so decoding that many bytes as ASCII gives the text back.
                    int len = sr_Port.ReadBytes(ref buf, 0, buf.Length);
                    read.Add(Encoding.ASCII.GetString(buf, 0, len));
                };
                meter.Send("TRQ=1.00");
                Assert.Equal("TRQ=1.00\n", Received(read, 9));

                sr_Port.Close_Proc();
                byte[] none = new byte[64];
                // After Close_Proc there is nothing to read, so ReadBytes returns 0.
                Assert.Equal(0, sr_Port.ReadBytes(ref none, 0, none.Length));
                sr_Port.Dispose();
            }
        }

        [Fact]
        public void Dispose_Closes_An_Open_Port()
        {
            string folder = App.New_Folder();
            using (Meter meter = new Meter(folder))
            {
                // device is the pty that the COM3 link points to, and held looks for it among this
                // process's open descriptors.
                string device = Link(Path.Combine(folder, "COM3"));
                Func<bool> held = () => Directory.GetFiles("/proc/self/fd").Any(fd => Link(fd) == device);
                Serial sr_Port = Open(folder, Serial.SHIFT_JIS_CP);
                // Checking held while the port is open shows the probe can see the descriptor,
                // which gives the later !held its meaning.
                Assert.True(held());

                sr_Port.Dispose();
                // This is waited for because the descriptor may close after Dispose returns.
                App.Wait(() => !held());
                Assert.NotEqual(Serial.STATUS.Open, sr_Port.Status);
            }
        }
    }
}
