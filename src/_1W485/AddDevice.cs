/*
 * Lets the user pick a serial port and an address from 01 to 255, asks the device at that address
 * over the main form's shared port whether it exists, and registers it. Registering a device first
 * removes any earlier entry for that address from the device tree, DeviceCollection, the three
 * Forms dictionaries and the three tool-strip menus. It then builds hidden real-time, log and
 * curve child windows keyed by the address. Opening the dialog pauses the main form's polling, and
 * closing it restarts polling if it had been running. Every serial call goes through
 * mianForm.spcom, so mianForm must be assigned before the dialog is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using TeeChart;
using AxTeeChart;
using _1W485.Models;
using _1W485.ADL;
using Properties = _RF4432.Properties;


namespace _1W485
{
    public partial class AddDevice : Form
    {
        /// <summary>
        /// Only builds the designer controls. mianForm is still null at this point, and Form1_Load
        /// dereferences it, so the caller must set it before Show.
        /// </summary>
        public AddDevice()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The main form whose port, timer, tree, menus and message box every method here works on.
        /// It is null until the caller assigns it or ADD stores its argument.
        /// </summary>
        public MianForm mianForm = null;
        /// <summary>
        /// Set by Form1_Load when polling was running as the dialog opened. AddDevice_FormClosed
        /// reads it to decide whether to turn polling back on.
        /// </summary>
        public bool isrunning = false;
        /// <summary>
        /// Starts true. LoadCurveForm clears it after the first chart failure, so later curve
        /// windows built by this instance skip the error box and the chart setup and show a text
        /// label instead.
        /// </summary>
        public bool isload = true;
        /// <summary>
        /// Name ("On" or "Off") of the relay button that rdo_Click last handled. Empty means none
        /// has been handled yet.
        /// </summary>
        public string name = "";

        /// <summary>
        /// Registers the device at address without the dialog's combo boxes, using the given main
        /// form. It returns true only when DeviceADL.IsExist finds the device. It returns false
        /// when the device is not found, or when its old entry cannot be removed from
        /// DeviceCollection. A missing device is reported in the main form's text box, not in a
        /// dialog.
        /// </summary>
        public bool ADD(string address, MianForm mianForm)
        {
            // The argument is stored in this.mianForm only when mianForm.isload is false, and the
            // flag is set at the same time. Later calls keep the first stored reference, which
            // LoadDevice and the menu handlers use.
            if (!mianForm.isload)
            {
                mianForm.isload = true;
                this.mianForm = mianForm;
            }
            bool ret = false;
            if (DeviceADL.IsExist(address, mianForm.spcom))
            {
                // The address is the key of the tree node, the Name of each menu item and the key
                // in each Forms dictionary. A found node therefore means the address was
                // registered before, and all of those parts are torn down before it is re-added.
                if (mianForm.tvdevicelist.Nodes[0].Nodes.Find(address, false).Length > 0)//First deletes the original corresponding device the interface element
                {
                    mianForm.tvdevicelist.Nodes[0].Nodes.Find(address, false)[0].Remove();

                    // The tree node is already gone by this point. A false result ends the method
                    // with false, and the forms and menu items stay as they were.
                    bool isDel = DeviceCollection.DelDeviceByAddress(address);//Remove the original equipment
                    if (!isDel)
                    {
                        if(!Properties.Settings.Default.Language)
                            MessageBox.Show("系统错误!");
                        else
                            MessageBox.Show("System error!");
                        return false;
                    }

                    // Each window is disposed before its key is removed, because the hide-on-close
                    // handlers keep these windows alive and nothing else destroys them.
                    if (Forms.currtlist.ContainsKey(address)) Forms.currtlist[address].Dispose();
                    if (Forms.loglist.ContainsKey(address)) Forms.loglist[address].Dispose();
                    if (Forms.shilist.ContainsKey(address)) Forms.shilist[address].Dispose();
                    Forms.currtlist.Remove(address);//delete curve form
                    Forms.loglist.Remove(address);//delete log form
                    Forms.shilist.Remove(address);//delete real time form

                    // RemoveByKey matches the Name that LoadForms gives each item, which is the
                    // address.
                    mianForm.tsmshi.DropDownItems.RemoveByKey(address);//delete toolstrip element
                    mianForm.tsmlogin.DropDownItems.RemoveByKey(address);
                    mianForm.tsmcurve.DropDownItems.RemoveByKey(address);
                }

                // GetRFProbe fills device.Probelist over the serial port. Each probe becomes a
                // child node named after it.
                Device device = new Device();
                device.Address = address;
                DeviceADL.GetRFProbe(device, mianForm.spcom);

                TreeNode node = mianForm.tvdevicelist.Nodes[0].Nodes.Add(device.Address, device.Address);
                foreach (Probe probe in device.Probelist)
                {
                    node.Nodes.Add(probe.ProbeName, probe.ProbeName);
                }
                // The new node is added at the end, so Sort puts it back in order among the other
                // addresses.
                mianForm.tvdevicelist.Refresh();
                mianForm.tvdevicelist.Sort();
                mianForm.tvdevicelist.ExpandAll();//add device tree node

                // The device joins the shared list before its windows are built. It stays there,
                // and in the tree, even if the step below throws.
                DeviceCollection.devicelist.Add(device);

                // LoadForms runs before LoadDevice here. The real-time window therefore reads
                // device.Relay before ReadRelay has filled it. Any exception from either call is
                // discarded.
                try
                {
                    LoadForms(device, mianForm);
                    LoadDevice(device);
                }
                catch (Exception)
                {
                }
                // After an add, polling is left off with Start enabled. Polling restarts only
                // through Start, or through AddDevice_FormClosed when isrunning is set.
                mianForm.TimerReadData.Enabled = false;
                mianForm.btnStart.Enabled = true;
                mianForm.btnStop.Enabled = false;
                ret = true;
            }
            else
            {
                ret = false;
                if(!Properties.Settings.Default.Language)
                mianForm.txtMessageBox.AppendText(address+"设备不存在...\n");
                else
                mianForm.txtMessageBox.AppendText(address + " Device does not exist...\n");
            }
            return ret;

        }

        /// <summary>
        /// Sort by request
        /// </summary>
        /// <param name="device1"></param>
        /// <param name="device2"></param>
        /// <returns>0 is lt and 1 is gt</returns>
        public int checkdevice(Device device1, Device device2)
        {
            // Compares the addresses as numbers: "02" against "10" gives 2 > 10, which is false,
            // so the result is 0. Equal and smaller both return 0. Convert.ToInt32 throws
            // FormatException on a non-numeric address.
            if (Convert.ToInt32(device1.Address) > Convert.ToInt32(device2.Address))
            {
                return 1;
            }
            else
                return 0;
        }
        
        /// <summary>
        /// Runs when the dialog is first shown. It stops polling so the read thread does not
        /// compete with the probe and add commands for the serial port, then fills both combo
        /// boxes.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // isrunning is set only in this branch, so the closing handler restarts polling only
            // if it was running when the dialog opened.
            if (mianForm.TimerReadData.Enabled == true)
            {
                isrunning = true;
                mianForm.TimerReadData.Enabled = false;  //停止定时器
                mianForm.btnStart.Enabled = true;   //开始按钮可用
                mianForm.btnStop.Enabled = false;  //停止按钮禁用
                if (Properties.Settings.Default.Language)
                    mianForm.setmessage("Device to stop functioning...");
                else
                    mianForm.setmessage("停止运行设备...");
                // threadReadData is null when polling has never started a read thread.
                if (mianForm.threadReadData != null)
                {
                    mianForm.threadReadData.Abort();  //结束线程
                }
            }
            //读取所有设备串口
            BindDevice();
        }
        /// <summary>
        /// 绑定设备端口和地址
        /// </summary>
        public void BindDevice()
        {
            //增加地址
            comboBox2.Items.Clear();
            string address = "";
            // Offers addresses 1 to 255. Values below 10 get a leading zero, so 5 becomes "05", 42
            // stays "42" and 200 stays "200".
            for (int i = 1; i < 256; i++)
            {
                if (i < 10)
                {
                    address = "0" + i;
                }
                else
                {
                    address = i.ToString();
                }
                comboBox2.Items.Add(address);
            }
            // The loop always adds 255 items, so "01" is selected.
            if (comboBox2.Items.Count > 0) comboBox2.SelectedIndex = 0;
            //增加串口
            string[] port = SerialPort.GetPortNames(); //得到所有的串口
            // comboBox1 holds the twenty port names from the resources. Only the ports that
            // SerialPort.GetPortNames reports are matched against them.
            int a;
            foreach(string s in port)
            {
                // FindString returns the first item that begins with s, or -1. Each match sets
                // SelectedIndex, so the last matching port wins. Each change of index fires
                // comboBox1_SelectedIndexChanged, which tries to open that port.
                a = comboBox1.FindString(s);
                if (a == -1) continue;
                else
                comboBox1.SelectedIndex = a; 
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 选择串口
        /// </summary>
        public void BindComName()
        {
            // The index is -1 when nothing is selected, and then no port change is attempted.
            int index = comboBox1.SelectedIndex;//Gets the currently selected index number
            if (index > -1)
            {
                string portName = comboBox1.Items[index].ToString();

                try
                {
                    // SerialPort throws InvalidOperationException when PortName is set on an open
                    // port. The catch below closes the port and retries the new name.
                    mianForm.spcom.PortName = portName;
                    if (BindCom())
                    {
                        if(!Properties.Settings.Default.Language)
                        mianForm.txtMessageBox.AppendText("端口" + portName + "已打开\n");
                        else
                        mianForm.txtMessageBox.AppendText("Port "+portName+" Open");
                    }
                }
                catch (Exception err)
                {
                    // If the port was not open, the exception is dropped with no message.
                    if (mianForm.spcom.IsOpen)
                    {
                        mianForm.spcom.Close();//Serial is opened then shut down the serial port
                        mianForm.spcom.PortName = portName;
                        try
                        {
                            if (BindCom())
                            {
                                button2.Enabled = true;
                                if(!Properties.Settings.Default.Language)
                                mianForm.txtMessageBox.AppendText("端口" + portName + "已打开\n");
                                else
                                mianForm.txtMessageBox.AppendText("Port " + portName + " Open");
                            }
                        }
                        catch (Exception ex)
                        {
                            // A second failure disables Add, shows the error, and puts PortName
                            // back to the last saved name in DeviceCollection.ComName, if one
                            // exists.
                            button2.Enabled = false;
                            mianForm.txtMessageBox.AppendText(ex.Message + "\n");
                            if (DeviceCollection.ComName != null)
                                mianForm.spcom.PortName = DeviceCollection.ComName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The selected serial port information
        /// </summary>
        /// <returns></returns>
        public bool  BindCom()
        {
            // Configures the main form's port as 8 data bits, no parity, one stop bit at 38400
            // baud, then opens it. The result is true once the port is open. Add is enabled only
            // on that path.
            bool isopen = false;
            try
            {
                mianForm.spcom.DataBits = 8;
                mianForm.spcom.BaudRate = 38400;
                mianForm.spcom.Parity = Parity.None;
                mianForm.spcom.StopBits = StopBits.One;
                mianForm.spcom.Open();//Open serial port
                isopen = true;
                button2.Enabled = true;
                
            }
            catch (Exception err)
            {
                // When Open failed on a port that was already open, the port is closed and
                // reopened. An exception from that reopen is not caught here and reaches the
                // caller, for example the catch in BindComName.
                if (mianForm.spcom.IsOpen)
                {
                    mianForm.spcom.Close();
                    mianForm.spcom.Open();
                    isopen = true;
                }
                else
                {
                    button2.Enabled = false;
                    mianForm.txtMessageBox.AppendText(err.Message + "\n");
                    isopen = false;
                }
                
            }
            return isopen;
        }

        /// <summary>
        /// Every selection change, including the ones BindDevice makes, tries to open the chosen
        /// port.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindComName();
        }

        /// <summary>
        /// The menu item's Text is the address given in LoadForms, so it keys into Forms.shilist. A
        /// missing key or a disposed window ends in the generic error box.
        /// </summary>
        public void shi_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripItem it = (ToolStripItem)sender;
                Forms.shilist[it.Text].Location = new Point(5, 5);
                Forms.shilist[it.Text].Select();
                Forms.shilist[it.Text].Show();
            }
            catch (Exception)
            {
                if(!Properties.Settings.Default.Language)
                MessageBox.Show("系统出现意外的错误!");
                else
                MessageBox.Show("Unexpected system error!");
            }
        }

        /// <summary>
        /// Same lookup as shi_Click, but for the log windows in Forms.loglist.
        /// </summary>
        public void log_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripItem it = (ToolStripItem)sender;
                Forms.loglist[it.Text].Location = new Point(5, 5);
                Forms.loglist[it.Text].Select();
                Forms.loglist[it.Text].Show();
            }
            catch (Exception)
            {
                if(!Properties.Settings.Default.Language)
                MessageBox.Show("系统出现意外的错误!");
                else
                MessageBox.Show("Unexpected system error!");
            }
        }

        /// <summary>
        /// Unlike the other two handlers, this one also sets MdiParent to this dialog's mianForm
        /// field before showing the window.
        /// </summary>
        public void curre_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripItem it = (ToolStripItem)sender;
                Forms.currtlist[it.Text].Location = new Point(5, 5);
                Forms.currtlist[it.Text].MdiParent = mianForm;
                Forms.currtlist[it.Text].Select();
                Forms.currtlist[it.Text].Show();
            }
            catch (Exception)
            {
                if(!Properties.Settings.Default.Language)
                MessageBox.Show("系统出现意外的错误!");
                else
                MessageBox.Show("Unexpected system error!");
            }
        }

        /// <summary>
        /// Cancelling the close and hiding the window keeps the instance registered in its
        /// dictionary, so the menu can show it again. Only the re-add path in ADD, button2_Click
        /// and AddDevicede disposes it.
        /// </summary>
        public void shiForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Form it = (Form)sender;
            it.Hide();
            e.Cancel = true;
        }

        /// <summary>
        /// Same hide-instead-of-close rule, for log windows.
        /// </summary>
        public void logForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Form it = (Form)sender;
            it.Hide();
            e.Cancel = true;
        }

        /// <summary>
        /// Same hide-instead-of-close rule, for curve windows.
        /// </summary>
        public void dataCurve_FormClosing(object sender, FormClosingEventArgs e)
        {
            Form it = (Form)sender;
            it.Hide();
            e.Cancel = true;
        }

        /// <summary>
        /// Column head form content
        /// </summary>
        /// <param name="typename"></param>
        /// <param name="gv"></param>
        /// <param name="device"></param>
        public void addGvlie(string typename, DataGridView gv, Device device)
        {
            // Adds one column per probe whose Probetype equals typename exactly, with == being
            // case-sensitive. The column's name and header text are both ProbeName.
            foreach (Probe probe in device.Probelist)
            {
                if (probe.Probetype == typename)
                {
                    gv.Columns.Add(probe.ProbeName, probe.ProbeName);
                }
            }
        }

        /// <summary>
        /// Builds a hidden MDI curve window with a TeeChart control and one fast-line series per
        /// "DS18b20" probe, then registers it under the address. It returns before registering
        /// anything if the chart cannot be initialised or Probelist is null.
        /// </summary>
        public void LoadCurre(Device device, MianForm mianForm)
        {
            Form curveForm = new Form();
            curveForm.Text = device.Address + "Curve";
            curveForm.Name = device.Address;
            curveForm.MinimizeBox = false;
            curveForm.MaximizeBox = false;
            curveForm.Size = new Size(700, 400);
            curveForm.Icon = mianForm.icon;
            curveForm.Location = new Point(10, 10);
            curveForm.MdiParent = mianForm;

            // This second assignment is the title that stays: the address followed by "-Curve".
            curveForm.Text = device.Address + "-Curve";
            AxTChart curve;

            curve = new AxTChart();
            curve.Name = "Curve";
            curve.Size = new Size(650, 350);
            curve.Location = new Point(10, 10);

            // The chart is added to the form between BeginInit and EndInit. A failure in this
            // sequence shows a message and returns, so no curve window is registered for the
            // device.
            try
            {
                ((System.ComponentModel.ISupportInitialize)(curve)).BeginInit();
                curveForm.Controls.Add(curve);
                ((System.ComponentModel.ISupportInitialize)(curve)).EndInit();

              
            }
            catch (Exception)
            {
                if (Properties.Settings.Default.Language)
                    MessageBox.Show("Loader error, please re-install the program, or can not display the curve.");
                else
                    MessageBox.Show("加载程序出错,请重新装该程序,否则不能显示曲线.");
                return;
            }
            if (device.Probelist!=null)
            {
                //add series
                foreach (Probe probe in device.Probelist)
                {
                    if (probe.Probetype == "DS18b20")
                    {
                        // AddSeries returns the new series' index, which is used to set its legend
                        // title to the probe name.
                        int idx = curve.AddSeries(ESeriesClass.scFastLine);
                        curve.Series(idx).Title = probe.ProbeName;
                    }
                }
            }
            else
                return;
            curve.Panel.Color = 0xcce8cf;
            curve.Header.Visible = false;
            curve.Legend.CheckBoxes = true;
            curve.Legend.Visible = true;
            curve.Aspect.View3D = false;

            curveForm.FormClosing += new FormClosingEventHandler(dataCurve_FormClosing);
            Forms.currtlist.Add(device.Address, curveForm);
            curveForm.Hide();
        }

        /// <summary>
        /// Adds an item for the address to each of the three menus, then builds the real-time, log
        /// and curve windows. Each click handler finds its window by the item's Text. The catch
        /// rethrows, so callers see the failure, and any items or windows made before it remain.
        /// </summary>
        public void LoadForms(Device device, MianForm mianForm)
        {
           
            try
            {
                ToolStripItem tool1 = mianForm.tsmshi.DropDownItems.Add(device.Address, null, this.shi_Click);
                ToolStripItem tool2 = mianForm.tsmlogin.DropDownItems.Add(device.Address, null, log_Click);
                ToolStripItem tool3 = mianForm.tsmcurve.DropDownItems.Add(device.Address, null, curre_Click);
                // Add(text, image, handler) sets only Text. Name is set as well so that
                // RemoveByKey in the re-add path can find these items.
                tool1.Name = device.Address;
                tool2.Name = device.Address;
                tool3.Name = device.Address;
                LoadShiForm(device, mianForm);
                LoadLogForm(device, mianForm);
                LoadCurveForm(device, mianForm);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Handles clicks on the relay buttons of a real-time window. LoadShiForm stores the Device
        /// in Tag and renames the buttons "On" and "Off". That Name decides whether the relay is
        /// set on (true) or off (false).
        /// </summary>
        public void rdo_Click(object sender, EventArgs e)
        {
            RadioButton n1 = (RadioButton)sender;
            Device dev = (Device )n1.Tag;
            bool @on = n1.Checked;
            bool ok = false;
            // A click on a button with the same Name as the last handled one does nothing. name is
            // one field on this dialog, shared by every real-time window it built, so the
            // comparison is against the last relay button handled in any of them.
            if(name != "")
            if (name == n1.Name)
            {
                return;
            }
            // Any Name other than "On" leaves ok false, which means off.
            if (n1.Name == "On")
            {
                ok = true;
            }
            else if (n1.Name == "Off")
            {
                ok = false;
            }
            name = n1.Name;
            // The command is sent only when the click leaves this button checked.
            if (n1.Checked)
            {
                bool polling = mianForm.TimerReadData.Enabled;
                mianForm.TimerReadData.Enabled = false;
                // Polling is stopped before the relay command so that the read thread does not use
                // the serial port at the same time. The timer gets back its earlier state whether
                // the set succeeded or not.
                if (mianForm.threadReadData != null)
                    mianForm.threadReadData.Abort();
                // SetDeviceRelay sends the on or off command over the serial port and reports
                // success. On failure the button is unchecked again.
                if (DeviceADL.SetDeviceRelay(mianForm.spcom, dev, ok))
                {
                    n1.Checked = true;
                    if(Properties.Settings.Default.Language)
                    { 
                        MessageBox.Show("Successfully set!");
                    }
                    else
                    {
                        MessageBox.Show("设置成功!");
                    }
                }
                else
                {
                    n1.Checked = false;
                    // A failed set may be tried again with the same button.
                    name = "";
                    if (Properties.Settings.Default.Language)
                    {
                        MessageBox.Show("Failure set!");
                    }
                    else
                    {
                        MessageBox.Show("设置失败!");
                    }
                }
                mianForm.TimerReadData.Enabled = polling;
            }
        }

        /// <summary>
        /// Create real time display the list and its events
        /// </summary>
        /// <param name="device"></param>
        public void LoadShiForm(Device device, MianForm mianForm)
        {
            // Creates the real-time window for the device as an MDI child of the main form. It
            // wires its two relay buttons to rdo_Click and registers the window in Forms.shilist
            // under the address.
            RealTime shiform = new RealTime();
            shiform.Name = device.Address;
            shiform.Text = device.Address + "-RealTime";
            shiform.MdiParent = mianForm;
            shiform.MaximizeBox = false;
            shiform.MinimizeBox = false;
            shiform.Icon = mianForm.Icon;
            
            shiform.FormClosing += new FormClosingEventHandler(shiForm_FormClosing);

            // The controls are found by fixed names, and searchAllChildren is false at each level:
            // gbcls, then plinfo, then gbrelay, then rdoon and rdooff. The RealTime layout must
            // keep this exact nesting, or [0] throws IndexOutOfRangeException.
            GroupBox gb1 = (GroupBox)shiform.Controls.Find("gbcls", false)[0];
            Panel g = (Panel)gb1.Controls.Find("plinfo",false)[0];
            GroupBox gb2 = (GroupBox)g.Controls.Find("gbrelay", false)[0]; //the groupbox controls the relay

            RadioButton rdo_on = (RadioButton)gb2.Controls.Find("rdoon", false)[0];
            RadioButton rdo_off = (RadioButton)gb2.Controls.Find("rdooff", false)[0];
            rdo_on.Tag = device; rdo_off.Tag = device;//store the device
            // rdo_Click tests these new names. After this line the buttons can no longer be found
            // by their designer names.
            rdo_on.Name = "On"; rdo_off.Name = "Off";
            // device.Relay is read now. button2_Click and AddDevicede run LoadDevice, which calls
            // ReadRelay, before LoadForms. ADD runs LoadDevice afterwards.
            if (device.Relay) rdo_on.Checked = true;
            else rdo_on.Checked = false;
            // The Click event is used because it fires on a user click but not when Checked is set
            // in code. Setting Checked in code here and in rdo_Click therefore sends no relay
            // command.
            rdo_on.Click += new EventHandler(rdo_Click);
            rdo_off.Click += new EventHandler(rdo_Click);
            /* Add new forms right now */
            Forms.shilist.Add(device.Address, shiform);
        }

        public void LoadLogForm(Device device, MianForm mianForm)
        {
            // Creates the log window. Its grid gvlogs gets one 75-pixel column per probe of any
            // type, named after the probe. The window is registered in Forms.loglist under the
            // address.
            Log logform = new Log();
            logform.Name = device.Address;
            logform.Text = device.Address + "-Log";
            logform.MdiParent = mianForm;
            logform.MaximizeBox = false;
            logform.MinimizeBox = false;
            logform.Icon = mianForm.icon;
            //获取引用的控件
            DataGridView gv = (DataGridView)logform.Controls.Find("gvlogs", false)[0];
            //data column
            int column_num;
            foreach (Probe probe in device.Probelist)
            {
                column_num = gv.Columns.Add(probe.ProbeName,probe.ProbeName);
                gv.Columns[column_num].Width = 75;
            }
            logform.FormClosing += new FormClosingEventHandler(logForm_FormClosing);
            Forms.loglist.Add(device.Address, logform);
        }

        /// <summary>
        /// Differs from LoadCurre in three ways: it adds a series for every probe of any type,
        /// docks the chart to fill the window, and uses a 3D view. If the chart fails, it falls
        /// back to a text label and still registers the window, so the Curve menu always has a
        /// target.
        /// </summary>
        public void LoadCurveForm(Device device, MianForm mianForm)
        {
            Form curveForm = new Form();
            curveForm.Text = device.Address + "Curve";
            curveForm.Name = device.Address;
            curveForm.MinimizeBox = false;
            curveForm.MaximizeBox = false;
            curveForm.Size = new Size(700, 400);
            curveForm.Icon = mianForm.icon;
            curveForm.Location = new Point(10, 10);
            curveForm.MdiParent = mianForm;
            curveForm.Text = device.Address + "-Curve";
            curveForm.Hide();
            AxTChart curve;

            curve = new AxTChart();
            curve.Name = "Curve";
            curve.Size = new Size(650, 350);
            curve.Location = new Point(10, 10);

            // On failure the partly added chart is cleared away. The message box appears only on
            // the first failure per dialog instance, because isload is then set false.
            try
            {
                ((System.ComponentModel.ISupportInitialize)(curve)).BeginInit();
                curveForm.Controls.Add(curve);
                ((System.ComponentModel.ISupportInitialize)(curve)).EndInit();
                curveForm.Hide();
                
            }
            catch (Exception)
            {
                curveForm.Controls.Clear();
                if (isload)
                {
                    if (Properties.Settings.Default.Language)
                        MessageBox.Show("Load curve error, please re-install the software, or can not display the curve.");
                    else
                        MessageBox.Show("加载程序出错,请重新装该软件,否则不能显示曲线.");
                    isload = false;
                }
            }
            // Load curve display
            if (isload)
            {
                if (device.Probelist != null)
                {
                    //添加系列线
                    foreach (Probe probe in device.Probelist)
                    {
                        // Each series is titled with its probe's name, in Probelist order.
                        int idx = curve.AddSeries(ESeriesClass.scFastLine);
                        curve.Series(idx).Title = probe.ProbeName;
                    }
                    curve.Dock = System.Windows.Forms.DockStyle.Fill;
                    curve.Panel.Color = 0xcce8cf;
                    curve.Header.Visible = false;
                    curve.Legend.CheckBoxes = true;
                    curve.Legend.Visible = true;
                    curve.Aspect.View3D = true;
                }
            }
            else
            {
                // The label is placed at x = 50 for English and x = 230 for Chinese, at the same y
                // = 200.
                Label la = new Label();
                string mess = "";
                if (Properties.Settings.Default.Language)
                {
                    mess = "Load curve error, please re-install the software, or can not display the curve.";
                    la.Location = new System.Drawing.Point(50, 200);
                }
                else
                {
                    mess = "加载曲线出错，请重新装该软件，否则不能显示曲线。";
                    la.Location = new System.Drawing.Point(230, 200);
                }
                la.Font = new Font("宋体", 10.7f);
                la.Text = mess;
                la.AutoSize = true;
                curveForm.Controls.Add(la);
            }
            // Hiding instead of closing keeps this window in Forms.currtlist for curre_Click.
            curveForm.FormClosing += new FormClosingEventHandler(dataCurve_FormClosing);
            Forms.currtlist.Add(device.Address, curveForm);
            curveForm.Hide();           
        }

        /// <summary>
        /// Adds the three menu items for the address and builds a LogForm. Only DS18b20 probes get
        /// columns, each 60 pixels wide, in the gvloglist grid inside the gbb group box. This
        /// overload registers only the log window, in Forms.loglist.
        /// </summary>
        public void LoadForm(Device device, MianForm mianForm)
        {
            string filename = DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss");

            ToolStripItem tool1 = mianForm.tsmshi.DropDownItems.Add(device.Address, null, shi_Click);
            ToolStripItem tool2 = mianForm.tsmlogin.DropDownItems.Add(device.Address, null, log_Click);
            ToolStripItem tool3 = mianForm.tsmcurve.DropDownItems.Add(device.Address, null, curre_Click);
            tool1.Name = device.Address;
            tool2.Name = device.Address;
            tool3.Name = device.Address;
            #region "Add Log Form"
            LogForm logform = new LogForm();
            logform.Text = device.Address + "-Log";
            logform.MdiParent = mianForm;
            logform.MaximizeBox = false;
            logform.MinimizeBox = false;
            logform.FormClosing += new FormClosingEventHandler(logForm_FormClosing);
            #region " Get the control"
            // Both group boxes are looked up directly on the form by name. A missing name makes
            // [0] throw.
            GroupBox gbwd = (GroupBox)logform.Controls.Find("gbb", false)[0];
            GroupBox gbtd = (GroupBox)logform.Controls.Find("gbd", false)[0];

            DataGridView gvwd = (DataGridView)gbwd.Controls.Find("gvloglist", false)[0];
            DataGridView gvtd = (DataGridView)gbtd.Controls.Find("gvds2450list", false)[0];
            #endregion
            #region "Column head data form"
            bool isdswdt = true, isanalog = true, isdio = true;
            int dswdt = 0, analog = 0, dio = 0;
            int column_num;
            foreach (Probe probe in device.Probelist)
            {
                if (probe.Probetype == "DS18b20")
                {
                    column_num = gvwd.Columns.Add(probe.ProbeName, probe.ProbeName);
                    gvwd.Columns[column_num].Width = 60;
                    isdswdt = false;
                    dswdt += 1;
                }
            }
            #endregion
            Point p = new Point();
            #endregion
            /* Add new forms right now */
            Forms.loglist.Add(device.Address, logform);
        }

        /// <summary>
        ///  Create real time display the list and the contents of the form and its events
        /// </summary>
        /// <param name="device"></param>
        public void LoadForm(Device device)
        {
            // The file name is the address followed by a timestamp. "hh" is the 12-hour clock with
            // no AM/PM marker, so morning and afternoon times with the same digits give the same
            // name.
            device.FileName = device.Address + "-" + DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss") + ".csv";
            //Create a CSV file
            string path = Properties.Settings.Default.FilePath + "\\" + device.FileName;
            // File.Create creates the file or empties an existing one with the same name. Closing
            // it at once leaves an empty file and releases the handle for later writers.
            FileStream fs = File.Create(path);//create csv file
            fs.Close();
            // Uses this dialog's mianForm field, since this overload takes no main-form parameter.
            ToolStripItem tool1 = mianForm.tsmshi.DropDownItems.Add(device.Address, null, shi_Click);
            ToolStripItem tool2 = mianForm.tsmlogin.DropDownItems.Add(device.Address, null, log_Click);
            ToolStripItem tool3 = mianForm.tsmcurve.DropDownItems.Add(device.Address, null, curre_Click);
            tool1.Name = device.Address;
            tool2.Name = device.Address;
            tool3.Name = device.Address;
            #region "Add real time display the list of forms"
            ShiForm shiform = new ShiForm();
            shiform.Text = device.Address + "-Real time";
            shiform.MdiParent = mianForm;
            shiform.MaximizeBox = false;
            shiform.MinimizeBox = false;
            shiform.FormClosing += new FormClosingEventHandler(shiForm_FormClosing);
            #region "Get the control"
            // The three group boxes sit directly on ShiForm, and each holds one RichTextBox. A
            // missing name makes [0] throw.
            GroupBox gb18b20 = (GroupBox)shiform.Controls.Find("gb18b20", false)[0];
            GroupBox gbDS2450 = (GroupBox)shiform.Controls.Find("gbDS2450", false)[0];
            GroupBox gbDS2413 = (GroupBox)shiform.Controls.Find("gbDS2413", false)[0];

            RichTextBox rtb18b20 = (RichTextBox)gb18b20.Controls.Find("rtbtemlist", false)[0];
            RichTextBox rtbDS2413 = (RichTextBox)gbDS2413.Controls.Find("rtbDS2413", false)[0];
            RichTextBox rtbDS2450 = (RichTextBox)gbDS2450.Controls.Find("rtbDS2450", false)[0];
            #endregion
            #endregion

            #region "Add Log Form"
            LogForm logform = new LogForm();
            logform.Text = device.Address + "-Log";
            logform.MdiParent = mianForm;
            logform.MaximizeBox = false;
            logform.MinimizeBox = false;
            logform.FormClosing += new FormClosingEventHandler(logForm_FormClosing);
            #region " Get the control"
            DataGridView gvwd = (DataGridView)logform.Controls.Find("gvloglist", false)[0];
            #endregion
            #region "Column head data form"
            // Counts probes of each type. A flag that stays true means the device has no probe of
            // that type, and its box is hidden further down.
            bool isds = true, isds2450 = true, isds2413 = true;
            int ds = 0, ds2450 = 0, ds2413 = 0;
            foreach (Probe probe in device.Probelist)
            {
                if (probe.Probetype == "DS18b20")
                {
                    gvwd.Columns.Add(probe.ProbeName, probe.ProbeName);

                    isds = false;
                    ds += 1;
                }
                if (probe.Probetype == "DS2450")
                {
                    isds2450 = false;
                    ds2450 += 1;
                }
                if (probe.Probetype == "DS2413")
                {
                    isds2413 = false;
                    ds2413 += 1;
                }
            }
            #endregion
            #endregion
            #region " Calculate height"
            #region "DS18b20"
            // A box grows only past 7 probes, at 35 pixels per probe, plus 5 for the group box.
            // For example, 10 DS18b20 probes give a 350-pixel text box and a 355-pixel group box.
            // At 7 or fewer the designer heights are kept.
            if (ds > 7)
            {
                rtb18b20.Height = ds * 35;
                gb18b20.Height = rtb18b20.Height + 5;
            }
            #endregion
            #region "DS 2413"
            if (ds2413 > 7)
            {
                rtbDS2413.Height = ds2413 * 35;
                gbDS2413.Height = rtbDS2413.Height + 5;
            }
            #endregion
            #region "DS2450"
            if (ds2450 > 7)
            {
                rtbDS2450.Height = ds2450 * 35;
                gbDS2450.Height = rtbDS2450.Height + 5;
            }
            #endregion
            // The window height starts as the sum of the three box heights plus 50. Each hidden
            // box's height is then subtracted.
            shiform.Height = gb18b20.Height + gbDS2413.Height + gbDS2450.Height + 50;
            if (isds)
            {
                gb18b20.Visible = false;
                shiform.Height -= gb18b20.Height;
            }
            if (isds2413)
            {
                gbDS2413.Visible = false;
                shiform.Height -= gbDS2413.Height;
            }
            else
            {
                // When there are no DS18b20 probes, the DS2413 box moves up into the DS18b20 box's
                // place.
                if (isds)
                {
                    gbDS2413.Location = gb18b20.Location;
                }

            }
            if (isds2450)
            {
                gbDS2450.Visible = false;
                shiform.Height -= gbDS2450.Height;
            }
            else
            {
                // The DS2450 box moves up into the first free slot: the DS18b20 box's place when
                // neither of the other types is present, or the DS2413 box's place when only
                // DS2413 is absent.
                if (isds2413 == true && isds == true)
                {
                    gbDS2450.Location = gb18b20.Location;
                }
                else if (isds2413 == true && isds == false)
                {
                    gbDS2450.Location = gbDS2413.Location;
                }
            }
            // A device with none of the three types gets a fixed 400-pixel window.
            if (isds == true && isds2413 == true && isds2450 == true)
            {
                shiform.Height = 400;
            }
            #endregion
            /* Add new forms right now */
            Forms.shilist.Add(device.Address, shiform);
            Forms.loglist.Add(device.Address, logform);
        }

        /// <summary>
        /// Handler for the Add button. It follows the same path as ADD, using comboBox2's address
        /// and this dialog's mianForm. Missing devices and teardown errors are shown as dialogs,
        /// and the method carries on with the re-add after a teardown error.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // With DropDownList style and "01" selected in BindDevice, the text is normally not
            // blank.
            if (comboBox2.Text.Trim() == "")
            {

                return;
            }
            if (DeviceADL.IsExist(comboBox2.Text, mianForm.spcom))
            {
                if (mianForm.tvdevicelist.Nodes[0].Nodes.Find(comboBox2.Text, false).Length > 0)//Delete the equipment interface elements
                {
                    mianForm.tvdevicelist.Nodes[0].Nodes.Find(comboBox2.Text, false)[0].Remove();

                    bool isDel = DeviceCollection.DelDeviceByAddress(comboBox2.Text);//Remove the original equipment
                    if (!isDel)
                    {
                        if(!Properties.Settings.Default.Language)
                        MessageBox.Show("系统错误!");
                        else
                        MessageBox.Show("System error");
                        return;
                    }

                    try
                    {
                        if (Forms.currtlist.ContainsKey(comboBox2.Text)) Forms.currtlist[comboBox2.Text].Dispose();
                        if (Forms.loglist.ContainsKey(comboBox2.Text)) Forms.loglist[comboBox2.Text].Dispose();
                        if (Forms.shilist.ContainsKey(comboBox2.Text)) Forms.shilist[comboBox2.Text].Dispose();

                        Forms.currtlist.Remove(comboBox2.Text);//delete curve form
                        Forms.loglist.Remove(comboBox2.Text);//delete log form
                        Forms.shilist.Remove(comboBox2.Text);//delete real time form

                        mianForm.tsmshi.DropDownItems.RemoveByKey(comboBox2.Text);//delete toolstrip element
                        mianForm.tsmlogin.DropDownItems.RemoveByKey(comboBox2.Text);
                        mianForm.tsmcurve.DropDownItems.RemoveByKey(comboBox2.Text);
                    }
                    catch (Exception)
                    {
                       if(!Properties.Settings.Default.Language)
                        MessageBox.Show("系统出现意外的错误!");
                       else
                           MessageBox.Show("Unexpected system error!");
                    }
                }

                Device device = new Device();
                device.Address = comboBox2.Text;
                DeviceADL.GetRFProbe(device, mianForm.spcom);

                TreeNode node = mianForm.tvdevicelist.Nodes[0].Nodes.Add(device.Address, device.Address);
                foreach (Probe probe in device.Probelist)
                {
                    node.Nodes.Add(probe.ProbeName, probe.ProbeName);
                }
                mianForm.tvdevicelist.Refresh();
                mianForm.tvdevicelist.Sort();
                mianForm.tvdevicelist.ExpandAll();//add device tree node

                DeviceCollection.devicelist.Add(device);

                // LoadDevice runs first, so device.Relay and FileName are filled before the
                // windows read them. LoadDevice discards its own errors, so this catch covers
                // LoadForms, mianForm.LoadXML and XMLOperating.AddAddress with mianForm.xmlurl.
                try
                {
                    LoadDevice(device);
                    LoadForms(device, mianForm);
                    mianForm.LoadXML();
                    XMLOperating.AddAddress(mianForm.xmlurl);
                   
                }
                catch (Exception)
                {
                    if(Properties.Settings.Default.Language)
                    MessageBox.Show("System error!Add form error");
                    else
                    MessageBox.Show("系统错误!添加窗体失败!");
                }
                // Polling is left stopped, as in ADD. Closing the dialog restarts it when
                // isrunning is set.
                mianForm.TimerReadData.Enabled = false;
                mianForm.btnStart.Enabled = true;
                mianForm.btnStop.Enabled = false;
            }
            else
            {
                if(!Properties.Settings.Default.Language)
                MessageBox.Show("设备不存在！");
                else
                MessageBox.Show("Device does not exist!");
            }

        }

        /// <summary>
        ///  Load equipment
        /// </summary>
        /// <param name="device"></param>
        public void LoadDevice(Device device)
        {
            // Names the CSV file by probe type, with FM75 checked first: a device with FmCount
            // above 0 gets "address-FM75-yyyy-MM-dd hh-mm-ss.csv" even if it also has DS18b20
            // probes. With both counts at zero, FileName keeps whatever value it already had.
            try
            {
                if (device.FmCount > 0)
                {
                    device.FileName = device.Address + "-FM75-" + DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss") + ".csv";
                }
                else if (device.Ds18Count > 0)
                {
                    device.FileName = device.Address + "-DS18b20-" + DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss") + ".csv";
                }
                        //Create a CSV file
                        string path = Properties.Settings.Default.FilePath + "\\" + device.FileName;
                        // The file is created empty under Properties.Settings.Default.FilePath. An
                        // exception here or in any later step skips the remaining reads and is
                        // discarded by the catch below.
                        FileStream fs = File.Create(path);//create csv file
                        fs.Close();
             // Four reads over the main form's port fill the device in this order: ReadRelay,
             // GetRFAD, GetRFxiaozhun and GetRFVoltage.
             DeviceADL.ReadRelay(mianForm.spcom,device);
             DeviceADL.GetRFAD(device, mianForm.spcom);
             DeviceADL.GetRFxiaozhun(device, mianForm.spcom);
             DeviceADL.GetRFVoltage(device, mianForm.spcom);
            }
            catch (Exception)
            {
            }
       }


        /// <summary>
        /// Add Device anothor function
        /// </summary>
        public void AddDevicede()
        {
            // Same path as button2_Click, but it calls XMLOperating.CreateNode with
            // mianForm.xmlurl instead of LoadXML and AddAddress. After a found device it also
            // stores the chosen port name.
            if (comboBox2.Text.Trim() == "")
            {
                return;
            }
            if (DeviceADL.IsExist(comboBox2.Text, mianForm.spcom))
            {
                if (mianForm.tvdevicelist.Nodes[0].Nodes.Find(comboBox2.Text, false).Length > 0)//first delete the original equipment interface elements
                {
                    mianForm.tvdevicelist.Nodes[0].Nodes.Find(comboBox2.Text, false)[0].Remove();

                    bool isDel = DeviceCollection.DelDeviceByAddress(comboBox2.Text);//delete the original device
                    if (!isDel)
                    {
                        if(!Properties.Settings.Default.Language)
                        MessageBox.Show("系统错误!");
                        else
                        MessageBox.Show("System error");
                        return;
                    }

                    try
                    {
                        if (Forms.currtlist.ContainsKey(comboBox2.Text)) Forms.currtlist[comboBox2.Text].Dispose();
                        if (Forms.loglist.ContainsKey(comboBox2.Text)) Forms.loglist[comboBox2.Text].Dispose();
                        if (Forms.shilist.ContainsKey(comboBox2.Text)) Forms.shilist[comboBox2.Text].Dispose();

                        Forms.currtlist.Remove(comboBox2.Text);//Remove the curve of forms
                        Forms.loglist.Remove(comboBox2.Text);//delete the log Form
                        Forms.shilist.Remove(comboBox2.Text);//delete the real time form

                        mianForm.tsmshi.DropDownItems.RemoveByKey(comboBox2.Text);//delete toolstrip elements
                        mianForm.tsmlogin.DropDownItems.RemoveByKey(comboBox2.Text);
                        mianForm.tsmcurve.DropDownItems.RemoveByKey(comboBox2.Text);
                    }
                    catch (Exception)
                    {
                        if(!Properties.Settings.Default.Language)
                        MessageBox.Show("系统出现意外的错误!");
                        else
                        MessageBox.Show("Unexpected system error!");
                    }
                }

                Device device = new Device();
                device.Address = comboBox2.Text;

                DeviceADL.GetRFProbe(device, mianForm.spcom);

                TreeNode node = mianForm.tvdevicelist.Nodes[0].Nodes.Add(device.Address, device.Address);
                foreach (Probe probe in device.Probelist)
                {
                    node.Nodes.Add(probe.ProbeName, probe.ProbeName);
                }
                mianForm.tvdevicelist.Refresh();
                mianForm.tvdevicelist.Sort();
                mianForm.tvdevicelist.ExpandAll();

                DeviceCollection.devicelist.Add(device);

                try
                {
                    LoadDevice(device);
                    LoadForms(device, mianForm);
                    XMLOperating.CreateNode(mianForm.xmlurl);
                }
                catch (Exception)
                {
                    if(Properties.Settings.Default.Language)
                    MessageBox.Show("System error!Add form error");
                    else
                    MessageBox.Show("系统错误!添加窗体失败!");
                }
                mianForm.TimerReadData.Enabled = false;
                mianForm.btnStart.Enabled = true;
                mianForm.btnStop.Enabled = false;
                // The stored name is saved in the user settings. It is the port that BindComName
                // falls back to when a new port cannot be opened.
                DeviceCollection.ComName = comboBox1.Text;
                Properties.Settings.Default.ComName = DeviceCollection.ComName;
                Properties.Settings.Default.Save();
            }
            else
            {
                if(!Properties.Settings.Default.Language)
                MessageBox.Show("设备不存在！");
                else
                    MessageBox.Show("Device does not exist!");
            }

        }

        /// <summary>
        /// Restores polling only when Form1_Load stopped it. This overrides the stopped state that
        /// ADD and button2_Click leave behind.
        /// </summary>
        private void AddDevice_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (isrunning)
            {
                mianForm.TimerReadData.Enabled = true;
                mianForm.btnStart.Enabled = false;
                mianForm.btnStop.Enabled = true;  
                if(Properties.Settings.Default.Language)
                mianForm.setmessage("Device Runing...");
                else
                mianForm.setmessage("运行设备...");
            }
        }

    }
}
