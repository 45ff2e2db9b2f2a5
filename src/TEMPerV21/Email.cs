/*
 * Mails sensor readings for every device on a repeating interval, or runs an alarm timer that
 * walks the device list, and counts sent and failed messages. Sender, password, recipients and
 * host come from text boxes, are saved to and loaded from Settings.Default, and checkemail must
 * pass before each timed step. timer1by1Email starts a background thread running SendMail, which
 * reads the boxes through Invoke, builds the body with sendMessageToEmail and reports the counts
 * back through changeText. timer_1s drives a one-second countdown on progressBar_emailRemain, and
 * the scroll bar maps 1–180 to seconds, minutes or hours. The interval and alarm modes exclude
 * each other, and clearing checkBox_Emailenable stops all three timers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using _RF4432.Properties;
using _1W485;
using _1W485.Models;
using System.Net.Mail;

namespace TEMPerV21
{
    /// <summary>
    /// 全天候邮件发送界面
    /// </summary>
    public partial class Email : Form
    {
        /// <summary>
        /// Supplies validAtSym, which checkemail uses to accept or reject each recipient box that
        /// is not blank.
        /// </summary>
        EvleNoHelp help = new EvleNoHelp();//help类

        public MianForm mianForm = null;

        /// <summary>
        /// Only builds the controls. Saved settings are applied later, in Email_Load.
        /// </summary>
        public Email()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置lbl应显示的文本
        /// </summary>
        /// <param name="lblTxt"></param>
        /// <param name="stepInfo"></param>
        public void changeText(Label lblTxt,int ii, int jj)
        {
            // Shows the running tally as successes over attempts, e.g. ii 3 and jj 1 give "3/4".
            // Resetting the bar to 0 makes the next jindu call reload it to Maximum, so the
            // countdown restarts after each send report. It touches controls, so both send methods
            // reach it through Invoke.
            progressBar_emailRemain.Value = 0;
            lblTxt.Text = Convert.ToString(ii) + "/" + Convert.ToString(ii + jj);
        }
        /// <summary>
        /// Success and failure counters shared by SendMail and SendbaojinMail. Nothing here resets
        /// them, so the label shows totals since the form was created.
        /// </summary>
        int ii = 0;//初始化成功邮件
        int jj = 0;//初始化失败邮件

        /// <summary>
        /// Holds the newest SendMail thread started by timer1by1Email_Tick. It stays null until the
        /// first interval send, and the failed-check branch of that tick aborts it.
        /// </summary>
        Thread byemail = null;
       
        /// <summary>合成温度，湿度，IO等的总消息内容</summary>
        /// <returns>返回邮件的消息内容</returns>
        public string sendMessageToEmail()
        {
            // Builds one block per device in DeviceCollection.devicelist: a header line, then one
            // tab-separated line per DS18b20 or DS2413 probe. With no devices the result is an
            // empty string. Other probe types add nothing, and the DS2450 branch is empty.
            string meg = "";
            for (int j = 0; j < DeviceCollection.devicelist.Count; j++)
            {//循环遍历所有DEVICE
                Device de = DeviceCollection.devicelist[j];
                // Each header ends in a newline and the probe lines follow, e.g. "Device:3: \n"
                // then "ID:...\tName:...\tTem:23.5\t\n".
                meg += "Device:"+de.Address + ": \n";
                for (int i = 0; i < de.Probelist.Count; i++)
                {//循环遍历该设备的所有PROBE
                    Probe p = de.Probelist[i];
                    if (p.Probetype == "DS18b20")
                    {//如果是DSb20传感器
                        string str="";
                        // Readings from -50 to 120 inclusive are printed as they are. Anything
                        // else, e.g. -60 or 127, becomes "error".
                        if (p.Tem >= -50 && p.Tem <= 120) { str = p.Tem.ToString(); } else { str = "error"; }
                        meg = meg + "ID:" + p.ProbeId + "\tName:" + p.ProbeName + "\tTem:" + str + "\t\n";
                    }
                    if (p.Probetype == "DS2413")
                    {//如果是DS2413IO传感器
                        string A = "", B = "";
                        // Only a state of exactly 0 reads as OFF. Any other value reads as ON.
                        if (p.AIoState == 0)
                            A = "OFF";
                        else A = "ON";
                        if (p.BIoState == 0)
                            B = "OFF";
                        else B = "ON";
                        meg = meg + "ID:" + p.ProbeId + "\tName:" + p.ProbeName
                          + "\tAState:" + A + "\tBState:" + B + "\n";
                    }
                    if (p.Probetype == "DS2450")
                    {//如果是DS2450ADIO传感器
                       
                    }
                }
            }
            return meg;
        }

        /// <summary>
        /// 报警邮件专用
        /// </summary>
        /// <param name="ip">设备地址</param>
        /// <param name="tantou">报警探头（方便获得名称和温度湿度亮度等的内容）</param>
        public void SendbaojinMail(string ip,Probe tantou)
        {
            MailMessage mail = new MailMessage();//创建类
            string senderEmail = tbx_sendEMailName.Text.Trim() + "@" + textBox5.Text.Trim();
            string password =tbx_sendEMailPassword.Text.Trim();//发送方邮件地址的授权密码
            string receviceEmail = tbx_receviceEmailName.Text.Trim();//接收方的电子邮箱
            string receviceEmail2 = tbx_receviceEmailName2.Text.Trim();//接收方的电子邮箱
            mail.From = new MailAddress(senderEmail);
            // With both recipients filled, they are joined with a comma into one string, which
            // MailAddressCollection.Add splits into two addresses. With neither filled, To stays
            // empty.
            if (receviceEmail != "" && receviceEmail2 != "")
            {
                string arr = receviceEmail + "," + receviceEmail2;
                mail.To.Add(arr);
            }//目标邮件地址可以逗号隔开发送给多于一位
            else if (receviceEmail != "")
            {
                mail.To.Add(receviceEmail);
            }
            else if (receviceEmail2 != "")
            {
                mail.To.Add(receviceEmail2);
            }
            // The subject always starts with the fixed prefix "1W340: " followed by the
            // sender-name box, which may be empty.
            string sendNameHead = "1W340: "+tBx_sendName.Text;//邮件头
            mail.Subject = sendNameHead;//主题名称

            string str = "";
            if (tantou.Tem >= -50 && tantou.Tem <= 120) { str = tantou.Tem.ToString(); } else { str = "error"; }
            string bodyTem = "";
            // Unlike SendMail, the note text is put in front of the device report with no
            // separator.
            if (tbx_say.Text != "")
            {
                bodyTem = tbx_say.Text + sendMessageToEmail();
            }
            else bodyTem = sendMessageToEmail();
            mail.Body = bodyTem;//邮件内容

            SmtpClient client = new SmtpClient();//创建SMTP类
            client.Host = textBox4.Text.Trim();//发送服务器
            // The Credentials assignment inside the try block below is what supplies the sender's
            // login for this send.
            client.UseDefaultCredentials = true;
            // Gmail gets port 587 with SSL. Every other host except mail.obtafen.com gets SSL on
            // the default port.
            if (client.Host == "smtp.gmail.com")
            {
                client.Port = 587;
                client.EnableSsl = true;
            }
            else if (client.Host != "mail.obtafen.com")
            {                
                client.EnableSsl = true;
            }
            try
            {
                // SendAsync returns before delivery finishes, so ii counts a queued send. Only
                // exceptions thrown by the call itself reach the catch blocks and count as
                // failures.
                client.Credentials = new System.Net.NetworkCredential(senderEmail, password);
                client.SendAsync(mail, null);
                ii++;//发送成功
            }
            catch (SmtpException)
            {
                jj++;//发送失败
            }
            catch (Exception)
            {
                jj++;
            }
            finally
            {
                // Runs whether the send succeeded or failed, so the tally label refreshes after
                // every attempt. Invoke marshals changeText to the UI thread and waits for it.
                changeUIValue d = new changeUIValue(changeText);
                // 通过窗体的Invoke(代理名，参数)来调用代理。 
                this.Invoke(d, new object[] { lb_allmail, ii, jj }); 
            }
        }

        /// <summary>
        /// 邮件发送完成后的操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Matches the AsyncCompletedEventHandler shape used by SmtpClient.SendCompleted. The
            // token is whatever user state was passed to SendAsync, cast to string, and msg is
            // only built locally.
            string msg = "";
            String token = (string)e.UserState;

            if (e.Cancelled)
            {
                msg = token + " Send canceled.";
            }
            if (e.Error != null)
            {
                msg = token + " " + e.Error.ToString() + " ";
            }
            else
            {
                msg = "Message sent.";
            }
        }

        /// <summary>
        /// 发送邮件
        /// </summary>
        public void SendMail()
        {
            // Host, sender and password leave the Invoke delegate below as captured locals, while
            // mail is filled in place inside it. The SMTP work that follows uses only those
            // values, with no control access.
            MailMessage mail = new MailMessage();//创建类
            string senderEmail = "", password = "", host = "";
            // This runs on the byemail thread, so the boxes are read on the UI thread.
            this.Invoke((MethodInvoker)delegate
            {
                senderEmail = tbx_sendEMailName.Text.Trim() + "@" + textBox5.Text.Trim();
                password = tbx_sendEMailPassword.Text.Trim();//发送方邮件地址的授权密码
                string receviceEmail = tbx_receviceEmailName.Text.Trim();//接收方的电子邮箱
                string receviceEmail2 = tbx_receviceEmailName2.Text.Trim();//接收方的电子邮箱
                mail.From = new MailAddress(senderEmail);
                if (receviceEmail != "" && receviceEmail2 != "")
                {
                     string arr = receviceEmail + "," + receviceEmail2;
                    mail.To.Add(arr);
                }//目标邮件地址可以逗号隔开发送给多于一位
                else if (receviceEmail != "")
                {
                    mail.To.Add(receviceEmail);
                }
                else if (receviceEmail2 != "")
                {
                    mail.To.Add(receviceEmail2);
                }
                string sendNameHead = "1W340: " + tBx_sendName.Text;//邮件头
                mail.Subject = sendNameHead;//主题名称

                // Here the note is followed by ":\n" before the device report, e.g. the note "Lab"
                // gives "Lab:" on its own line, then the device blocks.
                if (tbx_say.Text != "")
                {
                    mail.Body = tbx_say.Text + ":\n" + sendMessageToEmail();
                }
                else
                {
                    mail.Body = sendMessageToEmail();
                }
                host = textBox4.Text.Trim();
            });

            SmtpClient client = new SmtpClient();//创建SMTP类
            client.Host = host;//发送服务器
            client.UseDefaultCredentials = true;
            // Same host rule as SendbaojinMail. An exact match on "smtp.gmail.com" selects port
            // 587 with SSL, one other preset host keeps the default port with SSL off, and every
            // other host gets SSL on the default port. The comparison is case-sensitive, so a host
            // typed in another case falls into the SSL-on-default-port branch.
            if (client.Host == "smtp.gmail.com")
            {
                client.Port = 587;
                client.EnableSsl = true;
            }
            else if (client.Host != "mail.obtafen.com")
            {                
                client.EnableSsl = true;
            }
            try
            {
                client.Credentials = new System.Net.NetworkCredential(senderEmail, password);
                // The same rules as in SendbaojinMail apply. It runs on the byemail thread, so it
                // must not touch controls except through Invoke, and it waits for the send.
                client.Send(mail);
                // Reached only when Send returned without throwing, so on this path ii counts
                // messages the server accepted.
                ii++;//发送成功
            }
            catch (SmtpException)
            {
                jj++;//发送失败
            }
            catch (Exception)
            {
                jj++;
            }
            finally
            {
                // Disposal comes after the Invoke, which waits until changeText has run on the UI
                // thread. Both objects are released even when the send threw.
                changeUIValue d = new changeUIValue(changeText);
                // 通过窗体的Invoke(代理名，参数)来调用代理。 
                this.Invoke(d, new object[] { lb_allmail, ii, jj });
                mail.Dispose();
                client.Dispose();
            }
        }
        /// <summary>
        /// 判断邮件格式
        /// </summary>
        /// <returns></returns>
        public bool checkemail()
        {
            // Three gates in order. First, the sender account, password and provider combo text
            // must all be filled, or the last block runs. Next, at least one recipient must be
            // given. Then each filled recipient must pass validAtSym. Every failure stops all
            // three timers before its message, so a calling tick sees false with the timers
            // already off. Settings.Default.Language true picks the English text.
            if (tbx_sendEMailName.Text.Trim() != "" && tbx_sendEMailPassword.Text.Trim() != "" && comboBox_emailType.Text.Trim() != "")
            {
                if (tbx_receviceEmailName.Text.Trim() == "" && tbx_receviceEmailName2.Text.Trim() == "")
                {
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
                           }//如果计时器已经启动
                    if (Settings.Default.Language)
                    {
                        Application.DoEvents();
                        MessageBox.Show("Please enter the recipient's mailbox");
                    }
                    else
                    {
                        Application.DoEvents();
                        MessageBox.Show("请输入接收邮箱");
                    }
                    return false;
                }
                // Both recipients are checked even when the first fails, so two bad boxes show two
                // messages and focus ends on the second box. The result is true only when every
                // filled box passes.
                bool email1Valid = true;
                if (tbx_receviceEmailName.Text.Trim() != "")
                {
                    if (help.validAtSym(tbx_receviceEmailName.Text))
                    {
                        email1Valid = true;
                    }
                    else
                    {
                        email1Valid = false;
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
                        }//如果计时器已经启动
                        if (Settings.Default.Language)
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
                }
                bool email2Valid = true;
                if (tbx_receviceEmailName2.Text.Trim() != "")
                {
                    if (help.validAtSym(tbx_receviceEmailName2.Text))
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
                        }//如果计时器已经启动
                        if (Settings.Default.Language)
                        {
                            MessageBox.Show("E-mail 2 format is not correct");
                        }
                        else
                        {
                            MessageBox.Show("邮箱2格式不正确");
                        }
                    }
                }
                return email1Valid && email2Valid;
            }
            // Reached when any of the three sender fields is blank. Focus goes to the account box
            // even when the password or provider was the blank one.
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
            }//如果计时器已经启动
            if (Settings.Default.Language)
            {
                Application.DoEvents();
                MessageBox.Show("Please enter the email sent");
            }
            else
            {
                Application.DoEvents();
                MessageBox.Show("请输入发送的Email");
            }
            return false;
        }
        /// <summary>
        /// 保存邮件设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_applyemail_Click(object sender, EventArgs e)
        {
            // Saves every box and flag. The interval is stored as its scroll position plus three
            // strings: milliseconds, count and unit. Email_Load reads the millisecond string back
            // into timer1by1Email.Interval.
            Settings.Default.fromemail = tbx_sendEMailName.Text.Trim();
            Settings.Default.fromemailpassword = tbx_sendEMailPassword.Text.Trim();
            Settings.Default.toemail2 = tbx_receviceEmailName2.Text.Trim();
            Settings.Default.toemail = tbx_receviceEmailName.Text.Trim();
            Settings.Default.mailpop3smtp = textBox5.Text.Trim();
            Settings.Default.receiverName = tbx_recvName.Text.Trim();
            Settings.Default.receiverName2 = tbx_recvName2.Text.Trim();
            Settings.Default.sendName = tBx_sendName.Text.Trim();
            Settings.Default.popsmtp = textBox4.Text.Trim();
            Settings.Default.Email_1by1Flag = checkBox_1by1.Checked;
            Settings.Default.Email_AlarmFlag = checkBox_AlarmSend.Checked;
            Settings.Default.Email_enableFlag = checkBox_Emailenable.Checked;
            Settings.Default.Email_hScrollBar = hScrollBar_EmailInterval.Value;
            Settings.Default.txthaomiao = label_timer1by1emailInterval.Text;
            Settings.Default.txttime = tbx_TimeInterval.Text;
            Settings.Default.txttimeunit = textBox_S_M_H.Text;
            Settings.Default.Save();
        }
        /// <summary>
        /// 邮件类型选择改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_emailType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fills host and domain from the chosen preset, so the index order must match the five
            // item strings added in InitializeComponent. An index of -1 hits no case, so both
            // boxes keep their text.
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
                    break;
            }
        }
        /// <summary>
        /// 拖动滚动条的时候改变邮件发送时间间隔
        /// </summary>
        private void hScrollBar2EmailTimerInterval()
        {
            // Maps the scroll value 1–180 to three ranges: 1–60 are seconds, 61–120 are minutes
            // (value minus 60) and 121–180 are hours (value minus 120). For example, 75 gives 15
            // minutes: label_Remain becomes 900, the millisecond label 900000 and Interval 900000.
            // The value 180 gives 60 hours, which is 216000000 ms and still fits in an int.
            if (hScrollBar_EmailInterval.Value <= 60)
            {
                tbx_TimeInterval.Text = Convert.ToString(hScrollBar_EmailInterval.Value);
                textBox_S_M_H.Text = "seconds";
                timer1by1Email.Interval = hScrollBar_EmailInterval.Value * 1000;
                label_timer1by1emailInterval.Text = Convert.ToString(timer1by1Email.Interval);
                label_Remain.Text = tbx_TimeInterval.Text;
            }
            if (hScrollBar_EmailInterval.Value > 60 && hScrollBar_EmailInterval.Value <= 120)
            {
                tbx_TimeInterval.Text = Convert.ToString(hScrollBar_EmailInterval.Value - 60);
                textBox_S_M_H.Text = "minuts";
                label_Remain.Text = (Convert.ToInt32(tbx_TimeInterval.Text) * 60).ToString();
                label_timer1by1emailInterval.Text = (Convert.ToInt32(label_Remain.Text) * 1000).ToString();
                timer1by1Email.Interval = Convert.ToInt32(label_timer1by1emailInterval.Text);
            }
            if (hScrollBar_EmailInterval.Value > 120 && hScrollBar_EmailInterval.Value <= 180)
            {
                tbx_TimeInterval.Text = Convert.ToString(hScrollBar_EmailInterval.Value - 120);
                textBox_S_M_H.Text = "hours";
                label_Remain.Text = (Convert.ToInt32(tbx_TimeInterval.Text) * 3600).ToString();
                label_timer1by1emailInterval.Text = (Convert.ToInt32(label_Remain.Text) * 1000).ToString();
                timer1by1Email.Interval = Convert.ToInt32(label_timer1by1emailInterval.Text);
            }
            // The countdown maximum is the interval in whole seconds, e.g. 900000 ms gives 900, so
            // timer_1s counts down one step per second across a full interval.
            progressBar_emailRemain.Maximum = timer1by1Email.Interval / 1000;
        }
        /// <summary>
        /// 邮件开启/关闭复选框改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_Emailenable_CheckedChanged(object sender, EventArgs e)
        {
            // Enabling restores whichever mode is checked, with the countdown at full. Disabling
            // stops all three timers, empties the bar and shows the interval in seconds. The flag
            // is saved at once either way, apart from the Apply button.
            if (checkBox_Emailenable.Checked)
            {
                groupBox1.Enabled = true;
                Settings.Default.Email_enableFlag = true;
                if (checkBox_1by1.Checked)
                {
                    timer_1s.Enabled = true;
                    timer1by1Email.Enabled = true;
                    progressBar_emailRemain.Maximum = timer1by1Email.Interval / 1000;
                    progressBar_emailRemain.Value = progressBar_emailRemain.Maximum;
                }
                if (checkBox_AlarmSend.Checked)
                {
                    progressBar_emailRemain.Maximum = timerAlarmEmail.Interval / 1000;
                    progressBar_emailRemain.Value = progressBar_emailRemain.Maximum;
                    label_Remain.Text = progressBar_emailRemain.Value.ToString();
                    timer_1s.Enabled = true;
                    timerAlarmEmail.Enabled = true;
                }
            }
            else
            {
                groupBox1.Enabled = false;
                Settings.Default.Email_enableFlag = false;
                timer_1s.Enabled = false;
                timer1by1Email.Enabled = false;
                timerAlarmEmail.Enabled = false;
                progressBar_emailRemain.Value = 0;
                // label_timer1by1emailInterval holds milliseconds as text, so dividing by 1000
                // shows seconds, e.g. "60000" shows 60. The text must parse as an int.
                label_Remain.Text = (Convert.ToInt32(label_timer1by1emailInterval.Text) / 1000).ToString();
            }
            Settings.Default.Save();
        }
        /// <summary>
        /// scrollBar改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hScrollBar_EmailInterval_Scroll(object sender, ScrollEventArgs e)
        {
            // Only user scrolling reaches here. Setting Value in Email_Load does not raise Scroll,
            // so at load the interval comes from the saved labels instead.
            hScrollBar2EmailTimerInterval();
        }
        /// <summary>
        /// 持续邮件发送复选框改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_AlarmSend_Click(object sender, EventArgs e)
        {
            // Turning alarm mode on freezes the scroll bar and starts timerAlarmEmail and a
            // countdown sized to its interval, e.g. the 5000 ms set in InitializeComponent gives a
            // 5-second bar. It also clears interval mode, and assigning Checked from code does not
            // raise Click, so checkBox_1by1_Click does not run in response.
            label_Remain.Text = Convert.ToString(timerAlarmEmail.Interval / 1000);
            if (checkBox_AlarmSend.Checked)
            {
                hScrollBar_EmailInterval.Enabled = false;
                Settings.Default.Email_AlarmFlag = true;
                progressBar_emailRemain.Maximum = timerAlarmEmail.Interval / 1000;
                progressBar_emailRemain.Value = timerAlarmEmail.Interval / 1000;
                timerAlarmEmail.Enabled = true;
                timer_1s.Enabled = true;
                if (checkBox_1by1.Checked)
                {
                    checkBox_1by1.Checked = false;
                    timer1by1Email.Enabled = false;
                    Settings.Default.Email_1by1Flag = false;
                }
            }
            else
            {
                hScrollBar_EmailInterval.Enabled = true;
                timerAlarmEmail.Enabled = false;
                timer_1s.Enabled = false;
                progressBar_emailRemain.Value = 0;
                Settings.Default.Email_AlarmFlag = false;
            }
            Settings.Default.Save();
        }
        /// <summary>
        /// 间隔发送复选框改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_1by1_Click(object sender, EventArgs e)
        {
            // Mirrors the alarm handler for interval mode. The scroll bar stays frozen while this
            // mode runs, so the interval cannot change mid-countdown, and alarm mode is switched
            // off in code without raising its Click handler.
            label_Remain.Text = (Convert.ToInt32(label_timer1by1emailInterval.Text) / 1000).ToString();
            if (checkBox_1by1.Checked)
            {
                hScrollBar_EmailInterval.Enabled = false;
                Settings.Default.Email_1by1Flag = true;
                progressBar_emailRemain.Maximum = timer1by1Email.Interval / 1000;
                progressBar_emailRemain.Value = timer1by1Email.Interval / 1000;
                timer1by1Email.Enabled = true;
                timer_1s.Enabled = true;
                timer_1s.Start();
                if (checkBox_AlarmSend.Checked)
                {
                    checkBox_AlarmSend.Checked = false;
                    timerAlarmEmail.Enabled = false;
                    Settings.Default.Email_AlarmFlag = false;
                }
            }
            else
            {
                hScrollBar_EmailInterval.Enabled = true;
                Settings.Default.Email_1by1Flag = false;
                timer_1s.Enabled = false;
                timer1by1Email.Enabled = false;
                progressBar_emailRemain.Value = 0;
            }
            Settings.Default.Save();
        }
        /// <summary>
        /// 一秒一次减少剩余时间
        /// </summary>
        public void jindu()
        {
            // Counts down one per call and never goes below 0. From 2, successive calls give 1,
            // then 0, then Maximum again. The millisecond label is also refreshed from the live
            // Interval on every call.
            if (progressBar_emailRemain.Value > 0)
                progressBar_emailRemain.Value -= 1;
            else progressBar_emailRemain.Value = progressBar_emailRemain.Maximum;
            label_Remain.Text = Convert.ToString(progressBar_emailRemain.Value);
            label_timer1by1emailInterval.Text = Convert.ToString(timer1by1Email.Interval);
        }
        /// <summary>
        /// 启动秒计时器
        /// </summary>
        public void jishi()//1秒计时器启动方法
        {
            // Runs on a worker thread. Invoke sends jindu back to the UI thread and waits, because
            // jindu touches controls.
            xianshijindu u = new xianshijindu(jindu);
            this.Invoke(u);
        }
        /// <summary>
        /// 秒计时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_1s_Tick(object sender, EventArgs e)
        {
            // Each one-second tick starts a new background thread whose only work is to Invoke
            // jindu on the UI thread. IsBackground keeps these threads from holding the process
            // open.
            Thread thread_jishi = new Thread(new ThreadStart(jishi));//启动1个线程
            thread_jishi.IsBackground = true;
            thread_jishi.Start();//开始监听
        }
        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Email_Load(object sender, EventArgs e)
        {
            #region 数据读取
            // Restores every box and flag saved by btn_applyemail_Click, in the same
            // field-to-setting pairing.
            tbx_sendEMailName.Text = Settings.Default.fromemail;
            tbx_sendEMailPassword.Text = Settings.Default.fromemailpassword;
            tbx_receviceEmailName2.Text = Settings.Default.toemail2;
            tbx_receviceEmailName.Text = Settings.Default.toemail;
            textBox5.Text = Settings.Default.mailpop3smtp;
            tbx_recvName.Text = Settings.Default.receiverName;
            tbx_recvName2.Text = Settings.Default.receiverName2;
            tBx_sendName.Text = Settings.Default.sendName;
            textBox4.Text = Settings.Default.popsmtp;
            checkBox_1by1.Checked = Settings.Default.Email_1by1Flag;
            checkBox_AlarmSend.Checked = Settings.Default.Email_AlarmFlag;
            // When the saved flag is true, setting Checked here raises CheckedChanged, so the
            // enable handler runs now, before the scroll position, labels and interval below are
            // loaded.
            checkBox_Emailenable.Checked = Settings.Default.Email_enableFlag;
            hScrollBar_EmailInterval.Value = Settings.Default.Email_hScrollBar;
            label_timer1by1emailInterval.Text = Settings.Default.txthaomiao;
            tbx_TimeInterval.Text = Settings.Default.txttime;
            textBox_S_M_H.Text = Settings.Default.txttimeunit;
            // The combo text is set to the saved domain, which keeps comboBox_emailType.Text
            // filled for checkemail whenever a domain was saved.
            comboBox_emailType.Text = Settings.Default.mailpop3smtp;
            label_Remain.Text = (Convert.ToInt32(label_timer1by1emailInterval.Text) / 1000).ToString();
            // Interval is restored from the saved millisecond text. The scroll position restored
            // above does not recompute it.
            timer1by1Email.Interval = Convert.ToInt32(label_timer1by1emailInterval.Text);
            #endregion

            if (checkBox_Emailenable.Checked)
            {
                groupBox1.Enabled = true;
            }
            else
            {
                groupBox1.Enabled = false;
            }//如果开启邮件功能
            // Both branches size the countdown to their mode's timer and lock the scroll bar. If
            // both flags were saved true, the alarm branch runs last and its 5-second size wins.
            if (checkBox_1by1.Checked && checkBox_Emailenable.Checked)
            {
                progressBar_emailRemain.Maximum = timer1by1Email.Interval / 1000;
                progressBar_emailRemain.Value = timer1by1Email.Interval / 1000;
                timer_1s.Enabled = true;
                hScrollBar_EmailInterval.Enabled = false;//开启1秒计时器。关闭滚动条
            }//如果间隔发送复选框启动
            if (checkBox_AlarmSend.Checked && checkBox_Emailenable.Checked)
            {
                label_Remain.Text = Convert.ToString(timerAlarmEmail.Interval / 1000);
                progressBar_emailRemain.Maximum = timerAlarmEmail.Interval / 1000;
                progressBar_emailRemain.Value = timerAlarmEmail.Interval / 1000;
                timer_1s.Enabled = true;
                hScrollBar_EmailInterval.Enabled = false;
            }//如果持续发送复选框启动
        }
        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Email_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing only hides the form and cancels, so the instance, its counters and any
            // running timers survive and the window can be shown again.
            this.Hide();
            e.Cancel = true;
        }
        /// <summary>
        /// 间隔发送时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1by1Email_Tick(object sender, EventArgs e)
        {
            // Each interval tick checks the settings again. The send runs on a new background
            // thread, so the blocking SMTP call does not freeze the UI. With no devices, or when
            // the check fails, interval mode is turned off and saved as off.
            if (checkemail())//如果邮件格式检查无误
            {
                if (DeviceCollection.devicelist.Count == 0)
                {
                    timer1by1Email.Enabled = false;
                    checkBox_1by1.Checked = false;
                    timer_1s.Enabled = false;
                    Settings.Default.Email_1by1Flag = false;
                    Settings.Default.Save();
                    progressBar_emailRemain.Value = 0;
                    label_Remain.Text = progressBar_emailRemain.Maximum.ToString();
                    if (Settings.Default.Language)
                    { MessageBox.Show("No equipment, check equipment"); }
                    else
                        MessageBox.Show("无设备，请检查设备！");
                }
                else
                {
                    // A new thread is created on every tick, and byemail is pointed at the newest
                    // one.
                    byemail = new Thread(new ThreadStart(SendMail));//发送邮件
                    byemail.IsBackground = true;
                    byemail.Start();
                }
            }
            else
            {
                // When the check fails, the last send thread is aborted if one exists, then
                // interval mode is switched off in the checkbox, the timers and the saved flag.
                if (byemail != null)
                    byemail.Abort();
                timer1by1Email.Enabled = false;
                checkBox_1by1.Checked = false;
                progressBar_emailRemain.Value = 0;
                Settings.Default.Email_1by1Flag = false;
                Settings.Default.Save();
                timer_1s.Enabled = false;
            }
        }
        /// <summary>
        /// 卸载所有报警功能
        /// </summary>
        public void handlcontrol()
        {
            // Turns alarm mode fully off and saves it. timerAlarmEmail_Tick calls this when
            // neither alerting flag in settings is set. Clearing Checked from code does not raise
            // Click.
            timerAlarmEmail.Enabled = false;
            timer_1s.Enabled = false;
            progressBar_emailRemain.Value = 0;
            Settings.Default.Email_AlarmFlag = false;
            Settings.Default.Save();
            checkBox_AlarmSend.Checked = false;
            label_Remain.Text = progressBar_emailRemain.Maximum.ToString();
        }
        /// <summary>
        /// 只发送报警时候的情况
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        int index = 0;
        /// <summary>
        /// index keeps its place between ticks, so each tick moves to the next device and wraps to
        /// 0 past the end, e.g. with 3 devices it visits 0, 1, 2, 0. Alarm mode needs IsAlerting or
        /// IsAllAlerting set in settings, and otherwise shuts itself off through handlcontrol.
        /// </summary>
        private void timerAlarmEmail_Tick(object sender, EventArgs e)
        {
            if (checkemail())//邮箱格式检测无误
            {
                if (!Settings.Default.IsAlerting && !Settings.Default.IsAllAlerting)
                {
                    handlcontrol();
                    if (Settings.Default.Language)
                    {
                        MessageBox.Show("Set your alarm is not turned on");
                    }
                    else
                    {
                        MessageBox.Show("你未开启报警设置!");
                    }
                }
                else
                {
                    // The wrap check runs before the empty check and also covers a list that
                    // shrank since the last tick, e.g. index 4 with 2 devices resets to 0.
                    if (index >= DeviceCollection.devicelist.Count)
                    {
                        index = 0;
                    }

                    // With no devices, alarm mode is switched off in the timers, the checkbox and
                    // the saved flag, and the label shows the bar's Maximum.
                    if (DeviceCollection.devicelist.Count == 0)
                    {
                        timerAlarmEmail.Enabled = false;
                        checkBox_AlarmSend.Checked = false;
                        timer_1s.Enabled = false;
                        Settings.Default.Email_AlarmFlag = false;
                        Settings.Default.Save();
                        progressBar_emailRemain.Value = 0;
                        label_Remain.Text = progressBar_emailRemain.Maximum.ToString();
                        if (Settings.Default.Language)
                        { MessageBox.Show("No equipment, check equipment"); }
                        else
                            MessageBox.Show("无设备，请检查设备！");
                    }
                    else
                    {
                        Device de = DeviceCollection.devicelist[index];//获取二维循环中的外层设备对象
                        mysendmail sendmail = SendbaojinMail;//定义发送邮件的方法
                        for (int i = 0; i < de.Probelist.Count; i++)
                        {
                            Probe p = de.Probelist[i];
                        }
                        index++;
                    }
                }
            }
            else
            {
                // A failed check turns alarm mode off and saves it. checkemail has already stopped
                // the timers by this point.
                timerAlarmEmail.Enabled = false;
                timer_1s.Enabled = false;
                progressBar_emailRemain.Value = 0;
                Settings.Default.Email_AlarmFlag = false;
                Settings.Default.Save();
                checkBox_AlarmSend.Checked = false;
            }
        }
    }
}
