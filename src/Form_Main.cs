/*
 * Drives a torque meter from a desktop form, over a serial COM port or a TCP link, and shows what
 * the meter reports. Three Serial objects each serve one job: sr_Port carries measurement and
 * settings, sr_AP_Port sends access-point credentials, and sr_WiFi_Port asks for the meter's IP
 * address or changes its port. The TCP receive thread also feeds text into the shared
 * Rcv_Read_Data list under a lock. PickUp_Thread_Func joins those chunks, cuts them at the last
 * newline and marshals each complete block to the UI thread, where Receive_Msg_Proc matches the
 * key before '=' against Receive_MSG and updates the labels, combo boxes and the sampled torque
 * list. Form_Main_Load must run first, because it builds the ports, reads the settings file and
 * starts the pickup thread; FormClosing clears the flags that end both loops.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Message_Box;
using Serial_Port;
using Control_Drawing;

using System.Net.Sockets;

namespace Torque_Meter_Tool
{
    public partial class Form_Main : Form
    {
        #region インスタンス変数
        // Message表示フォーム
        Form_MessageBox frm_Message;
        /// <summary>
        /// Style of the current frm_Message instance; a Dialog-style call puts it back to Normal
        /// after closing the box, so the next Normal call may reuse or create an instance.
        /// </summary>
        DispStyle MSG_Style = DispStyle.Normal;
        
        // 管理ファイル
        string manage_filename;

        // 受信データ取り込み
        private Thread Receive_Pickup = null;
        /// <summary>
        /// Loop condition for PickUp_Thread_Func; the thread sets it true itself when it starts,
        /// and FormClosing sets it false to let the loop end.
        /// </summary>
        private bool pickup_flag;
        
        // シリアルポート
        private Serial_Port.Serial sr_Port;
        /// <summary>
        /// Serial link used only to send SSID and password to the meter; it is bound to btn_AP_Set
        /// and cmb_Port_AP in Form_Main_Load.
        /// </summary>
        private Serial_Port.Serial sr_AP_Port;
        /// <summary>
        /// Serial link used to ask the meter for its IP address (btn_Inq_IP_Addr) and to send a new
        /// IP port from txt_IP_Port_Leave; its replies enter the same queue as the other ports.
        /// </summary>
        private Serial_Port.Serial sr_WiFi_Port;

        // 通信速度
        private int baudrate = 115200;
        // パリティ
        private Serial_Port.Serial.PARITY parity;

        // コンソール文字コード
        private Encoding Comm_Ecd = Encoding.Default;

        /// <summary>
        /// Seven spaces, used to left-pad a formatted torque to six characters with Substring(0, 6
        /// - length); for example "1.50" gets two spaces and becomes "  1.50". Values of six or
        /// more characters are used unchanged.
        /// </summary>
        private string space = "       ";
        // 受け取った改行コードを消すと送信時に改行したい時はこっち
        private string Term_End = "\n";

        // 受信終了検出用時間
        private DateTime Recv_End_Dt;

        /// <summary>
        /// The last button passed to btn_Connect_Click. Serial_Abort_Proc, Server_Down_Proc and the
        /// IP ADDR and AP UNKNOWN replies branch on its Name, so it decides which link those later
        /// events act on. It is null until the first click.
        /// </summary>
        private Button btn_action;

        #region 通信用メッセージ

        private enum AD_METHOD
        {
            PEAK,       // ピークデータ
            CYCLE       // 周期データ
        }

        // 返却データ
        private enum MSG_KIND{
            /// <summary>
            /// Each value is an index into Receive_MSG: Receive_Msg_Proc casts the position of the
            /// matched string to MSG_KIND, so both lists must keep the same order and length (21
            /// entries each).
            /// </summary>
            TRQ_VAL,
            VERSION,
            AD_MODEL,
            AD_UNIT,
            SN_CODE,
            AD_MODE,
            SET_ID,
            TOTAL_TRQ_ID,
            RESET_TYPE_ID,
            ERR_RATE_ID,
            BUZZER_ID,
            ADJ_COMP_ID,
            /// <summary>
            /// Matched only as the upper-case key "POWER OFF" from the table; a line that begins
            /// with "Power Off" is caught earlier in Receive_Msg_Proc and disconnects the link
            /// instead.
            /// </summary>
            POWER_OFF_ID,
            IP_ADDR_ID,
            SET_AP_END_ID,
            UNKNOWN_AP_ID,
            OTHER,
            BT_SPP_VER_ID,
            WIFI_VER_ID,
            BT_NAME_ID,
            /// <summary>
            /// Its string in Receive_MSG ends with a period, so the received key must include that
            /// period before any '=' for the match to succeed.
            /// </summary>
            CMND_ERR_ID
        }

        // 返却文字列
        private string[] Receive_MSG = {
            "TRQ",
            "VERSION",
            "MODEL",
            "UNIT",
            "TRQ METER S/N",
            "MODE",
            "SET VALUE",
            "TOTAL",
            "RESET TYPE",
            "ERROR RATE",
            "BUZZER",
            "ADJUST COMPLETE",
            "POWER OFF",
            "IP ADDR",
            "SET AP COMPLETE",
            "AP UNKNOWN",
            "OTHER",
            "NORLEBEX-TQ",
            "WIFI",
            "BT NAME",
            "SET COMMAND ERROR."
        };

        // 通信ポートリセット
        string Comm_Reset_Port_Msg = "Comm Reset Port";

        // トータルデータの格納用
        private string Total_TRQ="";

        // コマンド文字列
        private string Set_AP_Cmnd = "MD:PUT AP={0:0},{1:0}";
        /// <summary>
        /// Sent on sr_WiFi_Port; the answer "IP ADDR=address,port" is handled by the IP_ADDR_ID
        /// branch, which fills the address and port fields and closes that port.
        /// </summary>
        private string Get_IP_Cmnd = "MD:GET IP ADDR";
        /// <summary>
        /// Formatted with the text of txt_IP_Port; tmr_IP_Change closes sr_WiFi_Port one second
        /// after this is sent.
        /// </summary>
        private string Set_IP_Port_Cmnd = "MD:PUT PORT={0:0}";
        /// <summary>
        /// The reply "BT NAME=..." is written into lbl_BT_Name by the BT_NAME_ID branch.
        /// </summary>
        private string Get_BT_Name_Cmnd = "MD:GET BT NAME";
        /// <summary>
        /// Sent from the zero-adjust menu; the wait cursor it sets is cleared when an "ADJUST
        /// COMPLETE" reply arrives.
        /// </summary>
        private string Zero_Adjust_Cmnd = "AD Zero Adjust";
        /// <summary>
        /// Filled with "START" or "STOP". A string argument ignores the "0" format spec, so the
        /// result is "TRAK TRQ=START" or "TRAK TRQ=STOP".
        /// </summary>
        private string Trak_Trq_Cmnd = "TRAK TRQ={0:0}";
        /// <summary>
        /// Sent only when sr_Port is open; over TCP the Reset button does nothing.
        /// </summary>
        private string Trq_Reset_Cmnd = "TRQ RESET";
        /// <summary>
        /// Keep-alive text that tmr_Connect sends every 30 seconds over whichever link is open.
        /// </summary>
        private string Connecting_Msg = "CONNECTING";

        // トルクの小数点換算用
        private int[] Int_Keisu = new int[] {
            1,10,100,1000,1000
        };

        // セット用フォーマット
        private string[] Set_Format = new string[] {
            "{0:0}","{0:0.0}","{0:0.00}","{0:0.000}","{0:0.0000}"
        };

        // トルク初期表示用フォーマット
        private string Torque_Format = "";

        // セット用
        private float[] Set_Min_Max = new float[2];
        private string[] Unit = new string[2];

        // データ表示周期
        private int Disp_Cycle = 10;

        /// <summary>
        /// A non-null netStream is what the rest of the form treats as "connected over LAN";
        /// closing, the keep-alive timer and the receive handler all test it.
        /// </summary>
        private TcpClient client = null;
        /// <summary>
        /// Set after ConnectAsync completes and cleared on disconnect; TCP_IP_Send_Proc writes to
        /// it and client_receive reads from it.
        /// </summary>
        private NetworkStream netStream = null;
        /// <summary>
        /// Thread running client_receive; client_receive sets this back to null when its loop ends.
        /// </summary>
        private Thread rcv_Thread = null;
        /// <summary>
        /// Zero until a TCP connect is attempted or an IP ADDR reply arrives; txt_IP_Port_Leave
        /// does nothing while it is still zero.
        /// </summary>
        private int IP_Port = 0;

        /// <summary>
        /// Composite format for the current unit, such as "{0:0.00}"; it is set from the UNIT reply
        /// or a unit change and used for every torque value shown or sent.
        /// </summary>
        private string trq_Format = "";

        /// <summary>
        /// Every received torque string, in arrival order and without sampling; the CSV save writes
        /// it, and btn_Clear_Click replaces it with a new list.
        /// </summary>
        private List<string> save_rcv_data = new List<string>();
        /// <summary>
        /// Built from the UNIT reply, in the same order as the items of cmb_Unit, so a
        /// SelectedIndex of cmb_Unit indexes this array directly.
        /// </summary>
        private UNIT_INFO[] unit_info;

        /// <summary>
        /// Selected unit; its flow_point indexes Int_Keisu and Set_Format, so it has to stay within
        /// their five entries. It holds default values (flow_point 0) until a UNIT reply sets it.
        /// </summary>
        private UNIT_INFO current_unit;


        #endregion
        // 通信してる時に入ってくるデータ
        public List<string> Rcv_Read_Data = new List<string>();
        
        // IPアドレス検索用
        private string search_ip="";

        // 動作状態
        private int save_count = 0;
        /// <summary>
        /// Loop condition for client_receive; it is set true when that thread starts and false on
        /// disconnect, on server down and on closing.
        /// </summary>
        private bool thread_flag = false;
        /// <summary>
        /// True when the latest torque value was skipped by display sampling, so
        /// tmr_Receive_End_Tick still shows it once the data stops.
        /// </summary>
        private bool last_flag = false;


        #region 構造体
        
        // 表示色セット用
        private struct COLOR_INFO
        {
            public Color Panel_Back;     // パネル背景色
            public Color Panel_Fore;     // パネル文字色
            public Color GP_Line;        // グループボックスの線色

        }

        // 単位情報
        private struct UNIT_INFO
        {
            public string name;          // 単位名
            public int flow_point;       // 小数点以下桁数
            public string format;        // 表示フォーマット
        }

        // 色関係
        private COLOR_INFO current_color;       // 現在表示色
        /// <summary>
        /// Controls repainted by ReDraw_Color; Form_Main_Load fills the list with the panel and its
        /// caption labels.
        /// </summary>
        private List<Control> color_ctrl = new List<Control>();

        // 定義済表示色
        private COLOR_INFO blue_color=new COLOR_INFO();
        /// <summary>
        /// Palettes filled by Set_Color_Info; Read_Manage_File selects one by the color name saved
        /// in the settings file.
        /// </summary>
        private COLOR_INFO black_color = new COLOR_INFO();
        private COLOR_INFO ivory_color = new COLOR_INFO();
        private COLOR_INFO mint_cream_color = new COLOR_INFO();
        private COLOR_INFO sea_shell_color = new COLOR_INFO();

        // 測定器情報格納
        private List<string> Receive_Message = new List<string>();
        /// <summary>
        /// Delegates used with BeginInvoke so the serial events, the pickup thread and the TCP
        /// thread update controls only on the UI thread.
        /// </summary>
        private delegate void PortChange_Delegate();

        // 受信終了通知
        private delegate void Receive_Delegate(string rcv_msg);
        /// <summary>
        /// Invoked by the pickup thread after torque values have stopped arriving for 100 ms.
        /// </summary>
        private delegate void Receive_End();

        // USBが抜かれたら強制切断
        private delegate void Server_Down_Delegate(string msg);

        /// <summary>
        /// Carries the Abort event message from the Serial object to Serial_Abort_Proc on the UI
        /// thread.
        /// </summary>
        private delegate void Serial_Abort_Delegate(string msg);

        // IP通信
        private delegate void TCP_IP_Msg_Delegate(string msg);
        #endregion

        #endregion

        #region Form_Mainコンストラクタ
        // ****************************************************************
        // Form_Main
        //
        // 機　能：Form_Mainのコンストラクタ
        // 引き数：Form_Mainの起動キー
        // ****************************************************************
        public Form_Main(Keys keys)
        {
            // コンポーネントの初期化
            InitializeComponent();

            // Called after InitializeComponent so the designed size becomes the lower limit; the
            // user can enlarge the window but not shrink it.
            this.MinimumSize = this.Size;
        }
        #endregion

        #region イベントマネジメント


        #region 描画処理
        // ****************************************************************
        // gp_Box_Paint
        //
        // 機　能：グループ表示表示時の処理
        // 引き数：
        //      sender          発生オブジェクト
        //      e               イベント引き数
        // 使用関数：
        //      なし
        // ****************************************************************
        private void gp_Box_Paint(object sender, PaintEventArgs e)
        {
            GroupBox gp;
            Graphics gr;

            // The pen comes from current_color.GP_Line on every paint, so after a palette change a
            // Refresh redraws the frame in the new color. The top edge is moved down by half the
            // caption height (about 12 px for a 24 px caption) and the height shrinks to match, so
            // the line runs through the caption row.
            Brush b = new SolidBrush(current_color.GP_Line);
            Pen p = new Pen(b);

            // GroupBoxを取得
            gp = (GroupBox)sender;

            // Graphicsオブジェクトを取得
            gr = e.Graphics;

            // グループの文字列寸法を取得
            SizeF sz = gr.MeasureString(gp.Text, gp.Font);

            // グループの四角寸法取得
            Rectangle r = gp.ClientRectangle;

            // グループの四角を文字列分下げる
            Rectangle rect
                = new Rectangle(r.X, gp.ClientRectangle.Y + (int)(sz.Height / 2),
                    gp.ClientRectangle.Width - 1,
                    gp.ClientRectangle.Height - (int)(sz.Height / 2) - 1);

            // 四角を描く
            gr.DrawRectangle(p, rect);
            // Pen and brush are created on every paint and released here.
            p.Dispose();
            b.Dispose();
        }
        #endregion

        #region キー制御

        /// <summary>
        /// txt_Dummy is a focus target: many handlers call txt_Dummy.Select() to move focus off a
        /// field, which also fires that field's Leave handler.
        /// </summary>
        private void txt_Dummy_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks every key as handled, so typing while txt_Dummy has focus changes nothing.
            e.Handled = true;
        }
        #endregion

        #region メッセージ表示処理

        // Message表示(ボタン選択)

        private DialogResult MSG_Box_Proc(string msg, string title, MessageIcon icon,
            DispStyle style, BoxButton button, Default_Button default_button)
        {
            // In Normal style the result of Display is not stored, so callers get OK. In Dialog
            // style the returned button is passed back and the box is closed.
            DialogResult ret = DialogResult.OK;
            
            // フォームを管理
            Msg_Form_Set(style);

            // Only non-default button choices are checked: Third needs YesNoCancel, Second needs
            // YesNo or YesNoCancel, and any other pairing throws. First is not checked.
            switch( default_button)
            {
                case Default_Button.Third:
                    if (button != BoxButton.YesNoCancel)
                        throw new Exception("Default_Buttonの設定エラー");
                    break;

                case Default_Button.Second:
                    switch (button)
                    {
                        case BoxButton.YesNo:
                        case BoxButton.YesNoCancel:
                            break;
                        default:
                            throw new Exception("Default_Buttonの設定エラー");
                    }
                    break;
            }

            // After a Dialog-style box, the instance is closed and MSG_Style is put back to
            // Normal, so a later Normal message gets a fresh or reused instance from Msg_Form_Set.
            if (style == DispStyle.Normal)
            {
                frm_Message.Display(msg, title, icon, style, button, default_button);
            }
            else
            {
                ret = frm_Message.Display(msg, title, icon, style, button, default_button);
                frm_Message.Close();
                MSG_Style = DispStyle.Normal;
            }

            return ret;
        }

        // Message表示(ボタン選択)

        private DialogResult MSG_Box_Proc(string msg, string title, MessageIcon icon,
            DispStyle style, BoxButton button)
        {
            DialogResult ret = DialogResult.OK;

            // フォームを管理
            Msg_Form_Set(style);

            if (style == DispStyle.Normal)
            {
                frm_Message.Display(msg, title, icon, style, button);
            }
            else
            {
                // Any exception from showing or closing the box is swallowed; the caller then gets
                // OK.
                try
                {
                    ret = frm_Message.Display(msg, title, icon, style, button);
                    frm_Message.Close();
                    MSG_Style = DispStyle.Normal;
                }
                catch { }
            }
            return ret;
        }

        // Message表示(OK	 のみ)

        private DialogResult MSG_Box_Proc(string msg, string title, MessageIcon icon,DispStyle style )
        {
            DialogResult ret = DialogResult.OK;

            // Dialog style here has only an OK button, so callers ignore the result.
            Msg_Form_Set(style);

            if (style == DispStyle.Normal)
            {
                frm_Message.Display(msg, title, icon, style);
            }
            else
            {
                try
                {
                    ret = frm_Message.Display(msg, title, icon, style);
                    frm_Message.Close();
                    MSG_Style = DispStyle.Normal;
                }
                catch { }
            }
            return ret;
        }

        // Messageフォーム管理
        private void Msg_Form_Set(DispStyle style)
        {
            // Normal style reuses the existing instance, or creates one, only while no
            // Dialog-style box is active. Any other style closes the current instance and always
            // creates a new one.
            if (style == DispStyle.Normal)
            {
                if (MSG_Style == DispStyle.Normal)
                {
                    // The new instance is owned by this form and hooks Disposed, so the field is
                    // cleared when the box goes away.
                    if (frm_Message == null)
                    {
                        // Messageインスタンスを作成
                        frm_Message = new Form_MessageBox();

                        // Disposedイベントハンドラを追加
                        frm_Message.Disposed += new EventHandler(frm_Message_Disposed);
                        frm_Message.Owner = this;
                    }
                    MSG_Style = style;
                }
            }
            else
            {
                // The style is recorded before the instance is rebuilt, so a Normal call made
                // while this box is open leaves it alone.
                MSG_Style = style;
                //途中でスタイルが変わったら作り直し
                if (frm_Message != null)
                {
                    frm_Message.Close();
                    frm_Message = null;
                }

                // Messageインスタンスを作成
                frm_Message = new Form_MessageBox();

                // Disposedイベントハンドラを追加
                frm_Message.Disposed += new EventHandler(frm_Message_Disposed);
                frm_Message.Owner = this;
            }
        }

        /// <summary>
        /// Clears the field so the next Msg_Form_Set creates a new box instead of using a disposed
        /// one.
        /// </summary>
        private void frm_Message_Disposed(object sender, EventArgs e)
        {
            if (frm_Message != null)
            {
                frm_Message.Dispose();
                frm_Message = null;
            }
        }
        #endregion

        #region オフライン編集処理の関数

        #region Form_Mainロード処理
        // ****************************************************************
        // Form_Main_Load
        //
        // 機　能：Form_Mainのロード処理
        // 引き数：sender          発生オブジェクト
        //         e               イベント引き数
        // 使用関数：
        //      なし
        // ****************************************************************
        private void Form_Main_Load(object sender, EventArgs e)
        {
            // Application.ProductVersion is parsed into a Version, and its parts build the
            // status-bar text and choose the mode list.
            Version ver = new Version(Application.ProductVersion);

            stb_Appli_Ver.Text = "Ver. " + ver.Major.ToString()
                + "." + ver.Minor.ToString() + ver.Revision.ToString();
            stb_Guide.Text = "";
            stb_Trq_Meter_Ver.Text = "";

            // 過渡トルク機能削除
            if(ver.Major == 3)
                this.cmb_Mode.Items.Remove("F.PEAK");

            // 色定義
            color_ctrl.Add(this.pnl_Base);              // フォーム背景
            // Caption labels join the panel here; ReDraw_Color later gives all of them the back
            // and fore colors of the palette.
            color_ctrl.Add(this.lbl_Model_Title);
            color_ctrl.Add(this.lbl_Method);
            color_ctrl.Add(this.lbl_Serial_Title);
            color_ctrl.Add(this.lbl_WiFi_Title);
            color_ctrl.Add(this.lbl_AP_Title);
            color_ctrl.Add(this.lbl_Sampling);
            color_ctrl.Add(this.lbl_AD_Data);
            color_ctrl.Add(this.lbl_ModelName_Title);
            color_ctrl.Add(this.lbl_UnitName_Title);
            color_ctrl.Add(this.lbl_ModeName_Title);
            color_ctrl.Add(this.lbl_ID_Code_Title);
            color_ctrl.Add(this.lbl_Set_Unit_Title);
            color_ctrl.Add(this.lbl_Set_Mode_Title);
            color_ctrl.Add(this.lbl_Set_ErrRate_Title);
            color_ctrl.Add(this.lbl_Percent);
            color_ctrl.Add(this.lbl_Set_Clear_Title);
            color_ctrl.Add(this.lbl_Set_Buzzer_Title);
            color_ctrl.Add( this.lbl_Judgement);
            color_ctrl.Add( this.lbl_Trq_Set_Title);
            color_ctrl.Add(this.lbl_Cresshend);
            color_ctrl.Add(this.lbl_Comm_Port);
            color_ctrl.Add(this.lbl_Comm_Device_Name);
            color_ctrl.Add(this.lbl_BT_Name);
            color_ctrl.Add(this.lbl_IP_Addr_Title);
            color_ctrl.Add(this.lbl_IP_Port_Title);
            color_ctrl.Add(this.lbl_WiFi_COM_Port_Title);
            color_ctrl.Add(this.lbl_SSID_Title);
            color_ctrl.Add(this.lbl_Pass_Title);
            color_ctrl.Add(this.lbl_AP_COM_Port_Title);
             
            // The Environment and Special menus are hidden, and Serial is chosen through the same
            // handler the menu uses. The WiFi pane is reached later only from code, for example
            // after an AP set receives an IP address.
            mnu_Comm_Env.Visible = false;
            // AD-only is on, so Receive_Msg_Proc lists only torque values and leaves other replies
            // out of lst_AD_Val.
            mnu_AD_Only.Checked = true;
            mnu_Comm_Env_Click(mnu_Use_Serial, e);
            mnu_Special_Func.Visible = false;


            // Settings start blank and read-only; the BUZZER reply from the meter enables editing
            // again.
            Set_Info_Clear();
            Set_Info_Enable(false);

            // The three communication group boxes share one position, and only the one made
            // visible by mnu_Comm_Env_Click is shown.
            gp_AP.Location = gp_Serial.Location;
            gp_WiFi.Location = gp_Serial.Location;

            gp_AP.Visible = false;
            gp_WiFi.Visible = false;

            // The text has a trailing space; txt_Disp_Cycle_Leave trims it before parsing.
            txt_Disp_Cycle.Text = string.Format("{0:0} ", Disp_Cycle);


            lbl_Model.Text = "";
            lbl_Unit.Text = "";
            lbl_Mode.Text = "";
            lbl_BT_Name.Text = "";
            lbl_ID_Code.Text = "";

            // lbl_Judge covers the rotation and min/max inputs. It stays hidden until a SET VALUE
            // reply with empty limits shows it.
            lbl_Judge.Visible = false;
            lbl_Judge.BringToFront();

            // -1 leaves the rotation blank, and the save and set paths treat a blank rotation as
            // "no judgement limits".
            cmb_Rotate.SelectedIndex = -1;

            lbl_Model_Title.BackColor = pnl_Base.BackColor;
            lbl_Serial_Title.BackColor = pnl_Base.BackColor;
            lbl_Method.BackColor = pnl_Base.BackColor;

            // Every action button starts disabled except Clear; portchange and the connect
            // handlers give each one its active color when it can be used.
            My_Draw.Control(btn_Clear, "Enable");
            My_Draw.Control(btn_Serial_Connect, "Disable");
            My_Draw.Control(btn_Set_Val, "Disable");
            My_Draw.Control(btn_AP_Set, "Disable");
            My_Draw.Control(btn_Trq_Reset, "Disable");
            My_Draw.Control(btn_Get_BT_Name, "Disable");

            // シリアル通信用

            sr_Port = new Serial_Port.Serial();
            // btn_open and cmb_port bind this Serial object to its button and port list;
            // portchange and the handlers reach those controls through these properties.
            sr_Port.btn_open = this.btn_Serial_Connect;
            sr_Port.cmb_port = this.cmb_Port_Sr;
            // The same "\n" terminator is appended to TCP sends, and PickUp_Thread_Func uses it to
            // split lines.
            sr_Port.New_Line = Term_End;
            sr_Port.Comm_Ecd 
                = Encoding.GetEncoding("shift_jis");
            sr_Port.rcv_msg_Type = Serial_Port.Serial.Msg_Type.STRING;

            // Abort通知受け取る
            sr_Port.Abort += new Serial.AbortEventHandler(sr_Port_Abort);
            // 受信通知受け取る
            sr_Port.DataReceive += new Serial.ReceiveEventHandler(sr_Port_DataReceive);
            // All three Serial objects share the Abort, DataReceive and PortChange handlers; their
            // data lands in the one Rcv_Read_Data queue.
            sr_Port.PortChange += new Serial.PortChangeEventHandler(sr_Port_PortChange);

            // Called directly because this already runs on the UI thread; it fills cmb_Port_Sr and
            // picks the first port if none is selected.
            portchange(sr_Port);

            // シリアル通信用

            sr_AP_Port = new Serial_Port.Serial();
            sr_AP_Port.btn_open = this.btn_AP_Set;
            sr_AP_Port.cmb_port = this.cmb_Port_AP;
            sr_AP_Port.New_Line = Term_End;
            sr_AP_Port.Comm_Ecd
                = Encoding.GetEncoding("shift_jis");
            sr_AP_Port.rcv_msg_Type = Serial_Port.Serial.Msg_Type.STRING;

            // Abort通知受け取る
            sr_AP_Port.Abort += new Serial.AbortEventHandler(sr_Port_Abort);
            // 受信通知受け取る
            sr_AP_Port.DataReceive += new Serial.ReceiveEventHandler(sr_Port_DataReceive);
            sr_AP_Port.PortChange += new Serial.PortChangeEventHandler(sr_Port_PortChange);

            // Fills cmb_Port_AP the same way, and enables or disables btn_AP_Set.
            portchange(sr_AP_Port);

            // シリアル通信用

            sr_WiFi_Port = new Serial_Port.Serial();
            sr_WiFi_Port.btn_open = btn_Inq_IP_Addr;
            sr_WiFi_Port.cmb_port = cmb_Port_WiFi;
            sr_WiFi_Port.New_Line = Term_End;
            sr_WiFi_Port.Comm_Ecd
                = Encoding.GetEncoding("shift_jis");
            sr_WiFi_Port.rcv_msg_Type = Serial_Port.Serial.Msg_Type.STRING;

            // Abort通知受け取る
            sr_WiFi_Port.Abort += new Serial.AbortEventHandler(sr_Port_Abort);
            // 受信通知受け取る
            sr_WiFi_Port.DataReceive += new Serial.ReceiveEventHandler(sr_Port_DataReceive);
            sr_WiFi_Port.PortChange += new Serial.PortChangeEventHandler(sr_Port_PortChange);

            // Fills cmb_Port_WiFi; this must happen before Read_Manage_File so the saved COM port
            // can be matched against the lists.
            portchange(sr_WiFi_Port);


            // 色セット
            Set_Color_Info();

            // 管理のファイル
            Read_Manage_File(search_ip);
            // Set_Color_Info must run before Read_Manage_File, because the file handler copies one
            // of those palettes into current_color.
            ReDraw_Color();

            // 受信管理スレッド
            Receive_Pickup = new Thread(
                new ThreadStart(this.PickUp_Thread_Func));
            // The thread keeps the default foreground setting, so the process keeps running until
            // FormClosing clears pickup_flag and the loop ends.
            Receive_Pickup.Start();

            // 起動時にクリア処理
            btn_Clear_Click(btn_Clear, e);
        }
        #endregion

        #region Form_Mainクローズ処理
        // ****************************************************************
        // Form_Main_FormClosing
        //
        // 機　能：Form_Mainのクローズ処理
        // 引き数：sender          発生オブジェクト
        //         e               イベント引き数
        // 使用関数：
        //      なし
        // ****************************************************************
        private void Form_Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult ret;

            // The form counts as connected when sr_Port is open or a TCP stream exists; only then
            // does closing ask for confirmation.
            if ((sr_Port.Status == Serial.STATUS.Open || netStream!=null))
            {
                string msg = "Connecting to torque meter.\nExit?";
                string title = "Application termination confirmation";

                // 接続中
                ret = MSG_Box_Proc(msg, title, MessageIcon.Question
                    , DispStyle.Dialog, BoxButton.YesNo);
                // Toggling TopMost brings the form back in front after the confirmation box
                // closes.
                this.TopMost = true;
                this.TopMost = false;
                this.Refresh();
            }
            else
            {
                // With nothing connected, closing goes ahead without a question.
                ret = DialogResult.Yes;
            }
            
            if (ret == DialogResult.Yes)
            {
                // 色を保存しておく

                Save_Manage_File();

                // The connect handler is reused as a toggle to disconnect, which sends "TRAK
                // TRQ=STOP" before the link is closed.
                DateTime wait_end;

                // 通信中だったら
                if (sr_Port.Status == Serial.STATUS.Open)
                {
                    // sr_Port is open, so this takes the disconnect path of the serial case.
                    btn_Connect_Click(btn_Serial_Connect, new EventArgs());
                }
                else if (netStream != null)
                {
                    // The WiFi disconnect path has no await, so the async handler finishes before
                    // this call returns.
                    btn_Connect_Click(btn_WiFi_Connect, new EventArgs());
                }

                // 処理待ち
                wait_end = DateTime.Now.AddMilliseconds(100);
                do
                { } while (wait_end > DateTime.Now);

                // The 100 ms wait above gives the STOP command time to leave before the ports are
                // disposed.
                sr_Port.Dispose();

                if (sr_AP_Port.Status == Serial.STATUS.Open)
                {
                    sr_AP_Port.Close_Proc();
                }
                sr_AP_Port.Dispose();

                if (sr_WiFi_Port.Status == Serial.STATUS.Open)
                {
                    sr_WiFi_Port.Close_Proc();
                }
                sr_WiFi_Port.Dispose();


                // スレッド終了
                pickup_flag = false;
                // Together with pickup_flag, this lets both background loops end after the form
                // closes.
                thread_flag = false;
            }
            else
            {
                // 終了しない
                e.Cancel = true;
            }

        }
        #endregion

        #region Form表示後処理
        // ****************************************************************
        // Form_Main_Shown
        //
        // 機　能：Form表示後処理
        // 引き数：なし
        // 使用関数：
        //      なし
        // ****************************************************************
        private void Form_Main_Shown(object sender, EventArgs e)
        {
        }
        #endregion
        #endregion

        #region メニュー処理
        private void mnu_Data_Open_Click(object sender, EventArgs e)
        {

            // The chosen CSV is not parsed here; Process.Start hands the path to the shell, which
            // opens it with the associated program.
            openFileDialog1.Filter = "CSV File(*.csv)|*.csv";

            // 初期ファイル名は消しておく

            if (openFileDialog1.FileName.IndexOf("openFileDialog1", 0) >= 0)
            {
                // Clears the designer's placeholder name so the dialog opens with an empty file
                // field.
                openFileDialog1.FileName = "";
            }

            openFileDialog1.Title = "Specifying the receiving data file";

            // OK処理
            string msg;

            DialogResult result = openFileDialog1.ShowDialog();

            if (result == DialogResult.OK)
            {
                msg = openFileDialog1.FileName;
                // With shell execution, the file opens in whatever application is registered for
                // .csv.
                System.Diagnostics.Process.Start(msg);
            }
        }

        private void mnu_Save_Data_Click(object sender, EventArgs e)
        {
            string msg, title;

            // Nothing is written when no torque values were received since the last clear.
            if (save_rcv_data.Count > 0)
            {
                // The designer default name is cleared the first time; later a previous path is
                // cut down to its file name, dropping the folder.
                if (saveFileDialog1.FileName.IndexOf("saveFileDialog1", 0) >= 0)
                {
                    // フィルタ初期設定
                    saveFileDialog1.FileName = "";

                }
                else
                {
                    if (saveFileDialog1.FileName != "")
                        saveFileDialog1.FileName = Path.GetFileName(saveFileDialog1.FileName);
                }

                saveFileDialog1.Filter = "CSV File(*.csv)|*.csv";

                saveFileDialog1.Title = "Save as";


                DialogResult result = saveFileDialog1.ShowDialog();

                
                // OK処理
                if (result == DialogResult.OK)
                {
                    // ファイルに保存
                    msg = saveFileDialog1.FileName;
                    try
                    {

                        //ファイルがある時は使用中でないか確認しておく
                        FileInfo fi = new FileInfo(msg);
                        // Opening an existing file with FileMode.Open throws if another program
                        // holds it, so the catch below reports "File in use" before anything is
                        // written.
                        if (fi.Exists)
                        {
                            using (Stream st = new FileStream(msg, FileMode.Open))
                            {
                                // ファイルクローズ
                                st.Close();
                            }
                        }

                        // Writes with Encoding.Default and overwrites any existing file (append is
                        // false).
                        StreamWriter st2 = new StreamWriter(msg, false, Encoding.Default);


                        DateTime dt = System.DateTime.Now;

                        // Header rows come first: model, serial number, save time, judgement
                        // limits, unit and mode. After them, one numbered row per torque value.
                        st2.WriteLine("Model," + lbl_Model.Text);
                        st2.WriteLine("Serial No," + lbl_ID_Code.Text.Trim());
                        //文字を整形する

                        msg =  string.Format("Save Date,=\"{0:0}\"",dt.ToString("yyyy/MM/dd HH:mm:ss"));

                        // The time is written as ="..." so the cell holds a text formula instead
                        // of a plain value.
                        st2.WriteLine(msg);


                        // The row reads rotation, min, max, for example "Trq. Judge
                        // Min/Max,CW,1.00,2.00"; all three are empty when judgement is off.
                        msg = string.Format("Trq. Judge Min/Max,{0:0},{1:0},{2:0}"
                            , cmb_Rotate.Text
                            , txt_Min_Val.Text.Trim(), txt_Max_Val.Text.Trim());

                        st2.WriteLine(msg);

                        st2.WriteLine("Unit," + lbl_Unit.Text.Trim());
                        st2.WriteLine("Mode," + lbl_Mode.Text.Trim());

                        // Data rows are numbered from 1, for example "1,0.52", "2,0.57".
                        st2.WriteLine("No,Torque");
                        int i = 0;
                        foreach (string s in save_rcv_data)
                        {
                            msg = string.Format("{0:0},{1:0}", ++i, s);
                            st2.WriteLine(msg);
                        }

                        st2.Close();
                        title = "Storage of received data";
                        msg = "The file has been saved. Do you want to open the saved file?";
                        // The Yes path opens the saved file through the shell.
                        result = MSG_Box_Proc(msg, title, MessageIcon.Question, DispStyle.Dialog, BoxButton.YesNo);
                        if (result == DialogResult.Yes)
                        {
                            System.Diagnostics.Process.Start(saveFileDialog1.FileName);
                        }

                    }
                    catch (Exception ex)
                    {
                        // Every exception in the try block, not only a locked file, ends in the
                        // same "File in use" message.
                        Console.WriteLine(ex.Message);
                        title = "File in use";
                        msg = "A file is open. Please close and save.";
                        MSG_Box_Proc(msg, title, MessageIcon.Stop, DispStyle.Dialog);
                    }

                }
            }
            else
            {
                title = "Storage of received data";
                msg = "There is no data to save.";
                MSG_Box_Proc(msg, title, MessageIcon.Exclamation, DispStyle.Dialog);
            }
        }
        
        /// <summary>
        /// Works like a radio group: all three items are unchecked, the chosen one is checked
        /// again, and the matching group box is shown.
        /// </summary>
        private void mnu_Comm_Env_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mnu = (ToolStripMenuItem)sender;

            mnu_Use_Serial.Checked = false;
            mnu_Use_WiFi.Checked = false;
            mnu_AP_Set.Checked = false;


            switch (mnu.Name)
            {
                case "mnu_Use_Serial":
                    gp_AP.Visible = false;
                    gp_WiFi.Visible = false;
                    gp_Serial.Visible = true;

                    // The Serial and AP buttons get their active color only when the port list has
                    // entries; the WiFi connect button always does.
                    if (cmb_Port_Sr.Items.Count > 0)
                        My_Draw.Control(btn_Serial_Connect, "LightGreen");
                    break;

                case "mnu_Use_WiFi":
                    gp_AP.Visible = false;
                    gp_Serial.Visible = false;
                    gp_WiFi.Visible = true;

                    My_Draw.Control(btn_WiFi_Connect, "LightGreen");
                    break;

                case "mnu_AP_Set":
                    gp_Serial.Visible = false;
                    gp_WiFi.Visible = false;
                    gp_AP.Visible = true;

                    if (cmb_Port_AP.Items.Count > 0)
                        My_Draw.Control(btn_AP_Set, "LightGreen");
                    break;
            }
            mnu.Checked = true;
        }

        private void mnu_Special_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mnu = (ToolStripMenuItem)sender;
            DialogResult ret;
            string msg, title;
            string text;

            switch (mnu.Name)
            {
                case "mnu_Zero_Adjust":
                    // Zero adjustment needs an open serial link; otherwise the menu click does
                    // nothing.
                    if (this.sr_Port.Status == Serial.STATUS.Open)
                    {
                        msg = "Do you want to start zero point adjustment? \n" +
                                "After setting the device to the no-load state, click the \"Yes\" button.";
                        title = "Checking no load";
                        ret = MSG_Box_Proc(msg, title, MessageIcon.Question
                            , DispStyle.Dialog, BoxButton.YesNo);
                        if (ret == DialogResult.Yes)
                        {
                            // The wait cursor and guide text stay until the meter's "ADJUST
                            // COMPLETE" reply resets them in Receive_Msg_Proc.
                            this.stb_Guide.Text = "0 point adjustment in progress...";

                            text = Zero_Adjust_Cmnd;
                            this.sr_Port.Send_Line(text, true);

                            this.Cursor = Cursors.WaitCursor;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                    break;

                case "mnu_AD_Only":
                    // Flips AD-only; when it is checked, non-torque replies are left out of
                    // lst_AD_Val.
                    mnu.Checked = !mnu.Checked;
                    break;
            }
        }

        /// <summary>
        /// Fileメニュー	 「Exit」が選択されました
        /// </summary>
        private void mnu_Exit_Click(object sender, EventArgs e)
        {
            // 終了
            this.Close();
        }

        private void mnu_Set_BackColor_Click(object sender, EventArgs e)
        {
            // Radio behavior: all five items are cleared, then the chosen one is checked after the
            // palette is applied.
            mnu_Back_Black.Checked = false;
            mnu_Back_LightBlue.Checked = false;
            mnu_Back_Ivory.Checked = false;
            mnu_Back_MintCream.Checked = false;
            mnu_Back_SeaShell.Checked = false;

            ToolStripMenuItem mnu = (ToolStripMenuItem)sender;
            // The switch uses the item's Name, so renaming a menu item in the designer stops its
            // color from being applied.
            switch (mnu.Name)
            {
                case "mnu_Back_Black":  // ブラック
                    current_color = this.black_color;
                    ReDraw_Color();
                    break;
                case "mnu_Back_LightBlue":  // ライトブルー
                    current_color = this.blue_color;
                    ReDraw_Color();
                    break;
                case "mnu_Back_Ivory":  // ライトイエロー
                    current_color = this.ivory_color;
                    ReDraw_Color();
                    break;
                case "mnu_Back_MintCream":
                    current_color = this.mint_cream_color;
                    ReDraw_Color();
                    break;
                case "mnu_Back_SeaShell":
                    current_color = this.sea_shell_color;
                    ReDraw_Color();
                    break;
            }
            mnu.Checked = true;
            // The choice is saved right away. Read_Manage_File also calls this handler at startup,
            // so the settings file is rewritten on every load.
            Save_Manage_File();
        }

        #endregion

        #region ComboBoxなど変更時の処理
        private void cmb_Port_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = (ComboBox)sender;
            string msg;
            // Only cmb_Port_Sr shows a device name; cmb_Port_AP shares this handler but matches no
            // case.
            switch (cmb.Name)
            {
                // COM_Port
                case "cmb_Port_Sr":
                    // SerialPort
                    if (this.cmb_Port_Sr.SelectedIndex >= 0)
                    {
                        msg = cmb_Port_Sr.Text;
                        // The chosen COM name and "()" are removed from the device description.
                        // For example "USB Serial Device (COM3)" becomes "USB Serial Device".
                        foreach (COMPORT ci in this.sr_Port.Comm_Port)
                        {
                            if (ci.COM_Name == msg)
                            {
                                this.lbl_Comm_Device_Name.Text
                                    = ci.Device_Name.Replace(msg, "").Replace("()", "").Trim();
                                break;
                            }
                        }
                    }
                    else
                    {
                        this.lbl_Comm_Device_Name.Text = "";
                    }
                    break;
            }
        }
        #endregion

        #region 特殊処理
        private void btn_Clear_Click(object sender, EventArgs e)
        {
            // A new list replaces save_rcv_data rather than clearing it, and the total is reset,
            // so a later CSV save starts from this point.
            this.lst_AD_Val.Items.Clear();
            save_rcv_data = new List<string>();

            // 合計数を空にしておく
            Total_TRQ = "";

            // ダミーofTextboxをCheckに持っていく
            this.txt_Dummy.Select();
        }

        ///// <summary>
        ///// 接続ボタン
        ///// </summary>
        private async void  btn_Connect_Click(object sender, EventArgs e)
        {
            //*****************************************
            // シリアルポート
            //*****************************************

            Button btn = (Button)sender;
            // Shared by the Serial Connect, WiFi Connect, AP Set, Get IP and Reset buttons. Each
            // case acts as a toggle, chosen by port status or, for WiFi, by button text. Only the
            // WiFi connect path awaits.
            bool flg;
            string msg;
            string title;
            DialogResult ret;

            this.txt_Dummy.Select();

            // Saved before the switch, so abort, server-down and IP-reply handling later act on
            // the button pressed most recently.
            btn_action = btn;

            switch (btn.Name)
            {
                case "btn_Serial_Connect":
                    // Closed means connect: the user confirms the meter is already on, then old
                    // device info and data are cleared before the port opens.
                    if (sr_Port.Status == Serial.STATUS.Close)
                    {
                        msg = "Is the torque meter running? \n* If you start it after connecting, there will be no response.";
                        title = "Torque meter start-up check";

                        // 接続中
                        ret = MSG_Box_Proc(msg, title, MessageIcon.Question
                            , DispStyle.Dialog, BoxButton.YesNo);

                        if (ret == DialogResult.Yes)
                        {
                            // 機器情報クリア
                            lbl_Model.Text = "";
                            lbl_Unit.Text = "";
                            lbl_Mode.Text = "";
                            lbl_ID_Code.Text = "";

                            cmb_Rotate.SelectedIndex = -1;

                            stb_Trq_Meter_Ver.Text = "";

                            Set_Info_Clear();

                            // データクリア
                            btn_Clear_Click(btn_Clear, e);


                            // Status is checked again after the dialog; an already open port
                            // counts as success.
                            if (sr_Port.Status == Serial.STATUS.Close)
                            {
                                flg = sr_Port.Open_Proc(cmb_Port_Sr.Text, baudrate, parity);
                            }
                            else
                            {
                                flg = true;
                            }

                            if (flg == true)
                            {
                                // The Environment menu is locked while connected, so the user
                                // cannot switch panes during a session.
                                mnu_Comm_Env.Enabled = false;

                                My_Draw.Control(btn, "LightRed");

                                btn_Serial_Connect.Text = "Disconn.";
                                cmb_Port_Sr.Enabled = false;

                                stb_Serial.Text = " Connected";
                                My_Draw.Control(stb_Serial, "LightRed");

                                // The BT-name button is enabled only when the device description
                                // does not contain "Bluetooth".
                                if(lbl_Comm_Device_Name.Text.IndexOf("Bluetooth",0) < 0)
                                    My_Draw.Control(btn_Get_BT_Name, "LightGreen");

                                My_Draw.Control(btn_Trq_Reset, "LightGreen");

                                // Starts torque streaming; the meter's replies also fill the
                                // model, unit, mode and settings.
                                msg = string.Format(Trak_Trq_Cmnd, "START");
                                sr_Port.Send_Line(msg, true);

                                // 受信データクリア
                                save_count = 0;

                                // 無応答監視タイマ開始
                                tmr_No_Res.Tag = btn;
                                // tmr_No_Res fires after 2000 ms unless a reply matching a
                                // Receive_MSG key arrives first; its Tag tells the tick handler
                                // which link to close.
                                tmr_No_Res.Enabled = true;

                                // 30秒ごとに接続信号を送信する
                                tmr_Connect.Enabled = true;

                            }
                            else
                            {
                                msg = string.Format("Unable to connect to {0:0} \n" +
                                    "Please change port", cmb_Port_Sr.Text);
                                title = "Connection error";
                                MSG_Box_Proc(msg, title, MessageIcon.Stop
                                    , DispStyle.Dialog);
                            }
                        }
                    }
                    else
                    {
                        // Disconnect: the keep-alive stops and STOP is sent. The 100 ms busy wait
                        // below lets it go out before Close_Proc.
                        tmr_Connect.Enabled = false;

                        msg = string.Format(Trak_Trq_Cmnd, "STOP");
                        sr_Port.Send_Line(msg, true);

                        mnu_Comm_Env.Enabled = true;

                        My_Draw.Control(btn, "LightGreen");

                        btn_Serial_Connect.Text = "Connect";
                        cmb_Port_Sr.Enabled = true;

                        stb_Serial.Text = " Disconn.";
                        My_Draw.Control(stb_Serial, "LightGreen");

                        My_Draw.Control(btn_Get_BT_Name, "Disable");
                        My_Draw.Control(btn_Trq_Reset, "Disable");

                        Set_Info_Enable(false);

                        DateTime wait_end = DateTime.Now.AddMilliseconds(100);
                        do { } while (wait_end > DateTime.Now);

                        sr_Port.Close_Proc();
                    }
                    break;

                case "btn_WiFi_Connect":
                    //*****************************************
                    // IP通信
                    //*****************************************
                    Serial.STATUS status = this.sr_WiFi_Port.Status;

                    // The connection state is read from the button text, so "WiFi conn." here and
                    // "WiFi disconnect" in Server_Down_Proc must match the texts set below.
                    if (btn.Text == "WiFi conn.")
                    {
                        if (this.txt_IP_Port.Text.Trim() != ""
                            && this.cmb_IP_Addr.Text != "")
                        {
                            msg = "Is the torque meter running? \n* If you start it after connecting, there will be no response.";
                            title = "Torque meter start-up check";

                            // 接続中
                            ret = MSG_Box_Proc(msg, title, MessageIcon.Question
                                , DispStyle.Dialog, BoxButton.YesNo);

                            if (ret == DialogResult.Yes)
                            {

                                // 機器情報クリア
                                lbl_Model.Text = "";
                                lbl_Unit.Text = "";
                                lbl_ID_Code.Text = "";
                                lbl_Mode.Text = "";

                                this.cmb_Port_WiFi.Enabled = false;

                                stb_Trq_Meter_Ver.Text = "";

                                Set_Info_Clear();

                                // データクリア
                                btn_Clear_Click(btn_Clear, e);

                                mnu_Comm_Env.Enabled = false;

                                this.cmb_IP_Addr.Enabled = false;
                                txt_IP_Port.Enabled = false;
                                this.cmb_Port_WiFi.Enabled = false;

                                // The button shows "Connecting" and is disabled while the connect
                                // runs; the Refresh just below paints that before the await.
                                btn.Text = "Connecting";

                                My_Draw.Control(btn, "Disable");
                                My_Draw.Control(btn_Inq_IP_Addr, "Disable");

                                this.Refresh();

                                // Starts a fresh Receive_Message list for this connection.
                                Receive_Message = new List<string>();
                                try
                                {
                                    // A port that is not a number throws here and goes to the
                                    // catch, which restores the controls and shows the connection
                                    // message.
                                    IP_Port = int.Parse(txt_IP_Port.Text);
                                    client = new TcpClient();

                                    // WhenAny races the connect against a 1000 ms delay; if the
                                    // delay finishes first, a SocketException is thrown so the
                                    // timeout takes the same catch path. The connect task itself
                                    // is not cancelled.
                                    const int timeoutMs = 1000;
                                    var connectTask = client.ConnectAsync(this.cmb_IP_Addr.Text.Trim(), IP_Port);
                                    if(await Task.WhenAny(connectTask, Task.Delay(timeoutMs)) != connectTask)
                                    {
                                        throw new SocketException(10060);
                                    }

                                    // Once the stream exists, the rest of the form treats the
                                    // meter as connected over LAN.
                                    netStream = client.GetStream();

                                    // client_receive runs as a background thread and feeds
                                    // Rcv_Read_Data.
                                    rcv_Thread = new Thread(new ThreadStart(this.client_receive));
                                    rcv_Thread.IsBackground = true;
                                    rcv_Thread.Start();

                                    tmr_IP_Change.Enabled = false;

                                    btn.Text = "WiFi disconnect";
                                    My_Draw.Control(btn, "LightRed");

                                    // A short pause before the first command; this blocks the UI
                                    // thread for 100 ms.
                                    Thread.Sleep(100);

                                    msg = string.Format(Trak_Trq_Cmnd, "START");
                                    this.TCP_IP_Send_Proc(msg, true);

                                    // 受信データクリア
                                    save_count = 0;

                                    // A successful address is added to the combo history if it is
                                    // not already listed.
                                    if (cmb_IP_Addr.Items.IndexOf(cmb_IP_Addr.Text) < 0)
                                    {
                                        cmb_IP_Addr.Items.Add(cmb_IP_Addr.Text);
                                    }

                                    // 無応答監視タイマ開始
                                    tmr_No_Res.Tag = btn;
                                    tmr_No_Res.Enabled = true;

                                    // 30秒ごとに接続信号を送信する
                                    tmr_Connect.Enabled = true;

                                }
                                catch(Exception ex)
                                {
                                    Console.WriteLine(ex.Message);

                                    // Closes a client that was created but whose connect failed or
                                    // timed out.
                                    if (client != null)
                                    {
                                        client.Close();
                                    }

                                    mnu_Comm_Env.Enabled = true;

                                    this.cmb_IP_Addr.Enabled = true;
                                    txt_IP_Port.Enabled = true;
                                    this.cmb_Port_WiFi.Enabled = true;

                                    btn.Text = "WiFi conn.";

                                    My_Draw.Control(btn, "LightGreen");
                                    if (cmb_Port_WiFi.Items.Count > 0)
                                        My_Draw.Control(btn_Inq_IP_Addr, "LightGreen");
                                    msg = "Cannot connect to the torque meter. " + "\n\n" +
                                        "We recommend that you obtain an IP address.\n" +
                                        " If there is no COM port\n" +
                                        " Please correct the IP address and \n" +
                                        " IP port directly and try connecting again.";
                                    title = "Torque meter connection";
                                    MSG_Box_Proc(msg, title, MessageIcon.Stop, DispStyle.Dialog);
                                }
                            }
                        }
                        else
                        {
                            msg = "IP address && IP port must be specified";
                            title = "Verifying the Configuration";
                            MSG_Box_Proc(msg, title, MessageIcon.Exclamation, DispStyle.Dialog);
                        }
                    }
                    else
                    {
                        // WiFi disconnect: the keep-alive and settings editing stop, STOP is sent,
                        // and after a 500 ms busy wait the receive loop is told to end.
                        tmr_Connect.Enabled = false;

                        // 保存色設定を設定できないようにしておく
                        Set_Info_Enable(false);

                        msg = string.Format(Trak_Trq_Cmnd, "STOP");
                        this.TCP_IP_Send_Proc(msg, true);

                        // 処理待ち
                        DateTime wait_end = DateTime.Now.AddMilliseconds(500);
                        do { } while (wait_end > DateTime.Now);

                        thread_flag = false;

                        // netStream goes null here, which the form treats as "not connected over
                        // LAN".
                        if (netStream != null)
                        {
                            netStream.Close();
                            netStream = null;
                        }

                        if (client != null && rcv_Thread != null)
                        {
                            // The receive thread is ended and the client closed; rcv_Thread is
                            // cleared so Form_Main_FormClosing does not reach it again.
                            rcv_Thread.Abort();
                            rcv_Thread = null;
                            client.Close();
                        }

                        mnu_Comm_Env.Enabled = true;

                        cmb_IP_Addr.Enabled = true;
                        txt_IP_Port.Enabled = true;
                        cmb_Port_WiFi.Enabled = true;

                        btn.Text = "WiFi conn.";
                        stb_Serial.Text = " Discon.";
                        My_Draw.Control(btn, "LightGreen");

                        sr_WiFi_Port.cmb_port.Enabled = true;

                        if (cmb_Port_WiFi.Items.Count > 0)
                            My_Draw.Control(btn_Inq_IP_Addr, "LightGreen");
                    }
                    txt_Dummy.Select();

                    break;

                case "btn_AP_Set":

                    status = sr_AP_Port.Status;
                    // Closed means send credentials: the port opens and one line "MD:PUT
                    // AP=ssid,password" is sent, for example "MD:PUT AP=lab,secret". Pressing
                    // again closes the port.
                    if (status == Serial.STATUS.Close)
                    {
                        if (txt_SSID.Text != ""
                            && txt_Password.Text != "")
                        {
                            msg = "Is the torque meter running? \n* If you start it after connecting, there will be no response.";
                            title = "Torque meter start-up check";

                            // 接続中
                            ret = MSG_Box_Proc(msg, title, MessageIcon.Question
                                , DispStyle.Dialog, BoxButton.YesNo);


                            if (ret == DialogResult.Yes)
                            {
                                flg = sr_AP_Port.Open_Proc(sr_AP_Port.cmb_port.Text,
                                    baudrate, parity);

                                if (flg == true)
                                {
                                    mnu_Comm_Env.Enabled = false;

                                    txt_SSID.Enabled = false;
                                    txt_Password.Enabled = false;

                                    My_Draw.Control(sr_AP_Port.btn_open, "LightRed");

                                    sr_AP_Port.cmb_port.Enabled = false;


                                    msg = string.Format(Set_AP_Cmnd
                                        , txt_SSID.Text, txt_Password.Text);
                                    // The port stays open; an IP ADDR reply on it closes the port
                                    // and switches to the WiFi pane, and an AP UNKNOWN reply
                                    // closes it through this handler.
                                    sr_AP_Port.Send_Line(msg, true);
                                }
                                else
                                {
                                    msg = string.Format("Unable to connect to {0:0} \n" +
                                        "Please change the port", sr_AP_Port.cmb_port.Text);
                                    title = "Connection error";
                                    MSG_Box_Proc(msg, title, MessageIcon.Exclamation
                                        , DispStyle.Dialog);
                                }
                            }
                        }
                        else
                        {
                            msg = "SSID && Password must be specified";
                            title = "Verifying the Configuration";
                            MSG_Box_Proc(msg, title, MessageIcon.Exclamation, DispStyle.Dialog);
                        }
                    }
                    else
                    {
                        mnu_Comm_Env.Enabled = true;

                        txt_SSID.Enabled = true;
                        txt_Password.Enabled = true;

                        My_Draw.Control(sr_AP_Port.btn_open, "LightGreen");

                        sr_AP_Port.cmb_port.Enabled = true;

                        // A 20 ms busy wait before closing lets pending output finish.
                        DateTime wait_end = DateTime.Now.AddMilliseconds(20);
                        do
                        { }
                        while (wait_end > DateTime.Now);

                        sr_AP_Port.Close_Proc();
                    }
                    break;
                        
                case "btn_Inq_IP_Addr":


                    status = sr_WiFi_Port.Status;
                    // Opens sr_WiFi_Port and asks for the IP address; the reply fills the address
                    // and port and closes the port again.
                    if (status == Serial.STATUS.Close)
                    {
                        msg = "Is the torque meter running? \n* If you start it after connecting, there will be no response.";
                        title = "Torque meter start-up check";

                        // 接続中
                        ret = MSG_Box_Proc(msg, title, MessageIcon.Question
                            , DispStyle.Dialog, BoxButton.YesNo);

                        if (ret == DialogResult.Yes)
                        {

                            flg = sr_WiFi_Port.Open_Proc(sr_WiFi_Port.cmb_port.Text,
                                baudrate, parity);

                            if (flg == true)
                            {
                                mnu_Comm_Env.Enabled = false;

                                My_Draw.Control(btn_WiFi_Connect, "Disable");

                                this.cmb_IP_Addr.Enabled = false;
                                this.txt_IP_Port.Enabled = false;

                                My_Draw.Control(sr_WiFi_Port.btn_open, "LightRed");

                                sr_WiFi_Port.cmb_port.Enabled = false;

                                msg = this.Get_IP_Cmnd;
                                sr_WiFi_Port.Send_Line(msg, true);

                                // 無応答監視タイマ開始
                                tmr_No_Res.Tag = btn;
                                // The no-response timer covers the IP query; on timeout it closes
                                // sr_WiFi_Port.
                                tmr_No_Res.Enabled = true;

                            }
                            else
                            {
                                mnu_Comm_Env.Enabled = true;

                                msg = string.Format("Unable to connect to {0:0} \n" +
                                    "Please change the port", sr_WiFi_Port.cmb_port.Text);
                                title = "Connection error";
                                MSG_Box_Proc(msg, title, MessageIcon.Exclamation
                                    , DispStyle.Dialog);
                            }
                        }
                    }
                    else
                    {
                        // A second press closes the query port by hand and restores the WiFi
                        // controls.
                        mnu_Comm_Env.Enabled = true;

                        My_Draw.Control(btn_WiFi_Connect, "LightGreen");

                        this.cmb_IP_Addr.Enabled = true;
                        this.txt_IP_Port.Enabled = true;

                        My_Draw.Control(sr_WiFi_Port.btn_open, "LightGreen");

                        sr_WiFi_Port.cmb_port.Enabled = true;

                        DateTime wait_end = DateTime.Now.AddMilliseconds(20);
                        do
                        { }
                        while (wait_end > DateTime.Now);

                        sr_WiFi_Port.Close_Proc();

                    }
                    break;

                case "btn_Trq_Reset":
                    // Sent only over the serial link; nothing happens over TCP.
                    if (sr_Port.Status == Serial.STATUS.Open)
                    {
                        msg = string.Format(Trq_Reset_Cmnd);
                        this.sr_Port.Send_Line(msg, true);
                    }
                    break;
            }
        }

        // BT名を取得コマンド
        private void btn_Get_BT_Name_Click(object sender, EventArgs e)
        {
            string cmnd;
            txt_Dummy.Select();

            // The label is cleared first, so it stays empty if the meter gives no BT NAME reply.
            if (this.sr_Port.Status == Serial.STATUS.Open)
            {
                lbl_BT_Name.Text = "";
                cmnd = Get_BT_Name_Cmnd;
                sr_Port.Send_Line(cmnd, true);
            }
        }

        // トルク判定値送信
        private void btn_Set_Val_Click(object sender, EventArgs e)
        {
            string msg, title;
            DialogResult ret;
            float fv1, fv2;
            int iv3, iv4, i;
            string text;

            // ダミーofTextboxをCheckに持っていく
            this.txt_Dummy.Select();

            // 必須チェック

            fv1 = 0; fv2 = 0;
            // Blank or OFF judgement leaves this true; only ON with bad or missing limits stops
            // the send.
            bool set_flg = true;

            // With no judgement selected the text is empty, no case matches, and the settings are
            // still sent.
            switch (this.cmb_Judgement.Text)
            {
                case "ON":
                    if (this.cmb_Rotate.Text != ""
                        && this.txt_Min_Val.Text.Trim() != ""
                        && this.txt_Max_Val.Text.Trim() != "")
                    {
                        try
                        {
                            // Limits are taken as positive numbers; the direction comes from
                            // cmb_Rotate instead.
                            fv1 = Math.Abs(float.Parse(txt_Min_Val.Text.Trim()));
                            fv2 = Math.Abs(float.Parse(txt_Max_Val.Text.Trim()));

                            // Scaled by the unit's decimals. With flow_point 2, 12.34 becomes 1234
                            // and 100.00 becomes 10000, which the next check rejects.
                            iv3 = (int)(fv1 * Int_Keisu[current_unit.flow_point]);
                            iv4 = (int)(fv2 * Int_Keisu[current_unit.flow_point]);

                            // Rejected when either stored limit is zero, a scaled value reaches
                            // 10000, or min is greater than max. Set_Min_Max comes from the Leave
                            // handlers and the SET VALUE reply, not from the parse above.
                            if (Set_Min_Max[0] == 0 || Set_Min_Max[1] == 0
                                || iv3 >= 10000 || iv4 >= 10000 || fv1 > fv2
                                )
                            {
                                msg = "Please set the upper and lower limits of the torque judgment value correctly.";
                                title = "Setting the judgment value";
                                MSG_Box_Proc(msg, title, MessageIcon.Stop, DispStyle.Dialog);
                                set_flg = false;
                            }
                        }
                        catch
                        {
                            msg = "Please set \"Torque judgement setting value\"";
                            title = "Setting the judgment value";
                            MSG_Box_Proc(msg, title, MessageIcon.Stop, DispStyle.Dialog);
                            set_flg = false;
                        }
                    }
                    else
                    {
                        msg = "Please set \"Torque judgement setting value\"";
                        title = "Setting the judgment value";
                        MSG_Box_Proc(msg, title, MessageIcon.Stop, DispStyle.Dialog);
                        set_flg = false;
                    }
                    break;

                case "OFF":
                    // OFF clears rotation and limits, so an empty judgement value is sent.
                    this.cmb_Rotate.Text = "";
                    this.txt_Min_Val.Text = "";
                    this.txt_Max_Val.Text = "";
                    set_flg = true;
                    break;
            }

            if (set_flg)
            {
                // 確認メッセージ
                msg = "";
                msg = "The setting information will be set to the value shown.\n\n";
                msg += "Are you sure?";
                title = "Verifying the Configuration";
                ret = MSG_Box_Proc(msg, title, MessageIcon.Question
                                    , DispStyle.Dialog, BoxButton.YesNo);

                if (ret == DialogResult.Yes)
                {
                    // The keep-alive is paused so "CONNECTING" does not arrive between SET START
                    // and SET END; it is turned on again after this block.
                    this.tmr_Connect.Enabled = false;

                    // シリアルポート
                    if (mnu_Use_Serial.Checked)
                    {
                        // Serial sends combo texts, for example "SET MODE=TR1" and "SET
                        // BUZZER=ON", between SET START and SET END.
                        text = string.Format("SET START");
                        sr_Port.Send_Line(text, true);

                        text = string.Format("SET UNIT={0:0}", cmb_Unit.Text);
                        sr_Port.Send_Line(text, true);

                        text = string.Format("SET MODE={0:0}", cmb_Mode.Text);
                        sr_Port.Send_Line(text, true);

                        text = string.Format("SET ERR RATE={0:0}", cmb_Err_Rate.Text);
                        sr_Port.Send_Line(text, true);

                        text = string.Format("SET RESET CLEAR={0:0}", cmb_Clear_Type.Text);
                        sr_Port.Send_Line(text, true);

                        text = string.Format("SET BUZZER={0:0}", cmb_Buzzer.Text);
                        sr_Port.Send_Line(text, true);

                        if (this.cmb_Judgement.Text == "OFF")
                        {
                            // With judgement off, the line is "SET JUDGE VAL=," with both values
                            // empty.
                            text = string.Format("SET JUDGE VAL={0:0},{1:0}","","");
                        }
                        else
                        {
                            // 時計回りは＋、反時計回りは－で送る

                            if (cmb_Rotate.Text == "CCW")
                            {
                                // CCW sends both limits as negatives, CW as positives.
                                i = -1;
                            }
                            else
                            {
                                i = 1;
                            }

                            // Formatted with the unit's decimals: with flow_point 2, CCW and min
                            // 1.5, this gives "-1.50".
                            msg = string.Format(this.trq_Format, fv1 * i);
                            title = string.Format(this.trq_Format, fv2 * i);

                            text = string.Format("SET JUDGE VAL={0:0},{1:0}", msg, title);
                        }
                        sr_Port.Send_Line(text, true);

                        text = string.Format("SET END");
                        sr_Port.Send_Line(text, true);
                    }
                    // IP通信
                    else if(mnu_Use_WiFi.Checked)
                    {
                        // TCP sends the unit as text but mode, error rate, clear type and buzzer
                        // as SelectedIndex; for example TR1 is sent as "SET MODE=2", or 1 when
                        // F.PEAK was removed.
                        text = string.Format("SET START");
                        TCP_IP_Send_Proc(text, true);

                        text = string.Format("SET UNIT={0:0}", cmb_Unit.Text);
                        TCP_IP_Send_Proc(text, true);

                        text = string.Format("SET MODE={0:0}", cmb_Mode.SelectedIndex);
                        TCP_IP_Send_Proc(text, true);

                        text = string.Format("SET ERR RATE={0:0}", cmb_Err_Rate.SelectedIndex);
                        TCP_IP_Send_Proc(text, true);

                        text = string.Format("SET RESET CLEAR={0:0}", cmb_Clear_Type.SelectedIndex);
                        TCP_IP_Send_Proc(text, true);

                        text = string.Format("SET BUZZER={0:0}", cmb_Buzzer.SelectedIndex);
                        TCP_IP_Send_Proc(text, true);

                        if (this.cmb_Judgement.Text == "ON")
                        {
                            // Over TCP the limits go as typed (with a trailing space removed by
                            // Trim) and with no sign from the rotation.
                            text = string.Format("SET JUDGE VAL={0:0},{1:0}", txt_Min_Val.Text.Trim(), txt_Max_Val.Text.Trim());
                        }
                        else
                        {
                            text = string.Format("SET JUDGE VAL={0:0},{1:0}","","");
                        }
                        TCP_IP_Send_Proc(text, true);

                        text = string.Format("SET END");
                        TCP_IP_Send_Proc(text, true);

                    }
                    
                }
                else
                {
                    // なかったことにしてスタートトラックする
                    text = string.Format(Trak_Trq_Cmnd, "START");
                    // Declining resends the START track command, and always on sr_Port, whichever
                    // link is in use.
                    sr_Port.Send_Line(text, true);
                }
                this.tmr_Connect.Enabled = true; 
                
            }

        }
        private void cmb_Unit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tag holds the unit last applied, so nothing happens when the same unit is chosen
            // again or when the text is blank.
            if (this.cmb_Unit.Text != "")
            {
                if (cmb_Unit.Tag.ToString() != cmb_Unit.Text)
                {
                    ComboBox cmb = (ComboBox)sender;

                    string msg, title;

                    cmb.Tag = cmb.Text;

                    //小数変更
                    int keisu = (int)Math.Pow(10, current_unit.flow_point);

                    // Limits are scaled up by the old unit's decimals, then down by the new unit's
                    // decimals. The digits are kept and only the decimal point moves: 1.25 at 2
                    // decimals becomes 125, which shows as 12.5 at 1 decimal.
                    Set_Min_Max[0] = Set_Min_Max[0] * keisu;
                    Set_Min_Max[1] = Set_Min_Max[1] * keisu;

                    int index = cmb_Unit.SelectedIndex;
                    // The index is valid only because cmb_Unit items were built in the same order
                    // as unit_info.
                    current_unit = unit_info[index];

                    this.trq_Format = current_unit.format;


                    keisu = (int)Math.Pow(10, current_unit.flow_point);

                    Set_Min_Max[0] = Set_Min_Max[0] / keisu;
                    Set_Min_Max[1] = Set_Min_Max[1] / keisu;

                    // The text boxes are reformatted only when a rotation is set; otherwise only
                    // the stored values change.
                    if (this.cmb_Rotate.Text != "")
                    {
                        //数字をフォーマットに直す
                        this.txt_Min_Val.Text = string.Format(this.trq_Format, Math.Abs(Set_Min_Max[0])) + " ";
                        this.txt_Max_Val.Text = string.Format(this.trq_Format, Math.Abs(Set_Min_Max[1])) + " ";
                        
                        // Warns when either limit is zero after the change, which the send check
                        // would also reject.
                        if (Set_Min_Max[0] == 0 || Set_Min_Max[1] == 0)
                        {
                            msg = "Please set the upper and lower limits of the torque judgment value.";
                            title = "Setting the judgment value";
                            MSG_Box_Proc(msg, title, MessageIcon.Exclamation, DispStyle.Dialog);
                        }

                    }
                }

                
            }
        }

        private void cmb_Mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            string msg;

            //***********************************
            // 過渡トルク機能が変更されたら	 Clear
            // Type設定値を変更する
            //***********************************

            msg = this.cmb_Clear_Type.Text;

            // Rebuilds the clear-type choices for the mode: TR2 allows only MR; the other modes
            // allow MR and AR1 to AR3. A blank mode leaves the list as it is.
            switch (this.cmb_Mode.Text)
            {
                case "PEAK":
                case "F.PEAK":
                case "TR1":
                    cmb_Clear_Type.Items.Clear();
                    cmb_Clear_Type.Items.Add("MR");
                    cmb_Clear_Type.Items.Add("AR1");
                    cmb_Clear_Type.Items.Add("AR2");
                    cmb_Clear_Type.Items.Add("AR3");
                    break;

                case "TR2":
                    cmb_Clear_Type.Items.Clear();
                    cmb_Clear_Type.Items.Add("MR");
                    break;
            }

            //元に戻しておく
            cmb_Clear_Type.Text = msg;
            if (cmb_Clear_Type.Text == "")
            {
                cmb_Clear_Type.SelectedIndex = 0;
            }

        }
        #endregion

        #region KeyPress,Leave処理
        private void txt_Disp_Cycle_Leave(object sender, EventArgs e)
        {
            int cycle;
            // Only a positive whole number is accepted; "0", "-3" or blank keep the old cycle. The
            // box is always rewritten with the value in use.
            if (txt_Disp_Cycle.Text.Trim() != ""
                && int.TryParse(txt_Disp_Cycle.Text.Trim(), out cycle) && cycle > 0)
                this.Disp_Cycle = cycle;

            txt_Disp_Cycle.Text = string.Format("{0:0} ", Disp_Cycle);
        }


        // IPアドレス
        private void txt_IP_Addr_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter moves focus to txt_Dummy. A second '.' right after a '.' is refused, and so is
            // every other non-digit except backspace.
            if (e.KeyChar == (char)13)
            {
                //エンターキー
                e.Handled = true;
                this.txt_Dummy.Select();
            }
            else if (e.KeyChar == '.')
            {
                if (this.cmb_IP_Addr.Text.EndsWith("."))
                {
                    // 前が.ならスルー
                    e.Handled = true;
                }
            }
            else if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                if (e.KeyChar != 8 && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Also used by txt_Disp_Cycle. It allows digits, backspace and '.', and the Leave handlers
        /// then reject text that is not a whole number.
        /// </summary>
        private void txt_IP_Port_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                //エンターキー
                e.Handled = true;
                this.txt_Dummy.Select();
            }
            else if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                if (e.KeyChar != 8 && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
            }
        }

        private void txt_IP_Port_Leave(object sender, EventArgs e)
        {
            string msg, title;
            DialogResult ret;
            int port;

            this.txt_Dummy.Select();

            // Has an effect only after a port is known. Text that is not a number reverts to
            // IP_Port; a different number asks before changing it.
            if (IP_Port != 0)
            {
                if (!int.TryParse(txt_IP_Port.Text.Trim(), out port))
                {
                    // 数字でなければ元に戻す
                    txt_IP_Port.Text = string.Format("{0:0}", IP_Port);
                }
                else if (port != IP_Port)
                {
                    msg = "Do you want to change the IP port?";
                    title = "IP port change confirmation";
                    ret = MSG_Box_Proc(msg, title, MessageIcon.Question, DispStyle.Dialog, BoxButton.YesNo);
                    if (ret == DialogResult.Yes)
                    {
                        // The new port goes over sr_WiFi_Port on its selected COM port, and
                        // tmr_IP_Change closes that port a second later. IP_Port is updated only
                        // by a later IP reply or connect.
                        bool flg = sr_WiFi_Port.Open_Proc(sr_WiFi_Port.cmb_port.Text,
                            baudrate, parity);

                        if (flg)
                        {
                            msg = string.Format(Set_IP_Port_Cmnd, txt_IP_Port.Text);
                            sr_WiFi_Port.Send_Line(msg, true);

                            tmr_IP_Change.Enabled = true;

                        }
                    }
                    else
                    {
                        txt_IP_Port.Text = string.Format("{0:0}", IP_Port);
                    }
                }
            }

        }

        // テキスト(数字)専用KeyPress イベント
        private void txt_Min_Max_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox txt = (TextBox)sender;

            // Allows digits, backspace and at most one '.'; a minus sign is refused because
            // direction comes from cmb_Rotate.
            switch (e.KeyChar)
            {
                case (char)13:
                    //エンターキー
                    e.Handled = true;
                    this.txt_Dummy.Select();
                    break;

                case '.':
                    if (txt.Text.IndexOf(".", 0) >= 0)
                    {
                        e.Handled = true;
                    }
                    break;

                case '-':
                    e.Handled = true;
                    break;

                case (char)8:
                    //バックスペースの場合
                    break;

                default:
                    {
                        if (e.KeyChar < '0' || e.KeyChar > '9')
                        {
                            e.Handled = true;
                        }
                    }
                    break;
            }
        }

        // テキスト(数字)専用Leave	 イベント
        private void txt_Min_Max_Leave(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;

            string work = txt.Text.Trim();
            float val;

            // 数字でなければ空と同じ
            if (float.TryParse(work, out val))
            {
                string msg, title1;

                // 負記号を消しておく
                val = Math.Abs(val);

                //範囲オーバー検査
                int plus = (int)(val * Int_Keisu[current_unit.flow_point]);

                if (plus < 10000)
                {
                    //値をセットする

                    txt.Text = string.Format(this.trq_Format, val) + " ";

                    switch (txt.Name)
                    {
                        case "txt_Min_Val":
                            Set_Min_Max[0] = val;
                            break;

                        case "txt_Max_Val":
                            Set_Min_Max[1] = val;
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    // エラー
                    title1 = "Configuration Error";

                    // 上限値
                    if (current_unit.flow_point == 0)
                    {
                        work = string.Format(Set_Format[current_unit.flow_point], (int)(9999f / Int_Keisu[current_unit.flow_point]));
                    }
                    else
                    {
                        work = string.Format(Set_Format[current_unit.flow_point], 9999f / Int_Keisu[current_unit.flow_point]);
                    }

                    msg = string.Format("The setting value is less than or equal to \"{0:0}\".", work);
                        
                    MSG_Box_Proc(msg, title1, MessageIcon.Stop, DispStyle.Dialog);
                }
            }
            else
            {
                this.cmb_Rotate.Text = "";
                this.txt_Min_Val.Text = "";
                this.txt_Max_Val.Text = "";
            }
        }
        

        // トルク値判定設定
        private void cmb_Judgement_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = (ComboBox)sender;

            // ON enables rotation and limits and hides lbl_Judge. Other values only disable them;
            // lbl_Judge is shown only by a SET VALUE reply with empty limits.
            if (cmb.Text == "ON")
            {
                cmb_Rotate.Enabled = true;
                txt_Min_Val.Enabled = true;
                txt_Max_Val.Enabled = true;

                lbl_Judge.Visible = false;

            }
            else
            {
                cmb_Rotate.Enabled = false;
                txt_Min_Val.Enabled = false;
                txt_Max_Val.Enabled = false;
            }
        }
        private void cmb_Rotate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ＣＷ・ＣＣＷはリバース処理するから処理しない
        }
        private void cmb_IP_Addr_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.txt_Dummy.Select();
        }
        #endregion

        #region Timer処理
        private void tmr_No_Res_Tick(object sender, EventArgs e)
        {
            string msg, title;

            // One-shot: the timer stops itself, then undoes the pending connect for the button
            // stored in Tag.
            tmr_No_Res.Enabled = false;

            Button btn = (Button)this.tmr_No_Res.Tag;

            // The WiFi cases close only sr_WiFi_Port; this handler does not touch the TCP client.
            switch (btn.Name)
            {
                case "btn_Serial_Connect":
                    My_Draw.Control(this.btn_Serial_Connect, "LightGreen");
                    btn_Serial_Connect.Text = "Connect";

                    this.cmb_Port_Sr.Enabled = true;

                    My_Draw.Control(stb_Serial, "LightGreen");

                    sr_Port.Close_Proc();
                    break;
                case "btn_AP_Set":
                    txt_SSID.Enabled = true;
                    txt_Password.Enabled = true;
                    this.cmb_Port_AP.Enabled = true;

                    My_Draw.Control(sr_AP_Port.btn_open, "LightGreen");
                    this.sr_AP_Port.cmb_port.Enabled = true;

                    sr_AP_Port.Close_Proc();

                    break;
                case "btn_Inq_IP_Addr":
                case "btn_WiFi_Connect":
                    this.cmb_IP_Addr.Enabled = true;
                    this.txt_IP_Port.Enabled = true;
                    this.cmb_Port_WiFi.Enabled = true;

                    My_Draw.Control(btn_WiFi_Connect, "LightGreen");
                    My_Draw.Control(btn_Inq_IP_Addr, "LightGreen");

                    sr_WiFi_Port.Close_Proc();
                    break;
            }

            //接続中の中止
            stb_Serial.Text = " Disconn.";
            // Every case ends with the status text set to disconnected, the Environment menu
            // re-enabled and a no-response message.
            this.mnu_Comm_Env.Enabled = true;

            msg = "No response from torque meter" + "\n\n" +
                "Is the connected COM port correct?\n" +
                "Please try connecting using a different COM port.";
            title = "Torque meter no response";
            MSG_Box_Proc(msg, title, MessageIcon.Stop, DispStyle.Dialog);

        }

        // トルク値Displayの終了判定
        private void tmr_Receive_End_Tick(object sender, EventArgs e)
        {
            string msg;

            // One-shot at the default 100 ms interval, started by Recv_End_Proc once the stream
            // has been quiet.
            tmr_Receive_End.Enabled = false;

            // Shows the final torque only when sampling skipped it, so the list always ends with
            // the last value received.
            if (last_flag == true)
            {
                if (this.save_rcv_data.Count > 0)
                {
                    string mse = this.save_rcv_data[this.save_rcv_data.Count - 1];

                    float ff;
                    // Values with a '.' are parsed as float and others as int, then both are shown
                    // in the unit's format.
                    if (mse.IndexOf(".", 0) >= 0)
                    {
                        ff = float.Parse(mse);
                    }
                    else
                    {
                        ff = int.Parse(mse);
                    }

                    mse = string.Format(this.trq_Format, ff);

                    // Left-padded to six characters to line up with the sampled values.
                    if (mse.Length < 6)
                    {
                        msg = space.Substring(0, 6 - mse.Length) + mse;
                    }
                    else
                    {
                        msg = mse;
                    }

                    this.lst_AD_Val.Items.Add("TRQ = " + msg + " " + lbl_Unit.Text);
                    this.lst_AD_Val.SelectedIndex = this.lst_AD_Val.Items.Count - 1;
                }
            }
        }

        // IP PORT Change 終了判定
        private void tmr_IP_Change_Tick(object sender, EventArgs e)
        {
            // One-shot: closes the WiFi serial port one second after the port-change command.
            tmr_IP_Change.Enabled = false;

            sr_WiFi_Port.Close_Proc();
        }

        // トルクメータに生存確認を出す。
        private void tmr_Connect_Tick(object sender, EventArgs e)
        {
            // Sends the keep-alive over whichever link is open, serial first. The timer turns
            // itself off when no link is open or sending throws.
            try
            {
                string msg = Connecting_Msg;

                if (sr_Port.Status == Serial.STATUS.Open)
                {
                    sr_Port.Send_Line(msg, true);
                }
                else if (netStream != null)
                {
                    TCP_IP_Send_Proc(msg, true);
                }
                else
                {
                    tmr_Connect.Enabled = false;
                }
            }
            catch
            {
                tmr_Connect.Enabled = false;
            }
        }
        #endregion
        #endregion


        // 機器情報をクリアする
        private void Set_Info_Clear()
        {
            // Resets device info, combos and limits. Setting -1 on combos fires their change
            // handlers; for example cmb_Judgement's handler disables the limit inputs.
            lbl_ID_Code.Text = "";
            lbl_Model.Text = "";
            lbl_Unit.Text = "";
            lbl_Mode.Text = "";

            cmb_Rotate.SelectedIndex = -1;
            cmb_Unit.SelectedIndex = -1;
            // Mode is reset before clear type because the mode handler selects the first clear
            // type when it finds none; in the other order, clear type would end up on MR instead
            // of blank.
            cmb_Mode.SelectedIndex = -1;
            cmb_Err_Rate.SelectedIndex = -1;
            cmb_Buzzer.SelectedIndex = -1;
            cmb_Judgement.SelectedIndex = -1;

            cmb_Clear_Type.SelectedIndex = -1;

            txt_Max_Val.Text = "";
            txt_Min_Val.Text = "";

            // A new zeroed array, so btn_Set_Val_Click rejects ON until both limits are entered
            // again.
            Set_Min_Max = new float[2] { 0, 0 };
            //フォームの再描画
            this.Refresh();
        }

        // 機器情報を編集できるように
        private void Set_Info_Enable(bool enable)
        {
            // Enables or disables all settings inputs together, including rotation and limits
            // whatever the judgement setting is.
            cmb_Unit.Enabled = enable;
            cmb_Mode.Enabled = enable;
            cmb_Err_Rate.Enabled = enable;
            cmb_Clear_Type.Enabled = enable;
            cmb_Buzzer.Enabled = enable;
            cmb_Judgement.Enabled = enable;
            cmb_Rotate.Enabled = enable;
            txt_Max_Val.Enabled = enable;
            txt_Min_Val.Enabled = enable;

            if (enable)
            {
                My_Draw.Control(btn_Set_Val, "LightGreen");
            }
            else
            {
                My_Draw.Control(btn_Set_Val, "Disable");
            }
        }

        // 初期色設定
        private void Set_Color_Info()
        {
            // Black uses SystemColors.WindowText, so its saved text is "Color [WindowText]";
            // Read_Manage_File maps that name back to the Black menu item.
            blue_color.Panel_Back = Color.LightBlue;
            blue_color.Panel_Fore = SystemColors.ControlText;
            blue_color.GP_Line = Color.DimGray;

            black_color.Panel_Back = SystemColors.WindowText;
            black_color.Panel_Fore = SystemColors.HighlightText;
            black_color.GP_Line = Color.LightGray;

            ivory_color.Panel_Back = Color.Ivory;
            ivory_color.Panel_Fore = SystemColors.ControlText;
            ivory_color.GP_Line = Color.DimGray;

            mint_cream_color.Panel_Back = Color.MintCream;
            mint_cream_color.Panel_Fore = SystemColors.ControlText;
            mint_cream_color.GP_Line = Color.Gray;

            sea_shell_color.Panel_Back = Color.SeaShell;
            sea_shell_color.Panel_Fore = SystemColors.ControlText;
            sea_shell_color.GP_Line = Color.Gray;

        }

        private void ReDraw_Color()
        {
            int ai;
            // Every control in color_ctrl gets the palette's back and fore colors.
            for (ai = 0; ai < color_ctrl.Count; ai++)
            {
                color_ctrl[ai].BackColor = current_color.Panel_Back;
                color_ctrl[ai].ForeColor = current_color.Panel_Fore;
            }

            // The group boxes are refreshed so gp_Box_Paint redraws their frames with the new
            // GP_Line color.
            this.gp_Meter_Form.Refresh();
            this.gp_Set_Info.Refresh();
            this.gp_Serial.Refresh();
            this.gp_WiFi.Refresh();
            this.gp_AP.Refresh();
        }

        // 管理ファイル読み込み
        private void Read_Manage_File(string search_ip)
        {
            // 実行モジュールのパス

            string exepath = Application.ExecutablePath;

            // 実行フォルダ
            string mdir = exepath.Replace(Path.GetFileName(exepath), "");

            // 管理ファイルの作成
            this.manage_filename =
                string.Format("{0:0}Torque_Meter_Manage.txt",mdir);


            // ファイルをテキストで読み込む
            // 色設定読み込み
            string[] line_info;
            // Each line reads "Key:Value". Only "COM Port" and "Back Color" are known keys; other
            // lines are skipped.
            int du;
            ToolStripMenuItem mnu=this.mnu_Back_LightBlue;


            // The file lives next to the executable as "Torque_Meter_Manage.txt". Its path is
            // stored in manage_filename, which Save_Manage_File needs, so this method has to run
            // before any save.
            FileInfo fi = new FileInfo(manage_filename);
            if (fi.Exists)
            {
                // ファイルを開き、テキストを読み込む
                StreamReader sr_m = new StreamReader(manage_filename, Encoding.Default);
                // CRs are removed and the text is split on LF, so both CRLF and LF files work.
                line_info = sr_m.ReadToEnd().Replace("\r", "").Split('\n');
                sr_m.Close();

                for (du = 0; du < line_info.Length; du++)
                {
                    // Split on ':' — for example "Back Color:Color [LightBlue]" gives "Color
                    // [LightBlue]", which the replacements and Trim reduce to "LightBlue".
                    string[] ss = line_info[du].Split(':');
                    switch (ss[0])
                    {
                        case "COM Port":
                            // The saved port is restored only if cmb_Port_Sr currently lists it;
                            // the same text is then given to the WiFi and AP combos.
                            if (cmb_Port_Sr.Items.IndexOf(ss[1]) >= 0)
                            {
                                this.cmb_Port_Sr.Text = ss[1];
                                this.cmb_Port_WiFi.Text = ss[1];
                                this.cmb_Port_AP.Text = ss[1];
                            }
                            break;

                        case "Back Color":
                            // Color [xxx] 形式から色名を取り出す
                            ss[1] = ss[1].Replace("Color", "").Replace("[", "").Replace("]", "");

                            switch (ss[1].Trim())
                            {
                                case "WindowText":
                                    mnu = this.mnu_Back_Black;
                                    break;

                                case "LightBlue":
                                    mnu = this.mnu_Back_LightBlue;
                                    break;

                                case "Ivory":
                                    mnu = this.mnu_Back_Ivory;
                                    break;

                                case "MintCream":
                                    mnu = this.mnu_Back_MintCream;
                                    break;

                                case "SeaShell":
                                    mnu = this.mnu_Back_SeaShell;
                                    break;
                            }
                            break;
                    }
                }
            }
            else
            {
                // 標準色
                mnu = this.mnu_Back_LightBlue;
            }
            // The color is applied through the menu handler, which also redraws and saves. An
            // unknown color name falls back to Light Blue.
            this.mnu_Set_BackColor_Click(mnu, new EventArgs());
        }

        // 管理ファイル保存
        private void Save_Manage_File()
        {
            // ファイルの作成
            StreamWriter sw = new StreamWriter(this.manage_filename, false, Encoding.Default);

            // Writes the two keys Read_Manage_File reads; Color.ToString gives the "Color [Name]"
            // form that the reader strips.
            sw.WriteLine(string.Format("COM Port:{0:0}", this.cmb_Port_Sr.Text));
            sw.WriteLine(string.Format("Back Color:{0:0}", this.current_color.Panel_Back));
            sw.Close();
        }


        #region シリアルポート設定関連
        // ********************************************************
        // sr_Port_PortChange
        //
        // 機  能：ポート変更時の処理部
        //
        // 引き数：PortChangeEventArgs e... イベント値引き数
        // ********************************************************
        private void sr_Port_PortChange(object sender, PortChangeEventArgs e)
        {
            // The Serial object raises this event; BeginInvoke moves portchange onto the UI
            // thread, which refreshes the sender's own combo box.
            this.BeginInvoke(
                new PortChange_Delegate(() => { portchange((Serial)sender); }));
        }

        private void portchange(Serial sr_port)
        {
            int al, am, pt;

            string msg_set;
            string msg_com;

            List<int> msg_list_plus = new List<int>();
            List<string> msg_list_minus = new List<string>();
            List<int> type_list = new List<int>();

            // Brings the sender's port list in line with the ports it reports now: it adds new
            // ones in numeric order, removes vanished ones and keeps the selection when that port
            // is still there.
            txt_Dummy.Select();

            if (sr_port.Comm_Port != null)
            {
                // Only Normal, USB serial and Bluetooth ports are kept; other types are skipped by
                // continue.
                foreach (COMPORT ai in sr_port.Comm_Port)
                {
                    // 使える種類だったら
                    switch (ai.Type)
                    {
                        // 通常のピン式
                        case Serial_Type.Normal:
                        // USB接続シリアル	
                        case Serial_Type.USB_Serail:
                        // もはや使えないけどな
                        case Serial_Type.BlueTooth:
                            break;

                        default:
                            // 使えないタイプ
                            continue;
                    }
                    
                    // "COM12" becomes 12, so ports can be ordered by number instead of by text.
                    type_list.Add(int.Parse(ai.COM_Name.Replace("COM", "")));
                }

                // Remembers the current choice so it can be restored or cleared after the edits.
                msg_set = sr_port.cmb_port.Text;

                // 追加するもの
                foreach (int ss in type_list)
                {
                    // 文字にしてしまう
                    msg_com = string.Format("COM{0:0}", ss);

                    // 探す
                    for (al = 0; al < sr_port.cmb_port.Items.Count; al++)
                    {
                        // A port counts as new when no item in the combo has the same "COMn" text.
                        if (msg_com == sr_port.cmb_port.Items[al].ToString())
                        {
                            break;
                        }
                    }
                    if (al == sr_port.cmb_port.Items.Count)
                    {
                        // 見つからなかった
                        msg_list_plus.Add(ss);
                    }
                }

                // 追加していく

                if (msg_list_plus.Count > 0)
                {
                    foreach (int ss in msg_list_plus)
                    {

                        // まずは検索
                        for (al = 0; al < sr_port.cmb_port.Items.Count; al++)
                        {
                            //数字だけにしておく
                            pt = int.Parse(sr_port.cmb_port.Items[al].ToString().Replace("COM",""));

                            // Each new port is inserted before the first item with a higher
                            // number; for example COM3 goes between COM1 and COM5. Otherwise it is
                            // appended.
                            if (pt > ss)
                            {
                                // ここに挿入
                                sr_port.cmb_port.Items.Insert(al, "COM"+ss.ToString());
                                break;
                            }
                        }
                        // 最後まで行った場合
                        if (al == sr_port.cmb_port.Items.Count)
                        {
                            sr_port.cmb_port.Items.Add("COM" + ss.ToString());
                        }
                    }
                }

                // 削除するもの
                foreach (string ss in sr_port.cmb_port.Items)
                {
                    // 探す
                    for (al = 0; al < type_list.Count; al++)
                    {
                        msg_com = string.Format("COM{0:0}", type_list[al]);

                        if (ss == msg_com)
                        {
                            break;
                        }
                    }
                    // Items not in the current port list are collected first and removed
                    // afterwards, because Items cannot change while foreach is walking it.
                    if (al == type_list.Count)
                    {
                        // 見つからなかった
                        msg_list_minus.Add(ss);
                    }
                }

                // 削除していく
                if (msg_list_minus.Count > 0)
                {
                    for (am = 0; am < msg_list_minus.Count; am++)
                    {
                        sr_port.cmb_port.Items.Remove(msg_list_minus[am]);

                        // If the selected port disappears, the remembered choice is cleared so a
                        // new default is picked below.
                        if (msg_set != "" && msg_set == msg_list_minus[am])
                        {
                            msg_set = "";
                        }
                    }
                }

                if (msg_set == "")
                {
                    // With ports present, the first one is selected and the button shows ready;
                    // with none, the button is disabled and the device name cleared.
                    if (sr_port.cmb_port.Items.Count > 0)
                    {
                        sr_port.cmb_port.SelectedIndex = 0;
                        My_Draw.Control(sr_port.btn_open, "LightGreen");

                        stb_Serial.Text = " Disconn.";
                        My_Draw.Control(stb_Serial, "LightGreen");
                    }
                    else
                    {
                        My_Draw.Control(sr_port.btn_open, "Disable");
                        stb_Serial.Text = "　　　";
                        My_Draw.Control(stb_Serial, "Gray");

                        lbl_Comm_Device_Name.Text = "";
                    }
                }
                else
                {
                    // Puts the previous choice back after the list edits.
                    sr_port.cmb_port.Text = msg_set;
                }
            }
        }

        // ********************************************************
        // sr_Port_Abort
        //
        // 機  能：異常通知受取時の処理部
        //
        // 引き数：AbortEventArgs e... イベント値引き数
        // ********************************************************
        private void sr_Port_Abort(object sender, AbortEventArgs e)
        {
            // BeginInvoke carries the abort message to the UI thread.
            Serial_Abort_Delegate ad 
                = new Serial_Abort_Delegate(this.Serial_Abort_Proc);
            this.BeginInvoke(ad, new object[] {e.Message});
        }

        private void Serial_Abort_Proc(string msg)
        {
            string title;

            // Acts only for the link of the last pressed button, and only when that port is in
            // Abort state. The connect handler then runs its close branch, followed by the
            // message.
            switch (btn_action.Name)
            {
                case "btn_Serial_Connect":
                    if (this.sr_Port.Status == Serial.STATUS.Abort)
                    {
                        // USBが抜かれても画面をシャットダウンしないようにチェックを入れる
                        this.btn_Connect_Click(this.btn_Serial_Connect, new EventArgs());

                        title = "COM port";
                        MSG_Box_Proc(msg, title, MessageIcon.Stop, DispStyle.Dialog);
                    }
                    break;

                case "btn_AP_Set":
                    if (this.sr_AP_Port.Status == Serial.STATUS.Abort)
                    {
                        // USBが抜かれても画面をシャットダウンしないようにチェックを入れる
                        this.btn_Connect_Click(this.btn_AP_Set, new EventArgs());

                        title = "COM port";
                        MSG_Box_Proc(msg, title, MessageIcon.Stop, DispStyle.Dialog);
                    }
                    break;
            }

            // 前面に出しておく
            this.TopMost = true;
            this.TopMost = false;
            this.Refresh();
        }



        // ********************************************************
        // sr_Port_DataReceive
        //
        // 機  能：データ受信時の処理部
        //
        // 引き数：ReceiveEventArgs e... イベント値引き数
        // ********************************************************
        private void sr_Port_DataReceive(object sender, ReceiveEventArgs e)
        {
            Serial ser_port = (Serial)sender;

            string msg;

            // Reading and queuing happen under the same lock the pickup thread uses, so lines from
            // several ports do not interleave halfway through an add.
            lock (Rcv_Read_Data)
            {
                // ポートから読出して表示
                msg = ser_port.Read_Line();

                // 読み出したので溜めておく
                Rcv_Read_Data.Add(msg);
            }
        }


        // ************************************************
        // client_receive
        //
        // 機  能：別スレッドでの受信処理部
        //            集めるのが目的
        //
        // 引き数：引き数なし
        // ************************************************
        private void client_receive()
        {
            // Runs on rcv_Thread. It reads up to 4096 bytes at a time, decodes them with
            // Encoding.Default, drops CRs and queues each chunk. Chunks may cut lines in two;
            // PickUp_Thread_Func joins them again.
            Server_Down_Delegate del = new Server_Down_Delegate(Server_Down_Proc);

            int cnt;
            string mse;

            byte[] rcvBytes = new byte[4096];

            thread_flag = true;


            mse = "";
            // データを受信する
            while (thread_flag)
            {

                try
                {
                    // Read blocks until data arrives; a return of 0 adds nothing and the loop goes
                    // on while thread_flag is true.
                    cnt = netStream.Read(rcvBytes, 0, rcvBytes.Length);

                    if (cnt > 0)
                    {
                        mse = System.Text.Encoding.Default.GetString(rcvBytes, 0, cnt).Replace("\r", "");

                        // 読み出したので溜めておく
                        lock (Rcv_Read_Data)
                        {
                            Rcv_Read_Data.Add(mse);
                        }
                    }
                }
                catch (Exception err)
                {
                    // 強制終了
                    try
                    {
                        // A read error ends the loop and sends the error to Server_Down_Proc on
                        // the UI thread; if the form is gone, the BeginInvoke failure is ignored.
                        this.BeginInvoke(del, new object[] { err.Message });
                    }
                    catch
                    {
                    }

                    break;
                }
            }
            this.rcv_Thread = null;
        }

        // IP 通信の送受信
        private void TCP_IP_Send_Proc(string msg, bool term_flag)
        {
            // Appends "\n" when asked and writes with Comm_Ecd. Every exception, including a null
            // netStream when not connected, is swallowed, so a send without a link does nothing.
            try
            {
                if (term_flag)
                {
                    msg += this.Term_End;
                }

                byte[] data = this.Comm_Ecd.GetBytes(msg);
                netStream.Write(data, 0, data.Length);
                netStream.Flush();
            }
            catch
            {
            }
        }

        private void Server_Down_Proc(string msg)
        {
            // Stops the receive loop. If the stream is still open and the last button was a
            // connected WiFi Connect, it runs the normal disconnect and then reports power-off.
            // After a user disconnect, netStream is already null and nothing is shown.
            thread_flag = false;

            if (this.netStream != null)
            {
                string name=this.btn_action.Name;

                if (name == "btn_WiFi_Connect" && this.btn_WiFi_Connect.Text == "WiFi disconnect")
                {
                    btn_Connect_Click(btn_WiFi_Connect,new EventArgs());
                }

                msg = "The torque meter was powered off.";
                string title = "Torque Meter Power Supply";
                MSG_Box_Proc(msg, title, MessageIcon.Stop, DispStyle.Dialog);

            }
        }
        #endregion

        // 受信したデータを取り込む
        // 受信して0.1秒たったら受信は終了したと判断する
        private void PickUp_Thread_Func()
        {
            // Polls the shared queue and builds one string from the chunks. Everything up to the
            // last newline goes to Receive_Msg_Proc; the rest stays for the next chunk.
            Receive_Delegate rcv_dele = new Receive_Delegate(Receive_Msg_Proc);
            Receive_End rcv_end = new Receive_End(Recv_End_Proc);

            string msg = "";
            string msg2;

            int i;
            bool p_flag = false;
            pickup_flag = true;

            this.Recv_End_Dt = DateTime.Now;

            while (pickup_flag)
            {
                // The count is read without the lock and checked again inside it, because the
                // receive handlers or a port reset may empty the list in between.
                if (Rcv_Read_Data.Count > 0)
                {
                    lock (Rcv_Read_Data)
                    {
                        // 数えてからクリアされた
                        if (Rcv_Read_Data.Count == 0)
                        {
                            continue;
                        }
                        // Only the oldest chunk is taken per pass, so arrival order is kept.
                        msg += Rcv_Read_Data[0].ToString();
                        Rcv_Read_Data.RemoveAt(0);
                    }

                    // 取り込んだデータを加工する

                    if (msg != "")
                    {
                        // 終結データは改行までを考える

                        if (msg.Substring(msg.Length - 1, 1) == "\n")
                        {
                            // 終結＝送信
                            msg2 = msg;
                            // The buffer ends in a newline, so all of it is sent and the buffer is
                            // emptied.
                            msg = "";
                            this.BeginInvoke(rcv_dele, msg2);
                        }
                        else
                        {
                            // Example: "TRQ=1\nTRQ=2" sends "TRQ=1\n" and keeps "TRQ=2". With no
                            // newline, i is -1, an empty string is sent and the buffer is kept
                            // whole.
                            i = msg.LastIndexOf("\n");
                            // 改行以降は残し、それ以前は送信
                            msg2 = msg.Substring(0, i + 1);

                            this.BeginInvoke(rcv_dele, msg2);
                            msg = msg.Substring(i + 1);
                        }

                        // Only a block that starts with "TRQ" marks a torque stream; that arms the
                        // quiet-time check below.
                        if (msg2.IndexOf(this.Receive_MSG[(int)MSG_KIND.TRQ_VAL], 0) == 0)
                        {
                            // トルク値が流れている間（0.1秒間流れてこなければ受信終了と判断する）
                            p_flag = true;
                        }
                    }
                    // Every dequeued chunk, torque or not, pushes the quiet timer forward.
                    Recv_End_Dt = DateTime.Now;
                }
                else
                {
                    if (p_flag)
                    {
                        // After 100 ms with no chunks during a torque stream, Recv_End_Proc runs
                        // once on the UI thread; tmr_Receive_End adds roughly another 100 ms.
                        if (Recv_End_Dt.AddMilliseconds(100) < DateTime.Now)
                        {
                            this.BeginInvoke(rcv_end);
                            p_flag = false;
                        }
                    }
                    // Sleeps only when the queue is empty, so a backlog is worked off without
                    // pauses.
                    Thread.Sleep(50);
                }
            }
            // After the loop ends, the thread clears its field and replaces the queue.
            Receive_Pickup = null;

            Rcv_Read_Data = new List<string>();

        }

        // 受信終了した時
        private void Recv_End_Proc()
        {
            // Starts the one-shot timer that may add the last skipped torque value to the list.
            this.tmr_Receive_End.Enabled = true;
        }


        // 意味を持ったデータの受信処理

        private void Receive_Msg_Proc(string rcv_msg)
        {
            // The whole body is in a try with an empty catch, so a line that fails to parse
            // silently drops itself and every line after it in the same block.
            try
            {
                string work_str, msg, title;
                string[] msg_str, msg_line;
                
                int i, j, k;



                // BSは飛ばし、改行までを取り込む
                while (rcv_msg.IndexOf("\x8", 0) >= 0)
                {
                    // Each backspace removes itself and the character before it: "AB\bC" becomes
                    // "AC". A leading backspace is just dropped.
                    k = rcv_msg.IndexOf("\x8", 0);

                    if (k > 0)
                    {
                        rcv_msg = rcv_msg.Substring(0, k-1)+rcv_msg.Substring(k+1);
                    }
                    else
                    {
                        rcv_msg = rcv_msg.Substring(k+1);
                    }
                }

                // A port-reset notice anywhere in the block resets sampling, clears sr_Port's
                // buffer and empties the queue of data received so far.
                if (rcv_msg.IndexOf(this.Comm_Reset_Port_Msg, 0) >= 0)
                {
                    // 通信ポートリセット

                    // セーブ数リセット
                    this.save_count = 0;

                    this.sr_Port.BuffClear();

                    // 特別に通信ポートリセットメッセージは送る
                    if (!this.mnu_AD_Only.Checked)
                    {
                        lst_AD_Val.Items.Add(Comm_Reset_Port_Msg);
                        this.lst_AD_Val.SelectedIndex = this.lst_AD_Val.Items.Count - 1;
                        this.lst_AD_Val.Refresh();
                    }

                    // ここまでに取り込んだデータはクリアする

                    lock (this.Rcv_Read_Data)
                    {
                        Rcv_Read_Data.Clear();
                    }
                }
                else
                {
                    // Blocks are processed only while at least one link is open; otherwise they
                    // are dropped.
                    if ((this.sr_Port.Status == Serial.STATUS.Open) || (netStream != null)
                        || (this.sr_WiFi_Port.Status == Serial.STATUS.Open) || (this.sr_AP_Port.Status == Serial.STATUS.Open))
                    {
                        // 改行ごとに分解してデータを渡す
                        msg_str = rcv_msg.Split('\n');


                        foreach (string ss in msg_str)
                        {
                            if (ss != "")
                            {
                                // 電源off
                                if (ss.IndexOf("Power Off", 0) == 0)
                                {
                                    // 通常は接続終了の通知を送っているが
                                    // 送信信号に関係なくポートを閉じる

                                    if (this.sr_Port.Status == Serial.STATUS.Open)
                                    {
                                        // A line starting with "Power Off" closes the serial link
                                        // or, failing that, the TCP link through the normal
                                        // disconnect, then shows an information box.
                                        btn_Connect_Click(this.btn_Serial_Connect, new EventArgs());
                                    }
                                    else if (netStream != null)
                                    {
                                        btn_Connect_Click(this.btn_WiFi_Connect, new EventArgs());
                                    }

                                    msg = "The torque meter has been \"powered OFF\".";
                                    work_str = "Torque meter finished";
                                    MSG_Box_Proc(msg, work_str, MessageIcon.Information, DispStyle.Dialog);
                                }
                                else
                                {
                                    // Equを検索し突き詰めていく
                                    msg_line = ss.Split('=');

                                    // The text before the first '=' is upper-cased and compared
                                    // with each entry; for example "Mode=TR1" matches "MODE" and
                                    // becomes AD_MODE. The loop breaks on the first match.
                                    for (i = 0; i < this.Receive_MSG.Length; i++)
                                    {
                                        if (msg_line[0].ToUpper() == this.Receive_MSG[i])
                                        {
                                            // タイムアウトタイマを断つ
                                            tmr_No_Res.Enabled = false;

                                            // Any recognized reply stops the no-response timer,
                                            // even one that is not from the pending request.
                                            MSG_KIND msg_mode = (MSG_KIND)i;
                                            switch (msg_mode)
                                            {
                                                // トルクデータ
                                                case MSG_KIND.TRQ_VAL:
                                                    // Every value is stored for the CSV; only those
                                                    // whose count is 0 are shown. With Disp_Cycle 10 the
                                                    // 1st, 11th, 21st and so on are listed.
                                                    this.save_rcv_data.Add(msg_line[1].Trim());
                                                    if (this.save_count % this.Disp_Cycle == 0)
                                                    {
                                                        msg = msg_line[1].Trim();
                                                        float ff;

                                                        // Values with a '.' are parsed as float and others
                                                        // as int, then formatted with the unit's decimals.
                                                        if (msg.IndexOf(".", 0) >= 0)
                                                        {
                                                            ff = float.Parse(msg);
                                                        }
                                                        else
                                                        {
                                                            ff = int.Parse(msg);
                                                        }

                                                        msg = string.Format(this.trq_Format, ff);

                                                        // Short results are padded to six characters to keep
                                                        // the list column aligned.
                                                        if (msg.Length < 6)
                                                        {
                                                            work_str = space.Substring(0, 6 - msg.Length) + msg;
                                                        }
                                                        else
                                                        {
                                                            work_str = msg;
                                                        }

                                                        this.lst_AD_Val.Items.Add("TRQ = " + work_str + " " + lbl_Unit.Text);
                                                        this.lst_AD_Val.SelectedIndex = this.lst_AD_Val.Items.Count - 1;
                                                        this.last_flag = false;
                                                    }
                                                    else
                                                    {
                                                        this.last_flag = true;
                                                    }
                                                    // The counter wraps at Disp_Cycle, so it always runs
                                                    // from 0 to Disp_Cycle - 1.
                                                    this.save_count = (this.save_count + 1) % this.Disp_Cycle;
                                                    break;
                                                case MSG_KIND.VERSION:
                                                    break;
                                                default:
                                                    // Other recognized replies are added to the list as
                                                    // received, unless AD-only is checked.
                                                    if (!mnu_AD_Only.Checked)
                                                    {
                                                        lst_AD_Val.Items.Add(ss);
                                                        this.lst_AD_Val.SelectedIndex = this.lst_AD_Val.Items.Count - 1;
                                                        this.lst_AD_Val.Refresh();
                                                    }
                                                    break;
                                            }

                                            // 値がなく項目だけ通信する
                                            // Equで分けるからこの位置

                                            // = がないと項目のみだが、=がある場合
                                            if (msg_line.Length > 1)
                                            {
                                                // The value is the text after the first '=';
                                                // anything after a second '=' is dropped.
                                                msg = msg_line[1];
                                            }
                                            else
                                            {
                                                msg = "";
                                            }

                                            switch (msg_mode)
                                            {
                                                // トルクデータ
                                                case MSG_KIND.TRQ_VAL:  
                                                    break;

                                                // A version reply starts a new session: data is
                                                // cleared and the status bar shows the meter
                                                // version.
                                                case MSG_KIND.VERSION:
                                                    // クリアする
                                                    this.btn_Clear_Click(this.btn_Clear, new EventArgs());
                                                    stb_Trq_Meter_Ver.Text = msg.Trim();
                                                    if (!mnu_AD_Only.Checked)
                                                    {
                                                        lst_AD_Val.Items.Add(msg);
                                                        this.lst_AD_Val.SelectedIndex = this.lst_AD_Val.Items.Count - 1;
                                                        this.lst_AD_Val.Refresh();
                                                    }
                                                    break;

                                                case MSG_KIND.AD_MODEL:
                                                    // モデル名
                                                    lbl_Model.Text = msg.Trim();
                                                    break;

                                                // Example value "N.cm,N.m:3,N.cm:2": the first item
                                                // is the current unit, and each later
                                                // "name:decimals" item becomes a unit_info entry and
                                                // a cmb_Unit item.
                                                case MSG_KIND.AD_UNIT:
                                                    // 単位　
                                                    // UNIT = kgf.cm (kgf.cm,N.m,N.mm,N.cm,lbf.ft,lbf.in,ozf.in)

                                                    msg = msg.Replace(" ", "");
                                                    //combo
                                                    cmb_Unit.SelectedIndexChanged -= new EventHandler(this.cmb_Unit_SelectedIndexChanged);

                                                    // The change handler is detached during the rebuild
                                                    // so refilling cmb_Unit does not trigger limit
                                                    // rescaling; it is attached again after Tag is set.
                                                    msg_line = msg.Trim().Replace("(", "").Replace(")", "").Split(',');

                                                    msg_str = msg_line[0].Split(':');
                                                    this.lbl_Unit.Text = msg_str[0];
                                                    if (msg_line.Length > 1)
                                                    {
                                                        //色々な単位を入れておく
                                                        cmb_Unit.Items.Clear();

                                                        unit_info = new UNIT_INFO[msg_line.Length-1];

                                                        for (j = 0; j < msg_line.Length-1; j++)
                                                        {
                                                            msg_str = msg_line[j+1].Split(':');

                                                            unit_info[j].name= msg_str[0];
                                                            unit_info[j].flow_point =int.Parse( msg_str[1]);
                                                            cmb_Unit.Items.Add(unit_info[j].name);

                                                            switch(unit_info[j].flow_point)
                                                            {
                                                                // Decimals map to formats; anything above two is
                                                                // shown with three decimals.
                                                                case 0:
                                                                    unit_info[j].format = "{0:0}";
                                                                    break;
                                                                case 1:
                                                                    unit_info[j].format = "{0:0.0}";
                                                                    break;
                                                                case 2:
                                                                    unit_info[j].format = "{0:0.00}";
                                                                    break;
                                                                default:
                                                                    unit_info[j].format = "{0:0.000}";
                                                                    break;
                                                            }
                                                            //フォーマットを作りあげていく
                                                            if (unit_info[j].name == lbl_Unit.Text)
                                                            {
                                                                this.Torque_Format = "TRQ = " + unit_info[0].format + " " + lbl_Unit.Text;
                                                                // The entry whose name equals the current unit sets
                                                                // the format and current_unit. If no entry matches,
                                                                // the previous ones stay.
                                                                trq_Format = unit_info[j].format;
                                                                current_unit = unit_info[j];
                                                            }
                                                        }
                                                    }

                                                    // Setting Text selects the matching unit; copying it
                                                    // into Tag lets cmb_Unit_SelectedIndexChanged ignore
                                                    // the same unit later.
                                                    cmb_Unit.Text = lbl_Unit.Text;
                                                    cmb_Unit.Tag = cmb_Unit.Text;
                                                    cmb_Unit.SelectedIndexChanged += new EventHandler(this.cmb_Unit_SelectedIndexChanged);
                                                    break;
                                                case MSG_KIND.SN_CODE:
                                                    // The serial-number value is shown trimmed.
                                                    lbl_ID_Code.Text = msg.Trim();
                                                    break;

                                                case MSG_KIND.AD_MODE:
                                                    // The clear-type choices are rebuilt for the
                                                    // reported mode, keeping the current choice. TR2
                                                    // forces MR.
                                                    msg = msg.Trim();

                                                    msg_line[0] = cmb_Clear_Type.Text;

                                                    //**********************
                                                    // トルクトラック機能が変更されたら
                                                    // Clear Type設定値を変更する

                                                    switch (msg)
                                                    {
                                                        case "PEAK":
                                                        case "F.PEAK":
                                                        case "TR1":
                                                            cmb_Clear_Type.Items.Clear();
                                                            cmb_Clear_Type.Items.Add("MR");
                                                            cmb_Clear_Type.Items.Add("AR1");
                                                            cmb_Clear_Type.Items.Add("AR2");
                                                            cmb_Clear_Type.Items.Add("AR3");
                                                            cmb_Clear_Type.Text = msg_line[0];
                                                            
                                                            break;

                                                        case "TR2":
                                                            cmb_Clear_Type.Items.Clear();
                                                            cmb_Clear_Type.Items.Add("MR");
                                                            cmb_Clear_Type.Text = "MR";
                                                            break;
                                                    }
                                                    //**********************

                                                    this.lbl_Mode.Text = msg;
                                                    // Setting cmb_Mode.Text fires
                                                    // cmb_Mode_SelectedIndexChanged, which rebuilds the
                                                    // clear types again for the same mode. After that,
                                                    // collected data is cleared unless the counter is
                                                    // already 0.
                                                    cmb_Mode.Text = msg;

                                                    //クリアしたばかりは殺す
                                                    if(this.save_count > 0)
                                                        this.btn_Clear_Click(btn_Clear,new EventArgs());
                                                    break;


                                                case MSG_KIND.SET_ID:
                                                    //トルク判定値
                                                    //RT : TRESHOLD=0.05N.cm,0.05N.cm

                                                    //値が空の時は判定OFFにする
                                                    msg = msg.Replace(" ", "");
                                                    
                                                    // Example value "-0.50,-1.00": the limits are stored
                                                    // signed, the sign of the first decides CCW or CW,
                                                    // and the boxes show absolute values. Empty values
                                                    // turn judgement off and show lbl_Judge over the
                                                    // inputs.
                                                    msg_line = msg.Split(',');

                                                    if (msg_line[0] != "" && msg_line[1] != "")
                                                    {
                                                        Set_Min_Max[0] = float.Parse(msg_line[0]);
                                                        Set_Min_Max[1] = float.Parse(msg_line[1]);

                                                        if (Set_Min_Max[0] < 0)
                                                        {
                                                            this.cmb_Rotate.Text = "CCW";
                                                        }
                                                        else
                                                        {
                                                            this.cmb_Rotate.Text = "CW";
                                                        }

                                                        // Setting the text fires
                                                        // cmb_Judgement_SelectedIndexChanged, which enables
                                                        // the rotation and limit inputs.
                                                        cmb_Judgement.Text = "ON";
                                                        this.lbl_Judge.Visible = false;

                                                        this.txt_Min_Val.Text = string.Format(this.trq_Format, Math.Abs(Set_Min_Max[0])) + " ";
                                                        this.txt_Max_Val.Text = string.Format(this.trq_Format, Math.Abs(Set_Min_Max[1])) + " ";
                                                    }
                                                    else
                                                    {
                                                        //判定しない
                                                        cmb_Judgement.Text = "OFF";
                                                        this.lbl_Judge.Visible = true;
                                                        this.cmb_Rotate.Text = "";
                                                        this.txt_Min_Val.Text = "";
                                                        this.txt_Max_Val.Text = "";
                                                    }
                                                    break;


                                                case MSG_KIND.TOTAL_TRQ_ID:
                                                    //トータル値
                                                    //MD:TOTAL=+55.060N.cm 
                                                    Total_TRQ = msg.Replace(" ", "");
                                                    break;


                                                case MSG_KIND.RESET_TYPE_ID:
                                                    //RESET TYPE=MR
                                                    cmb_Clear_Type.Text = msg.Trim();
                                                    break;

                                                case MSG_KIND.ERR_RATE_ID:
                                                    //ERROR RATE=10%
                                                    cmb_Err_Rate.Text = msg.Trim();
                                                    // The text is placed in cmb_Err_Rate as received.
                                                    break;

                                                case MSG_KIND.BUZZER_ID:
                                                    // Editing is enabled when this reply arrives,
                                                    // whether or not the other setting replies came.
                                                    cmb_Buzzer.Text = msg.Trim();

                                                    //情報の取込が終わったらコンボ編集を行う
                                                    Set_Info_Enable(true);
                                                    break;

                                                case MSG_KIND.ADJ_COMP_ID:
                                                    // Ends the zero-adjust wait started from the Special
                                                    // menu.
                                                    this.stb_Guide.Text = "";
                                                    this.Cursor = Cursors.Default;
                                                    break;

                                                case MSG_KIND.IP_ADDR_ID:
                                                    //IPアドレス
                                                    // IP=10.39.139.5,8089

                                                    msg = msg.Replace(" ", "");
                                                    // Example value "address,port": the address joins
                                                    // the combo history and is selected, and the port
                                                    // fills IP_Port and txt_IP_Port. The settings file
                                                    // is then saved.
                                                    msg_line = msg.Split(',');

                                                    if (cmb_IP_Addr.Items.IndexOf(msg_line[0]) < 0)
                                                    {
                                                        cmb_IP_Addr.Items.Add(msg_line[0]);
                                                    }

                                                    cmb_IP_Addr.Text = msg_line[0];
                                                    cmb_IP_Addr.Enabled = true;

                                                    IP_Port = int.Parse(msg_line[1]);
                                                    txt_IP_Port.Text = msg_line[1];
                                                    txt_IP_Port.Enabled = true;

                                                    this.Save_Manage_File();

                                                    IP_Port = int.Parse(txt_IP_Port.Text);

                                                    // What happens next depends on the button that
                                                    // started the request: an IP query closes the WiFi
                                                    // serial port, and an AP set closes the AP port and
                                                    // switches to the WiFi pane.
                                                    if (btn_action != null)
                                                    {
                                                        this.mnu_Comm_Env.Enabled = true;

                                                        switch (btn_action.Name)
                                                        {
                                                            case "btn_Inq_IP_Addr":
                                                                My_Draw.Control(btn_WiFi_Connect, "LightGreen");
                                                                My_Draw.Control(btn_Inq_IP_Addr, "LightGreen");
                                                                cmb_Port_WiFi.Enabled = true;

                                                                // ここから処理するとこだとポートを開いてしまい
                                                                //  連続して使用不能となるので処理を外す
                                                                DateTime wait_end = DateTime.Now.AddMilliseconds(20);
                                                                do
                                                                { }
                                                                while (wait_end > DateTime.Now);

                                                                sr_WiFi_Port.Close_Proc();

                                                                break;

                                                            case "btn_AP_Set":
                                                                txt_SSID.Enabled = true;
                                                                txt_Password.Enabled = true;
                                                                cmb_Port_AP.Enabled = true;

                                                                My_Draw.Control(btn_AP_Set, "LightGreen");

                                                                // IPアドレスが取れたらポートを閉じる

                                                                wait_end = DateTime.Now.AddMilliseconds(20);
                                                                do
                                                                { }
                                                                while (wait_end > DateTime.Now);

                                                                sr_AP_Port.Close_Proc();

                                                                // Calling the menu handler switches the view to the
                                                                // WiFi pane, which now holds the address just
                                                                // received.
                                                                this.mnu_Comm_Env_Click(this.mnu_Use_WiFi,new EventArgs());
                                                                break;
                                                        }
                                                    }
                                                    break;

                                                // Reads msg_line[1] directly, so "BT NAME" must
                                                // arrive with an '=' and a value.
                                                case MSG_KIND.BT_NAME_ID:
                                                    //BluetoothのSSP名を返却
                                                    lbl_BT_Name.Text = string.Format("Connection BT name  [{0:0}]",
                                                        msg_line[1].Trim());
                                                    break;


                                                // The meter reports it cannot reach the access
                                                // point. The last pressed button is toggled to close
                                                // its link, and settings are cleared and locked.
                                                case MSG_KIND.UNKNOWN_AP_ID:
                                                    btn_Connect_Click(this.btn_action, new EventArgs());

                                                    Set_Info_Clear();

                                                    Set_Info_Enable(false);

                                                    msg = "Unable to connect to AP" + "\n\n" + "Configure the AP";
                                                    title = "AP configuration";

                                                    MSG_Box_Proc(msg, title, MessageIcon.Exclamation, DispStyle.Dialog);

                                                    break;

                                                // The meter rejected a SET command sequence; only a
                                                // message is shown and nothing is changed.
                                                case MSG_KIND.CMND_ERR_ID:
                                                    //設定コマンドエラー

                                                    msg = "The configuration command is in error";
                                                    title = "Command error";

                                                    MSG_Box_Proc(msg, title, MessageIcon.Exclamation, DispStyle.Dialog);
                                                    break;
                                            }
                                            // Leaves the key loop on the first match, so i stays
                                            // below the table length.
                                            break;
                                        }
                                    }
                                    // A line whose key matched nothing is listed as raw text
                                    // unless AD-only is checked.
                                    if (i == this.Receive_MSG.Length)
                                    {
                                        // リストになかったら
                                        if (!mnu_AD_Only.Checked)
                                        {
                                            lst_AD_Val.Items.Add(ss);
                                            this.lst_AD_Val.SelectedIndex = this.lst_AD_Val.Items.Count - 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            { }
        }
    }
}
