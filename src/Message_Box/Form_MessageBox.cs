/*
 * A reusable message box. Display fills in the title, the message, one of four system icons and up
 * to three buttons, then sizes the window around the message. It shows the form either modally,
 * returning the button pressed, or modelessly, returning None at once. The Shown handler focuses
 * AcceptButton, so Display has to set that before the form first appears. The icon bitmap belongs
 * to the form: it is freed when replaced and again in Dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Message_Box
{
    public partial class Form_MessageBox : Form
    {
        #region Form_MessageBoxコンストラクタ
        // ****************************************************************
        // Form_MessageBox
        //
        // 機　能：Form_MessageBoxのコンストラクタ
        // 引き数：なし
        // ****************************************************************
        public Form_MessageBox()
        {
            InitializeComponent();
        }
        #endregion

        #region メッセージ表示処理
        // ****************************************************************
        // Display
        //
        // 機　能：タイトル、アイコン、メッセージとボタンを表示する
        // 引き数：
        //      msg             メッセージ
        //      title           タイトル
        //      icon            アイコン
        //      style           Dialog:モーダル  Normal:モードレス
        //      button          ボタンの組み合わせ
        //      default_button  既定のボタン
        // 戻り値：押されたボタン(Normalの時はNone)
        // ****************************************************************
        public DialogResult Display(string msg, string title, MessageIcon icon, DispStyle style)
        {
            // The shorter overloads fill in a single OK button and make the first button the
            // default.
            return Display(msg, title, icon, style, BoxButton.OK, Default_Button.First);
        }

        public DialogResult Display(string msg, string title, MessageIcon icon, DispStyle style,
            BoxButton button)
        {
            return Display(msg, title, icon, style, button, Default_Button.First);
        }

        public DialogResult Display(string msg, string title, MessageIcon icon, DispStyle style,
            BoxButton button, Default_Button default_button)
        {
            Button[] buttons = { btn_First, btn_Second, btn_Third };
            DialogResult[] results;
            int i, width, top;

            this.Text = title;
            lbl_Message.Text = msg;

            // ToBitmap makes a new bitmap on every call, so the one from an earlier Display on
            // this same form is freed before being replaced.
            if (pic_Icon.Image != null)
            {
                pic_Icon.Image.Dispose();
            }

            switch (icon)
            {
                case MessageIcon.Exclamation: pic_Icon.Image = SystemIcons.Exclamation.ToBitmap(); break;
                case MessageIcon.Stop:        pic_Icon.Image = SystemIcons.Hand.ToBitmap(); break;
                case MessageIcon.Question:    pic_Icon.Image = SystemIcons.Question.ToBitmap(); break;
                default:                      pic_Icon.Image = SystemIcons.Information.ToBitmap(); break;
            }

            switch (button)
            {
                case BoxButton.YesNo:
                    results = new DialogResult[] { DialogResult.Yes, DialogResult.No };
                    break;
                case BoxButton.YesNoCancel:
                    results = new DialogResult[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                    break;
                case BoxButton.OKCancel:
                    results = new DialogResult[] { DialogResult.OK, DialogResult.Cancel };
                    break;
                default:
                    results = new DialogResult[] { DialogResult.OK };
                    break;
            }

            // ボタンはメッセージの下に右寄せで並べる
            width = Math.Max(lbl_Message.Right, results.Length * 100) + 20;
            // Example: a label whose Right is 300 with YesNoCancel gives width max(300, 300) + 20
            // = 320. The buttons go at x 20, 120 and 220, each 90 wide, so 10 apart. The client
            // height of top + 50 fits the 30-high row with 20 below it.
            top = Math.Max(lbl_Message.Bottom, pic_Icon.Bottom) + 20;
            for (i = 0; i < buttons.Length; i++)
            {
                // Slots past results.Length are hidden, so a YesNo box shows only the first two
                // buttons.
                buttons[i].Visible = (i < results.Length);
                if (i < results.Length)
                {
                    buttons[i].Text = results[i].ToString();
                    // When clicked, a button's DialogResult ends ShowDialog with that value; its
                    // caption is just the enum name, such as Yes or Cancel.
                    buttons[i].DialogResult = results[i];
                    buttons[i].Location = new Point(width - (results.Length - i) * 100, top);
                }
            }
            this.ClientSize = new Size(width, top + 50);
            // The enum's integer value picks the slot in buttons that the Enter key presses.
            this.AcceptButton = buttons[(int)default_button];

            if (style == DispStyle.Dialog)
            {
                return this.ShowDialog();
            }
            // Show returns at once, so a modeless caller gets None and never learns which button
            // was pressed.
            this.Show();
            return DialogResult.None;
        }

        private void Form_MessageBox_Shown(object sender, EventArgs e)
        {
            // 既定のボタンにフォーカス
            ((Button)this.AcceptButton).Select();
        }

        private void btn_Click(object sender, EventArgs e)
        {
            // モードレスの時はボタンのDialogResultでは閉じない
            if (!this.Modal)
            {
                // Closing a modeless form also disposes it, which frees the icon bitmap through
                // Dispose.
                this.Close();
            }
        }
        #endregion
    }
}
