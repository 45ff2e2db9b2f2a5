/*
 * Main MDI window of a serial-port temperature monitor, and the place where polling, display,
 * logging and alarms meet. Load creates the data folder and Address.xml, finds a COM port whose
 * XML yields devices, registers each device through AddDevice.ADD and starts the timer. Each timer
 * tick starts a background thread that polls one device, reads it through DeviceADL, and then
 * hands the results to the UI thread with Invoke or BeginInvoke: BindShi for live values, BindLog
 * for the grid and CSV rows, BindCurre for the chart, and Alarm for the MSN, email, relay and
 * sound actions. The shared state is the round-robin deviceindex, the running statistics on each
 * Probe, the Gvno and CurrId counters on each Device, and the Settings values read on every pass.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.Xml;
using _1W485.ADL;
using _1W485.Models;
using System.IO;
using Garvoria.LanguageLibrary;
using Properties = _RF4432.Properties;
namespace _1W485
{ 
    public partial class MianForm : Form
    {
        /// <summary>
        /// Captured in Load before any toggle; button3_Click restores this size when the side
        /// panels are expanded again.
        /// </summary>
        public Size size;//分割条的宽度
        /// <summary>
        /// Captured in Load; button3_Click moves btnmove back to this X when the panels are
        /// expanded.
        /// </summary>
        public int x;//分割条移图标的location.x
        /// <summary>
        /// Set to true by CreateSystemFile only when it has just created an empty Address.xml. Load
        /// then skips both the COM scan and the threshold load, because the new file holds no
        /// addresses.
        /// </summary>
        public bool IsReadXml = false;//是否已经在SearchDevices化界面中读取过XML到Treeview,第一次打开时读取XML节点
        /// <summary>
        /// Path set by CreateSystemFile. BindComName and LoadXML load the document from this path,
        /// so CreateSystemFile has to run before either of them.
        /// </summary>
        public string xmlurl;
        public bool isload = false;//是否在运行
        /// <summary>
        /// Makes sure checkset shows its missing-threshold message box once, not on every poll. It
        /// is cleared again once a global threshold exists.
        /// </summary>
        public bool istishi = false;//没有设置预警值时只弹出一次样式框
        /// <summary>
        /// Tracks whether Alarm has started the alarm sound, so a continuing alarm does not restart
        /// playback on every poll and a cleared alarm stops it only once.
        /// </summary>
        public bool isplay = false;//报警声音播放状态
        /// <summary>
        /// Instance used by BindXmlToTreeView to register each address read from the XML. It is
        /// separate from the form that the add-device menu item opens.
        /// </summary>
        public AddDevice add = new AddDevice();
        /// <summary>
        /// Set once SendAllowedListRequest has been called on a connected messenger, so that
        /// request goes out once per connected period. It is reset whenever the messenger reports
        /// that it is not connected.
        /// </summary>
        public bool bl = false;
        #region 定义 线程，本次用到的窗体，锁，MSN实体类
        /// <summary>
        /// Created and shown in Load. Alarm uses it to test the email setup and send alarm mail,
        /// and tsmemail_Click shows it again.
        /// </summary>
        NewEmail newemail = null;
        /// <summary>
        /// Created in Load. Alarm reads its messenger to reach open conversations, and tsmmsn_Click
        /// shows it again.
        /// </summary>
        NewMSN newmsn = null;
        public Icon icon = null;
        /// <summary>
        /// Goes true once Load has finished its XML and COM work. Activated starts the splash only
        /// while it is false, and Shown closes the splash only when it is true.
        /// </summary>
        public bool isend = false;//判断加载窗口是否已经弹出
        #endregion
        #region 定义 线程，本次用到的窗体，锁，MSN实体类
        public bool isgetfouse = false;//判断鼠标是否点击过窗体，执行activities方法
        /// <summary>
        /// Tree node highlighted by the last SelectNode call, kept so its colour can be reset
        /// before the next device is highlighted.
        /// </summary>
        public TreeNode node = null;
        /// <summary>
        /// Poll thread. The tick handler starts a new one only when this is null or the old thread
        /// has ended, so at most one ReadData runs at any time.
        /// </summary>
        public Thread threadReadData = null;//读取设备数据
        public object locket = new object();
        #endregion
        #region 定义变量  第几个设备正在收集数据，是否在收集数据，提示框，显示提示框线程
        /// <summary>
        /// Round-robin position in DeviceCollection.devicelist. Only ReadData changes it, wrapping
        /// it to 0 when it runs past the end of the list.
        /// </summary>
        private int deviceindex = 0;
        /// <summary>
        /// Splash dialog built by tishi on the showform thread. Because that thread owns it,
        /// Closeform has to be run on it through form.BeginInvoke.
        /// </summary>
        public Form form = null;
        public Thread showform = null;
        /// <summary>
        /// Goes from 0 to 1 when Activated starts the splash thread, so repeated activations during
        /// Load start it only once.
        /// </summary>
        public int isbegin = 0;//是否弹出加载窗口
        #endregion
        /// <summary>
        /// Only the designer controls are built here; settings, files, the COM port and the child
        /// forms are all set up in MianForm_Load.
        /// </summary>
        public MianForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 清楚一个表格的所有值
        /// </summary>
        /// <param name="gv"></param>
        public void Cleargv(DataGridView gv)
        {
            // Reached on the UI thread through the ClearGv delegate that BindLog invokes when the
            // log limit is hit and IsLogClear is on.
            gv.Rows.Clear();
        }
        /// <summary>
        /// 检查是否设置了报警值
        /// </summary>
        public bool checkset()
        {
            // Returns true when per-probe alerting (IsAlerting) is on without all-probe alerting,
            // or when IsAllAlerting is on and at least one of TemAlerting or SluggishTemp is
            // non-empty. IsAllAlerting is tested first, so with both flags on and both global
            // values empty the result is false even though per-probe thresholds might exist.
            // Example: IsAllAlerting true, TemAlerting "", SluggishTemp "" gives false and one
            // message box.
            bool bl = false;
            if (Properties.Settings.Default.IsAllAlerting || Properties.Settings.Default.IsAlerting)
            {
                if (Properties.Settings.Default.IsAllAlerting)
                {
                    if ((Properties.Settings.Default.TemAlerting == null || Properties.Settings.Default.TemAlerting == "") && (Properties.Settings.Default.SluggishTemp == "" || Properties.Settings.Default.SluggishTemp == null))
                    {
                        bl = false;
                        if (!istishi)
                        { if (Properties.Settings.Default.Language) MessageBox.Show("All probe alarm value is not set!"); else { MessageBox.Show("没有设置所有探头预警值!"); }
                        istishi = true;
                        }
                    }
                    else
                    {
                        bl = true;
                        istishi = false;
                    }
                }
                else
                {
                    bl = true;
                }

            }
            else
            {
                bl = false;
            }
            return bl;
        }
        /// <summary>
        /// 判断是否设置报警值
        /// </summary>
        /// <param name="device"></param>
        public string sendmsg(Device device)
        {
            // Builds the alarm text for one device. When no probe crosses a threshold it returns
            // only the header, and Alarm compares its result against that exact header to decide
            // whether an alarm is active. Thresholds are compared with the raw p.Tem, while only
            // the text is converted to the display unit.
            string msg = "";
            string maxtem = "";
            string mintem = "";
            string avgtem = "";
            // Alarm rebuilds this header with the same address and compares strings with it, so
            // any change to the format must be made in both places.
            string sendmsg = "Send alarm\nDevice:" + device.Address + "\n";
            foreach (Probe p in device.Probelist)
            {
                bool isset = false;
                bool iserror = false;
                // Probe values are formatted in the unit of the Units setting; an out-of-range
                // reading sets the error flag.
                {
                    // Readings outside -50 to 120 are marked "error", set iserror, and take no
                    // part in threshold checks.
                    if (p.Tem >= -50 && p.Tem <= 120)
                    {
                        // Units false means Fahrenheit. Example: 25.00 gives 25 * 1.8 + 32 =
                        // 77.00F; the Celsius branch prints 25.00C.
                        if (Properties.Settings.Default.Units == false)
                        {
                            double tem = p.Tem * 1.8 + 32;
                            double maxt = p.Maxtem * 1.8 + 32;
                            double mint = p.Mintem * 1.8 + 32;
                            double avg = p.Avgtem * 1.8 + 32;
                            msg = tem.ToString("F2") + "F";
                            mintem = mint.ToString("F2") + "F";
                            avgtem = avg.ToString("F2") + "F";
                            maxtem = maxt.ToString("F2") + "F";
                        }
                        else
                        {
                            msg = p.Tem.ToString("F2") + "C";
                            mintem = p.Mintem.ToString("F2") + "C";
                            maxtem = p.Maxtem.ToString("F2") + "C";
                            avgtem = p.Avgtem.ToString("F2") + "C";
                        }
                    }
                    else
                    {
                        msg = "error";
                        maxtem = "error";
                        mintem = "error";
                        avgtem = "error";
                        iserror = true;

                    }

                }
                if (iserror)
                { }
                else
                {
                    // Per-probe limits come from LoadXML. When a probe has either limit, isset
                    // becomes true even if no limit is crossed, so the global fallback below is
                    // skipped for that probe.
                    if (Properties.Settings.Default.IsAlerting)
                    {
                        if (p.AlarmTemp != null)
                        {
                            // The comparison is strict, so a reading equal to AlarmTemp adds no
                            // line. Example: AlarmTemp 30 with Tem 30.5 adds a line; with Tem 30.0
                            // it does not.
                            if (p.Tem > (double)p.AlarmTemp && p.AlarmTemp != null)
                            {
                                sendmsg += "ID:" + p.ProbeId + "\tProbeName:" + p.ProbeName + "\tTemp:" + msg + "\tMaxTemp:" + maxtem + "\tMinTemp:" + mintem + "\t" + avgtem + "\t\n";
                            }
                            isset = true;
                        }
                        if (p.SluggishTemp != null)
                        {
                            // Low-side check against the probe's own SluggishTemp, again strict. A
                            // probe can add two lines in one call only if its AlarmTemp is below
                            // its SluggishTemp.
                            if (p.Tem < (double)p.SluggishTemp && p.SluggishTemp != null)
                            {
                                sendmsg += "ID:" + p.ProbeId + "\tProbeName:" + p.ProbeName + "\tTemp:" + msg + "\tMaxTemp:" + maxtem + "\tMinTemp:" + mintem + "\t" + avgtem + "\t\n";
                            }
                            isset = true;
                        }
                    }
                    // Global thresholds from settings apply only to probes with no per-probe
                    // limit, or to all probes when IsAlerting is off.
                    if (!isset)
                    {
                        if (Properties.Settings.Default.TemAlerting != "" && Properties.Settings.Default.TemAlerting != null)
                        {
                            double temalert = Convert.ToDouble(Properties.Settings.Default.TemAlerting);
                            if (p.Tem > temalert)
                            {
                                // Each alarm line holds the ID, name, current, max and min values;
                                // the average is appended without a label, followed by a tab and
                                // newline.
                                sendmsg += "ID:" + p.ProbeId + "\tProbeName:" + p.ProbeName + "\tTemp:" + msg + "\tMaxTemp:" + maxtem + "\tMinTemp:" + mintem + "\t" + avgtem + "\t\n";
                            }
                        }
                        if (Properties.Settings.Default.SluggishTemp != "" && Properties.Settings.Default.SluggishTemp != null)
                        {
                            double slutemalert = Convert.ToDouble(Properties.Settings.Default.SluggishTemp);
                            if (p.Tem < slutemalert)
                            {
                                sendmsg += "ID:" + p.ProbeId + "\tProbeName:" + p.ProbeName + "\tTemp:" + msg + "\tMaxTemp:" + maxtem + "\tMinTemp:" + mintem + "\t" + avgtem + "\t\n";
                            }
                        }
                    }
                }
            }
            return sendmsg;
        }
        #region 报警代码(怪异)
        /// <summary>
        /// 报警代码
        /// </summary>
        /// <param name="device"></param>
        public void Alarm(Device device)
        {
            // Every action below runs only when checkset passes. Each action treats a msg
            // different from the bare header as an active alarm, and the header alone as all
            // clear.
            if (checkset())
            {
                string msg = sendmsg(device);
                if (Properties.Settings.Default.MSNFunction)
                {
                    // The MSN branch needs the NewMSN form and its messenger; when either is null
                    // only a sign-in prompt is written to the message box.
                    if (newmsn != null && newmsn.messenger != null)
                    {
                        if (newmsn.messenger.Connected)
                        {
                            if (!bl)
                                newmsn.messenger.SendAllowedListRequest();
                            bl = true;
                        }
                        else
                        {
                            bl = false;
                        }
                        // The alarm text goes to every conversation that is still connected, and
                        // only when at least one probe line was added.
                        foreach (DotMSN.Conversation c in newmsn.messenger.Conversations)
                        {
                            if (msg != "Send alarm\nDevice:" + device.Address + "\n")
                                if (c.Connected)
                                    c.SendMessage(msg);
                        }
                    }
                    else
                    {
                        if(!Properties.Settings.Default.Language)
                       txtMessageBox.AppendText("请登录MSN...\n");
                        else
                            txtMessageBox.AppendText("Please sign in to MSN...\n");
                    }
                }
                if (Properties.Settings.Default.EmailFunction)
                {
                    // No mail is sent while the alarm is clear. newemail is created in Load, so
                    // Alarm relies on Load having run first.
                    if (msg != "Send alarm\nDevice:" + device.Address + "\n")
                    {
                        // checkemail decides whether mail can be sent; when it fails, only an
                        // error line is written and nothing is retried.
                        if (newemail.checkemail(1))
                        {
                            newemail.SendbaojinMail(msg);
                            if (!Properties.Settings.Default.Language)
                            {
                                txtMessageBox.AppendText(device.Address + "设备报警已经发送邮件!");
                            }
                            else
                            {
                                txtMessageBox.AppendText(device.Address + "Equipment alarm has been sent e-mail!");
                            }
                        }
                        else
                        {
                            if (Properties.Settings.Default.Language)
                            {
                                txtMessageBox.AppendText("Email error...\n");
                            }
                            else
                            {
                                txtMessageBox.AppendText("Email错误...\n");
                            }
                        }
                    }
                }
                // The relay follows the alarm state: it is switched on while an alarm is active,
                // and switched off once the alarm clears but only if device.Relay reports it on. A
                // failed switch is logged and tried again on the next poll of this device.
                if (Properties.Settings.Default.RelayStateFunction)
                {
                    if (msg != "Send alarm\nDevice:" + device.Address + "\n")
                    {
                        // DeviceADL.SetDeviceRelay talks over spcom. Alarm runs on the UI thread
                        // through Invoke, so this serial exchange blocks the poll thread until it
                        // returns.
                        bool blrelay = DeviceADL.SetDeviceRelay(spcom, device, true);
                        if (!blrelay)
                        {
                            if (Properties.Settings.Default.Language)
                            {
                                txtMessageBox.AppendText("Change the relay state: On the failure...\n");
                            }
                            else
                            {
                                txtMessageBox.AppendText("改变继电器状态为:On失败...\n");
                            }

                        }
                    }
                    else
                    {
                        if (device.Relay)
                        {
                            bool blrelay = DeviceADL.SetDeviceRelay(spcom, device, false);
                            if (!blrelay)
                            {
                                if (Properties.Settings.Default.Language)
                                {
                                    txtMessageBox.AppendText("Change the relay state: Off the failure...\n");
                                }
                                else
                                {
                                    txtMessageBox.AppendText("改变继电器状态为:Off失败...\n");
                                }
                            }
                        }
                    }
                }
                // isplay makes playback start once per alarm episode and stop once when it clears.
                // Turning SoundFunction off also stops a sound that is still playing.
                if (Properties.Settings.Default.SoundFunction)
                {
                    if (msg != "Send alarm\nDevice:" + device.Address + "\n")
                    {
                        if (!isplay)
                        {
                           // The file comes from Settings.SoundPath, which CreateSystemFile fills
                           // with a default under the startup folder when it is empty.
                           axWindowsMediaPlayer1.URL = Properties.Settings.Default.SoundPath;
                           axWindowsMediaPlayer1.Ctlcontrols.play();
                            isplay = true;
                        }
                    }
                    else
                    {
                        if (isplay)
                        {
                            isplay = false;
                            axWindowsMediaPlayer1.Ctlcontrols.stop();
                        }
                    }
                }
                else
                {
                    if (isplay)
                    {
                        isplay = false;
                        axWindowsMediaPlayer1.Ctlcontrols.stop();
                    }
                 }
            }
        }
        #endregion 
        #region Old Bindui代码
        /// <summary>
        /// 改变控件显示数据的委托
        /// </summary>
        /// <param name="richtextbox">控件</param>
        /// <param name="adlist">数据集合</param>
        public void changshiv(RichTextBox richtextbox, ArrayList adlist)
        {
            // The box text is rebuilt in full on each call, and the text colour switches between
            // LightCoral and Black each time so the user can see every refresh.
            string context = "NO\t\tProbe\tAVoltage\tBVoltage\tCVoltage\tDVoltage\n";
            foreach (object p in adlist)
            {
                context += p.ToString();
            }
            if (richtextbox.ForeColor == System.Drawing.Color.LightCoral)
            {
                richtextbox.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                richtextbox.ForeColor = System.Drawing.Color.LightCoral;
            }
            // After the text is replaced, focus and a caret at the end make the box scroll to its
            // last line.
            richtextbox.SelectionStart = 1;
            richtextbox.Text = context;
            richtextbox.Focus();
            richtextbox.SelectionStart = richtextbox.Text.Length + 1;
        }
        /// <summary>
        /// 改变控件显示数据的委托
        /// </summary>
        /// <param name="richtextbox">控件</param>
        /// <param name="adlist">数据集合</param>
        public void changshistate(RichTextBox richtextbox, ArrayList statelist)
        {
            // Same pattern as changshiv, with the probe state header instead of voltages.
            string context = "NO\t\tProbe\tIoA\t\tIoB\n";
            foreach (object p in statelist)
            {
                context += p.ToString();
            }
            if (richtextbox.ForeColor == System.Drawing.Color.LightCoral)
            {
                richtextbox.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                richtextbox.ForeColor = System.Drawing.Color.LightCoral;
            }
            richtextbox.SelectionStart = 1;
            richtextbox.Text = context;
            richtextbox.Focus();
            richtextbox.SelectionStart = richtextbox.Text.Length + 1;
        }
        /// <summary>
        /// 并且改变显示信号的委托,标签颜色
        /// </summary>
        /// <param name="lbl"></param>
        /// <param name="db"></param>
        /// <returns></returns>
        public void changxinhao(Label lbl1, Label lbl2, RadioButton check1, RadioButton check2, string db1, string db2, bool bl)
        {
            // The signal percentage and voltage go into the two labels. Checking one of the two
            // radio buttons in the relay group clears the other, so device.Relay picks On or Off.
            lbl1.Text = db1;
            lbl2.Text = db2;
            if (bl)
            {
                check1.Checked = true;
            }
            else
            {
                check2.Checked = true;
            }
        }
        /// <summary>
        /// 并且改变显示温度的委托，表格颜色
        /// </summary>
        /// <param name="datagrid"></param>
        /// <param name="Temlist"></param>
        /// <returns></returns>
        public void changshitemp(RichTextBox richtextbox, ArrayList Temarrylist)
        {
            // BindShi posts this through BeginInvoke with the temperature lines it built. Blue and
            // Red alternate on each refresh.
            string context = "";
            context = "NO\tProbe\tTemp\tMaxTemp\tMinTemp\tAvgTemp\n";
            foreach (object p in Temarrylist)
            {
                context += p.ToString();
            }
            if (richtextbox.ForeColor == System.Drawing.Color.Blue)
            {
                richtextbox.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                richtextbox.ForeColor = System.Drawing.Color.Blue;
            }
            richtextbox.SelectionStart = 1;
            richtextbox.Text = context;
            richtextbox.Focus();
            richtextbox.SelectionStart = richtextbox.Text.Length + 1;
        }
        /// <summary>
        /// 改变日志显示的委托
        /// </summary>
        /// <param name="gvloglist"></param>
        /// <param name="o"></param>
        /// <param name="device"></param>
        /// <param name="adress"></param>
        public void changlog(DataGridView gvloglist, DataGridView gvds2450, object[] o, object[] o2450, Device device)
        {
            // o is sized to the grid's ColumnCount, so a grid with two or fewer columns never gets
            // a row, while Gvno still advances.
            if (o.Length > 2)
            {
                gvloglist.Rows.Add(o);
                // Scrolls so that the row just added is visible.
                gvloglist.FirstDisplayedScrollingRowIndex = gvloglist.Rows.Count - 1;
            }
            // Runs on the UI thread after BindLog has returned, so the new count is seen by the
            // next poll of this device. BindLog's limit checks depend on this counter.
            device.Gvno++;
        }
        #endregion
        #region 显示消息和窗口绑定代码
        /// <summary>
        /// 改变消息框显示的委托
        /// </summary>
        /// <param name="msg"></param>
        public void setmessage(string msg)
        {
            // Reached directly from UI-thread code, and through Invoke from the poll thread.
            txtMessageBox.AppendText(msg + "\n");
        }
        /// <summary>
        /// 绑定COM端口
        /// </summary>
        /// <returns></returns>
        public bool BindCom()
        {
            // Opens spcom at 38400 baud, 8 data bits, no parity, one stop bit, with the port name
            // set by the caller. ReadTimeout and WriteTimeout are set to 2000 ms in the designer.
            bool bl = false;
            try
            {
                spcom.DataBits = 8;
                spcom.BaudRate = 38400;
                spcom.Parity = Parity.None;
                spcom.StopBits = StopBits.One;
                spcom.Open();
                bl = true;
            }
            catch (Exception ex)
            {
                // If the exception came from a port that is already open, the port is closed and
                // reopened and the call counts as success. A failure during that reopen is not
                // caught here and reaches BindComName's catch.
                if (spcom.IsOpen)
                {
                    spcom.Close();
                    spcom.Open();
                    bl = true;
                }
                else
                {
                    txtMessageBox.AppendText(ex.Message + "\n");
                    bl = false;
                }
            }
            return bl;
        }
        /// <summary>
        /// 加载XML文档
        /// </summary>
        public void LoadXml()
        {
            #region 绑定COM
            // With no saved port, every port name is tried in the order returned until BindComName
            // succeeds, and the working name is saved to settings.
            if (Properties.Settings.Default.ComName == "")
            {
                string[] Portnames = System.IO.Ports.SerialPort.GetPortNames();
                foreach (string s in Portnames)
                {
                    // Success means the XML gave the tree at least one device node, not just that
                    // the port opened. Each failing port adds one "no devices" line.
                    if (BindComName(s))
                    {
                        Properties.Settings.Default.ComName = spcom.PortName;
                        Properties.Settings.Default.Save();
                        break;
                    }
                    else
                    {
                        if (!Properties.Settings.Default.Language)
                            txtMessageBox.AppendText(s + ":没有设备\n");
                        else
                            txtMessageBox.AppendText(s + ":No Devices\n");
                    }
                }
            }
            else
            {
                // The saved port is tried first; the full scan happens only when it fails, and a
                // different working port replaces the saved name.
                if (!BindComName(Properties.Settings.Default.ComName))
                {
                    string[] Portnames = System.IO.Ports.SerialPort.GetPortNames();
                    foreach (string s in Portnames)
                    {
                        if (BindComName(s))
                        {
                            Properties.Settings.Default.ComName = spcom.PortName;
                            Properties.Settings.Default.Save();
                            break;
                        }
                        else
                        {
                            if(!Properties.Settings.Default.Language)
                            txtMessageBox.AppendText(s + ":没有设备\n");
                            else
                                txtMessageBox.AppendText(s + ":No Devices\n");
                        }
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// 绑定COM并读取XML
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool BindComName(string name)
        {
            // The document is loaded before the try block, so a missing or broken Address.xml
            // throws to the caller.
            bool bl = false;
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlurl);
            try
            {
                spcom.PortName = name;
                // Even when BindCom returns false, the XML is still bound to the tree; the return
                // value depends only on the tree's node count.
                if (BindCom())
                {
                    if (!Properties.Settings.Default.Language)
                        txtMessageBox.AppendText("端口" + name + "已打开\n");
                    else
                        txtMessageBox.AppendText("Port "+name+" Open\n");
                }
                BindXmlToTreeView(doc);
                // Nodes[0] is the root node that the designer loads from resources; address nodes
                // go under it. The first success records the port in DeviceCollection and starts
                // polling.
                if (tvdevicelist.Nodes[0].Nodes.Count > 0)
                {
                    bl = true;
                    DeviceCollection.ComName = name;
                    // Passing null is allowed here because btnStart_Click does not read its
                    // arguments.
                    btnStart_Click(null, null);
                }
            }
            catch (Exception)
            {
                // Retry path: when an exception left the port open, it is reopened under the same
                // name and the XML is bound again. Errors in the retry are only written to the
                // message box.
                if (spcom.IsOpen)
                {
                    spcom.Close();
                    spcom.PortName = name;
                    try
                    {
                        spcom.Open();
                        if (!Properties.Settings.Default.Language)
                            txtMessageBox.AppendText("端口" + name + "已打开\n");
                        else
                            txtMessageBox.AppendText("Port " + name + " Open\n");
                        BindXmlToTreeView(doc);
                        if (tvdevicelist.Nodes[0].Nodes.Count > 0)
                        {
                            bl = true;
                            DeviceCollection.ComName = name;
                            btnStart_Click(new Object(), new EventArgs());
                        }
                    }
                    catch (Exception ex)
                    {
                        txtMessageBox.AppendText(ex.Message + "\n");
                    }
                }
            }
            return bl;
        }
        /// <summary>
        /// 分割条图片
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            // Collapses or expands the side area. Example: a 200-pixel splitter with a 20-pixel
            // button collapses, which hides both panels and shrinks the splitter to the button
            // width. A second click restores the saved size and X.
            if (splitter1.Width > btnmove.Width)
            {
                panel1.Visible = false;

                panel2.Visible = false;
                splitter1.Size = new Size(btnmove.Width, size.Height);
                btnmove.Location = new Point(1, btnmove.Location.Y);
                btnmove.Text = ">";
            }
            else
            {
                btnmove.Text = "<";
                panel1.Visible = true;
                panel2.Visible = true;
                splitter1.Size = size;
                btnmove.Location = new Point(x, btnmove.Location.Y);
            }

        }
        /// <summary>
        /// Order matters: language, timer interval, saved layout, files and xmlurl, COM scan and
        /// thresholds, device search, then the MSN and email forms. The Activated handler is
        /// attached only for the middle part, so the splash can start during the slow COM scan.
        /// </summary>
        private void MianForm_Load(object sender, EventArgs e)
        {
            // The form's icon is kept in the public icon field.
            icon = this.Icon;
            string path = Application.StartupPath;
            this.Activated -= new EventHandler(MianForm_Activated);
             if (Properties.Settings.Default.Language)
            {
                // The language library is applied to this form with "en-US" or "zh-CHS", according
                // to the Language setting.
                Garvoria.LanguageLibrary.SetLanguage.SetLang("en-US", this, typeof(MianForm));
            }
            else
            {
                Garvoria.LanguageLibrary.SetLanguage.SetLang("zh-CHS", this, typeof(MianForm));
            }
           
            #region  变量初始化
            #region 定时读取数据
            // TimeLag is in seconds and replaces the designer's 2000 ms. Example: 5 gives 5000 ms.
            // The Interval of a WinForms Timer has to be at least 1, so a TimeLag of 0 throws.
            TimerReadData.Interval = Properties.Settings.Default.TimeLag * 1000; ;//时间间隔
            #endregion
            //设备列表
            size = this.splitter1.Size;
            x = this.btnmove.Location.X;
            #endregion
            #region  读取XML文件初始化
            // This has to run first, because it sets xmlurl, which both LoadXml and LoadXML read.
            CreateSystemFile();
            Activated += new EventHandler(MianForm_Activated);
            // On the first run, when the XML was just created, the COM scan and the threshold load
            // are skipped.
            if (!IsReadXml)
            {
                LoadXml();
                LoadXML();
            }
            isend = true;
            #endregion
            #region  第一次打开主程序时查询设备
            // With no devices registered after the scan, the search form opens as an MDI child so
            // devices can be found.
            if (DeviceCollection.devicelist.Count == 0)
            {
                System.Threading.Thread.Sleep(300);
                SearchDevices form = new SearchDevices();
                form.mianForm = this;
                form.MdiParent = this;
                form.Show();
            }
            #endregion
            #region  MSN，邮件初始化
            // Both forms are created and shown here because Alarm expects newemail to exist and
            // uses newmsn's messenger.
            newmsn = new NewMSN();
            newmsn.mianForm = this;
            newmsn.MdiParent = this;
            newemail = new NewEmail();
            newemail.mianForm = this;
            newemail.MdiParent = this;
            newmsn.Show();
            newemail.Show();
            #endregion
            // Detaches the handler again so later activations do not start the splash.
            Activated -= new EventHandler(MianForm_Activated);
        }
        /// <summary>
        /// 以树状加载XML
        /// </summary>
        /// <param name="node"></param>
        public void BindXmlToTreeView(XmlNode node)
        {
            //遍历所有子节点
            foreach (XmlNode xn1 in node.ChildNodes)
            {


                // Walks the XML recursively. Each element named "address" registers its value
                // attribute through add.ADD; the declaration node is skipped and child nodes are
                // visited depth first.
                string no = "";
                if (xn1 is XmlDeclaration)
                {

                }
                else
                {
                    if (xn1.Name == "address")
                    {
                        // Waits 500 ms before and after each registration on the calling UI
                        // thread. Example: three address elements block for at least 3 seconds.
                        System.Threading.Thread.Sleep(500);
                        // An address element without a value attribute gives a null attribute and
                        // throws; BindComName's catch then handles it.
                        no = xn1.Attributes["value"].Value;
                        add.ADD(no, this);
                        System.Threading.Thread.Sleep(500);
                    }
                    if (xn1 != null && xn1.ChildNodes.Count > 0)
                    {
                        BindXmlToTreeView(xn1);
                    }



                }
            }

        }
        #endregion
        #region 打开窗体或重复打开窗体
        /// <summary>
        /// 创建 Data Address.xml文件目录
        /// </summary>
        public void CreateSystemFile()
        {
            // Fills in a default sound path, makes sure the data folder exists, and creates
            // Address.xml with its base structure on first run. Any exception is shown in a
            // message box and Load goes on, which can leave xmlurl unset.
            try
            {
                #region 创建文件路径
                if (Properties.Settings.Default.SoundPath == "" || Properties.Settings.Default.SoundPath == null)
                {
                    Properties.Settings.Default.SoundPath = Application.StartupPath + @"\Sound\maxalart.wma";
                    Properties.Settings.Default.Save();
                }
                #region 创建相关路径
                string mypath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                //创建报警Txt文件存放路径
                if (Properties.Settings.Default.FilePath == "")
                {
                    Properties.Settings.Default.FilePath = mypath + @"\PCsensor\RF4432 V1.1\Data";
                    // File.Exists returns false for a directory, so CreateDirectory runs on each
                    // start; it does nothing when the directory already exists.
                    if (!System.IO.File.Exists(Properties.Settings.Default.FilePath))
                    {
                        System.IO.Directory.CreateDirectory(Properties.Settings.Default.FilePath);
                    }
                    Properties.Settings.Default.Save();
                }
                else
                {
                    // The same existence check and creation for a data path the user chose.
                    bool isexit = System.IO.File.Exists(Properties.Settings.Default.FilePath);
                    if (!isexit)
                    {
                        System.IO.Directory.CreateDirectory(Properties.Settings.Default.FilePath);
                    }
                    Properties.Settings.Default.Save();
                }
                //创建Xml文件路径
                xmlurl = mypath + @"\PCsensor\RF4432 V1.1\Address.xml";
                //创建Xml文件存放文档
                if (!System.IO.File.Exists(xmlurl))
                {
                    string path = mypath + @"\PCsensor\RF4432 V1.1";
                    if (!System.IO.File.Exists(path))
                    {
                        System.IO.Directory.CreateDirectory(path);
                    }
                    // The file is created empty and closed so that XMLOperating.CreateXML can
                    // write the initial structure to it.
                    System.IO.FileStream f = System.IO.File.Create(xmlurl);//在当前目录下创建一个文件
                    f.Close();
                    //初始化设备的XML结构
                    XMLOperating.CreateXML(xmlurl);
                    // Tells Load that there are no addresses to bind yet.
                    IsReadXml = true;
                }
                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 是否已经打开存在窗体
        /// </summary>
        /// <param name="fromname"></param>
        /// <returns></returns>
        public bool IsExistFrom(string fromname)
        {
            // Forms are matched by their Name property. A match is moved to (5,5) and selected,
            // and true stops the caller from opening a duplicate.
            foreach (Form form in this.MdiChildren)
            {
                if (form.Name == fromname)
                {
                    form.Location = new Point(5, 5);
                    form.Select();
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 添加设备
        /// </summary>
        private void tsmadddevice_Click(object sender, EventArgs e)
        {
            // The handler opens a new AddDevice form only when none with that name is open,
            // linking it back to this form.
            if (!IsExistFrom("AddDevice"))
            {
                AddDevice add = new AddDevice();
                add.MdiParent = this;
                add.mianForm = this;
                add.Show();
            }
        }
        /// <summary>
        /// Reached from the poll thread through Invoke. The device node is found by Name among the
        /// root's direct children, and [0] throws when no node has that address. The previous
        /// highlight is reset to white first.
        /// </summary>
        public void SelectNode(string address)
        {
            if (this.node != null)
            {
                this.node.BackColor = System.Drawing.Color.White;
            }
            TreeNode node = this.tvdevicelist.Nodes[0].Nodes.Find(address, false)[0];
            tvdevicelist.SelectedNode = node;
            this.node = node;
            this.node.BackColor = System.Drawing.Color.BlueViolet;
        }
        /// <summary>
        /// 读取数据线程
        /// </summary>
        private void TimerReadData_Tick(object sender, EventArgs e)
        {
            // Runs on the UI thread. With no devices, polling is shut off and both buttons are
            // disabled until something enables them again.
            if (DeviceCollection.devicelist.Count == 0)
            {
                btnStop.Enabled = false;
                btnStart.Enabled = false;
                TimerReadData.Enabled = false;
                if (!Properties.Settings.Default.Language)
                    MessageBox.Show("没有任何设备");
                else
                    MessageBox.Show("No device");
            }
            else if (threadReadData != null && !threadReadData.IsAlive)
            {
                // A new poll starts only when the previous thread has ended. A poll that takes
                // longer than the interval makes later ticks do nothing, which stretches the real
                // spacing between polls.
                threadReadData = new Thread(ReadData);
                threadReadData.IsBackground = true;
                threadReadData.Priority = ThreadPriority.Highest;
                threadReadData.Start();
            }
            else if(threadReadData == null)
            {
                threadReadData = new Thread(ReadData);
                threadReadData.IsBackground = true;
                threadReadData.Priority = ThreadPriority.Highest;
                threadReadData.Start();
            }
        }
        /// <summary>
        /// 读取数据
        /// </summary>
        public void ReadData()
        {
            #region 开始获取数据
            // Polls one device per call in round-robin order. Example: with 3 devices and
            // deviceindex 2, device 2 is read and the finally block makes the index 3; the next
            // call wraps it to 0.
            if (DeviceCollection.devicelist.Count > 0)
            {
                #region  获取数据
                if (deviceindex >= DeviceCollection.devicelist.Count)
                {
                    deviceindex = 0;
                }
                Device device = DeviceCollection.devicelist[deviceindex];
                // No UI update or serial traffic takes place for a dormant device.
                if (device.IsDormancy)
                {
                    // A dormant device is skipped; the next tick polls the next device.
                    deviceindex++;
                    return;
                }
                object[] nodeArgs = new object[] { device.Address };
                SelectNodes sn = new SelectNodes(SelectNode);
                // Invoke waits, so the tree shows the device before the serial exchange begins.
                this.Invoke(sn, nodeArgs);
                string msg = "";
                try
                {
                    #region 获取数据并整和到表格中去
                    // This return is inside the try block, so the finally block still moves the
                    // index on.
                    if (device == null || device.Probelist.Count == 0)
                        return;
                    // A non-empty msg after GetRFData means the read failed. The message is shown
                    // and display, logging and alarm are skipped for this poll, while the index
                    // still advances.
                    DeviceADL.GetRFData(device, spcom, ref msg);
                    DeviceADL.GetRFAD(device, spcom);
                    DeviceADL.GetRFVoltage(device, spcom);
                    if (msg != "")
                    {
                        SetMessage tcsmi = new SetMessage(setmessage);
                        object[] msgArgs = new object[] { msg };
                        txtMessageBox.Invoke(tcsmi, msgArgs);
                        return;
                    }
                    #region 绑定数据到界面显示
                    // These three run on the poll thread. They read controls and device state
                    // there and post the control changes back with BeginInvoke.
                    BindShi(device);
                    BindLog(device);
                    BindCurre(device);
                    #region 判断报警
                    AlarmShow alarm = new AlarmShow(Alarm);
                    object[] alarmArgs = new object[] { device };
                    // Alarm runs on the UI thread because it touches the player and the message
                    // box. Invoke also passes its exceptions back here, where they are swallowed
                    // like any other error in this poll.
                    this.Invoke(alarm, alarmArgs);
                    #endregion
                    #endregion
                    #endregion
                }
                catch (Exception)
                {
                }
                finally
                {
                    deviceindex++;
                }
                #endregion
            }
            #endregion
        }
        /// <summary>
        /// Linear calibration per channel: value * coefficient, then the channel offset is added or
        /// subtracted according to its sign setting. Example: value 2, ACoefficient 1.5, Asign "-",
        /// AValue 0.5 gives 2.5. An unknown channel letter, or a sign other than "+" or "-",
        /// returns 0.
        /// </summary>
        public double jisuan(double value, string type)
        {
            double a = 0;
            //Asign Bsign Csign Dsign
            double cvalue;
            if (type == "A")
            {
                cvalue = Properties.Settings.Default.ACoefficient;
                if (Properties.Settings.Default.Asign == "-")
                {
                    a = value * cvalue - Properties.Settings.Default.AValue;
                }
                else if (Properties.Settings.Default.Asign == "+")
                {
                    a = value * cvalue + Properties.Settings.Default.AValue;
                }
            }
            else if (type == "B")
            {
                cvalue = Properties.Settings.Default.BCoefficient;
                if (Properties.Settings.Default.Bsign == "-")
                {
                    a = value * cvalue - Properties.Settings.Default.BValue;
                }
                else if (Properties.Settings.Default.Bsign == "+")
                {
                    a = value * cvalue + Properties.Settings.Default.BValue;
                }
            }
            else if (type == "C")
            {
                cvalue = Properties.Settings.Default.CCoefficient;
                if (Properties.Settings.Default.Csign == "-")
                {
                    a = value * cvalue - Properties.Settings.Default.CValue;
                }
                else if (Properties.Settings.Default.Csign == "+")
                {
                    a = value * cvalue + Properties.Settings.Default.CValue;
                }

            }
            else if (type == "D")
            {
                cvalue = Properties.Settings.Default.DCoefficient;
                if (Properties.Settings.Default.Dsign == "-")
                {
                    a = value * cvalue - Properties.Settings.Default.DValue;
                }
                else if (Properties.Settings.Default.Dsign == "+")
                {
                    a = value * cvalue + Properties.Settings.Default.DValue;
                }
            }
            return a;
        }
        /// <summary>
        /// 对比AB通道的大小
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public double[] bijiaominmax(double a, double b, double c, double d)
        {
            // Returns the four values sorted in ascending order, so z[0] is the smallest and z[3]
            // the largest.
            double[] z = { a, b, c, d };
            Array.Sort(z);
            return z;

        }
        #endregion
        #region 数据绑定
        /// <summary>
        /// 绑定实时数据
        /// </summary>
        /// <param name="device"></param>
        public void BindShi(Device device)
        {
            // Runs on the poll thread. The live-data form is looked up by device address, and each
            // control is found among the direct children of its parent, with [0] throwing when a
            // name is missing.
            Form form = Forms.shilist[device.Address];
            //温度显示表格
            GroupBox gbcls = (GroupBox)form.Controls.Find("gbcls", false)[0];
            RichTextBox rhtdatas = (RichTextBox)gbcls.Controls.Find("rhtdatas", false)[0];
            //其它显示信息
            GroupBox gbshi = (GroupBox)form.Controls.Find("gbcls", false)[0];
            Panel plinfo = (Panel)gbshi.Controls.Find("plinfo", false)[0];
            GroupBox gbrelay = (GroupBox)plinfo.Controls.Find("gbrelay", false)[0];
            RadioButton On = (RadioButton)gbrelay.Controls.Find("On", false)[0];
            RadioButton Off = (RadioButton)gbrelay.Controls.Find("Off", false)[0];

            Label lblxinhao = (Label)plinfo.Controls.Find("lblxinhao", false)[0];
            Label lblvt = (Label)plinfo.Controls.Find("lblvt", false)[0];

            #region 信号和电池
            //信号
            double decibel = 0;
            // Raw signal values below 226 use a linear mapping; others go through
            // EvleNoHelp.GetPower. Example: signal 205 gives (205 - 245) / 2 = -20 using integer
            // division before the result is widened to double.
            if (device.Signal < 226)
                decibel = (device.Signal - 245) / 2;
            else
                decibel = EvleNoHelp.GetPower(device.Signal);
            #region 处理负数
            // Shifts the dB value up so it is positive, then scales it by 141 into a percentage.
            // Example: decibel -60 gives level = (int)(60) + 1 = 61, and 61 / 141 * 100 = 43.26%.
            int level = (int)(decibel + 120) + 1;
            // Example from the linear branch: decibel -20 gives level 101 and 101 / 141 * 100 =
            // 71.63.
            decibel = level / 141.0 * 100;
            string sinal = decibel.ToString("F2") + "％";
            #endregion
            #endregion
            #region 显示主程序
            // Row numbers start at 1 and follow the order of Probelist.
            int no = 1;
            //声明变量
            ArrayList Temarrylist = new ArrayList();
            //探头状态数据源
            ArrayList statelistarrylist = new ArrayList();
            ArrayList adlistarrylist = new ArrayList();
            #region 绑定温度数据
            if (device.Probelist == null)
                return;
            foreach (Probe p in device.Probelist)
            { 
                #region 设置，最大 温度 ,计算平均温度
                // Running statistics are updated only for readings in range. The first valid
                // reading seeds max, min and average; after that the average moves by (new - avg)
                // / count. Example: avg 20.00 at count 2 with a new reading of 24 gives count 3
                // and (24 - 20) / 3 + 20 = 21.33.
                if (p.Tem >= -50 && p.Tem <= 120)
                {
                    if (!p.IsLoad)
                    {
                        p.Avgtem = p.Maxtem = p.Mintem = Math.Round(p.Tem, 2);
                        p.IsLoad = true;
                        p.Avgcount += 1;
                    }
                    else
                    {
                        p.Avgcount += 1;
                        p.Maxtem = p.Maxtem < Math.Round(p.Tem, 2) ? Math.Round(p.Tem, 2) : Math.Round(p.Maxtem, 2);
                        p.Mintem = p.Mintem > Math.Round(p.Tem, 2) ? Math.Round(p.Tem, 2) : Math.Round(p.Mintem, 2);
                        p.Avgtem = Math.Round((Math.Round(p.Tem, 2) - p.Avgtem) / (p.Avgcount) + (p.Avgtem), 2);
                    }
                    //判断最大温度
                    if (device.Maxtem == 0)
                    {
                        device.Maxtem = p.Maxtem;
                    }
                    if (device.Mintem == 0)
                    {
                        device.Mintem = p.Mintem;
                    }
                    if (device.Maxtem < p.Maxtem)
                    {
                        device.Maxtem = p.Maxtem;
                    }
                    if (device.Mintem > p.Mintem)
                    {
                        device.Mintem = p.Mintem;
                    }
               }
               #endregion
               #region 绑定数据
               string line = "";
                // Each line holds the number, name, current, max, min and average in the display
                // unit, or "error" in every value column for an out-of-range reading.
                if (p.Tem >= -50 && p.Tem <= 120)
                {
                    if (Properties.Settings.Default.Units)
                    {
                        line = (no) + "\t" + p.ProbeName + "\t\t" + (p.Tem).ToString("F2") +
                        "C\t" + (p.Maxtem).ToString("F2") + "C\t" + (p.Mintem).ToString("F2") + "C\t" + (p.Avgtem).ToString("F2") + "C\n";
                    }
                    else
                    {
                        line = (no) + "\t" + p.ProbeName + "\t\t" + (32 + p.Tem * 1.8).ToString("F2") +
                        "F\t" + (32 + p.Maxtem * 1.8).ToString("F2") + "F\t" + (32 + p.Mintem * 1.8).ToString("F2") + "F\t" + (32 + p.Avgtem * 1.8).ToString("F2") + "F\n";

                    }
                }
                else
                {
                    line = no + "\t" + p.ProbeName + "\t\terror\t\terror\terror\terror\n";
                }
                Temarrylist.Add(line);
                no++;
                #endregion
            }
            #endregion
            #region 多线程异步返回 改变控件显示
            // Each list is built fresh in this call, so the posted delegates do not share them
            // with the next poll. BeginInvoke does not wait, so the updates may be drawn after the
            // next device's work has begun.
            ChangShiTemp cst = new ChangShiTemp(changshitemp);
            ChangShiState cstt = new ChangShiState(changshistate);
            ChangShiAD cstv = new ChangShiAD(changshiv);
            ChangLable cstel = new ChangLable(changxinhao);
            // The argument order must match changxinhao's parameters: two labels, On and Off,
            // signal text, voltage text, relay flag.
            object[] signalArgs = new object[] { lblxinhao, lblvt, On, Off, sinal, device.Voltage.ToString("F2"), device.Relay };
            this.BeginInvoke(cstel, signalArgs);
            if (Temarrylist.Count != 0)
            {
                object[] temArgs = new object[] { rhtdatas, Temarrylist };
                this.BeginInvoke(cst, temArgs);
            }
            if (statelistarrylist.Count != 0)
            {
                object[] stateArgs = new object[] { null, statelistarrylist };
                this.BeginInvoke(cstt, stateArgs);
            }
            if (adlistarrylist.Count != 0)
            {
                object[] adArgs = new object[] { null, adlistarrylist };
                this.BeginInvoke(cstv, adArgs);
            }
            #endregion
            #endregion
        }
        public void BindLog(Device device)
        {
            // Builds one grid row and, when file logging is on, CSV rows for this device. Columns
            // 0 and 1 hold the counter and time, and probe values start at column 2. The grid
            // needs at least two columns plus one per probe.
            Form form = Forms.loglist[device.Address];
            DataGridView gvloglist = (DataGridView)form.Controls.Find("gvlogs", false)[0];
            #region 日志
            // Devices reporting zero DS18 and zero FM counts are not logged at all.
            if (device.Ds18Count == 0 && device.FmCount == 0)
            { }
            else
            {
                object[] logRow = new object[gvloglist.ColumnCount];
                object[] fileRow = new object[gvloglist.ColumnCount];
                object[] ds2450Row = new object[gvloglist.ColumnCount];
                object[] ds2450FileRow = new object[gvloglist.ColumnCount];
                // MaxLogNum 0 means no limit. Example: with MaxLogNum 100 and Gvno 101, IsLogClear
                // clears the grid and starts again at 1; otherwise a notice is posted, and because
                // neither posting branch below matches, no row is added. The notice repeats on
                // each poll.
                if (device.Gvno <= Properties.Settings.Default.MaxLogNum)
                {
                    logRow[0] = device.Gvno;
                    logRow[1] = System.DateTime.Now;
                    ds2450Row[0] = device.Gvno;
                    ds2450Row[1] = System.DateTime.Now;
                }
                else if (Properties.Settings.Default.MaxLogNum == 0)
                {
                    logRow[0] = device.Gvno;
                    logRow[1] = System.DateTime.Now;
                    ds2450Row[0] = device.Gvno;
                    ds2450Row[1] = System.DateTime.Now;
                }
                else
                {
                    if (!Properties.Settings.Default.IsLogClear)
                    {
                        string str = "";
                        if (!Properties.Settings.Default.Language)
                            str = device.Address + "日志记录数超过设置的最大记录数，将不再记录。";
                        else
                            str = device.Address + "Logging more than set the maximum number of records will no longer record.";
                        SetMessage s = new SetMessage(setmessage);
                        object[] os = new object[] { str };
                        txtMessageBox.Invoke(s, os);
                    }
                    else
                    {
                        ClearGv cgv = new ClearGv(Cleargv);
                        object[] clearArgs = new object[] { gvloglist };
                        // Invoke waits, so the grid is empty before the new row is posted.
                        this.Invoke(cgv, clearArgs);
                        device.Gvno = 1;
                        logRow[0] = device.Gvno;
                        logRow[1] = System.DateTime.Now;
                        ds2450Row[0] = device.Gvno;
                        ds2450Row[1] = System.DateTime.Now;
                    }
                }
                #region 写日志到excel
                if (Properties.Settings.Default.WriteDataText)
                {
                    // CSV rows begin with the device LoginId instead of the grid counter.
                    fileRow[0] = device.LoginId;
                    fileRow[1] = System.DateTime.Now;
                    ds2450FileRow[0] = device.LoginId;
                    ds2450FileRow[1] = System.DateTime.Now;
                }
                #endregion
                // Probe values are written only into the grid row and the first CSV row; the two
                // DS2450 rows carry just their first two fields.
                int index = 2;
                foreach (Probe p in device.Probelist)
                {
                    if (p.Tem >= -50 && p.Tem <= 120)
                    {
                        if (Properties.Settings.Default.Units)
                        {
                            logRow[index] = p.Tem.ToString("F2") + "C";
                            fileRow[index] = p.Tem.ToString("F2") + "C";
                        }
                        else
                        {
                            logRow[index] = (32 + p.Tem * 1.8).ToString("F2") + "F";
                            fileRow[index] = (32 + p.Tem * 1.8).ToString("F2") + "F";
                        }
                    }
                    else
                    {
                        logRow[index] = "error";
                        fileRow[index] = "error";
                    }
                    index++;
                }
                // The same limit test is repeated after a possible reset, so a cleared log (Gvno
                // 1) posts its first row here.
                if (device.Gvno <= Properties.Settings.Default.MaxLogNum)
                {
                    //异步多线程改变日志
                    ChangLog cl = new ChangLog(changlog);
                    object[] ob = new object[] { gvloglist, null, logRow, ds2450Row, device };
                    this.BeginInvoke(cl, ob);
                }
                else if (Properties.Settings.Default.MaxLogNum == 0)
                {
                    //异步多线程改变日志
                    ChangLog cl = new ChangLog(changlog);
                    object[] ob = new object[] { gvloglist, null, logRow, ds2450Row, device };
                    this.BeginInvoke(cl, ob);
                }
                if (Properties.Settings.Default.WriteDataText)
                {

                    if (device.FileName != "" && device.FileName != null)
                    {
                        // CSVDemo.NewWriteCSV runs on the UI thread for each file name that is
                        // set; the last argument passes 1 for the FileName row and 2 for the
                        // Ds2450file row.
                        WriteFile wf = new WriteFile(CSVDemo.NewWriteCSV);
                        object[] ob = new object[] { device, fileRow, gvloglist, this, 1 };
                        this.BeginInvoke(wf, ob);
                    }
                    if (device.Ds2450file != "" && device.Ds2450file != null)
                    {
                        WriteFile wf = new WriteFile(CSVDemo.NewWriteCSV);
                        object[] ob = new object[] { device, ds2450FileRow, null, this, 2 };
                        this.BeginInvoke(wf, ob);
                    }
                }
            }
            #endregion

        }
        public void BindCurre(Device device)
        {
            // With no curve forms open, charting is skipped and CurrId does not advance.
            if (Forms.currtlist.Count == 0)
                return;
            #region 绑定曲线
            int has2450probe = 0;
            int has18b20probe = 0;
            // Sets a flag to 1 for each probe type found and stops the scan once both types have
            // been seen.
            for (int j = 0; j < device.Probelist.Count; j++)
            {
                if (device.Probelist[j].Probetype == "DS2450")
                {
                    has2450probe = 1;
                    if (has18b20probe == 1)
                        break;
                }
                if (device.Probelist[j].Probetype == "DS18b20")
                {
                    has18b20probe = 1;
                    if (has2450probe == 1)
                        break;
                }
            }
            // The curve form is looked up by address, and its chart must be a direct child named
            // "Curve".
            Form form = Forms.currtlist[device.Address];
            //读取曲线图

            AxTeeChart.AxTChart chart=null;
                chart = (AxTeeChart.AxTChart)form.Controls.Find("Curve", false)[0];
            {
                bool isbind = false;
                #region 判斷最大曲線數到最大的時候提示
                // MaxCurveNum 0 means no limit. Past the limit without IsCurveClear, a notice is
                // posted and nothing is plotted; CurrId stays the same, so the notice repeats on
                // every poll. With IsCurveClear on, every series is emptied and numbering restarts
                // at 1.
                if (device.CurrId > Properties.Settings.Default.MaxCurveNum && Properties.Settings.Default.MaxCurveNum != 0)
                {

                    if (!Properties.Settings.Default.IsCurveClear)
                    {
                       
                        object[] os = new object[] {""};
                        if (!Properties.Settings.Default.Language)
                            os[0] = device.Address + "曲线记录值个数超过设置的最大记录个数,将不会继续记录.";
                        else
                            os[0] = device.Address + "Curve records the number of values \u200B\u200Bover the set maximum number of records that will not continue to record.";
                        SetMessage s = new SetMessage(setmessage);
                        txtMessageBox.Invoke(s, os);
                        return;
                    }
                    else
                    {
                        device.CurrId = 1;
                        for (int b = 0; b < chart.SeriesCount; b++)
                        {
                            chart.Series(b).Clear();
                        }

                    }

                }
                #endregion
                #region 绑定18b20曲线
                if (chart != null)
                {
                    // Series are matched to probes by legend title equal to ProbeName. Each match
                    // adds a point at x = CurrId with the current reading, and sets the left axis
                    // to the device min and max with a margin of 3. Example: min 18, max 30 in
                    // Celsius gives 15 to 33; in Fahrenheit it gives 61.4 to 89.
                    for (int j = 0; j < chart.SeriesCount; j++)
                    {
                        string title = chart.SeriesTitleLegend(j);
                        for (int i = 0; i < device.Probelist.Count; i++)
                        {
                            if (title == device.Probelist[i].ProbeName)
                            {
                                if (device.CurrId <= Properties.Settings.Default.MaxCurveNum)
                                {
                                    if (device.Probelist[i].Tem >= -50 && device.Probelist[i].Tem <= 120)
                                    {
                                        if (Properties.Settings.Default.Units)
                                        {
                                            chart.Axis.Left.SetMinMax(device.Mintem - 3, device.Maxtem + 3);
                                            // The point label is the time formatted "hh-mm-ss",
                                            // which uses a 12-hour clock.
                                            chart.Series(j).AddXY(device.CurrId, device.Probelist[i].Tem,
                                                System.DateTime.Now.ToString("hh-mm-ss"), 5);
                                        }
                                        else
                                        {
                                            chart.Axis.Left.SetMinMax(32 + device.Mintem * 1.8 - 3, 32 + device.Maxtem * 1.8 + 3);
                                            chart.Series(j).AddXY(device.CurrId, 32 + device.Probelist[i].Tem * 1.8,
                                                System.DateTime.Now.ToString("hh-mm-ss"), 5);
                                        }
                                    }
                                    // isbind is set even for an out-of-range reading, so CurrId
                                    // advances whenever any series title matched a probe.
                                    isbind = true;
                                }
                                else if (Properties.Settings.Default.MaxCurveNum == 0)
                                {
                                    if (device.Probelist[i].Tem >= -50 && device.Probelist[i].Tem <= 120)
                                    {
                                        if (Properties.Settings.Default.Units)
                                        {
                                            chart.Axis.Left.SetMinMax(device.Mintem - 3, device.Maxtem + 3);
                                            chart.Series(j).AddXY(device.CurrId, device.Probelist[i].Tem,
                                                System.DateTime.Now.ToString("hh-mm-ss"), 5);
                                        }
                                        else
                                        {
                                            chart.Axis.Left.SetMinMax(32 + device.Mintem * 1.8 - 3, 32 + device.Maxtem * 1.8 + 3);
                                            chart.Series(j).AddXY(device.CurrId, 32 + device.Probelist[i].Tem * 1.8,
                                                System.DateTime.Now.ToString("hh-mm-ss"), 5);
                                        }
                                    }
                                    isbind = true;
                                }
                            }
                        }
                    }
                }
                #endregion
                // CurrId advances by at most one per call, however many series were plotted.
                if (isbind)
                    device.CurrId += 1;
            }
            #endregion
        }
        #endregion
        #region 界面事件
        /// <summary>
        /// 关闭窗口触发事件
        /// </summary>
        private void MianForm_FormClosing(object sender, FormClosingEventArgs e)
        {
                // Killing the process ends the poll thread and the splash thread at once and drops
                // the open serial port, with no further event code run.
                System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
        /// <summary>
        /// 停止设备
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Only the timer is stopped; a ReadData already running finishes its current device.
            TimerReadData.Enabled = false;
            btnStart.Enabled = true;
            btnStop.Enabled = false;
            if (Properties.Settings.Default.Language)
                setmessage("Device to stop functioning...");
            else
                setmessage("停止运行设备...");
        }
        /// <summary>
        /// 打开设备
        /// </summary>
        public void btnStart_Click(object sender, EventArgs e)
        {
            // MdiChildren returns an array, so closing forms inside the loop does not disturb the
            // enumeration. The setup and search forms are closed before polling starts.
            // BindComName also calls this handler with null or placeholder arguments.
            foreach (Form form in this.MdiChildren)
            {
                if (form.Name == "AddDevice")
                {
                    form.Close();
                }
                if (form.Name == "UpdateDevice")
                {
                    form.Close();
                }
                if (form.Name == "Setting")
                {
                    form.Close();
                }
                if (form.Name == "SearchDevices")
                {
                    form.Close();
                }
            }
            // Enabling the timer starts polling; the first read begins on the next tick, not right
            // away.
            TimerReadData.Enabled = true;
            btnStop.Enabled = true;
            btnStart.Enabled = false;
            if (Properties.Settings.Default.Language)
                setmessage("Device Runing...");
            else
                setmessage("运行设备...");

        }
        #endregion
        #region 菜单
        /// <summary>
        /// 更新设备
        /// </summary>
        private void tsmupdate_Click(object sender, EventArgs e)
        {
            // The handler opens a new UpdateDevice form only when none with that name is open.
            if (!IsExistFrom("UpdateDevice"))
            {
                UpdateDevice up = new UpdateDevice();
                up.MdiParent = this;
                up.mianForm = this;
                up.Show();
            }
        }
        #region 弹出消息设置窗口操作
        private void tsmmsn_Click(object sender, EventArgs e)
        {
            // Reuses the MSN form created in Load when it exists, moving it to (5,5); a new one is
            // created only when the field is null.
            isgetfouse = true;
            if (newmsn != null)
            {
                newmsn.Location = new Point(5, 5);
                newmsn.mianForm = this;
                newmsn.MdiParent = this;
                newmsn.Select();
                newmsn.Show();
            }
            else
            {
                newmsn = new NewMSN();
                newmsn.Location = new Point(5, 5);
                newmsn.mianForm = this;
                newmsn.MdiParent = this;
                newmsn.Show();
            }
        }
        private void tsmemail_Click(object sender, EventArgs e)
        {
            // Same reuse pattern for the email form.
            isgetfouse = true;
            if (newemail != null)
            {
                newemail.Location = new Point(5, 5);
                newemail.Select();
                newemail.mianForm = this;
                newemail.MdiParent = this;
                newemail.Show();
            }
            else
            {
                newemail = new NewEmail();
                newemail.mianForm = this;
                newemail.MdiParent = this;
                newemail.Location = new Point(5, 5);
                newemail.Show();
            }
        }
        #endregion
        #region 打开通用设置窗口
        /// <summary>
        /// 通用设置
        /// </summary>
        private void 通用设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            isgetfouse = true;
            // Opens a Setting form only when one with that name is not already open.
            if (!IsExistFrom("Setting"))
            {
                Setting set = new Setting();
                set.mianForm = this;
                set.MdiParent = this;
                set.Show();
            }
        }
        #endregion
        #region 搜索设备
        /// <summary>
        /// 搜索设备
        /// </summary>
        private void 搜索设备ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the device search form unless one is already open; Load also opens it when no
            // devices are registered.
            if (!IsExistFrom("SearchDevices"))
            {
                SearchDevices form = new SearchDevices();
                form.mianForm = this;
                form.MdiParent = this;
                form.Show();
            }
        }
        #endregion
        #region 探头信号值设置窗口
        public void tishi()
        {

            // Runs on the showform thread. The splash form is built there, so that thread owns it
            // and runs its message loop.
            form = new Form();
            Label lblmsg = new Label();
            if (!Properties.Settings.Default.Language)
                lblmsg.Text = "正在加载数据中，请稍后......";
            else
                lblmsg.Text = "Loading data, Please wait ......";
            lblmsg.TextAlign = ContentAlignment.MiddleCenter;
            lblmsg.Width = 200;
            lblmsg.FlatStyle = FlatStyle.Standard;
            lblmsg.BackColor = Color.FromArgb(204, 232, 207);
            lblmsg.Location = new Point(50, 66);
            form.ControlBox = false;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.BackColor = System.Drawing.Color.Coral;
            form.Height = 150;
            form.Controls.Add(lblmsg);
            // ShowDialog blocks this thread until Closeform closes the form.
            form.ShowDialog();

            System.Threading.Thread.Sleep(200);
        }
        private void 设备设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            isgetfouse = true;
            // Opens a Device_Setting form only when one with that name is not already open.
            if (!IsExistFrom("Device_Setting"))
            {
                Device_Setting dSet2 = new Device_Setting();
                dSet2.MdiParent = this;
                dSet2.mianForm = this;
                dSet2.Show();
            }
        }
        private void MianForm_Activated(object sender, EventArgs e)
        {
            // Starts the splash only once and only while Load has not finished, and makes the main
            // form 88% opaque behind it.
            if (isbegin == 0)
            {
                if (!isend)
                {
                    AllowTransparency = true;
                    this.Opacity = 0.88;
                    this.showform = new Thread(new ThreadStart(tishi));
                    showform.IsBackground = true;
                    showform.Start(); 
                    isbegin = 1;
                }
            }
        }

        public delegate void closeform();
        /// <summary>
        /// Runs on the splash thread through form.BeginInvoke, so the sleeps delay only that
        /// thread, not the main UI.
        /// </summary>
        public void Closeform()
        {
            System.Threading.Thread.Sleep(400);
            this.form.Close();
            System.Threading.Thread.Sleep(200);
        }
        private void MianForm_Shown(object sender, EventArgs e)
        {
            // The form is closed through its own BeginInvoke because it belongs to the tishi
            // thread; it is only there when Activated fired during Load.
            if (isend && form != null)
            {
                System.Threading.Thread.Sleep(500);
                // Full opacity is restored before the splash is asked to close.
                this.AllowTransparency = false;
                this.Opacity = 1;
                closeform c = new closeform(Closeform);
                form.BeginInvoke(c);
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// 从报警文档 读取探头设定的报警值
        /// </summary>
        public void LoadXML()
        {
            #region 收集报警值
            // Copies per-probe alarm limits from Address.xml onto the registered devices. Each
            // address element is matched to a device by its value attribute, and each child
            // element to a probe by its ID attribute.
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlurl);
            XmlElement xmlE = doc.DocumentElement;//读取最外层
            XmlNodeList nodlist = doc.GetElementsByTagName("address");//获取address节点集合
            if (nodlist == null) return;
            foreach (XmlNode node in nodlist)
            {
                foreach (Device d in DeviceCollection.devicelist)
                {
                    if (d == null)
                        continue;
                    // A missing value attribute on an address element throws here; the exception
                    // is not caught inside this method.
                    if (d.Address == node.Attributes["value"].Value)
                    {
                        foreach (XmlNode childnode in node.ChildNodes)
                        {
                            foreach (Probe p in d.Probelist)
                            {
                                if (p == null)
                                    continue;
                                // The ID attribute is read outside the try block, so a child
                                // element without an ID throws to the caller.
                                if (p.ProbeId == childnode.Attributes["ID"].Value)
                                {
                                    try
                                    {
                                        string alarmtem = childnode.Attributes["AlarmTemp"].Value;
                                        string sluggishtem = childnode.Attributes["SluggishTemp"].Value;
                                        double tem = Convert.ToDouble(alarmtem);
                                        double slutem = Convert.ToDouble(sluggishtem);
                                        p.AlarmTemp = tem;
                                        p.SluggishTemp = slutem;
                                        // Only the first probe with a matching ID receives the
                                        // limits.
                                        break;
                                    }
                                    catch (Exception)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }
    }
}
