namespace TEMPerV21
{
    partial class Email
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Email));
            this.lb_allmail = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label_timer1by1emailInterval = new System.Windows.Forms.Label();
            this.textBox_S_M_H = new System.Windows.Forms.TextBox();
            this.hScrollBar_EmailInterval = new System.Windows.Forms.HScrollBar();
            this.tbx_TimeInterval = new System.Windows.Forms.TextBox();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.comboBox_emailType = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.tbx_say = new System.Windows.Forms.TextBox();
            this.tBx_sendName = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tbx_sendEMailPassword = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tbx_sendEMailName = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.tbx_recvName2 = new System.Windows.Forms.TextBox();
            this.tbx_receviceEmailName2 = new System.Windows.Forms.TextBox();
            this.tbx_recvName = new System.Windows.Forms.TextBox();
            this.tbx_receviceEmailName = new System.Windows.Forms.TextBox();
            this.btn_applyemail = new System.Windows.Forms.Button();
            this.timer1by1Email = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox_1by1 = new System.Windows.Forms.CheckBox();
            this.checkBox_AlarmSend = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBox_Emailenable = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.timerAlarmEmail = new System.Windows.Forms.Timer(this.components);
            this.progressBar_emailRemain = new System.Windows.Forms.ProgressBar();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label_Remain = new System.Windows.Forms.Label();
            this.timer_1s = new System.Windows.Forms.Timer(this.components);
            this.label_MSG = new System.Windows.Forms.Label();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // lb_allmail
            // 
            resources.ApplyResources(this.lb_allmail, "lb_allmail");
            this.lb_allmail.ForeColor = System.Drawing.Color.Red;
            this.lb_allmail.Name = "lb_allmail";
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Controls.Add(this.textBox5);
            this.groupBox4.Controls.Add(this.textBox4);
            this.groupBox4.Controls.Add(this.comboBox_emailType);
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.tbx_say);
            this.groupBox4.Controls.Add(this.tBx_sendName);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.tbx_sendEMailPassword);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.tbx_sendEMailName);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.label2);
            this.groupBox5.Controls.Add(this.label_timer1by1emailInterval);
            this.groupBox5.Controls.Add(this.textBox_S_M_H);
            this.groupBox5.Controls.Add(this.hScrollBar_EmailInterval);
            this.groupBox5.Controls.Add(this.tbx_TimeInterval);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label_timer1by1emailInterval
            // 
            resources.ApplyResources(this.label_timer1by1emailInterval, "label_timer1by1emailInterval");
            this.label_timer1by1emailInterval.Name = "label_timer1by1emailInterval";
            // 
            // textBox_S_M_H
            // 
            resources.ApplyResources(this.textBox_S_M_H, "textBox_S_M_H");
            this.textBox_S_M_H.Name = "textBox_S_M_H";
            this.textBox_S_M_H.ReadOnly = true;
            // 
            // hScrollBar_EmailInterval
            // 
            resources.ApplyResources(this.hScrollBar_EmailInterval, "hScrollBar_EmailInterval");
            this.hScrollBar_EmailInterval.Maximum = 180;
            this.hScrollBar_EmailInterval.Minimum = 1;
            this.hScrollBar_EmailInterval.Name = "hScrollBar_EmailInterval";
            this.hScrollBar_EmailInterval.Value = 1;
            this.hScrollBar_EmailInterval.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_EmailInterval_Scroll);
            // 
            // tbx_TimeInterval
            // 
            resources.ApplyResources(this.tbx_TimeInterval, "tbx_TimeInterval");
            this.tbx_TimeInterval.Name = "tbx_TimeInterval";
            this.tbx_TimeInterval.ReadOnly = true;
            // 
            // textBox5
            // 
            resources.ApplyResources(this.textBox5, "textBox5");
            this.textBox5.BackColor = System.Drawing.Color.White;
            this.textBox5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox5.Name = "textBox5";
            this.textBox5.ReadOnly = true;
            // 
            // textBox4
            // 
            resources.ApplyResources(this.textBox4, "textBox4");
            this.textBox4.Name = "textBox4";
            this.textBox4.ReadOnly = true;
            // 
            // comboBox_emailType
            // 
            resources.ApplyResources(this.comboBox_emailType, "comboBox_emailType");
            this.comboBox_emailType.FormattingEnabled = true;
            this.comboBox_emailType.Items.AddRange(new object[] {
            resources.GetString("comboBox_emailType.Items"),
            resources.GetString("comboBox_emailType.Items1"),
            resources.GetString("comboBox_emailType.Items2"),
            resources.GetString("comboBox_emailType.Items3"),
            resources.GetString("comboBox_emailType.Items4")});
            this.comboBox_emailType.Name = "comboBox_emailType";
            this.comboBox_emailType.SelectedIndexChanged += new System.EventHandler(this.comboBox_emailType_SelectedIndexChanged);
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // tbx_say
            // 
            resources.ApplyResources(this.tbx_say, "tbx_say");
            this.tbx_say.Name = "tbx_say";
            // 
            // tBx_sendName
            // 
            resources.ApplyResources(this.tBx_sendName, "tBx_sendName");
            this.tBx_sendName.Name = "tBx_sendName";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // tbx_sendEMailPassword
            // 
            resources.ApplyResources(this.tbx_sendEMailPassword, "tbx_sendEMailPassword");
            this.tbx_sendEMailPassword.Name = "tbx_sendEMailPassword";
            this.tbx_sendEMailPassword.UseSystemPasswordChar = true;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // tbx_sendEMailName
            // 
            resources.ApplyResources(this.tbx_sendEMailName, "tbx_sendEMailName");
            this.tbx_sendEMailName.Name = "tbx_sendEMailName";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // tbx_recvName2
            // 
            resources.ApplyResources(this.tbx_recvName2, "tbx_recvName2");
            this.tbx_recvName2.Name = "tbx_recvName2";
            // 
            // tbx_receviceEmailName2
            // 
            resources.ApplyResources(this.tbx_receviceEmailName2, "tbx_receviceEmailName2");
            this.tbx_receviceEmailName2.Name = "tbx_receviceEmailName2";
            // 
            // tbx_recvName
            // 
            resources.ApplyResources(this.tbx_recvName, "tbx_recvName");
            this.tbx_recvName.Name = "tbx_recvName";
            // 
            // tbx_receviceEmailName
            // 
            resources.ApplyResources(this.tbx_receviceEmailName, "tbx_receviceEmailName");
            this.tbx_receviceEmailName.Name = "tbx_receviceEmailName";
            // 
            // btn_applyemail
            // 
            resources.ApplyResources(this.btn_applyemail, "btn_applyemail");
            this.btn_applyemail.Name = "btn_applyemail";
            this.btn_applyemail.UseVisualStyleBackColor = true;
            this.btn_applyemail.Click += new System.EventHandler(this.btn_applyemail_Click);
            // 
            // timer1by1Email
            // 
            this.timer1by1Email.Tick += new System.EventHandler(this.timer1by1Email_Tick);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.checkBox_1by1);
            this.groupBox1.Controls.Add(this.checkBox_AlarmSend);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkBox_1by1
            // 
            resources.ApplyResources(this.checkBox_1by1, "checkBox_1by1");
            this.checkBox_1by1.Name = "checkBox_1by1";
            this.checkBox_1by1.UseVisualStyleBackColor = true;
            this.checkBox_1by1.Click += new System.EventHandler(this.checkBox_1by1_Click);
            // 
            // checkBox_AlarmSend
            // 
            resources.ApplyResources(this.checkBox_AlarmSend, "checkBox_AlarmSend");
            this.checkBox_AlarmSend.Name = "checkBox_AlarmSend";
            this.checkBox_AlarmSend.UseVisualStyleBackColor = true;
            this.checkBox_AlarmSend.Click += new System.EventHandler(this.checkBox_AlarmSend_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.tbx_receviceEmailName);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.tbx_recvName);
            this.groupBox2.Controls.Add(this.tbx_receviceEmailName2);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.tbx_recvName2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // checkBox_Emailenable
            // 
            resources.ApplyResources(this.checkBox_Emailenable, "checkBox_Emailenable");
            this.checkBox_Emailenable.Name = "checkBox_Emailenable";
            this.checkBox_Emailenable.UseVisualStyleBackColor = true;
            this.checkBox_Emailenable.CheckedChanged += new System.EventHandler(this.checkBox_Emailenable_CheckedChanged);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.lb_allmail);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // timerAlarmEmail
            // 
            this.timerAlarmEmail.Interval = 5000;
            this.timerAlarmEmail.Tick += new System.EventHandler(this.timerAlarmEmail_Tick);
            // 
            // progressBar_emailRemain
            // 
            resources.ApplyResources(this.progressBar_emailRemain, "progressBar_emailRemain");
            this.progressBar_emailRemain.Maximum = 0;
            this.progressBar_emailRemain.Name = "progressBar_emailRemain";
            // 
            // groupBox6
            // 
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Controls.Add(this.label_Remain);
            this.groupBox6.Controls.Add(this.progressBar_emailRemain);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label_Remain
            // 
            resources.ApplyResources(this.label_Remain, "label_Remain");
            this.label_Remain.Name = "label_Remain";
            // 
            // timer_1s
            // 
            this.timer_1s.Interval = 1000;
            this.timer_1s.Tick += new System.EventHandler(this.timer_1s_Tick);
            // 
            // label_MSG
            // 
            resources.ApplyResources(this.label_MSG, "label_MSG");
            this.label_MSG.Name = "label_MSG";
            // 
            // Email
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_MSG);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.checkBox_Emailenable);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.btn_applyemail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Email";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Email_FormClosing);
            this.Load += new System.EventHandler(this.Email_Load);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lb_allmail;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.ComboBox comboBox_emailType;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox tbx_say;
        private System.Windows.Forms.TextBox tBx_sendName;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox tbx_recvName2;
        private System.Windows.Forms.TextBox tbx_receviceEmailName2;
        private System.Windows.Forms.TextBox tbx_recvName;
        private System.Windows.Forms.TextBox tbx_receviceEmailName;
        private System.Windows.Forms.TextBox tbx_sendEMailPassword;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbx_sendEMailName;
        private System.Windows.Forms.Button btn_applyemail;
        private System.Windows.Forms.Timer timer1by1Email;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox_1by1;
        private System.Windows.Forms.CheckBox checkBox_AlarmSend;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBox_Emailenable;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.HScrollBar hScrollBar_EmailInterval;
        private System.Windows.Forms.TextBox tbx_TimeInterval;
        private System.Windows.Forms.TextBox textBox_S_M_H;
        private System.Windows.Forms.Timer timerAlarmEmail;
        private System.Windows.Forms.ProgressBar progressBar_emailRemain;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label_Remain;
        private System.Windows.Forms.Timer timer_1s;
        private System.Windows.Forms.Label label_timer1by1emailInterval;
        private System.Windows.Forms.Label label_MSG;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
