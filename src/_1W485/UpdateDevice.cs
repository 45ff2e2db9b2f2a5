/*
 * Changes a device's address from a dialog. On load it pauses the main form's polling (timer and
 * read thread) and disables its start and stop buttons, recording what it changed in isrun, isbtn,
 * btnstarte and btnstope so that FormClosing can restore it. textBox1_TextChanged holds the new
 * address to digits from 1 to 255 and CheckText confirms both inputs. UpdateAddress then
 * normalizes the number, rejects duplicates, asks DeviceADL to change the device over
 * mianForm.spcom and, only on success, renames the Device, open forms, tree node, menu items and
 * XML entry. mianForm must be set before the form loads.
 */
using System;
using _1W485.Models;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using _1W485.ADL;

namespace _1W485
{
    public partial class UpdateDevice : Form
    {
        //窗口是否启动
        public bool isrun = false;
        //是否失效按钮
        public bool isbtn = false;
        //记录原来按钮是否可用
        public bool btnstarte = false;
        /// <summary>
        /// Pairs with btnstarte: both hold the main form's button states saved on load and are
        /// written back on close only when isbtn is true.
        /// </summary>
        public bool btnstope = false;
        //
        public MianForm mianForm = null;
        /// <summary>
        /// Allows zero to nine digits, so an empty box matches and any match fits in an int (at
        /// most 999999999).
        /// </summary>
        private string pattern = @"^[0-9]{0,9}$";
        /// <summary>
        /// Last accepted text of textBox1, restored whenever an edit is rejected; null while the
        /// box is empty.
        /// </summary>
        private string lastAddress = null;

        public UpdateDevice()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The button is enabled as soon as an address is chosen, even if textBox1 is still empty;
        /// button1_Click relies on CheckText to catch that case.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox1.Text.Trim() != "")
            {
                if (comboBox1.Text != "")
                {
                    button1.Enabled = true;
                }
            }
        }

        private void UpdateDevice_Load(object sender, EventArgs e)
        {
            // Turning the timer off first stops new polling ticks, and the read thread is then
            // aborted so no read is running while the address changes; isrun records that this
            // form did the stopping.
            if (mianForm.TimerReadData.Enabled == true)
            {
                mianForm.TimerReadData.Enabled = false;
                if (mianForm.threadReadData != null)
                {
                    mianForm.threadReadData.Abort();
                }
                // The Language setting selects English when true and Chinese when false, and every
                // message in this form follows it.
                if (_RF4432.Properties.Settings.Default.Language)
                {
                    mianForm.setmessage("Device to stop functioning...");
                }
                else
                {
                    mianForm.setmessage("停止运行设备...");
                }
                isrun = true;
            }

            //如果按钮可用
            if (mianForm.btnStart.Enabled || mianForm.btnStop.Enabled)
            {
                // Both states are saved before the buttons are disabled, so closing can return
                // each one to exactly what it was, e.g. start enabled and stop disabled.
                btnstarte = mianForm.btnStart.Enabled;
                btnstope = mianForm.btnStop.Enabled;
                mianForm.btnStop.Enabled = false;
                mianForm.btnStart.Enabled = false;
                isbtn = true;
            }
            BindAddress();
        }

