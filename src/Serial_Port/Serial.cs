/*
 * Wraps a System.IO.Ports serial port for a WinForms client: it lists COM ports through WMI, opens
 * and closes one port, sends text or bytes, and turns received bytes into queued strings that
 * callers pull with Read_Line or ReadBytes. The constructor starts a background thread that
 * re-lists ports every second and raises PortChange when the count changes. Open_Proc starts a
 * second thread that reads the port while status stays Open. That thread asks Encode_Analysis how
 * many leading bytes end on a whole character, decodes only those, keeps the rest for the next
 * read, and flushes partial text when a 5 ms read times out. Receive_Data is shared between that
 * thread and callers and is guarded by locking the list itself, and status is the only signal that
 * stops the receive loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using System.Text.RegularExpressions;
using System.Text;

namespace Serial_Port
{
    /// <summary>
    /// Callers may use this class from the UI thread while Serial_Receive and Port_Search run on
    /// their own threads, so events arrive on those background threads.
    /// </summary>
    public class Serial
    {
        /// <summary>
        /// ESC byte: tested as a character boundary in the UTF-8 branch, as the lead of JIS and
        /// terminal control sequences in Encode_Analysis, and as the split point in Post_Check.
        /// </summary>
        private const char esc_char = (char)0x1B;
        private const string CRLF = "\r\n";
        private const char char_CR = (char)0x0d;
        private const char char_LF = (char)0x0a;
        private const byte BYTE_NUL = 0;
        /// <summary>
        /// WMI query used by GetDeviceNames: selects Plug and Play entities of one device class
        /// whose Name contains "(COM", so only devices showing a COM number in their display name
        /// are listed.
        /// </summary>
        private const string query = "Select * from Win32_PNPEntity Where (ClassGuid = '{4D36E978-E325-11CE-BFC1-08002BE10318}')" + " and (Name like '%(COM%)')";
        /// <summary>
        /// These strings are compared with comm_ecd.WebName in Encode_Analysis; an encoding whose
        /// WebName equals none of them matches no case there.
        /// </summary>
        public const string JIS_CP       = "csISO2022JP";
        public const string EUC_CP       = "euc-jp";
        public const string SHIFT_JIS_CP = "shift_jis";
        public const string UTF_8_CP     = "utf-8";
        public const string BIG_ENDIAN_CP= "unicodeFFFE";
        public const string LLE_ENDIAN_CP= "utf-16";
        #region Defines
        /// <summary>
        /// While status is Open, Serial_Receive keeps looping; Close or Abort makes it exit at its
        /// next loop check. Only Abort_Access sets Abort, and OnAbort requires it.
        /// </summary>
        public enum STATUS {Open, Close, Abort};
        public enum PARITY {None, Even,  Odd  };
        /// <summary>
        /// Chooses how ReadBytes(out) treats a queued item; the receive thread queues strings
        /// whatever this value is.
        /// </summary>
        public enum Msg_Type {STRING, BYTE};
        #endregion

        #region Variables
        /// <summary>
        /// Decodes received bytes and encodes outgoing text; its WebName also selects the split
        /// rule in Encode_Analysis.
        /// </summary>
        private System.Text.Encoding comm_ecd = System.Text.Encoding.Default;//receive cord code
        /// <summary>
        /// Most bytes held per chunk. Rcv_Data is BUFF_SIZE+4 long so a NUL fits at index len and
        /// the JIS branch can prepend three escape bytes: len can reach 1028+3 = 1031, and the NUL
        /// at index 1031 still fits in 1032 slots.
        /// </summary>
        private int BUFF_SIZE = 1028;

        /// <summary>
        /// Last JIS designation seen (ESC plus two bytes). It survives between chunks and is put
        /// back at the front of a chunk that does not begin with ESC, so decoding starts in the
        /// right character set.
        /// </summary>
        private byte[] esc_byte_data = new byte[3];
        /// <summary>
        /// True while the remembered JIS designation selects a two-byte set, so bytes are counted
        /// in pairs.
        /// </summary>
        private bool byte2_flag = false;
        private string new_Line = char_LF.ToString();
        /// <summary>
        /// Bytes of new_Line; Encode_Analysis compares only the last one with a chunk's last byte
        /// to treat the chunk as complete.
        /// </summary>
        private byte[] terminate = { (byte)char_LF };
        private int rcv_length = 0;
        private byte start_code = 0;
        private byte end_code   = 0;
        private Serial.STATUS status;
        private Serial.Msg_Type msg_type;
        private bool search_task_flag;
        private Thread Serial_Search_Task;
        private Thread Serial_Rcv_Task;
        /// <summary>
        /// FIFO of received items; the list object is also the lock for every access to it.
        /// </summary>
        private ArrayList Receive_Data = new ArrayList();
        private SafeSerialPort serialPort;
        /// <summary>
        /// Replaced as a whole by Port_Search on its own thread; DeviceName and GetPortNames read
        /// it without a lock.
        /// </summary>
        public COMPORT[] Comm_Port;
        public Button btn_open;
        public ComboBox cmb_port;
        string[] esc_seq = {"\x1b[2J", "\x1b[K", "\x1b["};
        public event PortChangeEventHandler PortChange;
        public event AbortEventHandler Abort;
        public event ReceiveEventHandler DataReceive;
        public event CTSEventHandler     CTSChanged;
        public event CDEventHandler      CDChanged;

        #endregion
        /// <summary>
        /// The port list is filled once here before the search thread starts, so Port_Search
        /// reports a change only when its count differs from this first snapshot.
        /// </summary>
        public Serial()
        {
            serialPort = new SafeSerialPort();
            serialPort.Encoding = comm_ecd;
            serialPort.PinChanged += new SerialPinChangedEventHandler(serialPort_PinChanged);
            status = Serial.STATUS.Close;
            Comm_Port = GetDeviceNames();
            Serial_Search_Task = new Thread(new ThreadStart(Port_Search));
            Serial_Search_Task.Start();
        }
        #region Property
        public Serial.Msg_Type rcv_msg_Type
        {
            get {return msg_type;}
            set {msg_type = value;}
        }
        public string Com_Name
        {
            get { return serialPort.PortName;}
            set {serialPort.PortName = value;}
         }
        /// <summary>
        /// Linear search of Comm_Port for the current port name; returns an empty string when the
        /// name is not listed.
        /// </summary>
        public string DeviceName
        {
            get 
            {
                string ret = "";
                for (int i = 0; i < Comm_Port.Length; i++)
                {
                    if (Comm_Port[i].COM_Name == serialPort.PortName)
                    {
                        ret = Comm_Port[i].Device_Name;
                        break;
                    }
                }
                return ret;
            }
         }
        /// <summary>
        /// Setting Close from outside also stops the receive loop at its next check.
        /// </summary>
        public Serial.STATUS Status
        {
            get { return status;}
            set {status = value;}
        }
        /// <summary>
        /// Exposed as the names CRLF, CR or LF. The setter ignores any other name but still
        /// rebuilds terminate and the port's NewLine from the current new_Line.
        /// </summary>
        public string New_Line
        {
            get 
            {
                switch (new_Line)
                {
                    case CRLF: return "CRLF";
                    case "\r": return "CR";
                    case "\n": return "LF";
                 }
                return "";
            }
            set 
            {
                switch (value)
                {
                    case "CRLF": new_Line = CRLF;break;
                    case "CR":   new_Line = char_CR.ToString();break;
                    case "LF":   new_Line = char_LF.ToString();break;
                }
                // Keeps terminate and the port's NewLine in step with new_Line; Encode_Analysis
                // reads terminate's last byte to decide that a chunk ends a line.
                terminate = System.Text.Encoding.Default.GetBytes(new_Line);
                serialPort.NewLine = new_Line;
            }
        }
        public int Rcv_Len
        {
            get {return rcv_length;}
            set {rcv_length = value;}
        }
        public byte Start_Code
        {
            get {return start_code;}
            set {start_code = value;}
        }
        public byte End_Code
        {
            get {return end_code;}
            set {end_code = value;}
        }
        /// <summary>
        /// A new value changes the Encode_Analysis branch and the decoding used by a running
        /// receive thread at its next read; serialPort.Encoding is not updated.
        /// </summary>
        public System.Text.Encoding Comm_Ecd
        {
            get {return comm_ecd;}
            set {comm_ecd = value;}
        }
        public Handshake Flow
        {
            get {return serialPort.Handshake;}
            set {serialPort.Handshake = value;}
        }
        public bool RTS
        {
            get {return serialPort.RtsEnable;}
            set {serialPort.RtsEnable = value;}
        }
        public bool DTR
        {
            get {return serialPort.DtrEnable;}
            set {serialPort.DtrEnable = value;}
        }
        public bool CTS
        {
            get {return serialPort.CtsHolding;}
        }
        public bool CD
        {
            get {return serialPort.CDHolding;}
        }
        #endregion
        #region Methods
        /// <summary>
        /// Removes and returns the oldest queued item as text. Call only after DataReceive has
        /// fired: on an empty queue the ArrayList indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public String Read_Line()
        {
            String str;
            lock (Receive_Data)
            {
                str = Receive_Data[0].ToString();
                Receive_Data.RemoveAt(0);
           }
            return str;
        }
        /// <summary>
        /// Dequeues one item only while Open, encodes a string item with comm_ecd, and copies at
        /// most len bytes into buf from index start. It returns the item's full length, not the
        /// count copied: a 10-byte item read with len 4 fills 4 bytes, returns 10, and the other 6
        /// are lost because the item was removed. When not Open it returns 0 and leaves buf
        /// untouched.
        /// </summary>
        public int ReadBytes(ref byte[] buf, int start, int len)
        {
            int i;
            byte[] rbyte = new byte[0];
            if (status == Serial.STATUS.Open)
            {
                lock (Receive_Data)
                {
                    rbyte = (Receive_Data[0] as byte[]) ?? comm_ecd.GetBytes((string)Receive_Data[0]);
                    Receive_Data.RemoveAt(0);
                }
                for (i = 0; i < rbyte.Length;i++)
                {
                    if (i >= len)
                    {
                        break;
                    }
                    buf[i + start] = rbyte[i];
                }
            }
            return rbyte.Length;
        }
        /// <summary>
        /// In BYTE mode a queued byte array is passed through and a string is encoded with
        /// comm_ecd; in STRING mode the item must be a string or the cast throws. The returned
        /// value is the buffer length.
        /// </summary>
        public int ReadBytes(out byte[] buf)
        {
            String str;
            lock (Receive_Data)
            {
                if (msg_type == Msg_Type.BYTE)
                {
                    buf = (Receive_Data[0] as byte[]) ?? comm_ecd.GetBytes((string)Receive_Data[0]);
                    Receive_Data.RemoveAt(0);
                }
                else
                {
                    str = (string)Receive_Data[0];
                    Receive_Data.RemoveAt(0);
                    buf = comm_ecd.GetBytes(str);
                }
            }
            return buf.Length;
        }
        /// <summary>
        /// Sorts by the number after "COM", so COM10 follows COM2 rather than preceding it as in a
        /// string sort, then rebuilds the names. Returns null, not an empty array, when Comm_Port
        /// is null.
        /// </summary>
        public string[] GetPortNames()
        {
            string[] ret;
            List<int> tmp_port = new List<int>();
            ret = null;
            if (Comm_Port != null)
            {
                for (int i = 0; i < Comm_Port.Length;i++)
                {
                    tmp_port.Add(int.Parse(Comm_Port[i].COM_Name.Replace("COM","")));
                }
                tmp_port.Sort();
                ret = new string[tmp_port.Count];
                for (int i = 0; i < tmp_port.Count; i++)
                {
                    ret[i] = "COM" + tmp_port[i].ToString();
                }
            }
            return ret;
        }
        /// <summary>
        /// Sets name, baud rate, parity, then fixed settings, opens the port and empties both
        /// driver buffers and the local queue. Any exception is written to the console and gives
        /// false, leaving status as it was before the throwing step.
        /// </summary>
        public bool Open_Proc(string port_name, int baudrate, Serial.PARITY parity)
        {
            bool ret = false;
            try
            {
                serialPort.PortName = port_name;
                serialPort.BaudRate = baudrate;
                switch (parity)
                {
                    case PARITY.Even: serialPort.Parity = Parity.Even;break;
                    case PARITY.Odd : serialPort.Parity = Parity.Odd; break;
                    default:          serialPort.Parity = Parity.None;break;
                }
                // The short timeout makes Read throw TimeoutException soon after data stops, which
                // is how Serial_Receive flushes a partial line.
                serialPort.ReadTimeout = 5;
                serialPort.Handshake = Handshake.None;
                serialPort.NewLine = new_Line;
                serialPort.StopBits = StopBits.One;
                serialPort.Open();
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();
                status = Serial.STATUS.Open;
                BuffClear();
                // If a receive thread from an earlier open is still running, status drops to Close
                // briefly so its loop exits, Join waits for it, and only then is one new thread
                // started, so two threads never read the same port at once.
                Thread old_task = Serial_Rcv_Task;
                if (old_task != null)
                {
                    status = Serial.STATUS.Close;
                    old_task.Join();
                    status = Serial.STATUS.Open;
                }
                Serial_Rcv_Task = new Thread(new ThreadStart(Serial_Receive));
                Serial_Rcv_Task.Start();
                ret = true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Close ends the receive loop at its next check; errors from Close are swallowed. The
        /// thread is not joined here, and Open_Proc joins it if it is still alive.
        /// </summary>
        public void Close_Proc()
        {
            BuffClear();
            status = Serial.STATUS.Close;
            try
            {
                serialPort.Close();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Clearing search_task_flag ends Port_Search after its current one-second sleep; nulling
        /// serialPort also suppresses a PortChange from that last pass.
        /// </summary>
        public void Dispose()
        {
            Close_Proc();
            search_task_flag = false;
            serialPort = null;
        }
        /// <summary>
        /// Closes and reopens with the same fixed settings and empties the queue, without changing
        /// status or starting a receive thread; exceptions from Close or Open reach the caller.
        /// </summary>
        public void Port_Reset()
        {
            serialPort.Close();
            BuffClear();
            serialPort.ReadTimeout = 5;
            serialPort.Handshake = Handshake.None;
            serialPort.NewLine = new_Line;
            serialPort.StopBits = StopBits.One;
            serialPort.Open();
            serialPort.DiscardInBuffer();
            serialPort.DiscardOutBuffer();
        }
        /// <summary>
        /// Called on open and close so a new session never sees items from the previous one.
        /// </summary>
        public void BuffClear()
        {
            lock (Receive_Data)
            {
                Receive_Data.Clear();
            }
        }
        /// <summary>
        /// Appends new_Line only when add_terminate is set and msg does not already contain it
        /// anywhere: with LF as terminator, "A\nB" is sent unchanged. Returns false when not Open
        /// or when encoding or writing throws, without raising Abort.
        /// </summary>
        public bool Send_Line(string msg, bool add_terminate)
        {
            bool ret;
            try
            {
                if (status == STATUS.Open)
                {
                    if (add_terminate && (msg.IndexOf(new_Line,0) < 0))
                    {
                        msg += new_Line;
                    }
                    byte[] dst = comm_ecd.GetBytes(msg);
                    serialPort.Write(dst, 0, dst.Length);
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            catch
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Writes len bytes from offset pnt. A write failure while Open is treated as device loss:
        /// Abort_Access re-lists ports and raises Abort.
        /// </summary>
        public bool Send(byte[] data, int pnt, int len)
        {
            try
            {
                if (status == STATUS.Open)
                {
                    serialPort.Write(data, pnt, len);
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                if (status == STATUS.Open)
                {
                    Abort_Access(serialPort.PortName, "USB removed");
                }
                return false;
            }
        }
        /// <summary>
        /// Raised by SerialPort on its own event thread and acted on only while Open. A CTS change
        /// raises CTSChanged with the current CtsHolding level; a CD change raises nothing.
        /// Exceptions from handlers are swallowed.
        /// </summary>
        private void serialPort_PinChanged(object sender, SerialPinChangedEventArgs e)
        { 
            try
            {
                if (status == Serial.STATUS.Open)
                {
                    switch (e.EventType)
                    {
                        case SerialPinChange.CtsChanged:
                            {
                                CTSEventArgs ev = new CTSEventArgs();
                                ev.Flag = (serialPort.CtsHolding);
                                OnCTSChange(ev);
                                break;
                            }
                        case SerialPinChange.CDChanged:
                            {
                                break;
                            }
                    }
                }
            }
            catch
            {}
        }
        /// <summary>
        /// pnt counts undecoded bytes kept at the front of Rcv_Data from the last pass, and each
        /// Read appends after them, so len is the total pending. Encode_Analysis returns mix, the
        /// leading bytes that end on a whole character; those are decoded and bytes mix..len-1 move
        /// to the front. Example: pnt 1, Read returns 5, so len 6; with mix 4, four bytes are
        /// decoded and the last two move to indexes 0 and 1, giving pnt 2.
        /// </summary>
        private void Serial_Receive()
        {
            int pnt, len, mix;
            byte[] Rcv_Data = new byte[BUFF_SIZE+4];
            string ns_data = "";
            pnt = 0;
            while (status == Serial.STATUS.Open)
            {
                try
                {
                    len = serialPort.Read(Rcv_Data, pnt, (BUFF_SIZE - pnt)) + pnt;
                    // NUL sentinel after the data, so lookahead in Encode_Analysis that reaches
                    // index len sees a NUL rather than a stale byte from an earlier chunk.
                    Rcv_Data[len] = BYTE_NUL;
                    mix = Encode_Analysis(Rcv_Data, ref len);
                    // A full buffer with no complete character would never drain, so the whole
                    // buffer is decoded as it is.
                    if ((mix == 0) && (len >= BUFF_SIZE))
                    {
                        mix = len;
                    }
                    if (mix > 0)
                    {
                        ns_data += comm_ecd.GetString(Rcv_Data, 0, mix).Replace("\r","").Replace("\0", "");
                        // Text is queued once it reaches BUFF_SIZE characters; shorter text waits
                        // for a read timeout.
                        if (ns_data.Length >= BUFF_SIZE)
                        {
                            Regist_Rcv_Data(ns_data);
                            ns_data = "";
                        }
                        pnt = mix;
                        for (; pnt < len; pnt++)
                        {
                            Rcv_Data[pnt - mix] = Rcv_Data[pnt];
                        }
                        pnt = len - mix;
                    }
                    else
                    {
                        pnt = len;
                    }
                }
                catch (TimeoutException)
                {
                    // No data within 5 ms: leftover bytes are decoded even if they end
                    // mid-character, and all collected text becomes one queued item, so an item
                    // holds whatever arrived between pauses rather than one line. Only NUL is
                    // stripped here, so a CR in the leftover bytes survives.
                    if (pnt > 0)
                    {
                        ns_data += comm_ecd.GetString(Rcv_Data, 0, pnt).Replace("\0","");
                    }
                    if (ns_data != "")
                    {
                        Regist_Rcv_Data(ns_data);
                        ns_data = "";
                    }
                    pnt = 0;
                }
                catch (Exception e)
                {
                    pnt = 0;
                    // While Open, other errors raise Abort and end the loop, except messages
                    // containing the literal text tested here, which are ignored; when not Open
                    // the loop condition ends it.
                    if ((status == Serial.STATUS.Open) && (e.Message.IndexOf("配列の",0) < 0))
                    {
                        Abort_Access(serialPort.PortName, "USB removed");
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            // A null field tells Open_Proc there is no running thread to join.
            Serial_Rcv_Task = null;
        }
        /// <summary>
        /// For text over 80 characters, the scan leaves pnt just past the last new_Line found at or
        /// after index new_Line.Length; text up to there is queued and the rest stays in text_str
        /// for the caller, and nothing is queued if no such line end exists. Example with LF:
        /// "abc\n" followed by 86 characters without LF gives pnt 4, so "abc\n" is queued.
        /// </summary>
        private void Post_Check(ref string text_str, bool out_flag)
        {
            int pnt, wk;
            string ws_str;
            while (text_str != "")
            {
                if (text_str.Length > 80)
                {
                    wk = 0;
                    pnt = 0;
                    while (wk >= 0)
                    {
                        pnt = wk + new_Line.Length;
                        wk = text_str.IndexOf(new_Line, pnt);
                    }
                    if (pnt <= (new_Line.Length))
                    {
                        break;
                    }
                    ws_str = text_str.Substring(0, pnt);
                    Regist_Rcv_Data(ws_str);
                    text_str = text_str.Substring(ws_str.Length);
                    break;
                }
                // With out_flag set, text of 80 characters or fewer is left for the ESC split
                // below; with it clear, that text is queued whole.
                if (out_flag)
                {
                    break;
                }
                Regist_Rcv_Data(text_str);
                text_str = "";
                break;
            }
            // Queues the text before each ESC as its own item and leaves text_str starting at an
            // ESC; text without ESC is queued whole, and text already starting with ESC is left as
            // it is.
            if (out_flag && (text_str != ""))
            {
                pnt = text_str.IndexOf(esc_char.ToString(), 0);
                if (pnt > 0)
                {
                    while (pnt > 0)
                    {
                        ws_str = text_str.Substring(0, pnt);
                        Regist_Rcv_Data(ws_str);
                        text_str = text_str.Substring(ws_str.Length);
                        pnt = text_str.IndexOf(esc_char.ToString(), 0);
                    }
                    return;
                }
                if (pnt < 0)
                {
                    Regist_Rcv_Data(text_str);
                    text_str = "";
                }
            }
        }
        /// <summary>
        /// Returns how many leading bytes of Rcv_Data[0..len) can be decoded now without cutting a
        /// character, choosing the rule by comm_ecd.WebName; 0 means wait for more bytes. Only the
        /// JIS case changes len and the JIS fields kept between calls. For EUC, UTF-8 and JIS a
        /// chunk whose last byte equals terminate's last byte is taken whole. A WebName matching no
        /// case returns 0, so such data is decoded only when the buffer fills or a read times out.
        /// </summary>
        private int Encode_Analysis(byte[] Rcv_Data, ref int len)
        {
            int pnt = 0;
            int i;
            byte w1, w2, w3, w4;
            bool esc_flag;
            bool skip_flag;
            switch (comm_ecd.WebName)
            {
                case EUC_CP:
                    if (Rcv_Data[len - 1] == terminate[terminate.Length - 1])
                    {
                        pnt = len;
                    }
                    else
                    {
                        // ASCII bytes count one each; two bytes both in 161–254, or 142 followed
                        // by 161–223, count two and are passed over together. A high byte forming
                        // no such pair adds nothing, so a lead byte at the end stays undecoded.
                        // The lookahead at i+1 can reach index len, which holds the NUL sentinel.
                        for (i = 0; i < len; i++)
                        {
                            w1 = Rcv_Data[i];
                            if ((w1 >= 0) && (w1 <= 127))
                            {
                                pnt++;
                            }
                            else
                            {
                                if (len < 2) break;
                                w2 = Rcv_Data[i + 1];
                                if (((w2 >= 161) && (w2 <= 254) &&
                                    (w1 >= 161) && (w1 <= 254)) ||
                                    ((w2 >= 161) && (w2 <= 223) &&
                                      (w1 == 142)))
                                {
                                    pnt += 2;
                                    i++;
                                }
                            }
                        }
                    }
                    break;
                case UTF_8_CP:
                    if (Rcv_Data[len - 1] == terminate[terminate.Length - 1])
                    {
                        pnt = len;
                    }
                    else
                    {
                        // One byte is taken if it is ASCII and not ESC. Two bytes: 0 if the first
                        // is ESC, both if the second is ASCII and not ESC, 1 if the second is ESC
                        // so it starts the next chunk, otherwise 0.
                        if (len == 1)
                        {
                            w1 = Rcv_Data[0];
                            if((w1 == esc_char) || (w1 < 0) || (w1 > 127))
                            {
                                break;
                            }
                            pnt = len;
                        }
                        else if(len == 2)
                        {
                            w1 = Rcv_Data[0];
                            w2 = Rcv_Data[1];
                            if (w1 == esc_char)
                            {
                                break;
                            }
                            else if (w2 != esc_char)
                            {
                                if ((w2 < 0) || (w2 > 127))
                                {
                                    break;
                                }
                                pnt = len;
                            }
                            else
                            {
                                pnt = 1;
                            }
                        }
                        else
                        {
                            // With three or more bytes only the last three decide: three ASCII
                            // bytes with a non-ESC last take all; ASCII, ASCII, then a high byte
                            // or ESC hold back the last byte; ASCII then a lead in 0xC0–0xDF holds
                            // back two; a lead in 0xE0–0xEF third from the end takes all; any
                            // other pattern gives 0. Example: 'a', 'b', 0xC3 gives 2, and 0xC3
                            // waits for the next read.
                            w1 = Rcv_Data[len - 3];
                            w2 = Rcv_Data[len - 2];
                            w3 = Rcv_Data[len - 1];
                            if ((w1 >= 0) && (w1 <= 127))
                            {
                                if (w2 != esc_char)
                                {
                                    if ((w2 >= 0) && (w2 <= 127))
                                    {
                                        if ((w3 != esc_char) && (w3 >= 0) && (w3 <= 127))
                                        {
                                            pnt = len;
                                        }
                                        else
                                        {
                                            pnt = len - 1;
                                        }
                                    }
                                    else if ((w2 >= 0xc0) && (w2 <= 0xdf))
                                    {
                                        pnt = len - 2;
                                    }
                                }
                            }
                            else if ((w1 >= 0xe0) && (w1 <= 0xef))
                            {
                                pnt = len;
                            }
                        }
                    }
                    break;
                case LLE_ENDIAN_CP:
                case BIG_ENDIAN_CP:
                    // Both byte orders use two bytes per code unit, so an odd count rounds down: 7
                    // bytes give 6 and the last byte waits.
                    pnt = (len / 2) * 2;
                    break;
                case JIS_CP:
                    // A chunk ending on the terminator is taken whole, and the remembered state
                    // resets to ESC 0x28 0x42 in one-byte mode for the next chunk.
                    if (Rcv_Data[len - 1] == terminate[terminate.Length - 1])
                    {
                        pnt = len;
                        esc_byte_data[0] = (byte)esc_char;
                        esc_byte_data[1] = 0x28;
                        esc_byte_data[2] = 0x42;
                        byte2_flag = false;
                        esc_flag = false;
                    }
                    else
                    {
                        esc_flag = false;
                        skip_flag = false;
                        // A chunk not starting with ESC is shifted right three bytes and prefixed
                        // with the remembered designation, so len grows by 3. Example: with ESC
                        // 0x24 0x42 remembered, a 4-byte continuation becomes 7 bytes led by that
                        // sequence.
                        if (Rcv_Data[0] != esc_char)
                        {
                            for (i = len - 1; i >= 0; i--)
                            {
                                Rcv_Data[i + 3] = Rcv_Data[i];
                            }
                            Rcv_Data[0] = esc_byte_data[0];
                            Rcv_Data[1] = esc_byte_data[1];
                            Rcv_Data[2] = esc_byte_data[2];
                            len += 3;
                            Rcv_Data[len] = BYTE_NUL;
                        }
                        // esc_flag marks that a designation has been read; while it is set, bytes
                        // are counted by the current mode until the next ESC clears it and a new
                        // sequence is parsed.
                        for (i = 0; i < len; i++)
                        {
                            w1 = Rcv_Data[i];
                            if (esc_flag && (w1 == esc_char)){esc_flag = false;}
                            if (esc_flag == false)
                            {
                                w2 = 0x00;w3 = 0x00;w4 = 0x00;
                                if (i < (len - 1)) w2 = Rcv_Data[i + 1];
                                if (i < (len - 2)) w3 = Rcv_Data[i + 2];
                                if (i < (len - 3)) w4 = Rcv_Data[i + 3];
                                if (w1 == esc_char)
                                {
                                    esc_flag = true;
                                    bool bCase = false;
                                    // Designations 0x24 followed by 0x40 or 0x42, or 0x26 0x40,
                                    // switch to two-byte counting; 0x28 followed by 0x42, 0x49 or
                                    // 0x4A switch to one-byte counting. Each recognised one is
                                    // remembered in esc_byte_data and pnt moves past its three
                                    // bytes.
                                    switch (w2)
                                    {
                                        case 0x24:
                                        case 0x26:
                                        case 0x28:
                                            if ((((w2 == 0x24) && ((w3 == 0x40) || (w3 == 0x42))) ||
                                                ((w2 == 0x26) && (w3 == 0x40))) ||
                                                 ((w2 == 0x28) &&
                                                    ((w3 == 0x42) || (w3 == 0x49) || (w3 == 0x4a))))
                                            {
                                                if (w2 == 0x28)
                                                {
                                                    byte2_flag = false;
                                                }
                                                else
                                                {
                                                    byte2_flag = true;
                                                }
                                                pnt = i + 3;
                                                i += 2;
                                                esc_byte_data[0] = w1;
                                                esc_byte_data[1] = w2;
                                                esc_byte_data[2] = w3;
                                            }
                                            else
                                            {
                                                bCase = true;
                                            }
                                            break;
                                        case 0x25:
                                        case 0x27:
                                            bCase = true;
                                            break;
                                        // ESC [ 2 J and ESC [ K, the ANSI erase sequences, are
                                        // passed over with pnt set after them. Any other ESC [
                                        // sets skip_flag, and bytes are passed over until one
                                        // equal to 0x48, after which pnt moves past that byte.
                                        case 0x5b:
                                            if ((w3 == (byte)'2') && (w4 == (byte)'J'))
                                            {
                                                esc_flag = false;
                                                i += 4;
                                                pnt = i;
                                            }
                                            else if ((w3 == (byte)'K'))
                                            {
                                                esc_flag = false;
                                                i += 3;
                                                pnt = i;
                                            }
                                            else
                                            {
                                                i++;
                                                skip_flag = true;
                                            }
                                            break;
                                        default:
                                            bCase = true;
                                            break;
                                    }
                                    // An escape sequence not recognised above stops the scan, so
                                    // pnt stays after the last complete part and the rest waits
                                    // for more data or a timeout.
                                    if (!bCase)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else if ((esc_byte_data[0] == esc_char) && (esc_byte_data[1] == 0x28))
                                {
                                    pnt = i + 1;
                                }
                            }
                            else if (skip_flag)
                            {
                                if (w1 == 0x48)
                                {
                                    skip_flag = false;
                                    esc_flag = false;
                                    pnt = i + 1;
                                }
                            }
                            else if (byte2_flag)
                            {
                                // Two-byte mode steps by pairs and counts a pair only when another
                                // byte follows it in the chunk; at the end of the chunk the last
                                // pair, complete or not, is left for the next pass.
                                i++;
                                if ((i + 1) >= len)
                                {
                                    break;
                                }
                                pnt += 2;
                            }
                            else
                            {
                                pnt += 1;
                            }
                        }
                    }
                    break;
                case SHIFT_JIS_CP:
                    // Only the last byte is tested: if it is ASCII or in 0xA1–0xDF the whole chunk
                    // is taken; otherwise the result is 0 and the chunk waits for more bytes or a
                    // read timeout.
                    w1 = Rcv_Data[len - 1];
                    if (((w1 >= 0x00) && (w1 <= 0x7f)) || ((w1 >= 0xa1) && (w1 <= 0xdf)))
                    {
                        pnt = len;
                    }
                    else
                    {
                        if (len < 2) break;
                        w2 = Rcv_Data[len - 2];
                        if ((w2 >= 0x00) && (w2 <= 0x7f) && (w1 >= 0x00) && (w1 <= 0x7f))
                        {
                            pnt = len;
                        }
                      }
                    break;
            }
            return pnt;
        }
        /// <summary>
        /// Sets status to Abort, which stops the receive loop and is the condition OnAbort checks,
        /// then re-lists ports: if portname is still present the message reports a receive error,
        /// otherwise that the port has gone.
        /// </summary>
        private void Abort_Access(  string portname, string msg)
        {
            AbortEventArgs e = new AbortEventArgs();
            COMPORT[] CommData = null;
            status = STATUS.Abort;
            e.Message = "";
            CommData = GetDeviceNames();
            try
            {
                foreach (COMPORT data in CommData)
                {
                    if (data.COM_Name == portname)
                    {
                        e.Message = "A receiving error occurred";
                        break;
                    }
                }
                if (e.Message == "")
                {
                    e.Message = string.Format("The {0:0} port is no longer available.\n\nThe power may have been turned off or the cable may have been removed.",
                                                                     portname);
                }
                OnAbort(e);
            }
            catch (Exception er)
            {
                Console.WriteLine(er.Message);
                return;
            }
        }
        /// <summary>
        /// Copies the first len bytes into a new array so later reuse of rcv_buf cannot change the
        /// queued item; DataReceive is raised after the lock is released. Nothing happens when len
        /// is 0 or less.
        /// </summary>
        private void Regist_Rcv_Data(byte[] rcv_buf, int len)
        {
            byte[] buf;
            int i;
            if (len > 0)
            {
                lock (Receive_Data)
                {
                    buf = new byte[len];
                    for (i = 0; i < len; i++)
                    {
                        buf[i] = rcv_buf[i];
                    }
                    Receive_Data.Add(buf);
                }
                OnReceive(new ReceiveEventArgs());
            }
        }
        /// <summary>
        /// Unlike the byte overload, DataReceive is raised while the lock is held. Monitor locks
        /// are re-entrant, so a handler on this thread may call Read_Line, but other threads
        /// calling the read methods wait until the handler returns.
        /// </summary>
        private void Regist_Rcv_Data(String rcv_str)
        {
            lock (Receive_Data)
            {
                Receive_Data.Add(rcv_str);
                OnReceive(new ReceiveEventArgs());
            }
        }
        /// <summary>
        /// Polls once a second until search_task_flag is cleared. Only a change in port count is
        /// reported, so replacing one port by another keeps the count and raises nothing. One event
        /// args object is reused for every notice, and enumeration errors are logged while the loop
        /// goes on.
        /// </summary>
        private void Port_Search()
        {
            COMPORT[] Port_List = null;
            PortChangeEventArgs e = new PortChangeEventArgs();
            search_task_flag = true;
            while (search_task_flag)
            {
                try
                {
                    Port_List = GetDeviceNames();
                    if ((Comm_Port == null) || (Port_List.Length != Comm_Port.Length))
                    {
                        Comm_Port = Port_List;
                        e.NewPort = Comm_Port;
                        OnPortChange(e);
                    }

                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                Thread.Sleep(1000);
            }
            Serial_Search_Task = null;
        }
        /// <summary>
        /// Suppressed once Dispose has nulled serialPort.
        /// </summary>
        protected virtual void OnPortChange(PortChangeEventArgs e)
        {
            if ((PortChange != null) && (serialPort != null))
            {
                PortChange(this, e);
            }
        }
        /// <summary>
        /// Raised only while status is Abort, so if status has already changed by this call, no
        /// Abort is reported.
        /// </summary>
        protected virtual void OnAbort(AbortEventArgs e)
        {
            if ((Abort != null) && (status == Serial.STATUS.Abort))
            {
                Abort(this, e);
            }
        }
        protected virtual void OnReceive(ReceiveEventArgs e)
        {
            if (DataReceive != null)
            {
                DataReceive(this, e);
            }
        }
        protected virtual void OnCTSChange(CTSEventArgs e)
        {
            if (CTSChanged != null)
            {
                CTSChanged(this, e);
            }

        }
        protected virtual void OnCDChange(CDEventArgs e)
        {
            if (CDChanged != null)
            {
                CDChanged(this, e);
            }

        }
        /// <summary>
        /// Builds one entry per WMI object, so an entry whose Name fails the regex keeps default
        /// fields. The COM name is cut from inside the parentheses: for "USB Serial (COM3)", start
        /// is 11, ")" is at 16 so next is 15, and Substring(12, 4) gives "COM3". Names with
        /// "Bluetooth" take their paired name from the registry, names with "USB" are typed
        /// USB_Serail, and the rest Normal.
        /// </summary>
        private COMPORT[] GetDeviceNames()
        {
            int         POS;
            int         start;
            int         next;
            COMPORT[]   PortInfo = null;
            Regex       reg = new Regex(@"(COM[1-9][0-9]?[0-9]?)");
            ManagementObjectSearcher manager = new ManagementObjectSearcher(query);
            ManagementObjectCollection con = manager.Get();
            PortInfo = new COMPORT[con.Count];
            POS = 0;
            string str = "";
            try
            {
                foreach (ManagementObject property in con)
                {
                    str = property.GetPropertyValue("Name").ToString();
                    if(reg.IsMatch(str))
                    {
                        start = str.IndexOf("(COM", 0);
                        next = str.IndexOf(")", start) - 1;
                        PortInfo[POS].Device_Name = str;
                        PortInfo[POS].COM_Name = str.Substring(start + 1, next - start);
                        PortInfo[POS].Device_ID = (String)property.GetPropertyValue("DeviceID");
                        if (PortInfo[POS].Device_Name.IndexOf("Bluetooth", 0) >= 0)
                        {
                            string bluetoothName = GetBluetoothRegistryName(PortInfo[POS].Device_ID);
                            if (bluetoothName == "")
                            {
                                PortInfo[POS].Type = Serial_Type.None;
                                PortInfo[POS].Device_Name = "Bluetooth (Pairing unknown)";
                            }
                            else
                            {
                                PortInfo[POS].Type = Serial_Type.BlueTooth;
                                PortInfo[POS].Device_Name = string.Format("Bluetooth ({0:0})", bluetoothName);
                            }
                        }
                        else if (PortInfo[POS].Device_Name.IndexOf("USB", 0) >= 0)
                        {
                            PortInfo[POS].Type = Serial_Type.USB_Serail;
                        }
                        else
                        {
                            PortInfo[POS].Type = Serial_Type.Normal;
                        }
                    }
                    POS++;
                }
            }
            catch(Exception e)
            {
                // On any failure the list is rebuilt from SerialPort.GetPortNames with empty
                // device name and ID and Type left at its default.
                Console.WriteLine(string.Format("{0:0}:{1:0}", str, e.Message));
                string[] ports = System.IO.Ports.SerialPort.GetPortNames();
                PortInfo = new COMPORT[ports.Length];
                POS = 0;
                for (; POS < ports.Length; POS++)
                {
                    PortInfo[POS].COM_Name = ports[POS];
                    if (PortInfo[POS].Device_ID == null)
                    {
                        PortInfo[POS].Device_ID = "";
                    }
                    if (PortInfo[POS].Device_Name == null)
                    {
                        PortInfo[POS].Device_Name = "";
                    }
                }
                Console.WriteLine(e.Message);
            }
            con.Dispose();
            manager.Dispose();
            return PortInfo;
        }
        /// <summary>
        /// Takes the last '&amp;'-separated part of the device ID, keeps the text before its first
        /// underscore, and opens that key under the BTHPORT Devices key in HKLM: a last part
        /// "AAAA_BBBB" opens Devices\AAAA. The binary Name value is read as ASCII with trailing
        /// NULs trimmed; a missing key or value gives an empty string, which the caller reports as
        /// pairing unknown.
        /// </summary>
        private string GetBluetoothRegistryName(string deviceID)
        {
            string[] devIDSplit;
            string regDevPath;
            string subkeyPath;
            string devName = "";
            byte[] nameBinary;
            devIDSplit = deviceID.Split('&');
            int POS, cnt;
            cnt = devIDSplit.Length - 1;
            POS = devIDSplit[cnt].IndexOf("_", 0);
            regDevPath = @"SYSTEM\CurrentControlSet\Services\BTHPORT\Parameters\Devices";
            subkeyPath = string.Format(@"{0}\{1}", regDevPath, devIDSplit[cnt].Substring(0,POS));
            Microsoft.Win32.RegistryKey devInfoKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subkeyPath);
            try
            {
                if (devInfoKey != null)
                {
                    nameBinary = devInfoKey.GetValue("Name") as byte[];
                    if (nameBinary != null)
                    {
                        devName = System.Text.Encoding.ASCII.GetString(nameBinary);
                    }
                }
            }
            finally
            {
                if (devInfoKey != null)
                {
                    devInfoKey.Dispose();
                }
            }
            return devName.TrimEnd('\x0');
        }

        /// <summary>
        /// Keeps its own reference to BaseStream taken at Open. Open hides SerialPort.Open rather
        /// than overriding it, so the reference is taken only when Open is called through a
        /// SafeSerialPort-typed variable, as serialPort is.
        /// </summary>
        private class SafeSerialPort : SerialPort
        {
            bool userOpen;
            System.IO.Stream SafeBaseStream;

            public void Open()
            {
                base.Open();
                userOpen = true;
                SafeBaseStream = this.BaseStream;
            }

            /// <summary>
            /// When this class opened the port but IsOpen is now false, the saved stream is closed
            /// explicitly before base disposal; an UnauthorizedAccessException from that close is
            /// logged and ignored.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (userOpen && this.IsOpen == false)
                {
                    try
                    {
                        userOpen = false;
                        if (disposing)
                        {
                            SafeBaseStream.Close();
                        }
                    }
                    catch (System.UnauthorizedAccessException e)
                    {
                        Console.WriteLine(e.Message);
                    }
                }
                base.Dispose(disposing);
            }
        }
        #endregion
        #region ***** Delegate *****
        /// <summary>
        /// PortChange is raised from the search thread, DataReceive from the receive thread,
        /// CTSChanged from the SerialPort pin event, and Abort from the receive thread or the
        /// caller of Send.
        /// </summary>
        public delegate void PortChangeEventHandler(object sender, PortChangeEventArgs e);
        public delegate void AbortEventHandler(object sender, AbortEventArgs e);
        public delegate void ReceiveEventHandler(object sender, ReceiveEventArgs e);
        public delegate void CTSEventHandler(object sender, CTSEventArgs e);
        public delegate void CDEventHandler(object sender, CDEventArgs e);
        #endregion
    }
}
