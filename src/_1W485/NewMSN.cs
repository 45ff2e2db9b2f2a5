/*
 * Signs a user in to MSN through DotMSN and answers chat messages with live probe readings. The
 * login button, or auto-login when the form loads, checks the input and the network, then runs
 * StartMSN on a thread-pool thread through a delegate's BeginInvoke. StartMSN connects, starts a
 * background thread that counts seconds on the status label, synchronizes contacts and sets the
 * status to online. Since that work runs off the UI thread, every control change goes back through
 * this.BeginInvoke using the private delegate types. After synchronization the contact tree is
 * rebuilt, and each new conversation gets handlers that reply with readings from
 * Models.DeviceCollection when the text is "1".
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DotMSN;
using System.Threading;
using Microsoft.Win32;

namespace _1W485
{
    public partial class NewMSN : Form
    {
        /// <summary>
        /// Login and auto-login assign a new instance here, and StartMSN replaces it again before
        /// connecting. Logout reads Connected on it, so it depends on a login having run first; the
        /// logout button stays hidden until ShowLoadingStringTips shows it.
        /// </summary>
        public DotMSN.Messenger messenger;
        //委托
        private delegate void MSNLoad();
        /// <summary>
        /// Each delegate matches a UI method that worker threads post through Control.BeginInvoke,
        /// so the controls are only touched on the UI thread.
        /// </summary>
        private delegate void ShowLoadString(string Svalue);
        private delegate void ShowLoadString2(string Svalue);
        private delegate void ShowOffline();
        private delegate void ShowOnlinepic();
        private delegate void addtree(string Sroot, string SdelChild, string SaddChild);
        private delegate void cleartreeview();

        //延时线程
        Thread thLoadTimeShow = null;
        /// <summary>
        /// Must be set by the owner before a DS2450 reply is built or the form is closed, because
        /// both paths dereference it.
        /// </summary>
        public MianForm mianForm = null;
        /// <summary>
        /// 调用API函数，查询网络连接
        /// </summary>
        /// <param name="dwFlags"></param>
        /// <param name="dwReserved"></param>
        /// <returns>true;false</returns>
        [DllImport("winInet.dll")]
        private static extern bool InternetGetConnectedState(ref int dwFlags, int dwReserved);


        public NewMSN()
        {
            InitializeComponent();
        }
        /// <summary>
        /// MSN登录
        /// </summary>
        void StartMSN()
        {
            // The event handlers below attach to this instance, which replaces the one the caller
            // created.
            messenger = new DotMSN.Messenger();
            try
            {
                if (!messenger.Connected)
                {
                    //将SynchronizationCompleted事件处理程序附加到messenger对象以在主窗体中 
                    //将连接状态返回给用户。
                    messenger.SynchronizationCompleted += new Messenger.SynchronizationCompletedHandler(messenger_SynchronizationCompleted);
                    messenger.ConversationCreated += new Messenger.ConversationCreatedHandler(messenger_ConversationCreated);
                    //开一个延时线程
                    thLoadTimeShow = new Thread(new ThreadStart(LoadTimeTipsFun));
                    // As a background thread, the counter does not keep the process alive if the
                    // application exits during login.
                    thLoadTimeShow.IsBackground = true;
                    thLoadTimeShow.Start();
                    // Blocks this worker thread until the connection completes; a failure throws
                    // into the catch below.
                    messenger.Connect(this.MSNname.Text, this.MSNpassword.Text);
                    ShowLoadString d = new ShowLoadString(ShowLoadingStringTips);
                    // Posted rather than run directly: this method runs on a pool thread. The
                    // target hides the login panel and shows the logout button.
                    this.BeginInvoke(d, this.MSNname.Text + " is OnLine.");
                    messenger.SynchronizeList();
                    messenger.SetStatus(MSNStatus.Online);
                    //把延时线程终止
                    thLoadTimeShow.Abort();
                }
            }
            catch (Exception)
            {
                ShowLoadString d = new ShowLoadString(ShowLoadingStringTips);
                this.BeginInvoke(d, "");
                ShowOffline offline = ShowOfflinepic;
                this.BeginInvoke(offline);
                // A Language value of true selects English text, here and throughout this form.
                if (_RF4432.Properties.Settings.Default.Language)
                    MessageBox.Show("Login failed. Please login again.");
                else
                    MessageBox.Show("登录失败，请重新登录。");
                // On a first login the counter thread may not exist yet. On later attempts this
                // field may still point to an earlier attempt's thread.
                if (thLoadTimeShow != null)
                    thLoadTimeShow.Abort();
            }
        }
       
        /// <summary>
        /// Each conversation the library creates gets a greeting on join and a handler for incoming
        /// messages.
        /// </summary>
        void messenger_ConversationCreated(Messenger sender, ConversationEventArgs e)
        {
            e.Conversation.ContactJoin += new Conversation.ContactJoinHandler(Conversation_ContactJoin);
            e.Conversation.MessageReceived += new Conversation.MessageReceivedHandler(Conversation_MessageReceived);
        }

        private void Conversation_MessageReceived(Conversation sender, MessageEventArgs e)
        {
            // Only the exact text "1" triggers a report; any other text gets the usage hint in the
            // else branch.
            if (e.Message.Text == "1")
            {
                if (Models.DeviceCollection.devicelist.Count == 0)
                {
                    if (_RF4432.Properties.Settings.Default.Language)
                        sender.SendMessage("Can't find divice or not begin to read temperature,please check device.");
                    else
                        sender.SendMessage("获取不到数据，请检查设备。");
                }
                else
                {
                    string sendmessage = "";
                    try
                    {
                        // Builds and sends one message per device, so a device with many probes
                        // does not merge with the next one.
                        for (int i = 0; i < Models.DeviceCollection.devicelist.Count; i++)
                        {
                            Models.Device device = Models.DeviceCollection.devicelist[i];
                            sendmessage += "Device:" + device.Address + "\n";
                            for (int k = 0; k < device.Probelist.Count; k++)
                            {
                                Models.Probe probe = device.Probelist[k];
                                string cutemh = "";
                                string maxtemh = "";
                                string mintemh = "";
                                string avgtemh = "";
                                // Only the current reading is range-checked. If it falls outside
                                // -50..120, the max, min and average are also reported as "error".
                                if (probe.Tem >= -50d && probe.Tem <= 120d)
                                {
                                    // When Units is false, Celsius is converted to Fahrenheit; for
                                    // example, 25 becomes 25*1.8+32 = 77.00.
                                    if (!_RF4432.Properties.Settings.Default.Units)
                                    {
                                        cutemh = ((probe.Tem * 1.8) + 32.0).ToString("F2");
                                        maxtemh = ((probe.Maxtem * 1.8) + 32.0).ToString("F2");
                                        mintemh = ((probe.Mintem * 1.8) + 32.0).ToString("F2");
                                        avgtemh = ((probe.Avgtem * 1.8) + 32.0).ToString("F2");
                                    }
                                    else
                                    {
                                        cutemh = probe.Tem.ToString("F2");
                                        mintemh = probe.Mintem.ToString("F2");
                                        maxtemh = probe.Maxtem.ToString("F2");
                                        avgtemh = probe.Avgtem.ToString("F2");
                                    }
                                }
                                else
                                {
                                    cutemh = "error";
                                    maxtemh = "error";
                                    mintemh = "error";
                                    avgtemh = "error";
                                }
                                // Temperature strings are computed for every probe but are used
                                // only by this branch. Probe types matched by none of the branches
                                // add nothing to the message.
                                if (probe.Probetype == "DS18b20" || probe.Probetype == "FM75")
                                {
                                    // Fields go in the order current, max, average, min, separated
                                    // by tabs.
                                    sendmessage = sendmessage + "ID:" + probe.ProbeId + "\tTem:" + cutemh + "\tMaxTem:" + maxtemh + "\tAvgTem:" + avgtemh + "\tMinTem:" + mintemh + "\n";
                                }
                                if (probe.Probetype == "DS2413")
                                {
                                    string AIoState = "";
                                    string BIoState = "";
                                    // A state of 0 shows as OFF and any other value as ON.
                                    if (probe.AIoState == 0)
                                        AIoState = "OFF";
                                    else
                                        AIoState = "ON";
                                    if (probe.BIoState == 0)
                                        BIoState = "OFF";
                                    else
                                        BIoState = "ON";
                                    sendmessage = sendmessage + "ID:" + probe.ProbeId + "\tName:" + probe.ProbeName + "\tAState:" + AIoState + "\tBState:" + BIoState + "\n";
                                }
                                if (probe.Probetype == "DS2450")
                                {
                                    // The channel letter goes to mianForm.jisuan along with the
                                    // raw reading, and the result is formatted to two decimals.
                                    double AVoltage = mianForm.jisuan((double)probe.AVoltage, "A");
                                    double BVoltage = mianForm.jisuan((double)probe.BVoltage, "B");
                                    double CVoltage = mianForm.jisuan((double)probe.CVoltage, "C");
                                    double DVoltage = mianForm.jisuan((double)probe.DVoltage, "D");
                                    sendmessage = sendmessage + "ID:" + probe.ProbeId + "\tName:" + probe.ProbeName + "\tAVoltage:" + AVoltage.ToString("F2") + "\tBVoltage:" + BVoltage.ToString("F2") + "\tCVoltage:" + CVoltage.ToString("F2") + "\tDVoltage:" + DVoltage.ToString("F2") + "\n";
                                }
                            }
                            sender.SendMessage(sendmessage);
                            // Resets the text so the next device's message starts empty.
                            sendmessage = "";
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception stops the loop; messages for devices already processed have
                        // been sent, and the error text goes to the chat.
                        sender.SendMessage(ex.Message);
                    }
                }
            }
            else 
            {
                sender.SendMessage("view realtime temperature please send  1 ");
            }
        }

        private void Conversation_ContactJoin(Conversation sender, ContactEventArgs e)
        {     
            if (_RF4432.Properties.Settings.Default.Language)
                sender.SendMessage("Real-time temperature, send \"1\" .");
            else
                sender.SendMessage("实时数据发送： 1");
           
        }
        void messenger_SynchronizationCompleted(Messenger sender, EventArgs e)
        {//处理联系人同步
            // Sets the owner status to online; StartMSN also calls SetStatus after SynchronizeList
            // returns.
            messenger.Owner.Status = MSNStatus.Online;
            // Control.BeginInvoke runs posted calls in order, so the picture swap and the tree
            // clearing happen before any contact is added.
            ShowOnlinepic onlinepic = OnlinePicShow;
            this.BeginInvoke(onlinepic);
            cleartreeview clear = cleartv;
            this.BeginInvoke(clear);
            foreach (Contact contact in messenger.AllList)
            {
                addtree tree = addAllContactor;
                // Only the third argument is used by addAllContactor; the first two are ignored.
                this.BeginInvoke(tree, "allcontactor", "null", contact.Name);
            }
        }
        /// <summary>
        /// 清空联系人列表
        /// </summary>
        public void cleartv()
        {
            // Nodes[0] is the root node that the designer loads from resources; only its children
            // are removed.
            this.tVContactor.Nodes[0].Nodes.Clear();
        }
        /// <summary>
        /// 登录按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMSNLoad_Click_1(object sender, EventArgs e)
        {
            try
            {
                // The name is saved before validation, so a rejected name is still stored.
                _RF4432.Properties.Settings.Default.MSNname = this.MSNname.Text.ToString();
                _RF4432.Properties.Settings.Default.Save();
                int Result=0;
                if (InternetGetConnectedState(ref Result, 0))
                {
                    // The name must contain "@" and the password must be at least six characters;
                    // for example, "abcde" is rejected because its length is 5.
                    if (this.MSNname.Text.Contains("@") && this.MSNpassword.Text.Length > 5)
                    {
                        messenger=new Messenger();
                        this.MSNname.Hide();
                        this.MSNpassword.Hide();
                        this.picMSNOffline.Hide();
                        this.picMSNOnline.Hide();
                        this.picMSNLoading.Show();
                        MSNLoad msn=new MSNLoad(StartMSN);
                        // The returned result is not awaited: the click returns at once, and
                        // StartMSN handles its own errors and UI updates.
                        IAsyncResult result= msn.BeginInvoke(null, null);
                    }
                    else
                    {
                        if (!_RF4432.Properties.Settings.Default.Language)
                            MessageBox.Show("用户名或者密码无效，请重新输入");
                        else
                            MessageBox.Show("User name or password is invalid, please enter again.");
                    }
                }
                else
                {
                    if (!_RF4432.Properties.Settings.Default.Language)
                        MessageBox.Show("网络连接异常，请检查。");
                    else
                        MessageBox.Show("Network connection abnormalities, please check.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
       
        /// <summary>
        /// 退出登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_MSNlogout_Click(object sender, EventArgs e)
        {
            // Status and connection are closed only when connected; the UI reset below runs in
            // every case.
            if (messenger.Connected)
            {
                messenger.Owner.Status = MSNStatus.Offline;
                messenger.CloseConnection();
                this.picMSNOnline.Hide();
                this.picMSNOffline.Show();
                this.MSNname.Show();
                this.MSNpassword.Show();
                //清空列表树
                if (this.tVContactor.Nodes[0].Nodes.Count != 0)
                {
                    this.tVContactor.Nodes[0].Nodes.Clear();
                }
            }
            this.picMSNLoading.Hide();
            this.picMSNOnline.Hide();
            this.picMSNOffline.Show();
            this.MSNname.Show();
            this.MSNpassword.Show();
            this.lloadTimeTips.Hide();
            this.panel_login.Visible = true;
            this.lb_hellomsnloading.Visible = false;
            // The logout button hides itself, leaving the form in its login state.
            this.s.Visible = false;
        }
        /// <summary>
        /// 显示图标给委托
        /// </summary>
        private void OnlinePicShow() 
        {
            this.picMSNLoading.Hide();
            this.picMSNOnline.Show();
        }
        /// <summary>
        /// 联系人列表添加内容
        /// </summary>
        /// <param name="Sroot">列表选项</param>
        /// <param name="SdelChild">从列表中删除的内容</param>
        /// <param name="SaddChild">要添加的联系人信息</param>
        private void addAllContactor(string Sroot, string SdelChild, string SaddChild)
        {
            // A placeholder first child with the text "null" or "空" is dropped before the first
            // real contact is added. With a placeholder present, adding contact "a" removes it and
            // appends "a"; a second contact sees "a" and is simply appended.
            if (this.tVContactor.Nodes[0].Nodes.Count != 0)
            {
                if (this.tVContactor.Nodes[0].Nodes[0].Text == "null" || this.tVContactor.Nodes[0].Nodes[0].Text=="空")
                {
                    this.tVContactor.Nodes[0].Nodes.RemoveAt(0);
                }
            }
            this.tVContactor.Nodes[0].Nodes.Add(SaddChild);
            // Expands the tree after each addition so new contacts are visible.
            this.tVContactor.ExpandAll();
        }
        /// <summary>
        ///显示登录失败的图标
        /// </summary>
        private void ShowOfflinepic()
        {
            // Restores the offline picture and fields. These fields sit inside panel_login, which
            // ShowLoadingStringTips has hidden, so after a failed login they stay out of sight
            // until the s button restores the panel.
            this.picMSNLoading.Hide();
            this.picMSNOnline.Hide();
            this.picMSNOffline.Show();
            this.MSNname.Show();
            this.MSNpassword.Show();
            this.lloadTimeTips.Hide();
        }
        /// <summary>
        /// 线程控制正在登录状态Loading。。。。。
        /// </summary>
        private void LoadTimeTipsFun()
        {
            string LoadTimeString = "";
            int i = 1;
            // The loop ends when StartMSN aborts this thread. The abort normally arrives during
            // Sleep and ends the thread through the abort exception.
            while (thLoadTimeShow.ThreadState!=ThreadState.Aborted)
            {
                // Produces "1     Loading......", then "2     Loading......", about one per
                // second.
                LoadTimeString = i.ToString() + "     Loading......";
                // The delegate type is ShowLoadString2, but the target is ShowLoadingStringTips,
                // so the counter writes to lb_hellomsnloading. Until the abort it keeps
                // overwriting the online text that StartMSN posts to the same label.
                ShowLoadString2 showLoadString2 = ShowLoadingStringTips;
                this.BeginInvoke(showLoadString2, LoadTimeString);
                i++;
                Thread.Sleep(1000);
            }
        }
        /// <summary>
        /// 显示正在加载
        /// </summary>
        /// <param name="Svalue">内容</param>
        private void ShowLoadingStringTips(string Svalue)
        {
            // Switches from the login view to the status view, hiding the login panel and showing
            // the logout button.
            this.panel_login.Visible = false;
            this.lb_hellomsnloading.Visible = true;
            this.s.Visible = true;
            this.lb_hellomsnloading.Text = Svalue;
        }
        /// <summary>
        /// 显示延时
        /// </summary>
        /// <param name="Svalue">内容</param>
        private void ShowLoadingStringTips2(string Svalue)
        {
            this.btnMSNLoad.Enabled = false;
            this.lloadTimeTips.Text = Svalue;
        }
        /// <summary>
        /// 是否自动登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_msnAutoLogin_CheckedChanged(object sender, EventArgs e)
        {
            // The designer wires this to Click, so it runs on user clicks. When checked, the name
            // and password are stored in settings; when unchecked, only the password is cleared
            // and the name is kept.
            if (this.checkBox_msnAutoLogin.Checked)
            {
                _RF4432.Properties.Settings.Default.MSNAutoLogin = true;
                _RF4432.Properties.Settings.Default.MSNname = this.MSNname.Text.ToString();
                _RF4432.Properties.Settings.Default.MSNpassword = this.MSNpassword.Text.ToString();
                _RF4432.Properties.Settings.Default.Save();
            }
            else
            {
                _RF4432.Properties.Settings.Default.MSNAutoLogin = false;
                _RF4432.Properties.Settings.Default.MSNpassword = "";
                _RF4432.Properties.Settings.Default.Save();
            }
        }
        /// <summary>
        /// 自动登录
        /// </summary>
        void msnautologin()
        {
            this.MSNname.Text = _RF4432.Properties.Settings.Default.MSNname;
            this.MSNpassword.Text = _RF4432.Properties.Settings.Default.MSNpassword;
            // Setting Checked from code does not raise Click, so loading these values does not
            // re-save the settings.
            this.checkBox_msnAutoLogin.Checked = _RF4432.Properties.Settings.Default.MSNAutoLogin;
            // Unlike the login button, this path skips the "@" and length checks and shows no
            // message when the network is down.
            if (_RF4432.Properties.Settings.Default.MSNAutoLogin)
            {
                try
                {
                    int Result = 0;
                    if (InternetGetConnectedState(ref Result, 0))
                    {
                        messenger = new Messenger();
                        this.MSNname.Hide();
                        this.MSNpassword.Hide();
                        this.picMSNOffline.Hide();
                        this.picMSNOnline.Hide();
                        this.picMSNLoading.Show();
                        MSNLoad msn = new MSNLoad(StartMSN);
                        IAsyncResult result = msn.BeginInvoke(null,null);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is discarded, and the form stays in its login state.
                    ex.Message.ToString();
                }
                
            }
        }
        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MSN_Load(object sender, EventArgs e)
        {
            // The status label and logout button start hidden so that the form opens showing the
            // login panel.
            this.s.Visible = false;
            this.lb_hellomsnloading.Visible = false;
            msnautologin();
        }
        /// <summary>
        /// 窗口关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MSN_FormClosing(object sender, FormClosingEventArgs e)
        {
            mianForm.isgetfouse = false;
            // Closing is cancelled and the form is only hidden, so the instance and its messenger
            // connection stay alive and the form can be shown again.
            this.Hide();
            e.Cancel = true;
        }
       
    }
}
