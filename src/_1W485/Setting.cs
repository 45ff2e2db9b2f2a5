/*
 * Settings dialog that copies values from Settings.Default into its controls on load and writes
 * them back, either all at once through the Save button or one at a time from the checkbox, radio
 * and file-picker handlers, which call Save immediately. While the form is open it stops the main
 * form's read timer and disables its Start and Stop buttons, and it restores them when it closes.
 * Temperature limits are kept in Celsius and shown in Fahrenheit when Units is false, using F = 32
 * + C * 1.8 and C = (F - 32) / 1.8. Limits for a single probe are written onto the Probe objects
 * from DeviceCollection and persisted through XMLOperating.changnode. Changing the unit and saving
 * rebuilds the open chart forms listed in Forms.currtlist.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using _RF4432.Properties;
namespace _1W485
{
    /// <summary>
    /// Settings form. mianForm must be assigned before the form loads, because Setting_Load,
    /// btnSave_Click and Setting_FormClosed all use it. Several handlers save Settings.Default at
    /// once, independent of btnSave.
    /// </summary>
    public class Setting : Form
    {
        /// <summary>
        /// Besides the uses in the class summary, hideForm reads its MdiChildren and button2_Click
        /// passes its xmlurl to changnode.
        /// </summary>
        public MianForm mianForm = null;
        /// <summary>
        /// The Enabled state of mianForm.btnStart, captured in Setting_Load just before the button
        /// is disabled.
        /// </summary>
        public bool btnstarte = false;
        /// <summary>
        /// The Enabled state of mianForm.btnStop, captured at the same moment as btnstarte.
        /// </summary>
        public bool btnstope = false;
        /// <summary>
        /// True only when Setting_Load found TimerReadData running and stopped it, so
        /// Setting_FormClosed restarts the timer only in that case.
        /// </summary>
        public bool isrun = false;
        /// <summary>
        /// True only when Setting_Load disabled at least one of the Start and Stop buttons, so
        /// Setting_FormClosed restores the two captured states only then.
        /// </summary>
        public bool isbtn = false;
        // The unit in force when this form was loaded or last saved; the unit buttons store
        // theirs at once.
        bool units = true;
        /// <summary>
        /// Static, so it is shared by every Setting instance. Setting_Load sets it to false, and
        /// btnSave_Click sets it back to true only after all three record limits pass validation.
        /// </summary>
        public static bool SetSave=true;
        private RadioButton rbLanguage1;
        private RadioButton rbLanguage2;
        private GroupBox gbLan;
        private GroupBox gbUnit;
        private RadioButton rbUnits2;
        private RadioButton rbUnits1;
        private GroupBox gbIntever;
        private NumericUpDown numericUpDown1;
        private Label lbInt;
        private Button btnSave;
        private GroupBox gbFliePath;
        private Button btnFilePath;
        private TextBox txtFilePath;
        private GroupBox gbRecord;
        private Label lbMaxFile;
        private TextBox txtFileMax;
        private TextBox txtMaxCurve;
        private Label lbMaxCurve;
        private FolderBrowserDialog folderBrowserDialog1;
        private ToolTip toolTip1;
        private TextBox tbxMaxLog;
        private Label label1;
        private GroupBox groupBox1;
        private CheckBox cbxDataWireText;
        private GroupBox groupBox2;
        private Label label4;
        private Label label3;
        private GroupBox groupBox4;
        private TextBox txtprobebao;
        private Label label6;
        private ComboBox cboprobes;
        private Label label5;
        private ComboBox cboaddress;
        private Label label2;
        private CheckBox chbisziding;
        private GroupBox groupBox3;
        private CheckBox chbisall;
        private Button button1;
        private CheckBox chbcurveclear;
        private CheckBox chblogclear;
        private Button button2;
        private TextBox txtprobechi;
        private Label label7;
        private TextBox txtchizhi;
        private TextBox txtbaojin;
        private Label lblunit3;
        private Label lblunit4;
        private Label lblunit2;
        private Label lblunit1;
        private Button button3;
        private TextBox txtSound;
        private Label label9;
        private Label label8;
        private GroupBox groupBox5;
        private CheckBox chbSound;
        private CheckBox chbMSN;
        private CheckBox chbEmail;
        private CheckBox chbRelayState;
        private OpenFileDialog openFileDialog1;
        /// <summary>
        /// Owns toolTip1, which is created with this container, and is disposed in Dispose.
        /// </summary>
        private IContainer components = null;

        public Setting()
        {
            // The designer sets rbUnits2.Checked before it attaches the CheckedChanged handlers,
            // so building the form does not save Units.
            InitializeComponent();
        }
       /// <summary>
       /// Hides every MDI child of mianForm whose Name differs from this form's Name.
       /// </summary>
       public void hideForm()
        {
           foreach (Form f in  mianForm.MdiChildren )           
           {
               // Children are matched by Name, so any child whose Name equals this form's Name
               // stays visible along with this one.
               if (f.Name != this.Name)
               {
                   f.Hide();
               }
           }
        }
       /// <summary>
       /// 当改变温度单位时，清楚所有的曲线图
       /// </summary>
       public void celartcurt()
       {
           // Each open chart form is matched to its device by form.Name == device.Address. The
           // chart is emptied and one line series is re-added per DS18b20 or FM75 probe, titled
           // with the probe name, so readings in the old unit are not mixed with new ones.
           foreach (Form form in _1W485.Models.Forms.currtlist.Values)
           {
               // Every form in currtlist must hold a direct child control named Curve. With
               // searchAllChildren false a nested chart is not found, and indexing the empty
               // result throws.
               AxTeeChart.AxTChart mychart = (AxTeeChart.AxTChart)form.Controls.Find("Curve", false)[0];
               // Both the series and the chart contents are cleared before the series are rebuilt,
               // so no points in the old unit survive.
               mychart.RemoveAllSeries();
               mychart.ClearChart();
               foreach (_1W485.Models.Device device in _1W485.Models.DeviceCollection.devicelist)
               {
                   if (device.Address == form.Name)
                   {
                       bool hasSeries = false;
                       for (int i = 0; i < device.Probelist.Count; i++)
                       {
                           if (device.Probelist[i].Probetype == "DS18b20" || device.Probelist[i].Probetype == "FM75")
                           {
                               hasSeries = true;
                               // AddSeries returns the index of the new series, and that index is
                               // used to reach the series and set its title.
                               int j = mychart.AddSeries(TeeChart.ESeriesClass.scLine);
                               mychart.Series(j).Title = device.Probelist[i].ProbeName;
                           }
                       }

                       // A device with no DS18b20 or FM75 probe keeps an empty chart, and its header
                       // and legend settings stay untouched.
                       if (hasSeries == false)
                           continue;
                       // Each check box in the legend shows or hides the series of one probe.
                       mychart.Header.Visible = false;
                       mychart.Legend.CheckBoxes = true;
                       mychart.Legend.Visible = true;
                       mychart.Aspect.View3D = false;
                   }
               }

           }
       }
       /// <summary>
       /// 保存设置信息
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // IsNum accepts only text that Int32.TryParse can read. For example "500" is stored as
            // 500, "12.5" or "abc" show the invalid-number message, and "0" is refused. Empty text
            // stores 0, and Setting_Load shows 0 as an empty box.
            if (IsNum(txtFileMax.Text.Trim()))
            {
                // Any other integer, including a negative one, is stored as the maximum.
                if (Convert.ToInt32(txtFileMax.Text.Trim()) == 0)
                {
                    txtFileMax.Focus();
                    if(Settings.Default.Language)
                        MessageBox.Show("Maximum number of records the file can not be 0");
                    else
                    MessageBox.Show("文件最大记录数不能为0");
                    // An early return skips Settings.Default.Save, but values already assigned
                    // above remain set in memory. Any later Save from another handler on this form
                    // writes them as well.
                    return;
                }
                else
                    Settings.Default. MaxFileNum = Convert.ToInt32(txtFileMax.Text.Trim());
            }
            else
            {
                // The raw text is compared here, so text made only of spaces fails IsNum after
                // trimming and gets the invalid-number message, not a 0.
                if (txtFileMax.Text != "")
                {
                    txtFileMax.Focus();
                    if (Settings.Default.Language)
                        MessageBox.Show("Please enter a valid number");
                    else
                    MessageBox.Show("请输入合法的数字");
                    return;
                }else
                    Settings.Default.MaxFileNum = 0;

            }

            // The log limit follows the same rules as the file limit above: 0 is refused,
            // non-numeric text is refused, and empty text stores 0.
            if (IsNum(tbxMaxLog.Text.Trim()))
            {
                if (Convert.ToInt32(tbxMaxLog.Text.Trim()) == 0)
                {
                    tbxMaxLog.Focus();
                    if (Settings.Default.Language)
                        MessageBox.Show("Maximum number of log records can not be 0");
                    else
                    MessageBox.Show("日志最大记录数不能为0");
                    return;
                }
                else
                    Settings.Default. MaxLogNum = Convert.ToInt32(tbxMaxLog.Text.Trim());
            }
            else
            {
                if (tbxMaxLog.Text != "")
                {
                tbxMaxLog.Focus();
                if (Settings.Default.Language)
                    MessageBox.Show("Please enter a valid number");
                else
                MessageBox.Show("请输入合法的数字");
                return;
                }
                else
                    Settings.Default.MaxLogNum = 0;
            }
            // The curve limit follows the same rules: 0 is refused, non-numeric text is refused,
            // and empty text stores 0.
            if (IsNum(txtMaxCurve.Text.Trim()))
            {
                if (Convert.ToInt32(txtMaxCurve.Text.Trim()) == 0)
                {
                    txtMaxCurve.Focus();
                    if (Settings.Default.Language)
                        MessageBox.Show("Curve maximum number of records can not be 0");
                    else
                    MessageBox.Show("曲线最大记录数不能为0");
                    return;
                }
                else
                    Settings.Default. MaxCurveNum = Convert.ToInt32(txtMaxCurve.Text.Trim());
            }
            else
            {
                if (txtMaxCurve.Text != "")
                {
                   txtMaxCurve.Focus();
                   if (Settings.Default.Language)
                       MessageBox.Show("Please enter a valid number");
                   else
                   MessageBox.Show("请输入合法的数字");
                   return;
                }
                else
                    Settings.Default. MaxCurveNum = 0;
            }

            // These two check boxes have no change handlers, so their values reach
            // Settings.Default only here.
            Settings.Default.IsCurveClear = chbcurveclear.Checked;
            Settings.Default.IsLogClear = chblogclear.Checked;
            // rbUnits1 is Fahrenheit (Units false) and rbUnits2 is Celsius (Units true). Curves
            // are rebuilt only if the unit of the last load or save differs from the checked one
            // and chart forms are open.
            if (rbUnits1.Checked)
            {
                // units is compared here instead of Settings.Default.Units, because the unit radio
                // handlers have already saved the new unit the moment the button was clicked.
                if (units)
                {
                    // With no chart forms open there is nothing to rebuild.
                    if (_1W485.Models.Forms.currtlist.Count != 0)
                    {
                        celartcurt();
                    }
                }
                Settings.Default.Units = false;
            }
            else
            {
                if (!units)
                {
                    if (_1W485.Models.Forms.currtlist.Count != 0)
                    {
                        celartcurt();
                    }
                }
                Settings.Default.Units = true;
            }
            // Updating the snapshot stops a second save in the same session from clearing the
            // curves again.
            units = Settings.Default.Units;

            if (cbxDataWireText.Checked)
            {
                Settings.Default.WriteDataText = true;
            }
            else
                Settings.Default.WriteDataText = false;
            // SelectedPath still holds the folder picked through btnFilePath_Click, if any. When
            // it is empty the stored FilePath is left unchanged.
            if (folderBrowserDialog1.SelectedPath != "")
            {
                txtFilePath.Text = folderBrowserDialog1.SelectedPath;
                Settings.Default. FilePath = folderBrowserDialog1.SelectedPath;
            }
                // numericUpDown1 is limited to 1–10, so the timer interval is 1000–10000 ms. For
                // example, a value of 2 gives 2000 ms. If the timer was running before,
                // Setting_FormClosed restarts it with this interval.
                Settings.Default.TimeLag = Convert.ToInt32(numericUpDown1.Value);

                this.mianForm.TimerReadData.Interval = Settings.Default.TimeLag * 1000;
                
                SetSave = true;
                // Other MDI children are hidden before the confirmation message appears.
                hideForm();
                bool languageChanged = false;
                // rbLanguage2 means Language true, which selects en-US below. languageChanged records whether
                // the choice changed, so the strings are re-applied and a restart is offered only
                // then.
                if (rbLanguage2.Checked)
                {
                    if( !Settings.Default.Language)
                        {
                    languageChanged = true;}
                    Settings.Default.Language = true;
                }
                else
                {
                    if( Settings.Default.Language)
                    {
                    languageChanged = true;}
                    Settings.Default.Language = false;
                }
                if (languageChanged)
                {
                    if (Settings.Default.Language)
                    {
                        // SetLang is given the culture name, the main form and its type, and the
                        // main form's strings are switched at once. The restart offered below is a
                        // separate choice.
                        Garvoria.LanguageLibrary.SetLanguage.SetLang("en-US", mianForm, typeof(MianForm));
                    }
                    else
                    {
                        Garvoria.LanguageLibrary.SetLanguage.SetLang("zh-CHS", mianForm, typeof(MianForm));
                    }
                }
                Settings.Default.Save();
                // The path of the executable that is started when the user accepts a restart.
                string path = System.IO.Path.Combine(Application.StartupPath, "RF4432.exe");
                if (Settings.Default.Language)
                {
                    if (!languageChanged)
                        MessageBox.Show("Save Succeed!");
                    else
                    {
                        DialogResult dr = MessageBox.Show("Save Succeed!You change the language, whether to restart the program", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                        if (dr == DialogResult.Yes)
                        {
                            // The new process is started before this one exits. Save is called
                            // again before Application.Exit.
                            System.Diagnostics.Process.Start(path);
                            Settings.Default.Save();
                            Application.Exit();
                        }
                    }
                }
                else
                {
                    if (!languageChanged)
                    {
                        MessageBox.Show("保存成功!");
                    }
                    else
                    {
                        DialogResult dr = MessageBox.Show("保存成功!您改变了语言是否重新启动该程序", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                        if (dr == DialogResult.Yes)
                        {
                            System.Diagnostics.Process.Start(path);
                            Settings.Default.Save();
                            Application.Exit();
                        }
                    }
                }
               
              // Closing raises Setting_FormClosed, which restores the main form's timer and
              // buttons.
              Close();
         }

       
       /// <summary>
       /// 转换温度单位
       /// </summary>
       /// <param name="unit"></param>
        public void changunit(string unit)
       {
           // The four labels beside the temperature boxes show the unit text, "C" or "F".
           lblunit1.Text = unit;
           lblunit2.Text = unit;
           lblunit3.Text = unit;
           lblunit4.Text = unit;
       }
       /// <summary>
       /// 设置界面的Form加载事件
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void Setting_Load(object sender, EventArgs e)
        {
            // Polling and the Start/Stop buttons of mianForm are suspended while this form is
            // open. isrun and isbtn record whether anything was changed, so Setting_FormClosed
            // restores exactly the earlier state and nothing more.
            if (mianForm.TimerReadData.Enabled)
            {
                isrun = true;
                mianForm.TimerReadData.Enabled = false;
                if(Settings.Default.Language)
                    mianForm.txtMessageBox.AppendText("Device to stop functioning...\n");
                else
                mianForm.txtMessageBox.AppendText("停止运行设备...");
            }
            // When both buttons are already disabled nothing is captured, and isbtn stays false.
            if (mianForm.btnStart.Enabled || mianForm.btnStop.Enabled)
            {
                btnstarte = mianForm.btnStart.Enabled;
                btnstope = mianForm.btnStop.Enabled;
                mianForm.btnStart.Enabled = false;
                mianForm.btnStop.Enabled = false;
                isbtn = true;
            }
            SetSave = false;
            // A snapshot of the stored unit, which btnSave_Click compares with the checked radio
            // button.
            units = Settings.Default.Units;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(10, 10);// 左上角10,10
            if(Settings.Default.Units)
            {
                changunit("C");
                txtbaojin.Text = Settings.Default.TemAlerting;
            }
            else
            {
                // The stored alarm value is in Celsius and is shown in Fahrenheit. For example, 25
                // becomes 32 + 25 * 1.8 = 77. An empty stored value leaves the box as it is.
                changunit("F");
                double temp;
                if (Settings.Default.TemAlerting != "")
                {
                    temp = Convert.ToDouble(Settings.Default.TemAlerting);
                    temp = 32 + temp * 1.8;
                    txtbaojin.Text = temp.ToString();
                }
            }

            // SluggishTemp goes through the same full conversion, offset included, as the alarm
            // value. For example, 5 is shown as 41.
            if (Settings.Default.Units)
                txtchizhi.Text = Settings.Default.SluggishTemp;
            else
            {
                double temp;
                if (Settings.Default.SluggishTemp!= "")
                {
                    temp = Convert.ToDouble(Settings.Default.SluggishTemp);
                    temp = 32 + temp * 1.8;
                    txtchizhi.Text = temp.ToString();
                }
            }
            // Text boxes are filled before the radio buttons below are set, because the unit
            // handlers convert whatever text the boxes already hold.
            txtSound.Text = Settings.Default.SoundPath;
            chbisall.Checked = Settings.Default.IsAllAlerting;
            chbisziding.Checked = Settings.Default.IsAlerting;

            if (Settings.Default.Language)
            {
                rbLanguage2.Checked = true;
            }
            else
                rbLanguage1.Checked = true;
            // When Units is false, checking rbUnits1 fires rbUnits1_CheckedChanged. It sees that
            // Units is already false, so it skips the conversion and only sets the labels to F and
            // saves. When Units is true, rbUnits2 is already checked from the designer, so no
            // event fires.
            if (Settings.Default.Units)
            {
                rbUnits2.Checked = true;
            }
            else
                rbUnits1.Checked = true; 
            // Setting Checked fires the matching CheckedChanged handlers, which save the same
            // value straight back.
            chbRelayState.Checked = Settings.Default.RelayStateFunction;

            chbMSN.Checked = Settings.Default.MSNFunction;
            chbSound.Checked = Settings.Default.SoundFunction;
            chbEmail.Checked = Settings.Default.EmailFunction;

            chblogclear.Checked = Settings.Default.IsLogClear;
            chbcurveclear.Checked = Settings.Default.IsCurveClear;
            txtFilePath.Text = Settings.Default.FilePath;
            cbxDataWireText.Checked = Settings.Default.WriteDataText;
            // NumericUpDown rejects values outside 1–10, so a stored TimeLag outside that range
            // makes this assignment throw.
            numericUpDown1.Value = decimal.Parse(Settings.Default.TimeLag.ToString());
           // A stored 0 means no limit was entered, so the box is left empty.
           if (Settings.Default. MaxFileNum != 0)
            {
                txtFileMax.Text = Settings.Default.MaxFileNum.ToString();
            }
            if (Settings.Default.MaxCurveNum!=0)
            {
                txtMaxCurve.Text = Settings.Default.MaxCurveNum.ToString();
            }
            if (Settings.Default.MaxLogNum!= 0)
            {
                tbxMaxLog.Text = Settings.Default.MaxLogNum.ToString();
            }
             // Setting_Load is the only place shown that calls this.
             BindAddress();
        }
        /// <summary>
        /// 绑定设备地址
        /// </summary>
        public void BindAddress()
        {
            // Addresses are appended in list order, with nothing removed first and no duplicate
            // check.
            foreach (_1W485.Models.Device device in _1W485.Models.DeviceCollection.devicelist)
            {
                cboaddress.Items.Add(device.Address);
            }
        }
        /// <summary>
        /// When called from a thread other than the UI thread, the handler posts itself back to the
        /// UI thread with BeginInvoke. On the UI thread it repaints the form.
        /// </summary>
        private void OnFrameChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                EventHandler method = new EventHandler(this.OnFrameChanged);
                this.BeginInvoke(method, new object[] { sender, e });
            }
            else
            {
                this.Invalidate();
            }
        }
       /// <summary>
       /// 获取文件路径
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void btnFilePath_Click(object sender, EventArgs e)
        {
            // The dialog result is not checked. After a cancel, SelectedPath keeps any earlier
            // choice, and that path is saved again.
            folderBrowserDialog1.ShowDialog();
            if (folderBrowserDialog1.SelectedPath != "")
            {
                txtFilePath.Text = folderBrowserDialog1.SelectedPath;
                Settings.Default.FilePath = folderBrowserDialog1.SelectedPath;
                Settings.Default.Save();
            }

        }
       /// <summary>
       /// 判断所填数据是否合法
       /// </summary>
       /// <param name="str"></param>
       /// <returns></returns>
        private bool IsNum(string str)
        {
            // Only 32-bit integers pass, so text such as "3000000000" or "1e3" returns false.
            int el;
            return Int32.TryParse(str, out el);
        }

        private void tbxLog_TextChanged(object sender, EventArgs e)
        {

        }

        private void Setting_FormClosed(object sender, FormClosedEventArgs e)
        {
            mianForm.isgetfouse = false;
           // Restarts the timer only if Setting_Load stopped it, so a timer that was off before
           // stays off.
           if(isrun)
           {
                mianForm.TimerReadData.Enabled = true;
                if(Settings.Default.Language)
                    mianForm.txtMessageBox.AppendText("Run Device...\n");
                else
                mianForm.txtMessageBox.AppendText("运行设备...\n"); 
           }
           // Both buttons get back exactly the states captured on load, even if Save changed other
           // settings.
           if (isbtn)
           {
               mianForm.btnStop.Enabled = btnstope;
               mianForm.btnStart.Enabled = btnstarte;
           }

        }
       /// <summary>
       /// 检查文本框值的合法性
       /// </summary>
       /// <param name="txtbox"></param>
       /// <returns></returns>
       public bool checkvalue(TextBox txtbox)
        {
            bool ischeck = false;
            try
            {
                double r = Convert.ToDouble(txtbox.Text);
                ischeck = true;
            }
            catch (Exception ex)
            {
                txtbox.Focus();
                txtbox.SelectAll();
                ischeck = false;
            }
            return ischeck;
        }
       /// <summary>
       /// 设置温度报警和迟滞时间
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            bool isset = false;
            double temp;//暂时存，因为有的是摄氏度
            // default(string) is null, so this tests for text that is neither empty nor null.
            if (txtbaojin.Text != ""&&txtbaojin.Text!=default(string))
            {
                isset = true;
                // An invalid alarm value stops the method before anything is saved. If only the
                // value below is invalid, TemAlerting has already been changed in memory but is
                // not saved.
                if (checkvalue(txtbaojin))
                {
                    if (Settings.Default.Units)
                    {
                        Settings.Default.TemAlerting = txtbaojin.Text;
                    }
                    else
                    {
                        // Fahrenheit input is stored in Celsius. For example, 77 becomes (77 - 32)
                        // / 1.8 = 25, and the number is kept as a string in the current culture
                        // format.
                        temp = Convert.ToDouble(txtbaojin.Text);
                        temp = (temp - 32) / 1.8;
                        Settings.Default.TemAlerting = temp.ToString();
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                isset = true;
                // An empty box clears the stored alarm value, and Setting_Load then leaves the box
                // empty.
                Settings.Default.TemAlerting = "";
            }
            if (txtchizhi.Text != "" && txtchizhi.Text != default(string))
            {
                isset = true;
                if (checkvalue(txtchizhi))
                {
                    if (Settings.Default.Units)
                    {
                        Settings.Default.SluggishTemp = txtchizhi.Text;
                    }
                    else
                    {
                        // The same conversion applies here. For example, 41 is stored as 5.
                        temp = Convert.ToDouble(txtchizhi.Text);
                        temp = (temp - 32) / 1.8;
                        Settings.Default.SluggishTemp = temp.ToString();
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                isset = true;
                Settings.Default.SluggishTemp = "";
            }
            if (isset)
            {
                Settings.Default.Save();
                if (!Settings.Default.Language)
                    MessageBox.Show("保存成功!");
                else
                    MessageBox.Show("Save Success");
            }
        }
        /// <summary>
        /// 绑定探头通道
        /// </summary>
        /// <param name="device"></param>
        public void BindProbes(_1W485.Models.Device device)
        {
            // The list is cleared first so that probes from a previously chosen device do not
            // remain.
            cboprobes.Items.Clear();
            foreach (_1W485.Models.Probe probe in device.Probelist)
            {
                cboprobes.Items.Add(probe.ProbeName);
            }
        }
        /// <summary>
        /// The device and probe picked in the combo boxes; button2_Click edits selectedProbe in place.
        /// </summary>
        _1W485.Models.Device device = null;
        _1W485.Models.Probe selectedProbe=null;
        private void cboaddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboaddress.Text != "")
            {
                // selectedProbe is reset so button2_Click cannot write limits onto a probe of the
                // previous device. Clearing cboprobes can raise its SelectedIndexChanged with
                // empty text, which that handler ignores.
                device = _1W485.Models.DeviceCollection.GetDeviceByAddress(cboaddress.Text);
                BindProbes(device);
                selectedProbe = null;
            }
        }
        /// <summary>
        /// 通过名字找到此通道
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public _1W485.Models.Probe GetProbeByName(string name)
        {
            // Returns the first probe of the current device whose name matches exactly, or null.
            // It needs the device field to be set first.
            _1W485.Models.Probe probe= null;
            foreach (_1W485.Models.Probe p in device.Probelist)
            {
                if (p.ProbeName == name)
                {
                    probe = p;
                    break;
                }
            }
            return probe;
        }
        private void cboprobes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboprobes.Text != "")
            {
                string name = cboprobes.Text;
                if (device != null)
                {
                    // The name comes from cboprobes, which BindProbes filled from this device's
                    // probes. When names repeat, the first such probe is picked.
                    selectedProbe = GetProbeByName(name);
                    double temp;
                    // A probe with no stored limit gets an empty box, which button2_Click reads
                    // back as null.
                    if (selectedProbe.SluggishTemp.HasValue )
                    {
                        if (Settings.Default.Units)
                            txtprobechi.Text = selectedProbe.SluggishTemp.Value.ToString();
                        else
                        {
                            temp = 32 + selectedProbe.SluggishTemp.Value * 1.8;
                            txtprobechi.Text = temp.ToString();
                        }
                    }
                    else
                        txtprobechi.Text = null;
                    if (selectedProbe.AlarmTemp.HasValue)
                    {
                        if (Settings.Default.Units)
                            txtprobebao.Text = selectedProbe.AlarmTemp.Value.ToString();
                        else
                        {
                            temp = 32 + selectedProbe.AlarmTemp.Value * 1.8;
                            txtprobebao.Text = temp.ToString();
                        }
                    }
                    else
                        txtprobebao.Text = null;

                }
            }
        }
       /// <summary>
       /// 保存温度报警和温度迟滞
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void button2_Click(object sender, EventArgs e)
        {
            // Nothing happens until a probe has been picked in cboprobes.
            if (selectedProbe != null)
            {
                double? bao = null;
                double? chi = null;
                // An empty box becomes null, meaning no limit. Entered text must pass checkvalue
                // before it is converted.
                if (txtprobebao.Text != "")
                {
                    if (!checkvalue(txtprobebao))
                        return;
                    bao = Convert.ToDouble(txtprobebao.Text);
                }

                if (txtprobechi.Text != "")
                {
                    if (!checkvalue(txtprobechi))
                        return;
                    chi = Convert.ToDouble(txtprobechi.Text);
                }
                // When Units is false the entered values are Fahrenheit and are turned into the
                // Celsius that the probe stores. For example, 77 becomes 25.
                if (Settings.Default.Units == false)
                {
                    if (bao != null)
                    {
                        bao = (bao - 32) / 1.8;
                    }
                    if (chi != null)
                    {
                        chi = (chi - 32) / 1.8;
                    }
                }
                // The earlier limits are kept so the probe can be rolled back if changnode fails.
                double? oldAlarm = selectedProbe.AlarmTemp;
                double? oldSluggish = selectedProbe.SluggishTemp;
                // Together, this branch and the one below cover every combination, so both limits
                // are always replaced as entered, and an empty box clears its limit.
                if (bao != null || chi != null)
                {
                    selectedProbe.SluggishTemp = chi;
                    selectedProbe.AlarmTemp = bao;
                    // changnode is given mianForm.xmlurl and returns whether it succeeded. On
                    // false, the in-memory probe gets its earlier limits back.
                    bool saved = _1W485.ADL.XMLOperating.changnode(mianForm.xmlurl);
                    if (saved)
                    {
                        if (!Settings.Default.Language)
                            MessageBox.Show("设置成功！");
                        else
                            MessageBox.Show("Setting success!");
                    }
                    else
                    {
                        selectedProbe.SluggishTemp = oldSluggish;
                        selectedProbe.AlarmTemp = oldAlarm;
                        if (!Settings.Default.Language)
                            MessageBox.Show("设置失败！");
                        else
                            MessageBox.Show("Setting failure!");
                    }


                }
                else if (bao == null && chi == null)
                {
                    selectedProbe.SluggishTemp = chi;
                    selectedProbe.AlarmTemp = bao;
                    bool saved = _1W485.ADL.XMLOperating.changnode(mianForm.xmlurl);
                    if (saved)
                    {
                        if (!Settings.Default.Language)
                            MessageBox.Show("设置成功！");
                        else
                            MessageBox.Show("Setting success!"); ;
                    }
                    else
                    {
                        selectedProbe.SluggishTemp = oldSluggish;
                        selectedProbe.AlarmTemp = oldAlarm;
                        if (!Settings.Default.Language)
                            MessageBox.Show("设置失败！");
                        else
                            MessageBox.Show("Setting failure!"); 
                    }
                }
            }
        }
       /// <summary>
       /// 转华氏度
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void rbUnits1_CheckedChanged(object sender, EventArgs e)
        {
           // CheckedChanged also fires when this button is unchecked, and that case does nothing.
           // The text is converted only if the stored unit was Celsius, so a box is never
           // converted twice. For example, 25 becomes 77. Empty or non-numeric boxes are skipped.
           if (rbUnits1.Checked)
           {
               changunit("F");
               if (Settings.Default.Units == true)
               {
                   double temp;
                   if (double.TryParse(txtbaojin.Text, out temp))
                   {
                       temp = temp * 1.8 + 32;
                       txtbaojin.Text = temp.ToString();
                   }
                   if (double.TryParse(txtchizhi.Text, out temp))
                   {
                       temp = temp * 1.8 + 32;
                       txtchizhi.Text = temp.ToString();
                   }
                   if (double.TryParse(txtprobebao.Text, out temp))
                   {
                       temp = temp * 1.8 + 32;
                       txtprobebao.Text = temp.ToString();
                   }
                   if (double.TryParse(txtprobechi.Text, out temp))
                   {
                       temp = temp * 1.8 + 32;
                       txtprobechi.Text = temp.ToString();
                   }

               }
               // The unit is saved at once, separately from btnSave. btnSave_Click later compares
               // it with its own snapshot to decide whether to rebuild the curves.
               Settings.Default.Units = false;
               Settings.Default.Save();
           }
        }
        /// <summary>
        /// 转摄氏度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbUnits2_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUnits2.Checked)
            {
                changunit("C");
                // Only Fahrenheit text is converted back. For example, 77 becomes (77 - 32) / 1.8
                // = 25. Empty or non-numeric boxes are skipped.
                if (Settings.Default.Units == false)
                {
                    double temp;
                    if (double.TryParse(txtbaojin.Text, out temp))
                    {
                        temp = (temp - 32) / 1.8;
                        txtbaojin.Text = temp.ToString();
                    }
                    if (double.TryParse(txtchizhi.Text, out temp))
                    {
                        temp = (temp - 32) / 1.8;
                        txtchizhi.Text = temp.ToString();
                    }
                    if (double.TryParse(txtprobebao.Text, out temp))
                    {
                        temp = (temp - 32) / 1.8;
                        txtprobebao.Text = temp.ToString();
                    }
                    if (double.TryParse(txtprobechi.Text, out temp))
                    {
                        temp = (temp - 32) / 1.8;
                        txtprobechi.Text = temp.ToString();
                    }
                }
                Settings.Default.Units = true;
                Settings.Default.Save();
            }
        }
       /// <summary>
       /// 是否全部报警
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void chbisall_CheckedChanged(object sender, EventArgs e)
        {
            // The setting is saved on every toggle, including the one Setting_Load causes.
            if (chbisall.Checked)
            {
                Settings.Default.IsAllAlerting = true;
                Settings.Default.Save();
            }
            else
            {
                Settings.Default.IsAllAlerting = false;
                Settings.Default.Save();
            }
        }
        /// <summary>
        /// 是否自定报警
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chbisziding_CheckedChanged(object sender, EventArgs e)
        {
            if (chbisziding.Checked)
            {
                Settings.Default.IsAlerting = true;
            }
            else
            {
                Settings.Default.IsAlerting = false;
            }
            Settings.Default.Save();
        }
        /// <summary>
        /// 选择音乐文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button3_Click(object sender, EventArgs e)
        {
            // Two filter entries: .wma files, and .mp3 files whose display name is the pattern
            // itself.
            openFileDialog1.Filter = "WMA文件(*.wma)|*.wma|*.mp3|*.mp3";
            DialogResult dr=openFileDialog1.ShowDialog();
            if (dr == DialogResult.OK)
            {
                string path = openFileDialog1.FileName;
                // Only a confirmed, non-empty file name changes the stored path, and it is saved
                // at once.
                if (path != "")
                {
                    txtSound.Text = path;
                    Settings.Default.SoundPath = path;
                    Settings.Default.Save();
                }
            }
        }
        /// <summary>
        /// 设置邮件报警
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Saved on every toggle, including the one Setting_Load causes when it sets the box.
            Settings.Default.EmailFunction = chbEmail.Checked;
            Settings.Default.Save();
        }
        /// <summary>
        /// 设置MSN报警
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chbMSN_CheckedChanged(object sender, EventArgs e)
        {
            // Saved on every toggle, including the one Setting_Load causes when it sets the box.
            Settings.Default.MSNFunction = chbMSN.Checked;
            Settings.Default.Save();
        }
        /// <summary>
        /// 设置报警
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chbSound_CheckedChanged(object sender, EventArgs e)
        {
            // Saved on every toggle, including the one Setting_Load causes when it sets the box.
            Settings.Default.SoundFunction = chbSound.Checked;
            Settings.Default.Save();
        }
        /// <summary>
        /// 继电器报警
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chbRelayState_CheckedChanged(object sender, EventArgs e)
        {
            // Saved on every toggle, including the one Setting_Load causes when it sets the box.
            Settings.Default.RelayStateFunction = chbRelayState.Checked;
            Settings.Default.Save();
        }

        /// <summary>
        /// Disposes the component container, which holds the tooltip, and then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and applies texts and layout from the form's resources. It sets
        /// numericUpDown1 to the range 1–10 with a default of 2 and checks rbLanguage1 and rbUnits2
        /// by default. It attaches each handler only after any designer-set Checked value, and it
        /// wires Load and FormClosed. The record-limit boxes, except the empty tbxMaxLog handler,
        /// and the three clear and write check boxes have no change handlers, so they take effect
        /// only through btnSave_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Setting));
            this.rbLanguage1 = new RadioButton();
            this.rbLanguage2 = new RadioButton();
            this.gbLan = new GroupBox();
            this.gbUnit = new GroupBox();
            this.rbUnits2 = new RadioButton();
            this.rbUnits1 = new RadioButton();
            this.gbIntever = new GroupBox();
            this.numericUpDown1 = new NumericUpDown();
            this.lbInt = new Label();
            this.btnSave = new Button();
            this.gbFliePath = new GroupBox();
            this.button3 = new Button();
            this.txtSound = new TextBox();
            this.label9 = new Label();
            this.label8 = new Label();
            this.btnFilePath = new Button();
            this.txtFilePath = new TextBox();
            this.gbRecord = new GroupBox();
            this.tbxMaxLog = new TextBox();
            this.label1 = new Label();
            this.txtFileMax = new TextBox();
            this.txtMaxCurve = new TextBox();
            this.lbMaxCurve = new Label();
            this.lbMaxFile = new Label();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.toolTip1 = new ToolTip(this.components);
            this.groupBox1 = new GroupBox();
            this.chbcurveclear = new CheckBox();
            this.chblogclear = new CheckBox();
            this.cbxDataWireText = new CheckBox();
            this.groupBox2 = new GroupBox();
            this.groupBox5 = new GroupBox();
            this.chbRelayState = new CheckBox();
            this.chbSound = new CheckBox();
            this.chbMSN = new CheckBox();
            this.chbEmail = new CheckBox();
            this.groupBox4 = new GroupBox();
            this.lblunit3 = new Label();
            this.lblunit4 = new Label();
            this.button2 = new Button();
            this.txtprobechi = new TextBox();
            this.label7 = new Label();
            this.txtprobebao = new TextBox();
            this.label6 = new Label();
            this.cboprobes = new ComboBox();
            this.label5 = new Label();
            this.cboaddress = new ComboBox();
            this.label2 = new Label();
            this.chbisziding = new CheckBox();
            this.groupBox3 = new GroupBox();
            this.lblunit2 = new Label();
            this.lblunit1 = new Label();
            this.txtchizhi = new TextBox();
            this.txtbaojin = new TextBox();
            this.chbisall = new CheckBox();
            this.button1 = new Button();
            this.label3 = new Label();
            this.label4 = new Label();
            this.openFileDialog1 = new OpenFileDialog();
            this.gbLan.SuspendLayout();
            this.gbUnit.SuspendLayout();
            this.gbIntever.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.gbFliePath.SuspendLayout();
            this.gbRecord.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbLanguage1
            // 
            resources.ApplyResources(this.rbLanguage1, "rbLanguage1");
            this.rbLanguage1.Checked = true;
            this.rbLanguage1.Name = "rbLanguage1";
            this.rbLanguage1.TabStop = true;
            this.toolTip1.SetToolTip(this.rbLanguage1, resources.GetString("rbLanguage1.ToolTip"));
            this.rbLanguage1.UseVisualStyleBackColor = true;
            // 
            // rbLanguage2
            // 
            resources.ApplyResources(this.rbLanguage2, "rbLanguage2");
            this.rbLanguage2.Name = "rbLanguage2";
            this.toolTip1.SetToolTip(this.rbLanguage2, resources.GetString("rbLanguage2.ToolTip"));
            this.rbLanguage2.UseVisualStyleBackColor = true;
            // 
            // gbLan
            // 
            resources.ApplyResources(this.gbLan, "gbLan");
            this.gbLan.Controls.Add(this.rbLanguage1);
            this.gbLan.Controls.Add(this.rbLanguage2);
            this.gbLan.Name = "gbLan";
            this.gbLan.TabStop = false;
            this.toolTip1.SetToolTip(this.gbLan, resources.GetString("gbLan.ToolTip"));
            // 
            // gbUnit
            // 
            resources.ApplyResources(this.gbUnit, "gbUnit");
            this.gbUnit.Controls.Add(this.rbUnits2);
            this.gbUnit.Controls.Add(this.rbUnits1);
            this.gbUnit.Name = "gbUnit";
            this.gbUnit.TabStop = false;
            this.toolTip1.SetToolTip(this.gbUnit, resources.GetString("gbUnit.ToolTip"));
            // 
            // rbUnits2
            // 
            resources.ApplyResources(this.rbUnits2, "rbUnits2");
            this.rbUnits2.Checked = true;
            this.rbUnits2.Name = "rbUnits2";
            this.rbUnits2.TabStop = true;
            this.toolTip1.SetToolTip(this.rbUnits2, resources.GetString("rbUnits2.ToolTip"));
            this.rbUnits2.UseVisualStyleBackColor = true;
            this.rbUnits2.CheckedChanged += new EventHandler(this.rbUnits2_CheckedChanged);
            // 
            // rbUnits1
            // 
            resources.ApplyResources(this.rbUnits1, "rbUnits1");
            this.rbUnits1.Name = "rbUnits1";
            this.toolTip1.SetToolTip(this.rbUnits1, resources.GetString("rbUnits1.ToolTip"));
            this.rbUnits1.UseVisualStyleBackColor = true;
            this.rbUnits1.CheckedChanged += new EventHandler(this.rbUnits1_CheckedChanged);
            // 
            // gbIntever
            // 
            resources.ApplyResources(this.gbIntever, "gbIntever");
            this.gbIntever.Controls.Add(this.numericUpDown1);
            this.gbIntever.Controls.Add(this.lbInt);
            this.gbIntever.Name = "gbIntever";
            this.gbIntever.TabStop = false;
            this.toolTip1.SetToolTip(this.gbIntever, resources.GetString("gbIntever.ToolTip"));
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.toolTip1.SetToolTip(this.numericUpDown1, resources.GetString("numericUpDown1.ToolTip"));
            this.numericUpDown1.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // lbInt
            // 
            resources.ApplyResources(this.lbInt, "lbInt");
            this.lbInt.Name = "lbInt";
            this.toolTip1.SetToolTip(this.lbInt, resources.GetString("lbInt.ToolTip"));
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.toolTip1.SetToolTip(this.btnSave, resources.GetString("btnSave.ToolTip"));
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // gbFliePath
            // 
            resources.ApplyResources(this.gbFliePath, "gbFliePath");
            this.gbFliePath.Controls.Add(this.button3);
            this.gbFliePath.Controls.Add(this.txtSound);
            this.gbFliePath.Controls.Add(this.label9);
            this.gbFliePath.Controls.Add(this.label8);
            this.gbFliePath.Controls.Add(this.btnFilePath);
            this.gbFliePath.Controls.Add(this.txtFilePath);
            this.gbFliePath.Name = "gbFliePath";
            this.gbFliePath.TabStop = false;
            this.toolTip1.SetToolTip(this.gbFliePath, resources.GetString("gbFliePath.ToolTip"));
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.toolTip1.SetToolTip(this.button3, resources.GetString("button3.ToolTip"));
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // txtSound
            // 
            resources.ApplyResources(this.txtSound, "txtSound");
            this.txtSound.Name = "txtSound";
            this.toolTip1.SetToolTip(this.txtSound, resources.GetString("txtSound.ToolTip"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.toolTip1.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.toolTip1.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // 
            // btnFilePath
            // 
            resources.ApplyResources(this.btnFilePath, "btnFilePath");
            this.btnFilePath.Name = "btnFilePath";
            this.toolTip1.SetToolTip(this.btnFilePath, resources.GetString("btnFilePath.ToolTip"));
            this.btnFilePath.UseVisualStyleBackColor = true;
            this.btnFilePath.Click += new EventHandler(this.btnFilePath_Click);
            // 
            // txtFilePath
            // 
            resources.ApplyResources(this.txtFilePath, "txtFilePath");
            this.txtFilePath.BackColor = SystemColors.ButtonHighlight;
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            this.toolTip1.SetToolTip(this.txtFilePath, resources.GetString("txtFilePath.ToolTip"));
            // 
            // gbRecord
            // 
            resources.ApplyResources(this.gbRecord, "gbRecord");
            this.gbRecord.Controls.Add(this.tbxMaxLog);
            this.gbRecord.Controls.Add(this.label1);
            this.gbRecord.Controls.Add(this.txtFileMax);
            this.gbRecord.Controls.Add(this.txtMaxCurve);
            this.gbRecord.Controls.Add(this.lbMaxCurve);
            this.gbRecord.Controls.Add(this.lbMaxFile);
            this.gbRecord.Name = "gbRecord";
            this.gbRecord.TabStop = false;
            this.toolTip1.SetToolTip(this.gbRecord, resources.GetString("gbRecord.ToolTip"));
            // 
            // tbxMaxLog
            // 
            resources.ApplyResources(this.tbxMaxLog, "tbxMaxLog");
            this.tbxMaxLog.Name = "tbxMaxLog";
            this.toolTip1.SetToolTip(this.tbxMaxLog, resources.GetString("tbxMaxLog.ToolTip"));
            this.tbxMaxLog.TextChanged += new EventHandler(this.tbxLog_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // txtFileMax
            // 
            resources.ApplyResources(this.txtFileMax, "txtFileMax");
            this.txtFileMax.Name = "txtFileMax";
            this.toolTip1.SetToolTip(this.txtFileMax, resources.GetString("txtFileMax.ToolTip"));
            // 
            // txtMaxCurve
            // 
            resources.ApplyResources(this.txtMaxCurve, "txtMaxCurve");
            this.txtMaxCurve.Name = "txtMaxCurve";
            this.toolTip1.SetToolTip(this.txtMaxCurve, resources.GetString("txtMaxCurve.ToolTip"));
            // 
            // lbMaxCurve
            // 
            resources.ApplyResources(this.lbMaxCurve, "lbMaxCurve");
            this.lbMaxCurve.Name = "lbMaxCurve";
            this.toolTip1.SetToolTip(this.lbMaxCurve, resources.GetString("lbMaxCurve.ToolTip"));
            // 
            // lbMaxFile
            // 
            resources.ApplyResources(this.lbMaxFile, "lbMaxFile");
            this.lbMaxFile.Name = "lbMaxFile";
            this.toolTip1.SetToolTip(this.lbMaxFile, resources.GetString("lbMaxFile.ToolTip"));
            // 
            // folderBrowserDialog1
            // 
            resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.chbcurveclear);
            this.groupBox1.Controls.Add(this.chblogclear);
            this.groupBox1.Controls.Add(this.cbxDataWireText);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // chbcurveclear
            // 
            resources.ApplyResources(this.chbcurveclear, "chbcurveclear");
            this.chbcurveclear.Name = "chbcurveclear";
            this.toolTip1.SetToolTip(this.chbcurveclear, resources.GetString("chbcurveclear.ToolTip"));
            this.chbcurveclear.UseVisualStyleBackColor = true;
            // 
            // chblogclear
            // 
            resources.ApplyResources(this.chblogclear, "chblogclear");
            this.chblogclear.Name = "chblogclear";
            this.toolTip1.SetToolTip(this.chblogclear, resources.GetString("chblogclear.ToolTip"));
            this.chblogclear.UseVisualStyleBackColor = true;
            // 
            // cbxDataWireText
            // 
            resources.ApplyResources(this.cbxDataWireText, "cbxDataWireText");
            this.cbxDataWireText.Name = "cbxDataWireText";
            this.toolTip1.SetToolTip(this.cbxDataWireText, resources.GetString("cbxDataWireText.ToolTip"));
            this.cbxDataWireText.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackColor = Color.FromArgb(224, 224, 224);
            this.groupBox2.Controls.Add(this.groupBox5);
            this.groupBox2.Controls.Add(this.groupBox4);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.chbRelayState);
            this.groupBox5.Controls.Add(this.chbSound);
            this.groupBox5.Controls.Add(this.chbMSN);
            this.groupBox5.Controls.Add(this.chbEmail);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox5, resources.GetString("groupBox5.ToolTip"));
            // 
            // chbRelayState
            // 
            resources.ApplyResources(this.chbRelayState, "chbRelayState");
            this.chbRelayState.Name = "chbRelayState";
            this.toolTip1.SetToolTip(this.chbRelayState, resources.GetString("chbRelayState.ToolTip"));
            this.chbRelayState.UseVisualStyleBackColor = true;
            this.chbRelayState.CheckedChanged += new EventHandler(this.chbRelayState_CheckedChanged);
            // 
            // chbSound
            // 
            resources.ApplyResources(this.chbSound, "chbSound");
            this.chbSound.Name = "chbSound";
            this.toolTip1.SetToolTip(this.chbSound, resources.GetString("chbSound.ToolTip"));
            this.chbSound.UseVisualStyleBackColor = true;
            this.chbSound.CheckedChanged += new EventHandler(this.chbSound_CheckedChanged);
            // 
            // chbMSN
            // 
            resources.ApplyResources(this.chbMSN, "chbMSN");
            this.chbMSN.Name = "chbMSN";
            this.toolTip1.SetToolTip(this.chbMSN, resources.GetString("chbMSN.ToolTip"));
            this.chbMSN.UseVisualStyleBackColor = true;
            this.chbMSN.CheckedChanged += new EventHandler(this.chbMSN_CheckedChanged);
            // 
            // chbEmail
            // 
            resources.ApplyResources(this.chbEmail, "chbEmail");
            this.chbEmail.Name = "chbEmail";
            this.toolTip1.SetToolTip(this.chbEmail, resources.GetString("chbEmail.ToolTip"));
            this.chbEmail.UseVisualStyleBackColor = true;
            this.chbEmail.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.lblunit3);
            this.groupBox4.Controls.Add(this.lblunit4);
            this.groupBox4.Controls.Add(this.button2);
            this.groupBox4.Controls.Add(this.txtprobechi);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.txtprobebao);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.cboprobes);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.cboaddress);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.chbisziding);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox4, resources.GetString("groupBox4.ToolTip"));
            // 
            // lblunit3
            // 
            resources.ApplyResources(this.lblunit3, "lblunit3");
            this.lblunit3.Name = "lblunit3";
            this.toolTip1.SetToolTip(this.lblunit3, resources.GetString("lblunit3.ToolTip"));
            // 
            // lblunit4
            // 
            resources.ApplyResources(this.lblunit4, "lblunit4");
            this.lblunit4.Name = "lblunit4";
            this.toolTip1.SetToolTip(this.lblunit4, resources.GetString("lblunit4.ToolTip"));
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.toolTip1.SetToolTip(this.button2, resources.GetString("button2.ToolTip"));
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // txtprobechi
            // 
            resources.ApplyResources(this.txtprobechi, "txtprobechi");
            this.txtprobechi.Name = "txtprobechi";
            this.toolTip1.SetToolTip(this.txtprobechi, resources.GetString("txtprobechi.ToolTip"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // txtprobebao
            // 
            resources.ApplyResources(this.txtprobebao, "txtprobebao");
            this.txtprobebao.Name = "txtprobebao";
            this.toolTip1.SetToolTip(this.txtprobebao, resources.GetString("txtprobebao.ToolTip"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // cboprobes
            // 
            resources.ApplyResources(this.cboprobes, "cboprobes");
            this.cboprobes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboprobes.FormattingEnabled = true;
            this.cboprobes.Name = "cboprobes";
            this.toolTip1.SetToolTip(this.cboprobes, resources.GetString("cboprobes.ToolTip"));
            this.cboprobes.SelectedIndexChanged += new EventHandler(this.cboprobes_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // cboaddress
            // 
            resources.ApplyResources(this.cboaddress, "cboaddress");
            this.cboaddress.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboaddress.FormattingEnabled = true;
            this.cboaddress.Name = "cboaddress";
            this.toolTip1.SetToolTip(this.cboaddress, resources.GetString("cboaddress.ToolTip"));
            this.cboaddress.SelectedIndexChanged += new EventHandler(this.cboaddress_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // chbisziding
            // 
            resources.ApplyResources(this.chbisziding, "chbisziding");
            this.chbisziding.Name = "chbisziding";
            this.toolTip1.SetToolTip(this.chbisziding, resources.GetString("chbisziding.ToolTip"));
            this.chbisziding.UseVisualStyleBackColor = true;
            this.chbisziding.CheckedChanged += new EventHandler(this.chbisziding_CheckedChanged);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.lblunit2);
            this.groupBox3.Controls.Add(this.lblunit1);
            this.groupBox3.Controls.Add(this.txtchizhi);
            this.groupBox3.Controls.Add(this.txtbaojin);
            this.groupBox3.Controls.Add(this.chbisall);
            this.groupBox3.Controls.Add(this.button1);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox3, resources.GetString("groupBox3.ToolTip"));
            // 
            // lblunit2
            // 
            resources.ApplyResources(this.lblunit2, "lblunit2");
            this.lblunit2.Name = "lblunit2";
            this.toolTip1.SetToolTip(this.lblunit2, resources.GetString("lblunit2.ToolTip"));
            // 
            // lblunit1
            // 
            resources.ApplyResources(this.lblunit1, "lblunit1");
            this.lblunit1.Name = "lblunit1";
            this.toolTip1.SetToolTip(this.lblunit1, resources.GetString("lblunit1.ToolTip"));
            // 
            // txtchizhi
            // 
            resources.ApplyResources(this.txtchizhi, "txtchizhi");
            this.txtchizhi.Name = "txtchizhi";
            this.toolTip1.SetToolTip(this.txtchizhi, resources.GetString("txtchizhi.ToolTip"));
            // 
            // txtbaojin
            // 
            resources.ApplyResources(this.txtbaojin, "txtbaojin");
            this.txtbaojin.Name = "txtbaojin";
            this.toolTip1.SetToolTip(this.txtbaojin, resources.GetString("txtbaojin.ToolTip"));
            // 
            // chbisall
            // 
            resources.ApplyResources(this.chbisall, "chbisall");
            this.chbisall.Name = "chbisall";
            this.toolTip1.SetToolTip(this.chbisall, resources.GetString("chbisall.ToolTip"));
            this.chbisall.UseVisualStyleBackColor = true;
            this.chbisall.CheckedChanged += new EventHandler(this.chbisall_CheckedChanged);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.toolTip1.SetToolTip(this.button1, resources.GetString("button1.ToolTip"));
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // Setting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(204, 232, 207);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbRecord);
            this.Controls.Add(this.gbFliePath);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.gbIntever);
            this.Controls.Add(this.gbUnit);
            this.Controls.Add(this.gbLan);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Setting";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosed += new FormClosedEventHandler(this.Setting_FormClosed);
            this.Load += new EventHandler(this.Setting_Load);
            this.gbLan.ResumeLayout(false);
            this.gbLan.PerformLayout();
            this.gbUnit.ResumeLayout(false);
            this.gbUnit.PerformLayout();
            this.gbIntever.ResumeLayout(false);
            this.gbIntever.PerformLayout();
            ((ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.gbFliePath.ResumeLayout(false);
            this.gbFliePath.PerformLayout();
            this.gbRecord.ResumeLayout(false);
            this.gbRecord.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