        /// <summary>
        /// Adds every address in DeviceCollection.devicelist without clearing the combo box first,
        /// so a second call would list each address twice.
        /// </summary>
        public void BindAddress()
        {
            foreach (Device device in DeviceCollection.devicelist)
            {
                comboBox1.Items.Add(device.Address);
            }
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateDevice_FormClosing(object sender, FormClosingEventArgs e)
        {
            //如果定时器启动过
            if (isrun)
            {
                // Only the timer is re-enabled; this form does not restart the read thread that it
                // aborted on load.
                mianForm.TimerReadData.Enabled = true;
                if (_RF4432.Properties.Settings.Default.Language)
                {
                    mianForm.setmessage("Device Runing...");
                }
                else
                {
                    mianForm.setmessage("运行设备...");
                }
            }
            // isbtn stays false when both buttons were already disabled at load, and then nothing
            // is written back.
            if (isbtn)
            {
                mianForm.btnStart.Enabled = btnstarte;
                mianForm.btnStop.Enabled = btnstope;
            }
        }
        /// <summary>
        /// 修改设备地址相关的窗体、列表和菜单
        /// </summary>
        /// <param name="address"></param>
        /// <param name="newaddress"></param>
        public void UpdateText(string address, string newaddress)
        {
            // The three renames run one after another, and each catches its own errors, so a
            // failure in one still lets the next run and shows its own message.
            updateformtext(address, newaddress);
            updatetreeviwetext(address, newaddress);
            updatetstext(address, newaddress);
        }
        /// <summary>
        /// 修改窗体名字
        /// </summary>
        /// <param name="address"></param>
        /// <param name="newaddress"></param>
        public void updateformtext(string address, string newaddress)
        {
            // All three lookups and title changes happen before any Remove, so an exception there
            // leaves the three collections keyed as before. Renaming "05" to "12" gives the titles
            // "12-Curve", "12-Real time" and "12-Log".
            try
            {
                //修改曲线图窗体
                Form treeForm = Models.Forms.currtlist[address];
                //修改日志窗体
                Form logForm = Models.Forms.loglist[address];
                //修改实时观测窗体
                Form shiForm = Models.Forms.shilist[address];
                treeForm.Text = newaddress + "-Curve";
                shiForm.Text = newaddress + "-Real time";
                logForm.Text = newaddress + "-Log";
                //移除表格中记录
                Models.Forms.shilist.Remove(address);
                // Each form is re-keyed under the new address so later lookups by the device's
                // current address find the same form.
                Models.Forms.loglist.Remove(address);
                Models.Forms.currtlist.Remove(address);
                //重新添加表格记录
                Models.Forms.currtlist.Add(newaddress, treeForm);
                Models.Forms.loglist.Add(newaddress, logForm);
                Models.Forms.shilist.Add(newaddress, shiForm);


            }
            catch (Exception)
            {
                if (!_RF4432.Properties.Settings.Default.Language)
                {
                    MessageBox.Show("系统错误!修改设备窗体失败!");
                }
                else
                {
                    MessageBox.Show("System error!failed to modify device window!");
                }
            }
        }
        /// <summary>
        /// 修改设备列表节点
        /// </summary>
        /// <param name="address"></param>
        /// <param name="newaddress"></param>
        public void updatetreeviwetext(string address, string newaddress)
        {
            try
            {
                // Find matches node keys among the root's direct children only; indexing [0]
                // throws when no node has that key, and control goes to the catch.
                TreeNode node = mianForm.tvdevicelist.Nodes[0].Nodes.Find(address, false)[0];
                TreeNodeCollection childtnodes = node.Nodes;
                // The node is replaced rather than retitled so its key becomes newaddress, which
                // later Find calls by the new address need.
                mianForm.tvdevicelist.Nodes[0].Nodes.Remove(node);
                TreeNode tn = mianForm.tvdevicelist.Nodes[0].Nodes.Add(newaddress, newaddress);
                // Each child of the old node is added under the new one. The new node was appended
                // at the end, so Sort afterwards restores the order.
                for (int i = 0; i < childtnodes.Count; i++)
                {
                    tn.Nodes.Add(childtnodes[i]);
                }
                mianForm.tvdevicelist.Refresh();
                mianForm.tvdevicelist.ExpandAll();
                mianForm.tvdevicelist.Sort();
            }
            catch (Exception)
            {
                if (!_RF4432.Properties.Settings.Default.Language)
                    MessageBox.Show("系统错误!修改设备列表失败!");
                else
                    MessageBox.Show("System Error! Modify the list of devices failed!");
            }
        }
        /// <summary>
        /// 修改菜单节点
        /// </summary>
        /// <param name="address"></param>
        /// <param name="newaddress"></param>
        public void updatetstext(string address, string newaddress)
        {
            // All three Find calls run before any change, so if one menu lacks an item named
            // address, indexing [0] throws before anything is renamed.
            try
            {
                //实时图
                ToolStripItem[] shinodes = mianForm.tsmshi.DropDownItems.Find(address, false);
                //日志
                ToolStripItem[] loginodes = mianForm.tsmlogin.DropDownItems.Find(address, false);
                //曲线
                ToolStripItem[] currnodes = mianForm.tsmcurve.DropDownItems.Find(address, false);
                shinodes[0].Text = newaddress;
                loginodes[0].Text = newaddress;
                currnodes[0].Text = newaddress;

                // Name changes as well as Text so that the next Find by the new address locates
                // these items.
                shinodes[0].Name = newaddress;
                loginodes[0].Name = newaddress;
                currnodes[0].Name = newaddress;
            }
            catch (Exception)
            {
                if (!_RF4432.Properties.Settings.Default.Language)
                    MessageBox.Show("系统错误!修改菜单栏失败!");
                else
                    MessageBox.Show("System error!Failed to modify the menu bar!");
            }
        }
        /// <summary>
        /// 确认文本框是否合法
        /// </summary>
        /// <returns></returns>
        public bool CheckText()
        {
            // Returns false without moving focus when no device is chosen. When the number is
            // empty or out of range, it also focuses and selects textBox1 so the user can retype.
            bool checkflag = false;
            if (comboBox1.Text != "")
            {
                if (textBox1.Text != "")
                {
                    // textBox1_TextChanged lets through at most nine digits, so the number fits an
                    // int; "255" passes, while "0" or "256" fails.
                    int index = Convert.ToInt32(textBox1.Text);
                    if (index > 0 && index < 256)
                    {
                        checkflag = true;
                    }
                    else
                    {
                        checkflag = false;
                        textBox1.Focus();
                        textBox1.SelectAll();
                    }
                }
                else
                {
                    checkflag = false;
                    textBox1.Focus();
                    textBox1.SelectAll();
                }
            }
            return checkflag;
        }
        /// <summary>
        /// 修改地址
        /// </summary>
        public void UpdateAddress()
        {
            // comboBox1 is a DropDownList, so address is one of the listed device addresses.
            string newaddress = textBox1.Text;
            string address = comboBox1.Text;
            //旧地址
            Device oldDevice = DeviceCollection.GetDeviceByAddress(address);
            // Extra leading zeros are dropped and addresses below 10 get one, e.g. "7" and "007"
            // become "07", so the duplicate check and every rename use the padded form.
            newaddress = Convert.ToInt32(newaddress).ToString();
            if (Convert.ToInt32(newaddress) < 10)
            {
                newaddress = "0" + newaddress;
            }
            //判断新地址是否已经存在
            Device tempDevice = DeviceCollection.GetDeviceByAddress(newaddress);
            // The duplicate check uses the padded form before anything changes, so entering "7" is
            // refused when "07" already exists.
            if (tempDevice != null)
            {
                if (!_RF4432.Properties.Settings.Default.Language)
                {
                    MessageBox.Show(newaddress + "设备已存在!");
                }
                else
                {
                    MessageBox.Show(newaddress + "Device already exists!");
                }
                return;
            }
            // If no device has the chosen address, nothing happens and no message appears.
            // Otherwise DeviceADL.UpdateAddress sends the change over mianForm.spcom, and only
            // when it returns true are the in-memory device, forms, tree, menus and the XML file
            // at mianForm.xmlurl renamed, so a failed call leaves program state as it was.
            if (oldDevice != null)
            {
                //修改地址成功
                if (DeviceADL.UpdateAddress(address, newaddress, mianForm.spcom))
                {
                    //修改列表中的设备
                    oldDevice.Address = newaddress;
                    // UpdateText still gets the old address, because it finds the forms, nodes and
                    // menu items by their old keys.
                    UpdateText(address, newaddress);
                    //修改配置文件中地址
                    XMLOperating.UpdateAddress(mianForm.xmlurl, address, newaddress);
                    if (!_RF4432.Properties.Settings.Default.Language)
                    {
                        MessageBox.Show("修改成功!");
                    }
                    else
                    {
                        MessageBox.Show("Successfully modified");
                    }
                }
                else
                {
                    if (_RF4432.Properties.Settings.Default.Language)
                    {
                        MessageBox.Show("Change fails, the device port settings may be wrong or device does not exist!");
                    }
                    else
                    {
                        MessageBox.Show("修改失败,可能设备端口设置错误或设备不存在!");
                    }
                }
            }
        }


        private void button1_Click(object sender, EventArgs e)
        {
            // Invalid input does nothing here beyond the focus and selection that CheckText
            // applies.
            if(CheckText())
                //进行修改
                UpdateAddress();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Setting Text inside this handler raises it again; lastAddress is always empty-valid or in
            // range, so the second pass stops without a further change.
            Match m = Regex.Match(textBox1.Text, pattern);//m是正则表达式，是用来验证是否是数字型
            // A digit string is checked further; anything else, such as "1a" or a tenth digit, is
            // undone in the else branch.
            if (m.Success)
            {
                if (textBox1.Text == "")
                {
                    // Clearing the box disables the button and forgets lastAddress, so a later
                    // rejected edit empties the box again.
                    button1.Enabled = false;
                    lastAddress = null;
                }
                //大于0，不大于255
                else if (1 <= Convert.ToInt32(textBox1.Text) && Convert.ToInt32(textBox1.Text) <= 255)
                {
                    lastAddress = textBox1.Text;
                    // The button is enabled only when a device is also chosen.
                    if (comboBox1.Text != "")
                        button1.Enabled = true;
                }
                else
                {
                    // A digit string outside 1 to 255 reverts: typing "300" after the accepted
                    // "30" puts back "30".
                    textBox1.Text = lastAddress;
                    // The caret moves to the end so typing continues after the restored text.
                    textBox1.SelectionStart = textBox1.Text.Length;
                }
            }
            else
            {
                //恢复为前一个合法的值
                textBox1.Text = lastAddress;
                // Same caret placement as for an out-of-range number.
                textBox1.SelectionStart = textBox1.Text.Length;
            }
        }
    }
}
