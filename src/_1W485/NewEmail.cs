/*
 * Emails temperature readings from every device in DeviceCollection, either as a periodic full
 * report or as alarm mails for probes past their thresholds. Three WinForms timers drive it:
 * timer_1s counts a progress bar down once a second, timer1by1Email fires the periodic report and
 * timerAlarmEmail fires the alarm scan, and one scroll bar sets the period of both send timers. A
 * send tick first validates the addresses with checkemail, then starts a background thread. That
 * thread reads the boxes through Invoke, sends with SmtpClient, updates the shared success and
 * failure counters and restarts its timer. Settings.Default keeps every field between runs, and
 * closing the window only hides it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Net.Mail;
using System.Net;
using _1W485.Models;
using _RF4432.Properties;
using Timer = System.Windows.Forms.Timer;
namespace _1W485
{
 
    public class NewEmail : Form
    {
        /// <summary>
        /// Helper whose validAtSym decides, inside checkemail, whether a filled recipient box is
        /// accepted.
        /// </summary>
        private EvleNoHelp help = new EvleNoHelp();//邮箱帮助类型
        /// <summary>
        /// Owning main window. checkemail writes to its txtMessageBox when called with a nonzero
        /// argument, and closing clears its isgetfouse flag, so the owner must assign it before
        /// either of these can run.
        /// </summary>
        public MianForm mianForm = null;//主窗口
        /// <summary>
        /// Count of successful sends from both SendMail and SendbaojinMail. It is incremented on
        /// worker threads and shown as the part before the slash in lb_allmail. Nothing in this
        /// class resets it or jj.
        /// </summary>
        private int ii = 0;//发送成功总数
        /// <summary>
        /// Count of failed sends, meaning any exception thrown while setting credentials or
        /// sending. ii + jj gives the total shown after the slash.
        /// </summary>
        private int jj = 0;//发送失败总数

        private Label label_MSG;
        private GroupBox groupBox6;
        private Label label1;
        private Label label_Remain;
        private ProgressBar progressBar_emailRemain;
        private GroupBox groupBox3;
        private Label lb_allmail;
        private CheckBox checkBox_Emailenable;
        private GroupBox groupBox2;
        private Label label12;
        private TextBox tbx_receviceEmailName;
        private Label label19;
        private Label label24;
        private TextBox tbx_recvName;
        private TextBox tbx_receviceEmailName2;
        private Label label10;
        private TextBox tbx_recvName2;
        private GroupBox groupBox1;
        private CheckBox checkBox_1by1;
        private CheckBox checkBox_AlarmSend;
        private GroupBox groupBox4;
        private GroupBox groupBox5;
        private Label label2;
        private Label label_timer1by1emailInterval;
        private TextBox textBox_S_M_H;
        private HScrollBar hScrollBar_EmailInterval;
        private TextBox tbx_TimeInterval;
        private TextBox textBox5;
        private TextBox textBox4;
        private ComboBox comboBox_emailType;
        private Label label23;
        private Label label5;
        private Label label22;
        private TextBox tbx_say;
        private TextBox tBx_sendName;
        private Label label16;
        private TextBox tbx_sendEMailPassword;
        private Label label15;
        private Label label11;
        private TextBox tbx_sendEMailName;
        private Button btn_applyemail;
        /// <summary>
        /// Fires the periodic full report. Its Interval in milliseconds comes from the scroll bar
        /// or from the saved millisecond text, and the same value is copied to timerAlarmEmail.
        /// </summary>
        private Timer timer1by1Email;
        /// <summary>
        /// Fires the alarm scan. The designer starts it at 5000 ms, but Email_Load, the scroll
        /// handler and checkBox_AlarmSend_Click overwrite that with timer1by1Email's interval.
        /// </summary>
        private Timer timerAlarmEmail;
        /// <summary>
        /// One-second ticker that only drives the countdown display in jindu. It never triggers a
        /// send itself.
        /// </summary>
        private Timer timer_1s;
        private IContainer components = null;

        /// <summary>
        /// Alarm payload keyed by device address. It is rebuilt on every alarm tick on the UI
        /// thread and read by SendbaojinMail through GetAltermMsg inside Invoke.
        /// </summary>
        public Dictionary<string, List<Probe>> dicts;//待发送的报警探头

        /// <summary>
        /// Thread of the latest periodic send. timer1by1Email_Tick checks it so that a new send
        /// starts only after the previous one has stopped.
        /// </summary>
        private Thread byemail = null;

        /// <summary>
        /// Disposes the designer container, which owns the three timers created with it, and then
        /// runs the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    
        /// <summary>
        /// Designer-built layout with three settings that matter to the logic. The scroll bar spans
        /// 1 to 180 so hScrollBar2EmailTimerInterval can map it onto seconds, minutes and hours.
        /// The progress bar starts with Maximum 0, and timer_1s ticks every 1000 ms. The Click,
        /// CheckedChanged, Scroll and Tick handlers used below are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewEmail));
            this.label_MSG = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label_Remain = new System.Windows.Forms.Label();
            this.progressBar_emailRemain = new System.Windows.Forms.ProgressBar();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lb_allmail = new System.Windows.Forms.Label();
            this.checkBox_Emailenable = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tbx_receviceEmailName = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.tbx_recvName = new System.Windows.Forms.TextBox();
            this.tbx_receviceEmailName2 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbx_recvName2 = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox_1by1 = new System.Windows.Forms.CheckBox();
            this.checkBox_AlarmSend = new System.Windows.Forms.CheckBox();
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
            this.btn_applyemail = new System.Windows.Forms.Button();
            this.timer1by1Email = new System.Windows.Forms.Timer(this.components);
            this.timerAlarmEmail = new System.Windows.Forms.Timer(this.components);
            this.timer_1s = new System.Windows.Forms.Timer(this.components);
            this.groupBox6.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
           
            // 
            // label_MSG
            // 
            resources.ApplyResources(this.label_MSG, "label_MSG");
            this.label_MSG.Name = "label_MSG";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Controls.Add(this.label_Remain);
            this.groupBox6.Controls.Add(this.progressBar_emailRemain);
            resources.ApplyResources(this.groupBox6, "groupBox6");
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
            // progressBar_emailRemain
            // 
            resources.ApplyResources(this.progressBar_emailRemain, "progressBar_emailRemain");
            this.progressBar_emailRemain.Maximum = 0;
            this.progressBar_emailRemain.Name = "progressBar_emailRemain";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lb_allmail);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // lb_allmail
            // 
            resources.ApplyResources(this.lb_allmail, "lb_allmail");
            this.lb_allmail.ForeColor = System.Drawing.Color.Red;
            this.lb_allmail.Name = "lb_allmail";

            // 
            // checkBox_Emailenable
            // 
            resources.ApplyResources(this.checkBox_Emailenable, "checkBox_Emailenable");
            this.checkBox_Emailenable.Name = "checkBox_Emailenable";
            this.checkBox_Emailenable.UseVisualStyleBackColor = true;
            this.checkBox_Emailenable.CheckedChanged += new System.EventHandler(this.checkBox_Emailenable_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.tbx_receviceEmailName);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.tbx_recvName);
            this.groupBox2.Controls.Add(this.tbx_receviceEmailName2);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.tbx_recvName2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // tbx_receviceEmailName
            // 
            resources.ApplyResources(this.tbx_receviceEmailName, "tbx_receviceEmailName");
            this.tbx_receviceEmailName.Name = "tbx_receviceEmailName";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // tbx_recvName
            // 
            resources.ApplyResources(this.tbx_recvName, "tbx_recvName");
            this.tbx_recvName.Name = "tbx_recvName";
            // 
            // tbx_receviceEmailName2
            // 
            resources.ApplyResources(this.tbx_receviceEmailName2, "tbx_receviceEmailName2");
            this.tbx_receviceEmailName2.Name = "tbx_receviceEmailName2";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tbx_recvName2
            // 
            resources.ApplyResources(this.tbx_recvName2, "tbx_recvName2");
            this.tbx_recvName2.Name = "tbx_recvName2";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox_1by1);
            this.groupBox1.Controls.Add(this.checkBox_AlarmSend);
            resources.ApplyResources(this.groupBox1, "groupBox1");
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
            // groupBox4
            // 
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
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label2);
            this.groupBox5.Controls.Add(this.label_timer1by1emailInterval);
            this.groupBox5.Controls.Add(this.textBox_S_M_H);
            this.groupBox5.Controls.Add(this.hScrollBar_EmailInterval);
            this.groupBox5.Controls.Add(this.tbx_TimeInterval);
            resources.ApplyResources(this.groupBox5, "groupBox5");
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
            this.textBox5.BackColor = System.Drawing.Color.White;
            this.textBox5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBox5, "textBox5");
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
            this.comboBox_emailType.FormattingEnabled = true;
            this.comboBox_emailType.Items.AddRange(new object[] {
            resources.GetString("comboBox_emailType.Items"),
            resources.GetString("comboBox_emailType.Items1"),
            resources.GetString("comboBox_emailType.Items2"),
            resources.GetString("comboBox_emailType.Items3"),
            resources.GetString("comboBox_emailType.Items4")});
            resources.ApplyResources(this.comboBox_emailType, "comboBox_emailType");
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
            // timerAlarmEmail
            // 
            this.timerAlarmEmail.Interval = 5000;
            this.timerAlarmEmail.Tick += new System.EventHandler(this.timerAlarmEmail_Tick);
            // 
            // timer_1s
            // 
            this.timer_1s.Interval = 1000;
            this.timer_1s.Tick += new System.EventHandler(this.timer_1s_Tick);
            // 
            // NewEmail
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(207)))));
            this.Controls.Add(this.label_MSG);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.checkBox_Emailenable);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.btn_applyemail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewEmail";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Email_FormClosing);
            this.Load += new System.EventHandler(this.Email_Load);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

      
     
        /// <summary>
        /// Only builds the controls. Field values are loaded from settings in Email_Load when the
        /// form is first shown.
        /// </summary>
        public NewEmail()
        {
            InitializeComponent();
        }
        //更改显示
        public void changeText(Label lblTxt, int ii, int jj)//改变UI一些控件
        {
            // A bar at 0 is refilled to Maximum on the next jindu tick, so the countdown restarts
            // after every send attempt.
            progressBar_emailRemain.Value = 0;//进度条归零
            // Example: ii = 3 and jj = 1 show "3/4". The send threads reach this method through
            // Invoke, so it runs on the UI thread.
            lblTxt.Text = Convert.ToString(ii) + "/" + Convert.ToString((ii + jj));//显示发送成功数/总数
        }
        /// <summary>
        /// Type 0 disables the given send timer and the countdown together, and any other value
        /// enables both. The worker threads call it through Invoke, so the timers are switched on
        /// the UI thread while the worker blocks in Send.
        /// </summary>
        public void StopTimer(Timer timer, int type)//停止跨线程，计时器
        {
            if (type == 0)//停止
            {
                timer.Enabled = false;
                timer_1s.Enabled = false;

            }
            else
            {
                timer_1s.Enabled = true;
                timer.Enabled = true;
            }
        }
        //发送消息到邮箱
        public string sendMessageToEmail()
        {
            // Builds the periodic report body. Each device gets a header, and each DS18b20 or FM75
            // probe gets one tab-separated line. Other probe types are left out, and an empty
            // device list gives an empty string.
            string emailmessage = "";

            for (int i = 0; i < DeviceCollection.devicelist.Count; i++)//遍历所有主机
            {
                Device device = DeviceCollection.devicelist[i];//获取主机

                // The header is "Device:", the address and a colon, followed by a newline.
                emailmessage = emailmessage + "Device:" + device.Address + ":\n";

                    for (int k = 0; k < device.Probelist.Count; k++)
                {
                    Probe pro = device.Probelist[k];//获取探头
                    if (pro.Probetype == "DS18b20" || pro.Probetype == "FM75")//判断探头类型
                    {

                        string str1;
                        // Readings outside -50 to 120 print as "error" instead of a temperature.
                        if (pro.Tem >= -50 && pro.Tem <= 120)//合法范围
                        {
                            // Units false means Fahrenheit: 25 becomes 32 + 25 × 1.8 = 77.00F,
                            // formatted with two decimals. Celsius prints the raw value with its
                            // default ToString and a C.
                            if (Settings.Default.Units == false)
                            {
                                str1 = (32 + ((pro.Tem) * (1.8))).ToString("F2") + "F";//华氏
                            }

                            else
                            {
                                str1 = pro.Tem.ToString() + "C";//摄氏
                            }                        
                        }
                        else 
                        {
                            str1 = "error";//错误情况
                        }                      

                        // Example line: the ID, the name and 77.00F, separated by tabs and ending
                        // with a tab and a newline.
                        emailmessage = emailmessage + "ID:" + pro.ProbeId + "\tName:" + pro.ProbeName + "\tTemp:" + str1 + "\t\n";//拼接邮件内容
                        
                    }

                }

            }

            return emailmessage;
        }

        //发送报警信息
        public void SendbaojinMail()
        {
            // Alarm send, run on the thread that timerAlarmEmail_Tick starts. It builds the
            // message from dicts, which that tick filled just before starting the thread.
            MailMessage mailMessage = new MailMessage();
            // These are assigned inside the Invoke delegate below and used afterwards on this
            // worker thread to configure the SMTP client.
            string from = "", password = "", host = "";
            // This runs on a worker thread, so the boxes are read on the UI thread.
            this.Invoke((MethodInvoker)delegate
            {
                // The sender address is the user part plus the domain from textBox5, so user part
                // u and domain d give u@d. The same full address is later the credential user
                // name.
                from = tbx_sendEMailName.Text.Trim() + "@" + this.textBox5.Text.Trim();
                password = tbx_sendEMailPassword.Text.Trim();
                string to = tbx_receviceEmailName.Text.Trim();
                string to2 = tbx_receviceEmailName2.Text.Trim();          
                mailMessage.From = new MailAddress(from);
                // MailAddressCollection.Add accepts a comma-separated list, so two filled boxes
                // add both recipients in one call. With both boxes empty, no recipient is added.
                if (to != "" && to2 != "")//如果两个邮箱填了
                {
                    string str = to + "," + to2;
                    mailMessage.To.Add(str);//以,间隔拼接邮箱
                }
                else if (to != "")//一个
                {
                    mailMessage.To.Add(to);
                }
                else if (to2 != "")
                {
                    mailMessage.To.Add(to2);
                }
                // The subject is a fixed prefix plus the text of the sender display name box.
                string subject = "RF4432: " + tBx_sendName.Text;
                mailMessage.Subject = subject;
                // GetAltermMsg reads tbx_say, which is why the body is built here inside Invoke
                // and not on the worker.
                mailMessage.Body = GetAltermMsg(dicts);
                host = textBox4.Text.Trim();
            });
            // Port and SSL depend on the host text. The Gmail host gets port 587 with SSL. The one
            // host in the else-if keeps SmtpClient's default port without SSL. Every other host
            // gets SSL on the default port.
            SmtpClient smtpClient = new SmtpClient();
            smtpClient.Host = host;
            if (smtpClient.Host == "smtp.gmail.com")
            {
                smtpClient.Port = 587;
                smtpClient.EnableSsl = true;
            }
            else if (smtpClient.Host != "mail.obtafen.com")
            {
                smtpClient.EnableSsl = true;
            }
            try
            {
                // The credentials use the full sender address as the user name, with the trimmed
                // password box.
                smtpClient.Credentials = new NetworkCredential(from, password);//发送身份验证
                this.timer_1s.Enabled = false;
                this.timerAlarmEmail.Enabled = false;
                Stop st = new Stop(StopTimer);
                this.Invoke(st, new object[] { this.timerAlarmEmail, 0 });//停止定时器timerAlarmEmail，停止后，跨线程无法在该线程操作UI
                // Send blocks this worker until the server accepts the message or an exception is
                // thrown. Any exception is counted as a failure below.
                smtpClient.Send(mailMessage);//发送EMAIL
                ii++;
            }
            catch (SmtpException ex)//失败
            {
                jj++;
            }
            catch (Exception ex)
            {
                jj++;
            }
            finally
            {
                // Runs after success or failure alike. It shows the new counts and re-enables
                // timerAlarmEmail and timer_1s, so alarm checks resume after every attempt.
                changeUIValue ctext = new changeUIValue(changeText);
                this.Invoke(ctext, new object[] { lb_allmail, ii, jj });//更新UI
               
                Stop st = new Stop(StopTimer);
                this.Invoke(st, new object[] { this.timerAlarmEmail, 1 });//重新启动
                // Disposing here is possible because the synchronous Send has already returned or
                // thrown.
                mailMessage.Dispose();
                smtpClient.Dispose();
            }
        }
        /// <summary>
        /// This overload takes the body as an argument and sends asynchronously. It does not touch
        /// the success or failure counters.
        /// </summary>
        public void SendbaojinMail(string msgtext)
        {
            // Reads the boxes directly rather than through Invoke, so callers must be on the UI
            // thread.
            MailMessage mailMessage = new MailMessage();
            string from = tbx_sendEMailName.Text.Trim() + "@" + this.textBox5.Text.Trim();
            string password = tbx_sendEMailPassword.Text.Trim();
            string to = tbx_receviceEmailName.Text.Trim();
            string to2 = tbx_receviceEmailName2.Text.Trim();          
            mailMessage.From = new MailAddress(from);
            if (to != "" && to2 != "")
            {
                string str = to + "," + to2;
                mailMessage.To.Add(str);
            }
            else if (to != "")
            {
                mailMessage.To.Add(to);
            }
            else if (to2 != "")
            {
                mailMessage.To.Add(to2);
            }
            string subject = "RF4432: " + tBx_sendName.Text;
            mailMessage.Subject = subject;
            mailMessage.Body =msgtext;
            SmtpClient smtpClient = new SmtpClient();
            smtpClient.Host = textBox4.Text.Trim();
            if (smtpClient.Host == "smtp.gmail.com")
            {
                smtpClient.Port = 587;
                smtpClient.EnableSsl = true;
            }
            else if (smtpClient.Host != "mail.obtafen.com")
            {
                smtpClient.EnableSsl = true;
            }
            // Remembers whether the countdown was running, so the line after the try can restore
            // it exactly as it was.
            bool countdown = this.timer_1s.Enabled;
            try
            {
                smtpClient.Credentials = new NetworkCredential(from, password);
                this.timer_1s.Enabled = false;
                // SendAsync returns before delivery, so only errors raised while starting the send
                // reach the catch blocks.
                smtpClient.SendAsync(mailMessage, null);
            }
            catch (SmtpException ex)
            {               
            }
            catch (Exception ex)
            {
            }
            // Restored right after the send is queued, so the countdown pauses only for that
            // moment.
            this.timer_1s.Enabled = countdown;
        }

        //取警报内容
        public string GetAltermMsg(Dictionary<string,List<Probe>> probelist)
        {
            // Concatenates one GetMsg block for each alarming probe, device by device in the
            // dictionary's enumeration order. An empty dictionary gives an empty body.
            string msg = "";
            foreach (string str in probelist.Keys)
            {
                List<Probe> list = probelist[str];
                foreach (Probe probe0 in list)
                {
                    msg += GetMsg(str, probe0);
                }
            }
            return msg;
        }

        //事件组合
        public string GetMsg(string address, Probe tantou)
        {
            // Uses the same -50 to 120 range and unit rule as sendMessageToEmail, so a reading of
            // 25 in Fahrenheit mode shows as 77.00F.
            string wendu = "";
            if (tantou.Tem >= -50 && tantou.Tem <= 120)
            {
                if (Settings.Default.Units == false)
                {
                    wendu = (32 + ((tantou.Tem) * (1.8))).ToString("F2") + "F";//华式
                }

                else
                {
                    wendu = tantou.Tem.ToString() + "C";//摄式
                }
            }
            else
            {
                wendu = "error";
            }
            string msg = "";
            // A non-empty tbx_say becomes a first line ending in a colon. Each block stamps the
            // local time when the text is built, not when the mail is delivered.
            if (tbx_say.Text != "")
            {
                msg = tbx_say.Text + ":" + "\nDevice:" + address + "\nID:" + tantou.ProbeId + ",\tName:" + tantou.ProbeName + ",\tTem:" + wendu + ",\tTime:" + DateTime.Now + "\n";//组合消息
            }
            else
            {
                msg = "Device:" + address + "\nID:" + tantou.ProbeId + ",\tName:" + tantou.ProbeName + ",\tTem:" + wendu + ",\tTime:" + DateTime.Now + "\n";
            }
            return msg;
        }
        //操作完成
        public void SendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Has the AsyncCompletedEventHandler signature and builds a status string from the
            // cancel flag, the error and the user-state token.
            string strerror = "";
            //Get the Token returned to identify this asnchronous operation.
            string token = (string)e.UserState;
            if (e.Cancelled)
            {
                strerror = token + " Send canceled."; //操作取消
            }
            if (e.Error != null)
            {
                strerror = token + " " + e.Error.ToString() + " ";//操作失败
            }
            else
            {
                 strerror = "Message sent.";//操作成功

            }
        }
        //发送消息
        public void SendMail()
        {
            // Periodic send, run on the thread that timer1by1Email_Tick starts. It follows the
            // alarm send step for step, but its body is the full device report from
            // sendMessageToEmail.
            MailMessage mailMessage = new MailMessage();
            string from = "", password = "", host = "";
            // This runs on a worker thread, so the boxes are read on the UI thread.
            this.Invoke((MethodInvoker)delegate
            {
                from = tbx_sendEMailName.Text.Trim() + "@" + this.textBox5.Text.Trim();
                password = tbx_sendEMailPassword.Text.Trim();
                string to =tbx_receviceEmailName.Text.Trim();
                string to2 = tbx_receviceEmailName2.Text.Trim();
                mailMessage.From = new MailAddress(from);
                if (to != "" && to2 != "")
                {
                    string str = to + "," + to2;
                    mailMessage.To.Add(str);             
                }
                else if (to != "")
                {
                    mailMessage.To.Add(to);
                }
                else if (to2 != "")
                {
                    mailMessage.To.Add(to2);             
                }
                string subject = "RF4432: " + tBx_sendName.Text;
                mailMessage.Subject = subject;
                // Example: tbx_say "Lab" puts "Lab:" on its own line ahead of the device report.
                // An empty box sends the report alone.
                if (tbx_say.Text != "")
                {
                    mailMessage.Body = tbx_say.Text + ":\n" + sendMessageToEmail();
                }
                else
                {
                    mailMessage.Body = sendMessageToEmail();//获取所有主机内容
                }
                host = textBox4.Text.Trim();
            });
            // Same host rules as the alarm send: port 587 with SSL for the Gmail host, no SSL for
            // the one host in the else-if, and SSL everywhere else.
            SmtpClient smtpClient = new SmtpClient();
            smtpClient.Host = host;
            if (smtpClient.Host == "smtp.gmail.com")
            {
                smtpClient.Port = 587;
                smtpClient.EnableSsl = true;//设置加密连接
            }
            else if (smtpClient.Host != "mail.obtafen.com")
            {
                smtpClient.EnableSsl = true;
            }
            try
            {
              smtpClient.Credentials = new NetworkCredential(from, password);//发送时再取一次验证信息
              // Pausing timer1by1Email and the countdown before the blocking Send keeps new ticks
              // from arriving while this send is still in progress.
              Stop st = new Stop(StopTimer);
              this.Invoke(st, new object[] { this.timer1by1Email, 0 });//暂停计数器timer1by1Email
              smtpClient.Send(mailMessage);//发送
              ii++;
            }
            catch (SmtpException ex)
            {
                jj++;
            }
            catch (Exception ex)
            {
                jj++;
            }
            finally
            {
                // The counters are shared with the alarm send, so lb_allmail shows periodic and
                // alarm results together.
                changeUIValue ctext = new changeUIValue(changeText);
                this.Invoke(ctext, new object[] { lb_allmail, ii, jj });//领域UI显示发送成功数
                Stop st = new Stop(StopTimer);
                this.Invoke(st, new object[] { this.timer1by1Email, 1 });//重新启动计数器timer1by1Email,单独起一个timer
                mailMessage.Dispose();
                smtpClient.Dispose();
            }
        }

        //检验邮箱合法性
        public bool checkemail(int i)
        {
            // Checked before each send. The sender user part, password and provider combo must be
            // non-empty, and at least one recipient must be filled and pass help.validAtSym. Any
            // failure disables all three timers, reports the problem and returns false. Argument 0
            // reports with a MessageBox, and any other value appends to the main window's message
            // box.
            if (tbx_sendEMailName.Text.Trim() != "" && tbx_sendEMailPassword.Text.Trim() != "" && comboBox_emailType.Text.Trim() != "")
            {
                // Two empty recipient boxes are rejected even when every sender field is complete.
                if (tbx_receviceEmailName.Text.Trim() == "" && tbx_receviceEmailName2.Text.Trim() == "")
                {
                    // The timers stop before the modal box appears. A WinForms timer keeps ticking
                    // while MessageBox pumps messages and would otherwise raise the same warning
                    // again.
                    if (timer1by1Email.Enabled)
                    {
                        timer1by1Email.Enabled = false;
                    }
                    if (timerAlarmEmail.Enabled)
                    {
                        timerAlarmEmail.Enabled = false;
                    }
                    if (timer_1s.Enabled)
                    {
                        timer_1s.Enabled = false;
                    }
                    if ( i == 0)
                    {
                        if (_RF4432.Properties.Settings.Default.Language)
                        {
                            Application.DoEvents();
                            MessageBox.Show("Please enter the recipient's mailbox");
                        }
                        else
                        {
                            Application.DoEvents();
                            MessageBox.Show("请输入接收邮箱");
                        }
                    }
                    else
                    {
                        if (_RF4432.Properties.Settings.Default.Language)
                        {
                            this.mianForm.txtMessageBox.AppendText("Please enter the recipient's mailbox!");
                        }
                        else
                        {
                            this.mianForm.txtMessageBox.AppendText("请输入接收邮箱");
                        }
                    }
                    return false;
                }
                else
                {
                    // Each filled box is checked on its own, and an empty box does not fail. One
                    // valid address is therefore enough.
                    bool email1Valid = true;
                    if (tbx_receviceEmailName.Text.Trim() != "")
                    {
                        if (help.validAtSym(tbx_receviceEmailName.Text) == true)
                        {
                            email1Valid = true;
                        }
                        else
                        {
                            email1Valid = false;
                            // Focus and selection place the rejected address ready to be retyped.
                            tbx_receviceEmailName.Focus();
                            tbx_receviceEmailName.SelectAll();
                            if (timer1by1Email.Enabled)
                            {
                                timer1by1Email.Enabled = false;
                            }
                            if (timerAlarmEmail.Enabled)
                            {
                                timerAlarmEmail.Enabled = false;
                            }
                            if (timer_1s.Enabled)
                            {
                                timer_1s.Enabled = false;
                            }
                            if (i == 0)
                            {
                                if (_RF4432.Properties.Settings.Default.Language)
                                {
                                    Application.DoEvents();
                                    MessageBox.Show("E-mail 1 format is not correct");

                                }
                                else
                                {
                                    Application.DoEvents();
                                    MessageBox.Show("邮箱1格式不正确");
                                }
                            }
                            else
                            {
                                if (_RF4432.Properties.Settings.Default.Language)
                                {
                                    this.mianForm.txtMessageBox.AppendText("E-mail 1 format is not correct");

                                }
                                else
                                {
                                    this.mianForm.txtMessageBox.AppendText("邮箱1格式不正确");
                                }               
                            }
                        }
                    }
                    // If both boxes are invalid, both messages appear and the second box ends up
                    // with the focus.
                    bool email2Valid = true;
                    if (tbx_receviceEmailName2.Text.Trim() != "")
                    {
                        if (help.validAtSym(tbx_receviceEmailName2.Text) == true)
                        {
                            email2Valid = true;
                        }
                        else
                        {
                            email2Valid = false;
                            tbx_receviceEmailName2.Focus();
                            tbx_receviceEmailName2.SelectAll();
                            if (timer1by1Email.Enabled)
                            {
                                timer1by1Email.Enabled = false;
                            }
                            if (timerAlarmEmail.Enabled)
                            {
                                timerAlarmEmail.Enabled = false;
                            }
                            if (timer_1s.Enabled)
                            {
                                timer_1s.Enabled = false;
                            }
                            if (i == 0)
                            {
                                if (_RF4432.Properties.Settings.Default.Language)
                                {
                                    MessageBox.Show("E-mail 2 format is not correct");
                                }
                                else
                                {
                                    MessageBox.Show("邮箱2格式不正确");
                                }
                            }
                            else
                            {
                                if (_RF4432.Properties.Settings.Default.Language)
                                {
                                    this.mianForm.txtMessageBox.AppendText("E-mail 2 format is not correct");
                                }
                                else
                                {
                                    this.mianForm.txtMessageBox.AppendText("邮箱2格式不正确");
                                }                     
                            }
                       
                        }                  
                    }
                    // True only when every filled recipient box passed. The sender fields were
                    // already checked by the outer condition.
                    return (email1Valid && email2Valid);
                }                                  
            }
            else
            {
                // When the sender fields are incomplete, focus goes to the sender name box
                // whichever of the three fields was empty.
                tbx_sendEMailName.Focus();
                if (timer1by1Email.Enabled)
                {
                    timer1by1Email.Enabled = false;
                }
                if (timerAlarmEmail.Enabled)
                {
                    timerAlarmEmail.Enabled = false;
                }
                if (timer_1s.Enabled)
                {
                    timer_1s.Enabled = false;
                }
                if (i == 0)
                {
                    if (_RF4432.Properties.Settings.Default.Language)
                    {
                        Application.DoEvents();
                        MessageBox.Show("Please enter the email sent");
                    }
                    else
                    {
                        Application.DoEvents();
                        MessageBox.Show("请输入发送的Email");
                    }
                }
                else
                {
                    if (_RF4432.Properties.Settings.Default.Language)
                    {
                        this.mianForm.txtMessageBox.AppendText("Please enter the email sent");
                    }
                    else
                    {
                        this.mianForm.txtMessageBox.AppendText("请输入发送的Email");
                    }                   
                }
                return false;
            }             
        }
        //设置保存按钮
        private void btn_applyemail_Click(object sender, EventArgs e)
        {
            // Saves every box, both mode flags, the scroll position and the three interval texts.
            // txthaomiao keeps the millisecond text that Email_Load parses to set both timers.
            _RF4432.Properties.Settings.Default.fromemail = tbx_sendEMailName.Text.Trim();
            _RF4432.Properties.Settings.Default.fromemailpassword = tbx_sendEMailPassword.Text.Trim();
            _RF4432.Properties.Settings.Default.toemail2 = tbx_receviceEmailName2.Text.Trim();
            _RF4432.Properties.Settings.Default.toemail = tbx_receviceEmailName.Text.Trim();
            // mailpop3smtp holds the domain used after @ and popsmtp holds the SMTP host.
            // Email_Load reads them back into textBox5 and textBox4.
            _RF4432.Properties.Settings.Default.mailpop3smtp = this.textBox5.Text.Trim();
            _RF4432.Properties.Settings.Default.receiverName = tbx_recvName.Text.Trim();
            _RF4432.Properties.Settings.Default.receiverName2 = tbx_recvName2.Text.Trim();
            _RF4432.Properties.Settings.Default.sendName = tBx_sendName.Text.Trim();
            _RF4432.Properties.Settings.Default.popsmtp = textBox4.Text.Trim();
            _RF4432.Properties.Settings.Default.Email_1by1Flag = this.checkBox_1by1.Checked;
            _RF4432.Properties.Settings.Default.Email_AlarmFlag = this.checkBox_AlarmSend.Checked;
            _RF4432.Properties.Settings.Default.Email_enableFlag = this.checkBox_Emailenable.Checked;
            _RF4432.Properties.Settings.Default.Email_hScrollBar = this.hScrollBar_EmailInterval.Value;
            _RF4432.Properties.Settings.Default.txthaomiao = this.label_timer1by1emailInterval.Text;
            _RF4432.Properties.Settings.Default.txttime = this.tbx_TimeInterval.Text;
            _RF4432.Properties.Settings.Default.txttimeunit = this.textBox_S_M_H.Text;
            _RF4432.Properties.Settings.Default.Save();
        }

        //邮件类型选择框事件
        private void comboBox_emailType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each of the five items puts an SMTP host in textBox4 and the matching address domain
            // in textBox5. textBox4 becomes SmtpClient.Host, and textBox5 becomes the part after @
            // in the sender. An index outside 0 to 4, such as -1, changes nothing.
            switch (comboBox_emailType.SelectedIndex)
            {
                case 0:
                    textBox4.Text = "smtp.live.com";
                    textBox5.Text = "live.cn";
                    break;
                case 1:
                    textBox4.Text = "smtp.live.com";
                    textBox5.Text = "msn.com";
                    break;
                case 2:
                    textBox4.Text = "smtp.gmail.com";
                    textBox5.Text = "gmail.com";
                    break;
                case 3:
                    textBox4.Text = "mail.obtafen.com";
                    textBox5.Text = "obtafen.com";
                    break;
                case 4:
                    textBox4.Text = "smtp.163.com";
                    textBox5.Text = "163.com";
                    break ;

            }
        }

        //关联两个进度条，反之亦然
        private void hScrollBar2EmailTimerInterval()
        {

            // Maps the 1 to 180 scroll value onto three ranges: 1–60 are seconds, 61–120 are
            // minutes 1–60, and 121–180 are hours 1–60. Example: 30 gives 30 seconds and 30000 ms
            // for both send timers.
            if (hScrollBar_EmailInterval.Value <= 60)
            {
                //60s内

                tbx_TimeInterval.Text =Convert.ToString(hScrollBar_EmailInterval.Value);
                textBox_S_M_H.Text = "seconds";
                timer1by1Email.Interval = hScrollBar_EmailInterval.Value * 1000;
                this.timerAlarmEmail.Interval = hScrollBar_EmailInterval.Value * 1000;
		// label_timer1by1emailInterval holds the interval in milliseconds as text. It is saved as
		// txthaomiao and parsed back by Email_Load and the checkbox handlers.
		label_timer1by1emailInterval.Text = Convert.ToString(timer1by1Email.Interval);
		// label_Remain shows the period in seconds.
		label_Remain.Text = tbx_TimeInterval.Text;
            }
            if (hScrollBar_EmailInterval.Value > 60 && hScrollBar_EmailInterval.Value <= 120)
            {
                
                // Example: 75 gives 15 minutes, label_Remain 900 seconds, and 900000 ms for both
                // send timers.
                tbx_TimeInterval.Text = Convert.ToString(hScrollBar_EmailInterval.Value - 60);
                textBox_S_M_H.Text = "minuts";
                label_Remain.Text = (Convert.ToInt32(tbx_TimeInterval.Text)*60).ToString();
                label_timer1by1emailInterval.Text = (Convert.ToInt32(label_Remain.Text) * 1000).ToString();
                //发送时间间隔
                timer1by1Email.Interval = Convert.ToInt32(label_timer1by1emailInterval.Text);
                this.timerAlarmEmail.Interval = Convert.ToInt32(label_timer1by1emailInterval.Text);
                
            }
            if (hScrollBar_EmailInterval.Value > 120 && hScrollBar_EmailInterval.Value <= 180)
            {
                // Example: 130 gives 10 hours, 36000 seconds and 36000000 ms. The top value, 180,
                // gives 216000000 ms, which still fits an int Interval.
                tbx_TimeInterval.Text = Convert.ToString(hScrollBar_EmailInterval.Value - 120);
                textBox_S_M_H.Text = "hours";
                label_Remain.Text = (Convert.ToInt32(tbx_TimeInterval.Text) * 3600).ToString();
                label_timer1by1emailInterval.Text = (Convert.ToInt32(label_Remain.Text) * 1000).ToString();
                //发送时间间隔
                timer1by1Email.Interval = Convert.ToInt32(label_timer1by1emailInterval.Text);
                this.timerAlarmEmail.Interval = Convert.ToInt32(label_timer1by1emailInterval.Text);
            }

            // Keeps the countdown bar's full length equal to the period in seconds, for example
            // 900 for 15 minutes.
            progressBar_emailRemain.Maximum = timer1by1Email.Interval / 1000;
            
        }

        //邮件发送界面已打开
        private void checkBox_Emailenable_CheckedChanged(object sender, EventArgs e)
        {
            // Master switch. Turning it on starts whichever send mode is checked and fills the
            // countdown bar. Turning it off stops all three timers but leaves the mode checkboxes
            // as they were.
            if (checkBox_Emailenable.Checked == true)//打开事件
            {
                groupBox1.Enabled = true;
                _RF4432.Properties.Settings.Default.Email_enableFlag = true;
                if (checkBox_1by1.Checked == true)//单次发送选中
                {
                    timer_1s.Enabled = true;//进度条计时开启
                    timer1by1Email.Enabled = true;
                    //进度条最大值与时间间隔一致，满格状态
                    progressBar_emailRemain.Maximum = timer1by1Email.Interval / 1000;
                    progressBar_emailRemain.Value = progressBar_emailRemain.Maximum;//满格
                } if (checkBox_AlarmSend.Checked == true)//报警发送选中
                {
                    // This check is a separate if, not an else-if, so with both modes checked this
                    // block runs last and its interval sets the bar.
                    progressBar_emailRemain.Maximum = timerAlarmEmail.Interval / 1000;//进度条最大值与时间间隔一致
                    progressBar_emailRemain.Value = progressBar_emailRemain.Maximum;//满格
                    label_Remain.Text = progressBar_emailRemain.Value.ToString();
                    timer_1s.Enabled = true;//进度条计时开启
                    timerAlarmEmail.Enabled = true;
                }
            }
            else
            {
                groupBox1.Enabled = false;//发送选择选项关闭
                _RF4432.Properties.Settings.Default.Email_enableFlag = false;
                timer_1s.Enabled = false;
                timer1by1Email.Enabled = false;//关闭计时
                timerAlarmEmail.Enabled = false;
                progressBar_emailRemain.Value = 0;//进度条归零
                // Shows the configured period in seconds, taken from the millisecond label, so
                // 900000 gives 900. The label must hold an integer, or Convert.ToInt32 throws.
                label_Remain.Text = (Convert.ToInt32(label_timer1by1emailInterval.Text) / 1000).ToString();//时间间隔，为请求间隔
            }
            // Saving here keeps the enable state across restarts even without pressing the apply
            // button.
            _RF4432.Properties.Settings.Default.Save();
        }

        //进度条滚动条改变
        private void hScrollBar_EmailInterval_Scroll(object sender, ScrollEventArgs e)
        {
            // Recomputes both intervals, the labels and the bar length from the scroll position.
            hScrollBar2EmailTimerInterval();//同时改变定时器及进度条
            timerAlarmEmail.Interval = timer1by1Email.Interval;//为报警定时器赋相同属性
        }

        //选择报警发送事件
        private void checkBox_AlarmSend_Click(object sender, EventArgs e)
        {
            // Runs only on user clicks, because setting Checked in code does not raise Click. The
            // periodic interval is copied here so both modes share one period.
            timerAlarmEmail.Interval = timer1by1Email.Interval;
            label_Remain.Text = Convert.ToString(timerAlarmEmail.Interval / 1000);//设置
            if (checkBox_AlarmSend.Checked == true)//报警发送已打开
            {
                // Locking the scroll bar keeps the period fixed while alarm mode runs.
                hScrollBar_EmailInterval.Enabled = false;//时间间隔滚动条不可改变时间间隔
                _RF4432.Properties.Settings.Default.Email_AlarmFlag = true;
                progressBar_emailRemain.Maximum = timerAlarmEmail.Interval / 1000;
                progressBar_emailRemain.Value = timerAlarmEmail.Interval / 1000;
                timerAlarmEmail.Enabled = true;//报警发送定时器开启
                timer_1s.Enabled = true;//进度条计时器开启，否则不会进度条滚动
                if (checkBox_1by1.Checked == true)//单次发送已选中
                {
                    // Setting Checked in code does not run checkBox_1by1_Click, so the periodic
                    // timer and its flag are switched off here directly. This keeps the two modes
                    // mutually exclusive.
                    checkBox_1by1.Checked = false;//报警发送选中，单次发送框选中失效
                    timer1by1Email.Enabled = false;//单次发送定时器关闭
                    _RF4432.Properties.Settings.Default.Email_1by1Flag = false;
                }
            }
            else
            {
                // Unchecking unlocks the scroll bar, stops the alarm timer and countdown, and
                // empties the bar.
                hScrollBar_EmailInterval.Enabled = true;
                timerAlarmEmail.Enabled = false;
                timer_1s.Enabled = false;
                progressBar_emailRemain.Value = 0;
                _RF4432.Properties.Settings.Default.Email_AlarmFlag = false;
            }
            _RF4432.Properties.Settings.Default.Save();
        }

        //单次发送事件
        private void checkBox_1by1_Click(object sender, EventArgs e)
        {
            // Mirrors the alarm checkbox handler. The remaining seconds come from the millisecond
            // label, so 30000 gives 30.
            label_Remain.Text =(Convert.ToInt32(label_timer1by1emailInterval.Text)/1000).ToString();//设置
            if (checkBox_1by1.Checked == true)//单次发送开启
            {
                hScrollBar_EmailInterval.Enabled = false;
                _RF4432.Properties.Settings.Default.Email_1by1Flag = true;
                progressBar_emailRemain.Maximum = timer1by1Email.Interval / 1000;
                progressBar_emailRemain.Value = timer1by1Email.Interval / 1000;
                timer1by1Email.Enabled = true;//时间间隔可操作
                timer_1s.Enabled = true;//进度条可滚动
                timer_1s.Start();
                if (checkBox_AlarmSend.Checked == true)//报警发送框选中，取消选中
                {
                    // Unchecking the alarm box in code does not run its Click handler, so the
                    // alarm timer and flag are turned off here.
                    checkBox_AlarmSend.Checked = false;
                    timerAlarmEmail.Enabled = false;//关闭报警发送
                    _RF4432.Properties.Settings.Default.Email_AlarmFlag = false;
                }
            }
            else
            {
                hScrollBar_EmailInterval.Enabled = true;
                _RF4432.Properties.Settings.Default.Email_1by1Flag = false;
                timer_1s.Enabled = false;
                timer1by1Email.Enabled = false;//关闭
                progressBar_emailRemain.Value = 0;//归零
            }
            _RF4432.Properties.Settings.Default.Save();
        }

        //进度条转动
        public void jindu()//控制线程
        {
            // One countdown step per second. The bar drops by one and refills to Maximum once it
            // reaches 0: with Maximum 30 the label reads 29, 28, … 0, then 30. It only displays
            // time, while the send timers fire on their own Interval.
            if (this.progressBar_emailRemain.Value > 0)
            {
                this.progressBar_emailRemain.Value--;               
            }
            else
            {
                this.progressBar_emailRemain.Value = this.progressBar_emailRemain.Maximum;//重置进度条
            }
            label_Remain.Text = Convert.ToString(this.progressBar_emailRemain.Value);
            // Refreshes the millisecond label from the live timer interval.
            label_timer1by1emailInterval.Text = Convert.ToString(this.timer1by1Email.Interval);
        }
        //进度条转动
        public void jishi()//跨线程控制线程
        {
            // Runs jindu on the UI thread through Invoke, for callers on other threads.
            xianshijindu ascss = new xianshijindu(jindu);
            this.Invoke(ascss);
        }
        //1s时间间隔自动转动的方法
        private void timer_1s_Tick(object sender, EventArgs e)
        {
            // Tick handlers run on the UI thread, so jindu is called directly without Invoke.
            jindu();
        }

        //界面加载事件
        private void Email_Load(object sender, EventArgs e)
        {
            // Restores every field from Settings.Default, then derives both timer intervals from
            // the saved millisecond text. txthaomiao must parse as an integer, or the Convert
            // calls below throw.
            tbx_sendEMailName.Text = _RF4432.Properties.Settings.Default.fromemail;//从配置数据读发送邮箱
            tbx_sendEMailPassword.Text = _RF4432.Properties.Settings.Default.fromemailpassword;//发送邮箱密码
            tbx_receviceEmailName2.Text = _RF4432.Properties.Settings.Default.toemail2;//接收
            tbx_receviceEmailName.Text = _RF4432.Properties.Settings.Default.toemail;
            this.textBox5.Text = _RF4432.Properties.Settings.Default.mailpop3smtp;//服务商
            tbx_recvName.Text = _RF4432.Properties.Settings.Default.receiverName;
            tbx_recvName2.Text = _RF4432.Properties.Settings.Default.receiverName2;
            tBx_sendName.Text = _RF4432.Properties.Settings.Default.sendName;
            textBox4.Text = _RF4432.Properties.Settings.Default.popsmtp;
            // Setting these Checked values does not run their Click handlers. That is why the
            // countdown setup for each mode is repeated at the end of this method.
            checkBox_1by1.Checked = _RF4432.Properties.Settings.Default.Email_1by1Flag;
            checkBox_AlarmSend.Checked = _RF4432.Properties.Settings.Default.Email_AlarmFlag;
            checkBox_Emailenable.Checked = _RF4432.Properties.Settings.Default.Email_enableFlag;
            hScrollBar_EmailInterval.Value = _RF4432.Properties.Settings.Default.Email_hScrollBar;
             this.label_timer1by1emailInterval.Text= _RF4432.Properties.Settings.Default.txthaomiao;
            tbx_TimeInterval.Text = _RF4432.Properties.Settings.Default.txttime;
            textBox_S_M_H.Text= _RF4432.Properties.Settings.Default.txttimeunit;
            comboBox_emailType.Text= _RF4432.Properties.Settings.Default.mailpop3smtp;
            label_Remain.Text = (Convert.ToInt32(label_timer1by1emailInterval.Text) / 1000).ToString();
            // The alarm timer always shares the periodic interval.
            timer1by1Email.Interval = Convert.ToInt32(label_timer1by1emailInterval.Text);
            timerAlarmEmail.Interval = timer1by1Email.Interval;
            if (checkBox_Emailenable.Checked == true)
            {
                groupBox1.Enabled = true;
            }
            else
            {
                groupBox1.Enabled = false;
            }
            // Only the countdown and the scroll-bar lock are restored here. When the saved enable
            // flag was true, setting checkBox_Emailenable above raised CheckedChanged, which
            // started the send timer for the checked mode.
            if (checkBox_1by1.Checked == true && checkBox_Emailenable.Checked == true)
            {
                progressBar_emailRemain.Maximum = timer1by1Email.Interval / 1000;
                progressBar_emailRemain.Value = timer1by1Email.Interval / 1000;
                timer_1s.Enabled = true;
                hScrollBar_EmailInterval.Enabled = false;
            }
            if (checkBox_AlarmSend.Checked == true && checkBox_Emailenable.Checked == true)
            {
                label_Remain.Text = Convert.ToString(timerAlarmEmail.Interval / 1000);
                progressBar_emailRemain.Maximum = timerAlarmEmail.Interval / 1000;
                progressBar_emailRemain.Value = timerAlarmEmail.Interval / 1000;
                timer_1s.Enabled = true;
                hScrollBar_EmailInterval.Enabled = false;
            }
        }

        //界面关闭事件
        private void Email_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close and hiding the window keeps this instance and its timers alive.
            // Sends continue while the window is hidden, and the same form can be shown again.
            mianForm.isgetfouse = false;//焦点问题重要，取消选中主窗口
            this.Hide();//隐藏
            e.Cancel = true;
        }

        //单次发送Email方法  !!重点!!
        private void timer1by1Email_Tick(object sender, EventArgs e)
        {
            // Periodic tick on the UI thread. After validation it either ends the mode when there
            // are no devices or starts a single background SendMail thread.
            if (checkemail(0))
            {
                if (DeviceCollection.devicelist.Count == 0)//主机为空
                {
                    // The timer is disabled before the modal message box so it cannot tick again
                    // while the box is open.
                    timer1by1Email.Enabled = false;//停计时器
                    checkBox_1by1.Checked = false;
                    timer_1s.Enabled = false;
                    _RF4432.Properties.Settings.Default.Email_1by1Flag = false;
                    _RF4432.Properties.Settings.Default.Save();
                    progressBar_emailRemain.Value = 0;
                    hScrollBar_EmailInterval.Enabled = true;
                    label_Remain.Text = this.progressBar_emailRemain.Maximum.ToString();
                    if (_RF4432.Properties.Settings.Default.Language)
                    {
                        MessageBox.Show("No equipment, check equipment");
                    }
                    else
                        MessageBox.Show("无设备，请检查设备！");
                }
                else if (byemail == null || byemail.ThreadState == System.Threading.ThreadState.Stopped )//每隔一段时间会启一个线程
                {
                    // A tick that arrives while the previous thread is still running starts
                    // nothing. IsBackground lets the process exit without waiting for a send.
                    byemail = new System.Threading.Thread(SendMail);
                    byemail.IsBackground = true;
                    byemail.Start();
                }
            }
            else
            {
                // Failed validation ends periodic mode. Any send thread is aborted, and the
                // checkbox, saved flag, bar and scroll bar are reset.
                if (byemail != null) byemail.Abort();
                timer1by1Email.Enabled = false;
                checkBox_1by1.Checked = false;
                progressBar_emailRemain.Value = 0;
                hScrollBar_EmailInterval.Enabled = true;
                _RF4432.Properties.Settings.Default.Email_1by1Flag = false;
                _RF4432.Properties.Settings.Default.Save();
                timer_1s.Enabled = false;//计时器
            }
        }
        //操作控件值
        public void handlcontrol()
        {
            // Turns alarm mode fully off: stops the alarm timer and the countdown, clears the
            // saved flag and the checkbox, and shows the full period in the label.
            timerAlarmEmail.Enabled = false;
            timer_1s.Enabled = false;
            progressBar_emailRemain.Value = 0;
            _RF4432.Properties.Settings.Default.Email_AlarmFlag = false;
            _RF4432.Properties.Settings.Default.Save();
            checkBox_AlarmSend.Checked = false;
            label_Remain.Text = this.progressBar_emailRemain.Maximum.ToString();
        }
        //报警发送Email方法 !!重点!!
        private void timerAlarmEmail_Tick(object sender, EventArgs e)
        {
            // Alarm tick. After validation, at least one of IsAlerting (per-probe bounds) or
            // IsAllAlerting (shared bounds) must be on. Otherwise alarm mode is switched off and a
            // warning is shown.
            if (checkemail(0))
            {
                if (Settings.Default.IsAlerting == false && Settings.Default.IsAllAlerting == false)
                {

                    handlcontrol();

                    //不设置时警告

                    if (_RF4432.Properties.Settings.Default.Language)
                    {
                        MessageBox.Show("Not open the alarm set");//没开启设置
                    }
                    else
                    {
                        MessageBox.Show("未开启报警设置!");//没开启设置
                    }
 
                }
                else
                {
                    if (DeviceCollection.devicelist.Count == 0)//主机为空
                    {
                        timerAlarmEmail.Enabled = false;
                        checkBox_AlarmSend.Checked = false;
                        timer_1s.Enabled = false;
                        _RF4432.Properties.Settings.Default.Email_AlarmFlag = false;
                        _RF4432.Properties.Settings.Default.Save();
                        progressBar_emailRemain.Value = 0;
                        label_Remain.Text = this.progressBar_emailRemain.Maximum.ToString();
                        if (_RF4432.Properties.Settings.Default.Language)
                        {
                            MessageBox.Show("No equipment, check equipment");
                        }
                        else
                            MessageBox.Show("无设备，请检查设备！");
                    }
                    else
                    {
                    // A fresh dictionary on every tick, so only probes alarming now are reported.
                    dicts = new Dictionary<string, List<Probe>>();

                    // The thread is created up front but started only if some probe alarms.
                    Thread sendbaojinemail = new Thread(SendbaojinMail);
                    sendbaojinemail.IsBackground = true;
                    for (int j = 0; j < DeviceCollection.devicelist.Count; j++)//遍历所有主机
                    {
                        Device device = DeviceCollection.devicelist[j];

                         List<Probe> probelist = new List<Probe>();//收集报警探头

                        for (int k = 0; k < device.Probelist.Count; k++)
                        {
                            Probe probe0 = device.Probelist[k];//获取探头
                            bool isother = false;
                            // Readings outside -50 to 120 are treated as invalid and never raise
                            // an alarm.
                            if (probe0.Tem < -50 || probe0.Tem > 120)
                            {
                                continue;
                            }
                            // AlarmTemp is the upper bound and SluggishTemp the lower bound. A
                            // probe with either one set is judged only by its own bounds. Example:
                            // with bounds 10 and 30, a reading of 35 alarms, while 20 does not and
                            // also skips the shared check.
                            if (Settings.Default.IsAlerting == true)//判断是否开启独立警报
                            {
                                if (probe0.SluggishTemp != null && probe0.AlarmTemp != null )//两个都不为空
                                {
                                    if (probe0.Tem > probe0.AlarmTemp || probe0.Tem < probe0.SluggishTemp)//判断阈值
                                    {
                                        probelist.Add(probe0);//超出阈值加入待发送列表
                                    }
                                    isother = true;
                                }
                                else if (probe0.AlarmTemp != null)//上阈值不为空
                                {
                                    if (probe0.Tem > probe0.AlarmTemp)//判断阈值
                                    {
                                        probelist.Add(probe0);//超出阈值加入待发送列表
                                    }
                                    isother = true;
 
                                }
                                else if (probe0.SluggishTemp != null)//下阈值不为空
                                {
                                    if (probe0.Tem < probe0.SluggishTemp)//判断阈值
                                    {
                                        probelist.Add(probe0);//超出阈值加入待发送列表
                                    }
                                    isother = true;
                                }
                                else
                                {
                                    isother = false;
                                }
                               
                            }
                            // Shared bounds apply only to probes with no bound of their own, or to
                            // every probe when per-probe alarms are off.
                            if (isother == false)//单独设置的探头不在发送范围，在进行所有探头的判断
                            {
                                if (Settings.Default.IsAllAlerting == true)//判断是否开启所有阈值探头
                                {
                                    // If shared alarms are on but neither shared value is set,
                                    // alarm mode is switched off and the whole tick returns, so
                                    // devices collected so far are not mailed.
                                    if ((Settings.Default.TemAlerting == "" || Settings.Default.TemAlerting == null) && 
                                        (Settings.Default.SluggishTemp == "" || Settings.Default.SluggishTemp == null))
                                        //判断阈值是否为空
                                    {
                                        //关闭计时器
                                        timerAlarmEmail.Enabled = false;
                                        timer_1s.Enabled = false;
                                        progressBar_emailRemain.Value = 0;
                                        _RF4432.Properties.Settings.Default.Email_AlarmFlag = false;
                                        _RF4432.Properties.Settings.Default.Save();
                                        checkBox_AlarmSend.Checked = false;
                                        label_Remain.Text = this.progressBar_emailRemain.Maximum.ToString();
                                     if (Settings.Default.Language)   MessageBox.Show("Please set inside the set of all probe alarm value");
                                        else MessageBox.Show("请到设置里面设置所有探头报警值");
                                        return;
                                    }
                                    if (Settings.Default.TemAlerting != null && Settings.Default.TemAlerting != "" &&
                                        Settings.Default.SluggishTemp != "" && Settings.Default.SluggishTemp != null)
                                    {
                                        // Shared bounds are stored as strings. Example:
                                        // TemAlerting "30" and SluggishTemp "10" report probes
                                        // above 30 or below 10.
                                        double maxstr = Convert.ToDouble(Settings.Default.TemAlerting);//转换
                                        double minstr = Convert.ToDouble(Settings.Default.SluggishTemp);
                                        if (probe0.Tem > maxstr || probe0.Tem < minstr)//判断阈值
                                        {
                                            probelist.Add(probe0);//超出阈值加入待发送列表
                                        }
                                    }
                                    else if (Settings.Default.TemAlerting != null && Settings.Default.TemAlerting != "")
                                    {
                                        double maxstr = Convert.ToDouble(Settings.Default.TemAlerting);
                                        if (probe0.Tem > maxstr)
                                        {
                                            probelist.Add(probe0);
                                        }
                                    }
                                    else if (Settings.Default.SluggishTemp != "" && Settings.Default.SluggishTemp != null)
                                    {
                                        double minstr = Convert.ToDouble(Settings.Default.SluggishTemp);
                                        if (probe0.Tem < minstr)
                                        {
                                            probelist.Add(probe0);
                                        }
                                    }
                                }
                            }
                        }
                        // Devices with no alarming probe are left out. Keys are device addresses,
                        // and Dictionary.Add rejects a repeated key.
                        if(probelist.Count>0) dicts.Add(device.Address, probelist);

                    }
                    // With no alarm this tick, no mail is sent and the counters stay unchanged.
                    if (dicts.Count > 0)
                    {
                    
                        sendbaojinemail.Start();//发送邮件
                    
                    }
                    }
                }
            }
            else
            {
                    // Failed validation ends alarm mode, stops the countdown and unlocks the
                    // scroll bar.
                    timerAlarmEmail.Enabled = false;
                    timer_1s.Enabled = false;
                    progressBar_emailRemain.Value = 0;
                    _RF4432.Properties.Settings.Default.Email_AlarmFlag = false;
                    hScrollBar_EmailInterval.Enabled = true;
                    _RF4432.Properties.Settings.Default.Save();
                    checkBox_AlarmSend.Checked = false;
            }
        }
    }
}
