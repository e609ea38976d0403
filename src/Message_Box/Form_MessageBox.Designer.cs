namespace Message_Box
{
    partial class Form_MessageBox
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // Dispose処理中
        private bool dispose_flag = false;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposedイベントから再度呼ばれたDisposeは無視する
            if (dispose_flag)
            {
                return;
            }
            dispose_flag = true;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (pic_Icon.Image != null))
            {
                pic_Icon.Image.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.pic_Icon = new System.Windows.Forms.PictureBox();
            this.lbl_Message = new System.Windows.Forms.Label();
            this.btn_First = new System.Windows.Forms.Button();
            this.btn_Second = new System.Windows.Forms.Button();
            this.btn_Third = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Icon)).BeginInit();
            this.SuspendLayout();
            // 
            // pic_Icon
            // 
            this.pic_Icon.Location = new System.Drawing.Point(20, 20);
            this.pic_Icon.Name = "pic_Icon";
            this.pic_Icon.Size = new System.Drawing.Size(32, 32);
            this.pic_Icon.TabIndex = 0;
            this.pic_Icon.TabStop = false;
            // 
            // lbl_Message
            // 
            this.lbl_Message.AutoSize = true;
            this.lbl_Message.Location = new System.Drawing.Point(66, 20);
            this.lbl_Message.Name = "lbl_Message";
            this.lbl_Message.Size = new System.Drawing.Size(0, 15);
            this.lbl_Message.TabIndex = 1;
            // 
            // btn_First
            // 
            this.btn_First.Name = "btn_First";
            this.btn_First.Size = new System.Drawing.Size(90, 30);
            this.btn_First.TabIndex = 2;
            this.btn_First.UseVisualStyleBackColor = true;
            this.btn_First.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn_Second
            // 
            this.btn_Second.Name = "btn_Second";
            this.btn_Second.Size = new System.Drawing.Size(90, 30);
            this.btn_Second.TabIndex = 3;
            this.btn_Second.UseVisualStyleBackColor = true;
            this.btn_Second.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn_Third
            // 
            this.btn_Third.Name = "btn_Third";
            this.btn_Third.Size = new System.Drawing.Size(90, 30);
            this.btn_Third.TabIndex = 4;
            this.btn_Third.UseVisualStyleBackColor = true;
            this.btn_Third.Click += new System.EventHandler(this.btn_Click);
            // 
            // Form_MessageBox
            // 
            this.Controls.Add(this.pic_Icon);
            this.Controls.Add(this.lbl_Message);
            this.Controls.Add(this.btn_First);
            this.Controls.Add(this.btn_Second);
            this.Controls.Add(this.btn_Third);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_MessageBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.Form_MessageBox_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Icon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pic_Icon;
        private System.Windows.Forms.Label lbl_Message;
        private System.Windows.Forms.Button btn_First;
        private System.Windows.Forms.Button btn_Second;
        private System.Windows.Forms.Button btn_Third;
    }
}
