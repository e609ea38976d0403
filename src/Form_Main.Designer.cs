namespace Torque_Meter_Tool
{
    partial class Form_Main
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Main));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnu_File = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Data_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Save_Data = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Set_Backcolor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Back_Black = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Back_LightBlue = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Back_Ivory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Back_MintCream = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Back_SeaShell = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Comm_Env = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Use_Serial = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_Use_WiFi = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_AP_Set = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Special_Func = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Zero_Adjust = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_AD_Only = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.stb_Guide = new System.Windows.Forms.ToolStripStatusLabel();
            this.stb_Trq_Meter_Ver = new System.Windows.Forms.ToolStripStatusLabel();
            this.stb_Serial = new System.Windows.Forms.ToolStripStatusLabel();
            this.stb_Appli_Ver = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnl_Base = new System.Windows.Forms.Panel();
            this.gp_Serial = new System.Windows.Forms.GroupBox();
            this.lbl_BT_Name = new System.Windows.Forms.Label();
            this.btn_Get_BT_Name = new System.Windows.Forms.Button();
            this.btn_Serial_Connect = new System.Windows.Forms.Button();
            this.cmb_Port_Sr = new System.Windows.Forms.ComboBox();
            this.lbl_Serial_Title = new System.Windows.Forms.Label();
            this.lbl_Comm_Port = new System.Windows.Forms.Label();
            this.lbl_Comm_Device_Name = new System.Windows.Forms.Label();
            this.gp_WiFi = new System.Windows.Forms.GroupBox();
            this.txt_IP_Port = new System.Windows.Forms.TextBox();
            this.lbl_IP_Port_Title = new System.Windows.Forms.Label();
            this.btn_Inq_IP_Addr = new System.Windows.Forms.Button();
            this.cmb_Port_WiFi = new System.Windows.Forms.ComboBox();
            this.lbl_WiFi_COM_Port_Title = new System.Windows.Forms.Label();
            this.btn_WiFi_Connect = new System.Windows.Forms.Button();
            this.lbl_WiFi_Title = new System.Windows.Forms.Label();
            this.lbl_IP_Addr_Title = new System.Windows.Forms.Label();
            this.cmb_IP_Addr = new System.Windows.Forms.ComboBox();
            this.gp_AP = new System.Windows.Forms.GroupBox();
            this.lbl_AP_Title = new System.Windows.Forms.Label();
            this.lbl_SSID_Title = new System.Windows.Forms.Label();
            this.lbl_Pass_Title = new System.Windows.Forms.Label();
            this.lbl_AP_COM_Port_Title = new System.Windows.Forms.Label();
            this.txt_Password = new System.Windows.Forms.TextBox();
            this.txt_SSID = new System.Windows.Forms.TextBox();
            this.btn_AP_Set = new System.Windows.Forms.Button();
            this.cmb_Port_AP = new System.Windows.Forms.ComboBox();
            this.txt_Disp_Cycle = new System.Windows.Forms.TextBox();
            this.lbl_Sampling = new System.Windows.Forms.Label();
            this.gp_Meter_Form = new System.Windows.Forms.GroupBox();
            this.lbl_ID_Code = new System.Windows.Forms.Label();
            this.lbl_ID_Code_Title = new System.Windows.Forms.Label();
            this.btn_Trq_Reset = new System.Windows.Forms.Button();
            this.gp_Set_Info = new System.Windows.Forms.GroupBox();
            this.cmb_Judgement = new System.Windows.Forms.ComboBox();
            this.lbl_Judgement = new System.Windows.Forms.Label();
            this.cmb_Rotate = new System.Windows.Forms.ComboBox();
            this.lbl_Set_Clear_Title = new System.Windows.Forms.Label();
            this.cmb_Clear_Type = new System.Windows.Forms.ComboBox();
            this.cmb_Buzzer = new System.Windows.Forms.ComboBox();
            this.lbl_Set_Buzzer_Title = new System.Windows.Forms.Label();
            this.lbl_Set_ErrRate_Title = new System.Windows.Forms.Label();
            this.lbl_Set_Mode_Title = new System.Windows.Forms.Label();
            this.lbl_Set_Unit_Title = new System.Windows.Forms.Label();
            this.btn_Set_Val = new System.Windows.Forms.Button();
            this.lbl_Trq_Set_Title = new System.Windows.Forms.Label();
            this.lbl_Cresshend = new System.Windows.Forms.Label();
            this.txt_Min_Val = new System.Windows.Forms.TextBox();
            this.txt_Max_Val = new System.Windows.Forms.TextBox();
            this.lbl_Percent = new System.Windows.Forms.Label();
            this.cmb_Err_Rate = new System.Windows.Forms.ComboBox();
            this.cmb_Mode = new System.Windows.Forms.ComboBox();
            this.cmb_Unit = new System.Windows.Forms.ComboBox();
            this.lbl_Method = new System.Windows.Forms.Label();
            this.lbl_Judge = new System.Windows.Forms.Label();
            this.lbl_Mode = new System.Windows.Forms.Label();
            this.lbl_ModeName_Title = new System.Windows.Forms.Label();
            this.lbl_UnitName_Title = new System.Windows.Forms.Label();
            this.lbl_Unit = new System.Windows.Forms.Label();
            this.lbl_ModelName_Title = new System.Windows.Forms.Label();
            this.lbl_Model_Title = new System.Windows.Forms.Label();
            this.lbl_Model = new System.Windows.Forms.Label();
            this.lbl_AD_Data = new System.Windows.Forms.Label();
            this.btn_Clear = new System.Windows.Forms.Button();
            this.lst_AD_Val = new System.Windows.Forms.ListBox();
            this.txt_Dummy = new System.Windows.Forms.TextBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tmr_No_Res = new System.Windows.Forms.Timer(this.components);
            this.tmr_Receive_End = new System.Windows.Forms.Timer(this.components);
            this.tmr_IP_Change = new System.Windows.Forms.Timer(this.components);
            this.tmr_Connect = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.pnl_Base.SuspendLayout();
            this.gp_Serial.SuspendLayout();
            this.gp_WiFi.SuspendLayout();
            this.gp_AP.SuspendLayout();
            this.gp_Meter_Form.SuspendLayout();
            this.gp_Set_Info.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_File,
            this.mnu_Set_Backcolor,
            this.mnu_Comm_Env,
            this.mnu_Special_Func});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(766, 28);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mnu_File
            // 
            this.mnu_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_Data_Open,
            this.mnu_Save_Data,
            this.toolStripSeparator2,
            this.mnu_Exit});
            this.mnu_File.Name = "mnu_File";
            this.mnu_File.Size = new System.Drawing.Size(61, 24);
            this.mnu_File.Text = "File(&F)";
            // 
            // mnu_Data_Open
            // 
            this.mnu_Data_Open.Name = "mnu_Data_Open";
            this.mnu_Data_Open.Size = new System.Drawing.Size(259, 24);
            this.mnu_Data_Open.Text = "Open measurement data(&O)";
            this.mnu_Data_Open.Click += new System.EventHandler(this.mnu_Data_Open_Click);
            // 
            // mnu_Save_Data
            // 
            this.mnu_Save_Data.Name = "mnu_Save_Data";
            this.mnu_Save_Data.Size = new System.Drawing.Size(259, 24);
            this.mnu_Save_Data.Text = "Save measurement data(&A)";
            this.mnu_Save_Data.Click += new System.EventHandler(this.mnu_Save_Data_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(256, 6);
            // 
            // mnu_Exit
            // 
            this.mnu_Exit.Name = "mnu_Exit";
            this.mnu_Exit.Size = new System.Drawing.Size(259, 24);
            this.mnu_Exit.Text = "Exit(&X)";
            this.mnu_Exit.Click += new System.EventHandler(this.mnu_Exit_Click);
            // 
            // mnu_Set_Backcolor
            // 
            this.mnu_Set_Backcolor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_Back_Black,
            this.mnu_Back_LightBlue,
            this.mnu_Back_Ivory,
            this.mnu_Back_MintCream,
            this.mnu_Back_SeaShell});
            this.mnu_Set_Backcolor.Name = "mnu_Set_Backcolor";
            this.mnu_Set_Backcolor.Size = new System.Drawing.Size(108, 24);
            this.mnu_Set_Backcolor.Text = "Back color(&C)";
            // 
            // mnu_Back_Black
            // 
            this.mnu_Back_Black.Name = "mnu_Back_Black";
            this.mnu_Back_Black.Size = new System.Drawing.Size(153, 24);
            this.mnu_Back_Black.Text = "Black";
            this.mnu_Back_Black.Click += new System.EventHandler(this.mnu_Set_BackColor_Click);
            // 
            // mnu_Back_LightBlue
            // 
            this.mnu_Back_LightBlue.Name = "mnu_Back_LightBlue";
            this.mnu_Back_LightBlue.Size = new System.Drawing.Size(153, 24);
            this.mnu_Back_LightBlue.Text = "Light Blue";
            this.mnu_Back_LightBlue.Click += new System.EventHandler(this.mnu_Set_BackColor_Click);
            // 
            // mnu_Back_Ivory
            // 
            this.mnu_Back_Ivory.Name = "mnu_Back_Ivory";
            this.mnu_Back_Ivory.Size = new System.Drawing.Size(153, 24);
            this.mnu_Back_Ivory.Text = "Light Yellow";
            this.mnu_Back_Ivory.Click += new System.EventHandler(this.mnu_Set_BackColor_Click);
            // 
            // mnu_Back_MintCream
            // 
            this.mnu_Back_MintCream.Name = "mnu_Back_MintCream";
            this.mnu_Back_MintCream.Size = new System.Drawing.Size(153, 24);
            this.mnu_Back_MintCream.Text = "Light Green";
            this.mnu_Back_MintCream.Click += new System.EventHandler(this.mnu_Set_BackColor_Click);
            // 
            // mnu_Back_SeaShell
            // 
            this.mnu_Back_SeaShell.Name = "mnu_Back_SeaShell";
            this.mnu_Back_SeaShell.Size = new System.Drawing.Size(153, 24);
            this.mnu_Back_SeaShell.Text = "Light Red";
            this.mnu_Back_SeaShell.Click += new System.EventHandler(this.mnu_Set_BackColor_Click);
            // 
            // mnu_Comm_Env
            // 
            this.mnu_Comm_Env.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_Use_Serial,
            this.toolStripSeparator3,
            this.mnu_Use_WiFi,
            this.mnu_AP_Set});
            this.mnu_Comm_Env.Name = "mnu_Comm_Env";
            this.mnu_Comm_Env.Size = new System.Drawing.Size(121, 24);
            this.mnu_Comm_Env.Text = "Environment(&E)";
            // 
            // mnu_Use_Serial
            // 
            this.mnu_Use_Serial.Checked = true;
            this.mnu_Use_Serial.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnu_Use_Serial.Name = "mnu_Use_Serial";
            this.mnu_Use_Serial.Size = new System.Drawing.Size(220, 24);
            this.mnu_Use_Serial.Text = "UART Serial(&S)";
            this.mnu_Use_Serial.Click += new System.EventHandler(this.mnu_Comm_Env_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(217, 6);
            // 
            // mnu_Use_WiFi
            // 
            this.mnu_Use_WiFi.Name = "mnu_Use_WiFi";
            this.mnu_Use_WiFi.Size = new System.Drawing.Size(220, 24);
            this.mnu_Use_WiFi.Text = "LAN Comunication(&W)";
            this.mnu_Use_WiFi.Click += new System.EventHandler(this.mnu_Comm_Env_Click);
            // 
            // mnu_AP_Set
            // 
            this.mnu_AP_Set.Name = "mnu_AP_Set";
            this.mnu_AP_Set.Size = new System.Drawing.Size(220, 24);
            this.mnu_AP_Set.Text = "Access Point Set(&A)";
            this.mnu_AP_Set.Click += new System.EventHandler(this.mnu_Comm_Env_Click);
            // 
            // mnu_Special_Func
            // 
            this.mnu_Special_Func.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_Zero_Adjust,
            this.toolStripSeparator1,
            this.mnu_AD_Only});
            this.mnu_Special_Func.Name = "mnu_Special_Func";
            this.mnu_Special_Func.Size = new System.Drawing.Size(125, 24);
            this.mnu_Special_Func.Text = "Special Func.(&S)";
            // 
            // mnu_Zero_Adjust
            // 
            this.mnu_Zero_Adjust.Name = "mnu_Zero_Adjust";
            this.mnu_Zero_Adjust.Size = new System.Drawing.Size(200, 24);
            this.mnu_Zero_Adjust.Text = "0 Point Adjust(&Z)";
            this.mnu_Zero_Adjust.Click += new System.EventHandler(this.mnu_Special_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(197, 6);
            // 
            // mnu_AD_Only
            // 
            this.mnu_AD_Only.Name = "mnu_AD_Only";
            this.mnu_AD_Only.Size = new System.Drawing.Size(200, 24);
            this.mnu_AD_Only.Text = "Display AD Only(&O)";
            this.mnu_AD_Only.Click += new System.EventHandler(this.mnu_Special_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stb_Guide,
            this.stb_Trq_Meter_Ver,
            this.stb_Serial,
            this.stb_Appli_Ver});
            this.statusStrip1.Location = new System.Drawing.Point(0, 609);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(766, 29);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // stb_Guide
            // 
            this.stb_Guide.BackColor = System.Drawing.SystemColors.Control;
            this.stb_Guide.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stb_Guide.Name = "stb_Guide";
            this.stb_Guide.Size = new System.Drawing.Size(371, 24);
            this.stb_Guide.Spring = true;
            this.stb_Guide.Text = "Guide message";
            this.stb_Guide.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stb_Trq_Meter_Ver
            // 
            this.stb_Trq_Meter_Ver.AutoSize = false;
            this.stb_Trq_Meter_Ver.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.stb_Trq_Meter_Ver.Name = "stb_Trq_Meter_Ver";
            this.stb_Trq_Meter_Ver.Size = new System.Drawing.Size(160, 24);
            this.stb_Trq_Meter_Ver.Text = "Ver 2.00 2023/01/12";
            // 
            // stb_Serial
            // 
            this.stb_Serial.AutoSize = false;
            this.stb_Serial.BackColor = System.Drawing.SystemColors.Control;
            this.stb_Serial.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.stb_Serial.ForeColor = System.Drawing.SystemColors.ControlText;
            this.stb_Serial.Name = "stb_Serial";
            this.stb_Serial.Size = new System.Drawing.Size(120, 24);
            this.stb_Serial.Text = "Disconnect";
            // 
            // stb_Appli_Ver
            // 
            this.stb_Appli_Ver.AutoSize = false;
            this.stb_Appli_Ver.BackColor = System.Drawing.SystemColors.Control;
            this.stb_Appli_Ver.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.stb_Appli_Ver.Name = "stb_Appli_Ver";
            this.stb_Appli_Ver.Size = new System.Drawing.Size(100, 24);
            this.stb_Appli_Ver.Text = "Version";
            // 
            // pnl_Base
            // 
            this.pnl_Base.BackColor = System.Drawing.Color.SeaShell;
            this.pnl_Base.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnl_Base.Controls.Add(this.gp_Serial);
            this.pnl_Base.Controls.Add(this.gp_WiFi);
            this.pnl_Base.Controls.Add(this.gp_AP);
            this.pnl_Base.Controls.Add(this.txt_Disp_Cycle);
            this.pnl_Base.Controls.Add(this.lbl_Sampling);
            this.pnl_Base.Controls.Add(this.gp_Meter_Form);
            this.pnl_Base.Controls.Add(this.lbl_AD_Data);
            this.pnl_Base.Controls.Add(this.btn_Clear);
            this.pnl_Base.Controls.Add(this.lst_AD_Val);
            this.pnl_Base.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Base.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnl_Base.Location = new System.Drawing.Point(0, 28);
            this.pnl_Base.Name = "pnl_Base";
            this.pnl_Base.Size = new System.Drawing.Size(766, 581);
            this.pnl_Base.TabIndex = 5;
            // 
            // gp_Serial
            // 
            this.gp_Serial.Controls.Add(this.lbl_BT_Name);
            this.gp_Serial.Controls.Add(this.btn_Get_BT_Name);
            this.gp_Serial.Controls.Add(this.btn_Serial_Connect);
            this.gp_Serial.Controls.Add(this.cmb_Port_Sr);
            this.gp_Serial.Controls.Add(this.lbl_Serial_Title);
            this.gp_Serial.Controls.Add(this.lbl_Comm_Port);
            this.gp_Serial.Controls.Add(this.lbl_Comm_Device_Name);
            this.gp_Serial.Location = new System.Drawing.Point(14, 410);
            this.gp_Serial.Name = "gp_Serial";
            this.gp_Serial.Size = new System.Drawing.Size(404, 154);
            this.gp_Serial.TabIndex = 135;
            this.gp_Serial.TabStop = false;
            this.gp_Serial.Text = "　";
            this.gp_Serial.Paint += new System.Windows.Forms.PaintEventHandler(this.gp_Box_Paint);
            // 
            // lbl_BT_Name
            // 
            this.lbl_BT_Name.Font = new System.Drawing.Font("メイリオ", 10F);
            this.lbl_BT_Name.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_BT_Name.Location = new System.Drawing.Point(29, 92);
            this.lbl_BT_Name.Name = "lbl_BT_Name";
            this.lbl_BT_Name.Size = new System.Drawing.Size(242, 58);
            this.lbl_BT_Name.TabIndex = 131;
            this.lbl_BT_Name.Text = "lbl_BT_Name";
            this.lbl_BT_Name.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btn_Get_BT_Name
            // 
            this.btn_Get_BT_Name.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Get_BT_Name.Font = new System.Drawing.Font("メイリオ", 10F);
            this.btn_Get_BT_Name.Location = new System.Drawing.Point(277, 101);
            this.btn_Get_BT_Name.Name = "btn_Get_BT_Name";
            this.btn_Get_BT_Name.Size = new System.Drawing.Size(111, 40);
            this.btn_Get_BT_Name.TabIndex = 130;
            this.btn_Get_BT_Name.Text = "Get BT name";
            this.btn_Get_BT_Name.UseVisualStyleBackColor = true;
            this.btn_Get_BT_Name.Click += new System.EventHandler(this.btn_Get_BT_Name_Click);
            // 
            // btn_Serial_Connect
            // 
            this.btn_Serial_Connect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Serial_Connect.Location = new System.Drawing.Point(277, 27);
            this.btn_Serial_Connect.Name = "btn_Serial_Connect";
            this.btn_Serial_Connect.Size = new System.Drawing.Size(111, 40);
            this.btn_Serial_Connect.TabIndex = 3;
            this.btn_Serial_Connect.Text = "Connect";
            this.btn_Serial_Connect.UseVisualStyleBackColor = true;
            this.btn_Serial_Connect.Click += new System.EventHandler(this.btn_Connect_Click);
            // 
            // cmb_Port_Sr
            // 
            this.cmb_Port_Sr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Port_Sr.FormattingEnabled = true;
            this.cmb_Port_Sr.Location = new System.Drawing.Point(110, 34);
            this.cmb_Port_Sr.Name = "cmb_Port_Sr";
            this.cmb_Port_Sr.Size = new System.Drawing.Size(82, 32);
            this.cmb_Port_Sr.TabIndex = 7;
            this.cmb_Port_Sr.SelectedIndexChanged += new System.EventHandler(this.cmb_Port_SelectedIndexChanged);
            // 
            // lbl_Serial_Title
            // 
            this.lbl_Serial_Title.AutoSize = true;
            this.lbl_Serial_Title.BackColor = System.Drawing.Color.LightBlue;
            this.lbl_Serial_Title.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Serial_Title.Location = new System.Drawing.Point(7, 1);
            this.lbl_Serial_Title.Name = "lbl_Serial_Title";
            this.lbl_Serial_Title.Size = new System.Drawing.Size(177, 24);
            this.lbl_Serial_Title.TabIndex = 7;
            this.lbl_Serial_Title.Text = "Serial communication";
            // 
            // lbl_Comm_Port
            // 
            this.lbl_Comm_Port.AutoSize = true;
            this.lbl_Comm_Port.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lbl_Comm_Port.Location = new System.Drawing.Point(22, 38);
            this.lbl_Comm_Port.Name = "lbl_Comm_Port";
            this.lbl_Comm_Port.Size = new System.Drawing.Size(84, 24);
            this.lbl_Comm_Port.TabIndex = 6;
            this.lbl_Comm_Port.Text = "COM port";
            // 
            // lbl_Comm_Device_Name
            // 
            this.lbl_Comm_Device_Name.Font = new System.Drawing.Font("メイリオ", 10F);
            this.lbl_Comm_Device_Name.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lbl_Comm_Device_Name.Location = new System.Drawing.Point(32, 72);
            this.lbl_Comm_Device_Name.Name = "lbl_Comm_Device_Name";
            this.lbl_Comm_Device_Name.Size = new System.Drawing.Size(356, 20);
            this.lbl_Comm_Device_Name.TabIndex = 129;
            this.lbl_Comm_Device_Name.Text = "label2";
            // 
            // gp_WiFi
            // 
            this.gp_WiFi.Controls.Add(this.txt_IP_Port);
            this.gp_WiFi.Controls.Add(this.lbl_IP_Port_Title);
            this.gp_WiFi.Controls.Add(this.btn_Inq_IP_Addr);
            this.gp_WiFi.Controls.Add(this.cmb_Port_WiFi);
            this.gp_WiFi.Controls.Add(this.lbl_WiFi_COM_Port_Title);
            this.gp_WiFi.Controls.Add(this.btn_WiFi_Connect);
            this.gp_WiFi.Controls.Add(this.lbl_WiFi_Title);
            this.gp_WiFi.Controls.Add(this.lbl_IP_Addr_Title);
            this.gp_WiFi.Controls.Add(this.cmb_IP_Addr);
            this.gp_WiFi.Location = new System.Drawing.Point(52, 391);
            this.gp_WiFi.Name = "gp_WiFi";
            this.gp_WiFi.Size = new System.Drawing.Size(404, 154);
            this.gp_WiFi.TabIndex = 147;
            this.gp_WiFi.TabStop = false;
            this.gp_WiFi.Text = "　";
            this.gp_WiFi.Paint += new System.Windows.Forms.PaintEventHandler(this.gp_Box_Paint);
            // 
            // txt_IP_Port
            // 
            this.txt_IP_Port.Location = new System.Drawing.Point(199, 53);
            this.txt_IP_Port.Name = "txt_IP_Port";
            this.txt_IP_Port.Size = new System.Drawing.Size(73, 31);
            this.txt_IP_Port.TabIndex = 13;
            this.txt_IP_Port.Text = "8089";
            this.txt_IP_Port.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_IP_Port.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_IP_Port_KeyPress);
            this.txt_IP_Port.Leave += new System.EventHandler(this.txt_IP_Port_Leave);
            // 
            // lbl_IP_Port_Title
            // 
            this.lbl_IP_Port_Title.AutoSize = true;
            this.lbl_IP_Port_Title.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_IP_Port_Title.Location = new System.Drawing.Point(195, 27);
            this.lbl_IP_Port_Title.Name = "lbl_IP_Port_Title";
            this.lbl_IP_Port_Title.Size = new System.Drawing.Size(64, 24);
            this.lbl_IP_Port_Title.TabIndex = 12;
            this.lbl_IP_Port_Title.Text = "IP Port";
            // 
            // btn_Inq_IP_Addr
            // 
            this.btn_Inq_IP_Addr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Inq_IP_Addr.Font = new System.Drawing.Font("メイリオ", 10F);
            this.btn_Inq_IP_Addr.Location = new System.Drawing.Point(258, 104);
            this.btn_Inq_IP_Addr.Name = "btn_Inq_IP_Addr";
            this.btn_Inq_IP_Addr.Size = new System.Drawing.Size(130, 36);
            this.btn_Inq_IP_Addr.TabIndex = 11;
            this.btn_Inq_IP_Addr.Text = "Get IP address";
            this.btn_Inq_IP_Addr.UseVisualStyleBackColor = true;
            this.btn_Inq_IP_Addr.Click += new System.EventHandler(this.btn_Connect_Click);
            // 
            // cmb_Port_WiFi
            // 
            this.cmb_Port_WiFi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Port_WiFi.FormattingEnabled = true;
            this.cmb_Port_WiFi.Location = new System.Drawing.Point(116, 106);
            this.cmb_Port_WiFi.Name = "cmb_Port_WiFi";
            this.cmb_Port_WiFi.Size = new System.Drawing.Size(82, 32);
            this.cmb_Port_WiFi.TabIndex = 10;
            // 
            // lbl_WiFi_COM_Port_Title
            // 
            this.lbl_WiFi_COM_Port_Title.AutoSize = true;
            this.lbl_WiFi_COM_Port_Title.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lbl_WiFi_COM_Port_Title.Location = new System.Drawing.Point(18, 110);
            this.lbl_WiFi_COM_Port_Title.Name = "lbl_WiFi_COM_Port_Title";
            this.lbl_WiFi_COM_Port_Title.Size = new System.Drawing.Size(84, 24);
            this.lbl_WiFi_COM_Port_Title.TabIndex = 9;
            this.lbl_WiFi_COM_Port_Title.Text = "COM port";
            // 
            // btn_WiFi_Connect
            // 
            this.btn_WiFi_Connect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_WiFi_Connect.Location = new System.Drawing.Point(288, 45);
            this.btn_WiFi_Connect.Name = "btn_WiFi_Connect";
            this.btn_WiFi_Connect.Size = new System.Drawing.Size(100, 36);
            this.btn_WiFi_Connect.TabIndex = 3;
            this.btn_WiFi_Connect.Text = "WiFi conn.";
            this.btn_WiFi_Connect.UseVisualStyleBackColor = true;
            this.btn_WiFi_Connect.Click += new System.EventHandler(this.btn_Connect_Click);
            // 
            // lbl_WiFi_Title
            // 
            this.lbl_WiFi_Title.AutoSize = true;
            this.lbl_WiFi_Title.BackColor = System.Drawing.Color.LightBlue;
            this.lbl_WiFi_Title.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_WiFi_Title.Location = new System.Drawing.Point(7, 1);
            this.lbl_WiFi_Title.Name = "lbl_WiFi_Title";
            this.lbl_WiFi_Title.Size = new System.Drawing.Size(167, 24);
            this.lbl_WiFi_Title.TabIndex = 7;
            this.lbl_WiFi_Title.Text = "WiFi communication";
            // 
            // lbl_IP_Addr_Title
            // 
            this.lbl_IP_Addr_Title.AutoSize = true;
            this.lbl_IP_Addr_Title.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lbl_IP_Addr_Title.Location = new System.Drawing.Point(18, 27);
            this.lbl_IP_Addr_Title.Name = "lbl_IP_Addr_Title";
            this.lbl_IP_Addr_Title.Size = new System.Drawing.Size(90, 24);
            this.lbl_IP_Addr_Title.TabIndex = 6;
            this.lbl_IP_Addr_Title.Text = "IPアドレス";
            // 
            // cmb_IP_Addr
            // 
            this.cmb_IP_Addr.FormattingEnabled = true;
            this.cmb_IP_Addr.Location = new System.Drawing.Point(22, 52);
            this.cmb_IP_Addr.Name = "cmb_IP_Addr";
            this.cmb_IP_Addr.Size = new System.Drawing.Size(168, 32);
            this.cmb_IP_Addr.TabIndex = 14;
            this.cmb_IP_Addr.SelectedIndexChanged += new System.EventHandler(this.cmb_IP_Addr_SelectedIndexChanged);
            this.cmb_IP_Addr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_IP_Addr_KeyPress);
            // 
            // gp_AP
            // 
            this.gp_AP.Controls.Add(this.lbl_AP_Title);
            this.gp_AP.Controls.Add(this.lbl_SSID_Title);
            this.gp_AP.Controls.Add(this.lbl_Pass_Title);
            this.gp_AP.Controls.Add(this.lbl_AP_COM_Port_Title);
            this.gp_AP.Controls.Add(this.txt_Password);
            this.gp_AP.Controls.Add(this.txt_SSID);
            this.gp_AP.Controls.Add(this.btn_AP_Set);
            this.gp_AP.Controls.Add(this.cmb_Port_AP);
            this.gp_AP.Location = new System.Drawing.Point(26, 376);
            this.gp_AP.Name = "gp_AP";
            this.gp_AP.Size = new System.Drawing.Size(404, 154);
            this.gp_AP.TabIndex = 189;
            this.gp_AP.TabStop = false;
            this.gp_AP.Text = "　";
            this.gp_AP.Paint += new System.Windows.Forms.PaintEventHandler(this.gp_Box_Paint);
            // 
            // lbl_AP_Title
            // 
            this.lbl_AP_Title.AutoSize = true;
            this.lbl_AP_Title.BackColor = System.Drawing.Color.LightBlue;
            this.lbl_AP_Title.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_AP_Title.Location = new System.Drawing.Point(7, 1);
            this.lbl_AP_Title.Name = "lbl_AP_Title";
            this.lbl_AP_Title.Size = new System.Drawing.Size(135, 24);
            this.lbl_AP_Title.TabIndex = 7;
            this.lbl_AP_Title.Text = "Access point set";
            // 
            // lbl_SSID_Title
            // 
            this.lbl_SSID_Title.AutoSize = true;
            this.lbl_SSID_Title.Font = new System.Drawing.Font("メイリオ", 12F);
            this.lbl_SSID_Title.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lbl_SSID_Title.Location = new System.Drawing.Point(20, 50);
            this.lbl_SSID_Title.Name = "lbl_SSID_Title";
            this.lbl_SSID_Title.Size = new System.Drawing.Size(48, 24);
            this.lbl_SSID_Title.TabIndex = 8;
            this.lbl_SSID_Title.Text = "SSID";
            // 
            // lbl_Pass_Title
            // 
            this.lbl_Pass_Title.AutoSize = true;
            this.lbl_Pass_Title.Font = new System.Drawing.Font("メイリオ", 12F);
            this.lbl_Pass_Title.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lbl_Pass_Title.Location = new System.Drawing.Point(20, 105);
            this.lbl_Pass_Title.Name = "lbl_Pass_Title";
            this.lbl_Pass_Title.Size = new System.Drawing.Size(45, 24);
            this.lbl_Pass_Title.TabIndex = 10;
            this.lbl_Pass_Title.Text = "Pass";
            // 
            // lbl_AP_COM_Port_Title
            // 
            this.lbl_AP_COM_Port_Title.AutoSize = true;
            this.lbl_AP_COM_Port_Title.Font = new System.Drawing.Font("メイリオ", 10F);
            this.lbl_AP_COM_Port_Title.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lbl_AP_COM_Port_Title.Location = new System.Drawing.Point(302, 24);
            this.lbl_AP_COM_Port_Title.Name = "lbl_AP_COM_Port_Title";
            this.lbl_AP_COM_Port_Title.Size = new System.Drawing.Size(84, 21);
            this.lbl_AP_COM_Port_Title.TabIndex = 6;
            this.lbl_AP_COM_Port_Title.Text = "COMポート";
            // 
            // txt_Password
            // 
            this.txt_Password.Font = new System.Drawing.Font("メイリオ", 12F);
            this.txt_Password.Location = new System.Drawing.Point(74, 102);
            this.txt_Password.Name = "txt_Password";
            this.txt_Password.Size = new System.Drawing.Size(215, 31);
            this.txt_Password.TabIndex = 11;
            // 
            // txt_SSID
            // 
            this.txt_SSID.Font = new System.Drawing.Font("メイリオ", 12F);
            this.txt_SSID.Location = new System.Drawing.Point(74, 47);
            this.txt_SSID.Name = "txt_SSID";
            this.txt_SSID.Size = new System.Drawing.Size(215, 31);
            this.txt_SSID.TabIndex = 9;
            // 
            // btn_AP_Set
            // 
            this.btn_AP_Set.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_AP_Set.Location = new System.Drawing.Point(306, 101);
            this.btn_AP_Set.Name = "btn_AP_Set";
            this.btn_AP_Set.Size = new System.Drawing.Size(82, 36);
            this.btn_AP_Set.TabIndex = 3;
            this.btn_AP_Set.Text = "AP Set";
            this.btn_AP_Set.UseVisualStyleBackColor = true;
            this.btn_AP_Set.Click += new System.EventHandler(this.btn_Connect_Click);
            // 
            // cmb_Port_AP
            // 
            this.cmb_Port_AP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Port_AP.Font = new System.Drawing.Font("メイリオ", 12F);
            this.cmb_Port_AP.FormattingEnabled = true;
            this.cmb_Port_AP.Location = new System.Drawing.Point(306, 45);
            this.cmb_Port_AP.Name = "cmb_Port_AP";
            this.cmb_Port_AP.Size = new System.Drawing.Size(82, 32);
            this.cmb_Port_AP.TabIndex = 7;
            this.cmb_Port_AP.SelectedIndexChanged += new System.EventHandler(this.cmb_Port_SelectedIndexChanged);
            // 
            // txt_Disp_Cycle
            // 
            this.txt_Disp_Cycle.Location = new System.Drawing.Point(571, 21);
            this.txt_Disp_Cycle.Name = "txt_Disp_Cycle";
            this.txt_Disp_Cycle.Size = new System.Drawing.Size(50, 31);
            this.txt_Disp_Cycle.TabIndex = 191;
            this.txt_Disp_Cycle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txt_Disp_Cycle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_IP_Port_KeyPress);
            this.txt_Disp_Cycle.Leave += new System.EventHandler(this.txt_Disp_Cycle_Leave);
            // 
            // lbl_Sampling
            // 
            this.lbl_Sampling.AutoSize = true;
            this.lbl_Sampling.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Sampling.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Sampling.Location = new System.Drawing.Point(437, 25);
            this.lbl_Sampling.Name = "lbl_Sampling";
            this.lbl_Sampling.Size = new System.Drawing.Size(210, 24);
            this.lbl_Sampling.TabIndex = 190;
            this.lbl_Sampling.Text = "Sampling（１／　　　　）";
            // 
            // gp_Meter_Form
            // 
            this.gp_Meter_Form.Controls.Add(this.lbl_ID_Code);
            this.gp_Meter_Form.Controls.Add(this.lbl_ID_Code_Title);
            this.gp_Meter_Form.Controls.Add(this.btn_Trq_Reset);
            this.gp_Meter_Form.Controls.Add(this.gp_Set_Info);
            this.gp_Meter_Form.Controls.Add(this.lbl_Mode);
            this.gp_Meter_Form.Controls.Add(this.lbl_ModeName_Title);
            this.gp_Meter_Form.Controls.Add(this.lbl_UnitName_Title);
            this.gp_Meter_Form.Controls.Add(this.lbl_Unit);
            this.gp_Meter_Form.Controls.Add(this.lbl_ModelName_Title);
            this.gp_Meter_Form.Controls.Add(this.lbl_Model_Title);
            this.gp_Meter_Form.Controls.Add(this.lbl_Model);
            this.gp_Meter_Form.ForeColor = System.Drawing.SystemColors.Desktop;
            this.gp_Meter_Form.Location = new System.Drawing.Point(14, 13);
            this.gp_Meter_Form.Name = "gp_Meter_Form";
            this.gp_Meter_Form.Size = new System.Drawing.Size(404, 386);
            this.gp_Meter_Form.TabIndex = 134;
            this.gp_Meter_Form.TabStop = false;
            this.gp_Meter_Form.Text = "　";
            this.gp_Meter_Form.Paint += new System.Windows.Forms.PaintEventHandler(this.gp_Box_Paint);
            // 
            // lbl_ID_Code
            // 
            this.lbl_ID_Code.BackColor = System.Drawing.Color.White;
            this.lbl_ID_Code.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_ID_Code.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_ID_Code.Location = new System.Drawing.Point(181, 97);
            this.lbl_ID_Code.Name = "lbl_ID_Code";
            this.lbl_ID_Code.Size = new System.Drawing.Size(99, 32);
            this.lbl_ID_Code.TabIndex = 202;
            this.lbl_ID_Code.Text = "label1";
            this.lbl_ID_Code.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_ID_Code_Title
            // 
            this.lbl_ID_Code_Title.AutoSize = true;
            this.lbl_ID_Code_Title.BackColor = System.Drawing.Color.Transparent;
            this.lbl_ID_Code_Title.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_ID_Code_Title.Location = new System.Drawing.Point(97, 101);
            this.lbl_ID_Code_Title.Name = "lbl_ID_Code_Title";
            this.lbl_ID_Code_Title.Size = new System.Drawing.Size(80, 24);
            this.lbl_ID_Code_Title.TabIndex = 201;
            this.lbl_ID_Code_Title.Text = "Serial No";
            // 
            // btn_Trq_Reset
            // 
            this.btn_Trq_Reset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Trq_Reset.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn_Trq_Reset.Location = new System.Drawing.Point(297, 95);
            this.btn_Trq_Reset.Name = "btn_Trq_Reset";
            this.btn_Trq_Reset.Size = new System.Drawing.Size(90, 40);
            this.btn_Trq_Reset.TabIndex = 198;
            this.btn_Trq_Reset.Text = "Reset";
            this.btn_Trq_Reset.UseVisualStyleBackColor = true;
            this.btn_Trq_Reset.Click += new System.EventHandler(this.btn_Connect_Click);
            // 
            // gp_Set_Info
            // 
            this.gp_Set_Info.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gp_Set_Info.Controls.Add(this.cmb_Judgement);
            this.gp_Set_Info.Controls.Add(this.lbl_Judgement);
            this.gp_Set_Info.Controls.Add(this.cmb_Rotate);
            this.gp_Set_Info.Controls.Add(this.lbl_Set_Clear_Title);
            this.gp_Set_Info.Controls.Add(this.cmb_Clear_Type);
            this.gp_Set_Info.Controls.Add(this.cmb_Buzzer);
            this.gp_Set_Info.Controls.Add(this.lbl_Set_Buzzer_Title);
            this.gp_Set_Info.Controls.Add(this.lbl_Set_ErrRate_Title);
            this.gp_Set_Info.Controls.Add(this.lbl_Set_Mode_Title);
            this.gp_Set_Info.Controls.Add(this.lbl_Set_Unit_Title);
            this.gp_Set_Info.Controls.Add(this.btn_Set_Val);
            this.gp_Set_Info.Controls.Add(this.lbl_Trq_Set_Title);
            this.gp_Set_Info.Controls.Add(this.lbl_Cresshend);
            this.gp_Set_Info.Controls.Add(this.txt_Min_Val);
            this.gp_Set_Info.Controls.Add(this.txt_Max_Val);
            this.gp_Set_Info.Controls.Add(this.lbl_Percent);
            this.gp_Set_Info.Controls.Add(this.cmb_Err_Rate);
            this.gp_Set_Info.Controls.Add(this.cmb_Mode);
            this.gp_Set_Info.Controls.Add(this.cmb_Unit);
            this.gp_Set_Info.Controls.Add(this.lbl_Method);
            this.gp_Set_Info.Controls.Add(this.lbl_Judge);
            this.gp_Set_Info.Location = new System.Drawing.Point(14, 134);
            this.gp_Set_Info.Name = "gp_Set_Info";
            this.gp_Set_Info.Size = new System.Drawing.Size(373, 240);
            this.gp_Set_Info.TabIndex = 197;
            this.gp_Set_Info.TabStop = false;
            this.gp_Set_Info.Text = "　";
            this.gp_Set_Info.Paint += new System.Windows.Forms.PaintEventHandler(this.gp_Box_Paint);
            // 
            // cmb_Judgement
            // 
            this.cmb_Judgement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Judgement.FormattingEnabled = true;
            this.cmb_Judgement.Items.AddRange(new object[] {
            "OFF",
            "ON"});
            this.cmb_Judgement.Location = new System.Drawing.Point(288, 123);
            this.cmb_Judgement.Name = "cmb_Judgement";
            this.cmb_Judgement.Size = new System.Drawing.Size(67, 32);
            this.cmb_Judgement.TabIndex = 201;
            this.cmb_Judgement.SelectedIndexChanged += new System.EventHandler(this.cmb_Judgement_SelectedIndexChanged);
            // 
            // lbl_Judgement
            // 
            this.lbl_Judgement.AutoSize = true;
            this.lbl_Judgement.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Judgement.Location = new System.Drawing.Point(270, 96);
            this.lbl_Judgement.Name = "lbl_Judgement";
            this.lbl_Judgement.Size = new System.Drawing.Size(96, 24);
            this.lbl_Judgement.TabIndex = 200;
            this.lbl_Judgement.Text = "Judgement";
            // 
            // cmb_Rotate
            // 
            this.cmb_Rotate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Rotate.FormattingEnabled = true;
            this.cmb_Rotate.Items.AddRange(new object[] {
            "",
            "CW",
            "CCW"});
            this.cmb_Rotate.Location = new System.Drawing.Point(19, 194);
            this.cmb_Rotate.Name = "cmb_Rotate";
            this.cmb_Rotate.Size = new System.Drawing.Size(62, 32);
            this.cmb_Rotate.TabIndex = 199;
            this.cmb_Rotate.SelectedIndexChanged += new System.EventHandler(this.cmb_Rotate_SelectedIndexChanged);
            // 
            // lbl_Set_Clear_Title
            // 
            this.lbl_Set_Clear_Title.AutoSize = true;
            this.lbl_Set_Clear_Title.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Set_Clear_Title.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Set_Clear_Title.Location = new System.Drawing.Point(14, 96);
            this.lbl_Set_Clear_Title.Name = "lbl_Set_Clear_Title";
            this.lbl_Set_Clear_Title.Size = new System.Drawing.Size(89, 24);
            this.lbl_Set_Clear_Title.TabIndex = 198;
            this.lbl_Set_Clear_Title.Text = "Clear type";
            // 
            // cmb_Clear_Type
            // 
            this.cmb_Clear_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Clear_Type.FormattingEnabled = true;
            this.cmb_Clear_Type.Items.AddRange(new object[] {
            "MR",
            "AR1",
            "AR2",
            "AR3"});
            this.cmb_Clear_Type.Location = new System.Drawing.Point(19, 123);
            this.cmb_Clear_Type.Name = "cmb_Clear_Type";
            this.cmb_Clear_Type.Size = new System.Drawing.Size(90, 32);
            this.cmb_Clear_Type.TabIndex = 197;
            // 
            // cmb_Buzzer
            // 
            this.cmb_Buzzer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Buzzer.FormattingEnabled = true;
            this.cmb_Buzzer.Items.AddRange(new object[] {
            "OFF",
            "ON"});
            this.cmb_Buzzer.Location = new System.Drawing.Point(166, 123);
            this.cmb_Buzzer.Name = "cmb_Buzzer";
            this.cmb_Buzzer.Size = new System.Drawing.Size(67, 32);
            this.cmb_Buzzer.TabIndex = 196;
            // 
            // lbl_Set_Buzzer_Title
            // 
            this.lbl_Set_Buzzer_Title.AutoSize = true;
            this.lbl_Set_Buzzer_Title.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Set_Buzzer_Title.Location = new System.Drawing.Point(163, 96);
            this.lbl_Set_Buzzer_Title.Name = "lbl_Set_Buzzer_Title";
            this.lbl_Set_Buzzer_Title.Size = new System.Drawing.Size(63, 24);
            this.lbl_Set_Buzzer_Title.TabIndex = 195;
            this.lbl_Set_Buzzer_Title.Text = "Buzzer";
            // 
            // lbl_Set_ErrRate_Title
            // 
            this.lbl_Set_ErrRate_Title.AutoSize = true;
            this.lbl_Set_ErrRate_Title.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Set_ErrRate_Title.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Set_ErrRate_Title.Location = new System.Drawing.Point(276, 30);
            this.lbl_Set_ErrRate_Title.Name = "lbl_Set_ErrRate_Title";
            this.lbl_Set_ErrRate_Title.Size = new System.Drawing.Size(87, 24);
            this.lbl_Set_ErrRate_Title.TabIndex = 194;
            this.lbl_Set_ErrRate_Title.Text = "Error rate";
            // 
            // lbl_Set_Mode_Title
            // 
            this.lbl_Set_Mode_Title.AutoSize = true;
            this.lbl_Set_Mode_Title.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Set_Mode_Title.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Set_Mode_Title.Location = new System.Drawing.Point(139, 30);
            this.lbl_Set_Mode_Title.Name = "lbl_Set_Mode_Title";
            this.lbl_Set_Mode_Title.Size = new System.Drawing.Size(52, 24);
            this.lbl_Set_Mode_Title.TabIndex = 193;
            this.lbl_Set_Mode_Title.Text = "Mode";
            // 
            // lbl_Set_Unit_Title
            // 
            this.lbl_Set_Unit_Title.AutoSize = true;
            this.lbl_Set_Unit_Title.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Set_Unit_Title.Location = new System.Drawing.Point(14, 30);
            this.lbl_Set_Unit_Title.Name = "lbl_Set_Unit_Title";
            this.lbl_Set_Unit_Title.Size = new System.Drawing.Size(42, 24);
            this.lbl_Set_Unit_Title.TabIndex = 175;
            this.lbl_Set_Unit_Title.Text = "Unit";
            // 
            // btn_Set_Val
            // 
            this.btn_Set_Val.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Set_Val.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_Set_Val.Location = new System.Drawing.Point(268, 164);
            this.btn_Set_Val.Name = "btn_Set_Val";
            this.btn_Set_Val.Size = new System.Drawing.Size(95, 64);
            this.btn_Set_Val.TabIndex = 174;
            this.btn_Set_Val.Text = "Send\r\nset value";
            this.btn_Set_Val.UseVisualStyleBackColor = true;
            this.btn_Set_Val.Click += new System.EventHandler(this.btn_Set_Val_Click);
            // 
            // lbl_Trq_Set_Title
            // 
            this.lbl_Trq_Set_Title.AutoSize = true;
            this.lbl_Trq_Set_Title.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Trq_Set_Title.Location = new System.Drawing.Point(14, 169);
            this.lbl_Trq_Set_Title.Name = "lbl_Trq_Set_Title";
            this.lbl_Trq_Set_Title.Size = new System.Drawing.Size(248, 24);
            this.lbl_Trq_Set_Title.TabIndex = 173;
            this.lbl_Trq_Set_Title.Text = "Torque judgment setting value";
            // 
            // lbl_Cresshend
            // 
            this.lbl_Cresshend.AutoSize = true;
            this.lbl_Cresshend.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Cresshend.Font = new System.Drawing.Font("メイリオ", 12F);
            this.lbl_Cresshend.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Cresshend.Location = new System.Drawing.Point(160, 198);
            this.lbl_Cresshend.Name = "lbl_Cresshend";
            this.lbl_Cresshend.Size = new System.Drawing.Size(26, 24);
            this.lbl_Cresshend.TabIndex = 172;
            this.lbl_Cresshend.Text = "＜";
            this.lbl_Cresshend.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_Min_Val
            // 
            this.txt_Min_Val.Location = new System.Drawing.Point(91, 195);
            this.txt_Min_Val.Name = "txt_Min_Val";
            this.txt_Min_Val.Size = new System.Drawing.Size(67, 31);
            this.txt_Min_Val.TabIndex = 171;
            this.txt_Min_Val.Text = "0.000 ";
            this.txt_Min_Val.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txt_Min_Val.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Min_Max_KeyPress);
            this.txt_Min_Val.Leave += new System.EventHandler(this.txt_Min_Max_Leave);
            // 
            // txt_Max_Val
            // 
            this.txt_Max_Val.Location = new System.Drawing.Point(189, 195);
            this.txt_Max_Val.Name = "txt_Max_Val";
            this.txt_Max_Val.Size = new System.Drawing.Size(67, 31);
            this.txt_Max_Val.TabIndex = 170;
            this.txt_Max_Val.Text = "0.000 ";
            this.txt_Max_Val.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txt_Max_Val.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Min_Max_KeyPress);
            this.txt_Max_Val.Leave += new System.EventHandler(this.txt_Min_Max_Leave);
            // 
            // lbl_Percent
            // 
            this.lbl_Percent.AutoSize = true;
            this.lbl_Percent.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Percent.Font = new System.Drawing.Font("メイリオ", 12F);
            this.lbl_Percent.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Percent.Location = new System.Drawing.Point(343, 65);
            this.lbl_Percent.Name = "lbl_Percent";
            this.lbl_Percent.Size = new System.Drawing.Size(27, 24);
            this.lbl_Percent.TabIndex = 169;
            this.lbl_Percent.Text = "%";
            this.lbl_Percent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmb_Err_Rate
            // 
            this.cmb_Err_Rate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Err_Rate.FormattingEnabled = true;
            this.cmb_Err_Rate.Items.AddRange(new object[] {
            "0",
            "5",
            "10",
            "15",
            "20"});
            this.cmb_Err_Rate.Location = new System.Drawing.Point(288, 57);
            this.cmb_Err_Rate.Name = "cmb_Err_Rate";
            this.cmb_Err_Rate.Size = new System.Drawing.Size(56, 32);
            this.cmb_Err_Rate.TabIndex = 127;
            // 
            // cmb_Mode
            // 
            this.cmb_Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Mode.FormattingEnabled = true;
            this.cmb_Mode.Items.AddRange(new object[] {
            "PEAK",
            "F.PEAK",
            "TR1",
            "TR2"});
            this.cmb_Mode.Location = new System.Drawing.Point(145, 57);
            this.cmb_Mode.Name = "cmb_Mode";
            this.cmb_Mode.Size = new System.Drawing.Size(90, 32);
            this.cmb_Mode.TabIndex = 126;
            this.cmb_Mode.SelectedIndexChanged += new System.EventHandler(this.cmb_Mode_SelectedIndexChanged);
            // 
            // cmb_Unit
            // 
            this.cmb_Unit.BackColor = System.Drawing.SystemColors.Window;
            this.cmb_Unit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Unit.Enabled = false;
            this.cmb_Unit.FormattingEnabled = true;
            this.cmb_Unit.Items.AddRange(new object[] {
            "N･m",
            "N･cm",
            "N・mm",
            "kgf･cm",
            "Lbf･In",
            "gf･cm"});
            this.cmb_Unit.Location = new System.Drawing.Point(19, 57);
            this.cmb_Unit.Name = "cmb_Unit";
            this.cmb_Unit.Size = new System.Drawing.Size(90, 32);
            this.cmb_Unit.TabIndex = 125;
            this.cmb_Unit.SelectedIndexChanged += new System.EventHandler(this.cmb_Unit_SelectedIndexChanged);
            // 
            // lbl_Method
            // 
            this.lbl_Method.AutoSize = true;
            this.lbl_Method.BackColor = System.Drawing.Color.LightBlue;
            this.lbl_Method.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Method.Location = new System.Drawing.Point(7, 1);
            this.lbl_Method.Name = "lbl_Method";
            this.lbl_Method.Size = new System.Drawing.Size(130, 24);
            this.lbl_Method.TabIndex = 123;
            this.lbl_Method.Text = "Set information";
            // 
            // lbl_Judge
            // 
            this.lbl_Judge.BackColor = System.Drawing.Color.LightGray;
            this.lbl_Judge.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Judge.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_Judge.ForeColor = System.Drawing.Color.Red;
            this.lbl_Judge.Location = new System.Drawing.Point(18, 167);
            this.lbl_Judge.Name = "lbl_Judge";
            this.lbl_Judge.Size = new System.Drawing.Size(239, 59);
            this.lbl_Judge.TabIndex = 203;
            this.lbl_Judge.Text = "No judgement";
            this.lbl_Judge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_Mode
            // 
            this.lbl_Mode.BackColor = System.Drawing.Color.White;
            this.lbl_Mode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Mode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Mode.Location = new System.Drawing.Point(305, 55);
            this.lbl_Mode.Name = "lbl_Mode";
            this.lbl_Mode.Size = new System.Drawing.Size(80, 32);
            this.lbl_Mode.TabIndex = 193;
            this.lbl_Mode.Text = "TRAK1";
            this.lbl_Mode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_ModeName_Title
            // 
            this.lbl_ModeName_Title.AutoSize = true;
            this.lbl_ModeName_Title.BackColor = System.Drawing.Color.Transparent;
            this.lbl_ModeName_Title.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_ModeName_Title.Location = new System.Drawing.Point(301, 28);
            this.lbl_ModeName_Title.Name = "lbl_ModeName_Title";
            this.lbl_ModeName_Title.Size = new System.Drawing.Size(52, 24);
            this.lbl_ModeName_Title.TabIndex = 192;
            this.lbl_ModeName_Title.Text = "Mode";
            // 
            // lbl_UnitName_Title
            // 
            this.lbl_UnitName_Title.AutoSize = true;
            this.lbl_UnitName_Title.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_UnitName_Title.Location = new System.Drawing.Point(177, 28);
            this.lbl_UnitName_Title.Name = "lbl_UnitName_Title";
            this.lbl_UnitName_Title.Size = new System.Drawing.Size(42, 24);
            this.lbl_UnitName_Title.TabIndex = 169;
            this.lbl_UnitName_Title.Text = "Unit";
            // 
            // lbl_Unit
            // 
            this.lbl_Unit.BackColor = System.Drawing.Color.White;
            this.lbl_Unit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Unit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Unit.Location = new System.Drawing.Point(181, 55);
            this.lbl_Unit.Name = "lbl_Unit";
            this.lbl_Unit.Size = new System.Drawing.Size(99, 32);
            this.lbl_Unit.TabIndex = 190;
            this.lbl_Unit.Text = "label3";
            this.lbl_Unit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_ModelName_Title
            // 
            this.lbl_ModelName_Title.AutoSize = true;
            this.lbl_ModelName_Title.BackColor = System.Drawing.Color.Transparent;
            this.lbl_ModelName_Title.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_ModelName_Title.Location = new System.Drawing.Point(17, 28);
            this.lbl_ModelName_Title.Name = "lbl_ModelName_Title";
            this.lbl_ModelName_Title.Size = new System.Drawing.Size(104, 24);
            this.lbl_ModelName_Title.TabIndex = 124;
            this.lbl_ModelName_Title.Text = "Model name";
            // 
            // lbl_Model_Title
            // 
            this.lbl_Model_Title.AutoSize = true;
            this.lbl_Model_Title.BackColor = System.Drawing.Color.LightBlue;
            this.lbl_Model_Title.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Model_Title.Location = new System.Drawing.Point(7, 1);
            this.lbl_Model_Title.Name = "lbl_Model_Title";
            this.lbl_Model_Title.Size = new System.Drawing.Size(263, 24);
            this.lbl_Model_Title.TabIndex = 122;
            this.lbl_Model_Title.Text = "Torque meter model information";
            // 
            // lbl_Model
            // 
            this.lbl_Model.BackColor = System.Drawing.Color.White;
            this.lbl_Model.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Model.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Model.Location = new System.Drawing.Point(21, 55);
            this.lbl_Model.Name = "lbl_Model";
            this.lbl_Model.Size = new System.Drawing.Size(134, 32);
            this.lbl_Model.TabIndex = 189;
            this.lbl_Model.Text = "label1";
            this.lbl_Model.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_AD_Data
            // 
            this.lbl_AD_Data.AutoSize = true;
            this.lbl_AD_Data.BackColor = System.Drawing.Color.Transparent;
            this.lbl_AD_Data.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_AD_Data.Location = new System.Drawing.Point(441, 64);
            this.lbl_AD_Data.Name = "lbl_AD_Data";
            this.lbl_AD_Data.Size = new System.Drawing.Size(268, 24);
            this.lbl_AD_Data.TabIndex = 188;
            this.lbl_AD_Data.Text = "Received data (Sampling display)";
            // 
            // btn_Clear
            // 
            this.btn_Clear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Clear.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_Clear.Location = new System.Drawing.Point(677, 15);
            this.btn_Clear.Name = "btn_Clear";
            this.btn_Clear.Size = new System.Drawing.Size(67, 40);
            this.btn_Clear.TabIndex = 144;
            this.btn_Clear.Text = "Clear";
            this.btn_Clear.UseVisualStyleBackColor = true;
            this.btn_Clear.Click += new System.EventHandler(this.btn_Clear_Click);
            // 
            // lst_AD_Val
            // 
            this.lst_AD_Val.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lst_AD_Val.BackColor = System.Drawing.Color.White;
            this.lst_AD_Val.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lst_AD_Val.FormattingEnabled = true;
            this.lst_AD_Val.ItemHeight = 15;
            this.lst_AD_Val.Location = new System.Drawing.Point(446, 91);
            this.lst_AD_Val.Name = "lst_AD_Val";
            this.lst_AD_Val.Size = new System.Drawing.Size(299, 469);
            this.lst_AD_Val.TabIndex = 143;
            // 
            // txt_Dummy
            // 
            this.txt_Dummy.Location = new System.Drawing.Point(241, 301);
            this.txt_Dummy.Name = "txt_Dummy";
            this.txt_Dummy.Size = new System.Drawing.Size(101, 31);
            this.txt_Dummy.TabIndex = 146;
            this.txt_Dummy.Text = "Duumy";
            this.txt_Dummy.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Dummy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Dummy_KeyPress);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // tmr_No_Res
            // 
            this.tmr_No_Res.Interval = 2000;
            this.tmr_No_Res.Tick += new System.EventHandler(this.tmr_No_Res_Tick);
            // 
            // tmr_Receive_End
            // 
            this.tmr_Receive_End.Tick += new System.EventHandler(this.tmr_Receive_End_Tick);
            // 
            // tmr_IP_Change
            // 
            this.tmr_IP_Change.Interval = 1000;
            this.tmr_IP_Change.Tick += new System.EventHandler(this.tmr_IP_Change_Tick);
            // 
            // tmr_Connect
            // 
            this.tmr_Connect.Interval = 30000;
            this.tmr_Connect.Tick += new System.EventHandler(this.tmr_Connect_Tick);
            // 
            // Form_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(766, 638);
            this.Controls.Add(this.pnl_Base);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.txt_Dummy);
            this.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "Form_Main";
            this.Text = "Torque meter tool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Main_FormClosing);
            this.Load += new System.EventHandler(this.Form_Main_Load);
            this.Shown += new System.EventHandler(this.Form_Main_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnl_Base.ResumeLayout(false);
            this.pnl_Base.PerformLayout();
            this.gp_Serial.ResumeLayout(false);
            this.gp_Serial.PerformLayout();
            this.gp_WiFi.ResumeLayout(false);
            this.gp_WiFi.PerformLayout();
            this.gp_AP.ResumeLayout(false);
            this.gp_AP.PerformLayout();
            this.gp_Meter_Form.ResumeLayout(false);
            this.gp_Meter_Form.PerformLayout();
            this.gp_Set_Info.ResumeLayout(false);
            this.gp_Set_Info.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnu_File;
        private System.Windows.Forms.ToolStripMenuItem mnu_Data_Open;
        private System.Windows.Forms.ToolStripMenuItem mnu_Save_Data;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnu_Exit;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel stb_Guide;
        private System.Windows.Forms.ToolStripStatusLabel stb_Trq_Meter_Ver;
        private System.Windows.Forms.ToolStripStatusLabel stb_Serial;
        private System.Windows.Forms.ToolStripStatusLabel stb_Appli_Ver;
        private System.Windows.Forms.Panel pnl_Base;
        private System.Windows.Forms.Label lbl_AD_Data;
        private System.Windows.Forms.Button btn_Clear;
        private System.Windows.Forms.ListBox lst_AD_Val;
        private System.Windows.Forms.GroupBox gp_Serial;
        private System.Windows.Forms.Button btn_Serial_Connect;
        private System.Windows.Forms.ComboBox cmb_Port_Sr;
        private System.Windows.Forms.Label lbl_Serial_Title;
        private System.Windows.Forms.Label lbl_Comm_Port;
        private System.Windows.Forms.GroupBox gp_Meter_Form;
        private System.Windows.Forms.Label lbl_UnitName_Title;
        private System.Windows.Forms.Label lbl_ModelName_Title;
        private System.Windows.Forms.Label lbl_Model_Title;
        private System.Windows.Forms.TextBox txt_Dummy;
        private System.Windows.Forms.Label lbl_Comm_Device_Name;
        private System.Windows.Forms.Label lbl_Unit;
        private System.Windows.Forms.Label lbl_Model;
        private System.Windows.Forms.Label lbl_Mode;
        private System.Windows.Forms.Label lbl_ModeName_Title;
        private System.Windows.Forms.GroupBox gp_Set_Info;
        private System.Windows.Forms.Label lbl_Method;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem mnu_Special_Func;
        private System.Windows.Forms.ToolStripMenuItem mnu_Zero_Adjust;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnu_AD_Only;
        private System.Windows.Forms.Timer tmr_No_Res;
        private System.Windows.Forms.ComboBox cmb_Mode;
        private System.Windows.Forms.ComboBox cmb_Unit;
        private System.Windows.Forms.TextBox txt_Min_Val;
        private System.Windows.Forms.TextBox txt_Max_Val;
        private System.Windows.Forms.Label lbl_Percent;
        private System.Windows.Forms.ComboBox cmb_Err_Rate;
        private System.Windows.Forms.Label lbl_Cresshend;
        private System.Windows.Forms.Label lbl_Trq_Set_Title;
        private System.Windows.Forms.Button btn_Set_Val;
        private System.Windows.Forms.Label lbl_Set_ErrRate_Title;
        private System.Windows.Forms.Label lbl_Set_Mode_Title;
        private System.Windows.Forms.Label lbl_Set_Unit_Title;
        private System.Windows.Forms.Label lbl_Set_Buzzer_Title;
        private System.Windows.Forms.ComboBox cmb_Buzzer;
        private System.Windows.Forms.Label lbl_Set_Clear_Title;
        private System.Windows.Forms.ComboBox cmb_Clear_Type;
        private System.Windows.Forms.GroupBox gp_WiFi;
        private System.Windows.Forms.Button btn_WiFi_Connect;
        private System.Windows.Forms.Label lbl_WiFi_Title;
        private System.Windows.Forms.Label lbl_IP_Addr_Title;
        private System.Windows.Forms.ToolStripMenuItem mnu_Comm_Env;
        private System.Windows.Forms.ToolStripMenuItem mnu_Use_Serial;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnu_Use_WiFi;
        private System.Windows.Forms.Timer tmr_Receive_End;
        private System.Windows.Forms.GroupBox gp_AP;
        private System.Windows.Forms.Label lbl_SSID_Title;
        private System.Windows.Forms.Label lbl_Pass_Title;
        private System.Windows.Forms.Label lbl_AP_COM_Port_Title;
        private System.Windows.Forms.TextBox txt_Password;
        private System.Windows.Forms.TextBox txt_SSID;
        private System.Windows.Forms.Button btn_AP_Set;
        private System.Windows.Forms.ComboBox cmb_Port_AP;
        private System.Windows.Forms.Label lbl_AP_Title;
        private System.Windows.Forms.ToolStripMenuItem mnu_AP_Set;
        private System.Windows.Forms.Button btn_Inq_IP_Addr;
        private System.Windows.Forms.ComboBox cmb_Port_WiFi;
        private System.Windows.Forms.Label lbl_WiFi_COM_Port_Title;
        private System.Windows.Forms.TextBox txt_IP_Port;
        private System.Windows.Forms.Label lbl_IP_Port_Title;
        private System.Windows.Forms.Timer tmr_IP_Change;
        private System.Windows.Forms.ComboBox cmb_IP_Addr;
        private System.Windows.Forms.TextBox txt_Disp_Cycle;
        private System.Windows.Forms.Label lbl_Sampling;
        private System.Windows.Forms.Button btn_Get_BT_Name;
        private System.Windows.Forms.Label lbl_BT_Name;
        private System.Windows.Forms.ComboBox cmb_Rotate;
        private System.Windows.Forms.ToolStripMenuItem mnu_Set_Backcolor;
        private System.Windows.Forms.ToolStripMenuItem mnu_Back_Black;
        private System.Windows.Forms.ToolStripMenuItem mnu_Back_LightBlue;
        private System.Windows.Forms.ToolStripMenuItem mnu_Back_Ivory;
        private System.Windows.Forms.ToolStripMenuItem mnu_Back_MintCream;
        private System.Windows.Forms.ToolStripMenuItem mnu_Back_SeaShell;
        private System.Windows.Forms.Timer tmr_Connect;
        private System.Windows.Forms.Button btn_Trq_Reset;
        private System.Windows.Forms.Label lbl_ID_Code;
        private System.Windows.Forms.Label lbl_ID_Code_Title;
        private System.Windows.Forms.ComboBox cmb_Judgement;
        private System.Windows.Forms.Label lbl_Judgement;
        private System.Windows.Forms.Label lbl_Judge;
    }
}
