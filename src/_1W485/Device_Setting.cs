/*
 * Lets the user pick a device by address and one of its DS18b20 or FM75 probes, then writes a
 * calibration to that probe through DeviceADL using the main form's spcom. Load fills the A to D
 * channel coefficient, sign and value boxes from application settings and the address list from
 * DeviceCollection, then pauses the main form's read timer. Choosing an address enables the tab
 * and refills the probe list; choosing a probe shows its stored calibration in the unit picked in
 * settings. Each channel's save button checks its boxes and writes them back to settings. Closing
 * the form restarts the timer if Load stopped it and restores the main form's start and stop
 * button states.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace _1W485
{
    public partial class Device_Setting : Form
    {
        /// <summary>
        /// Main form whose TimerReadData, txtMessageBox, start and stop buttons, spcom and
        /// isgetfouse this dialog reads and writes. It must be assigned before the form loads,
        /// because Load and FormClosed use it with no null check.
        /// </summary>
        public MianForm mianForm = null;
        /// <summary>
        /// Device looked up from the address box. It stays null until an address is picked, and
        /// button2_Click does nothing while it is null.
        /// </summary>
        public _1W485.Models.Device device;
        public object[] list2413;
        public object[] obs = null;
        public bool isall = false;
        public bool isallDS2413 = false;
        /// <summary>
        /// Last text that txtabots_TextChanged accepted, a number from 1 to 16, or null after the
        /// box was emptied. A rejected edit puts this value back, and every box using that handler
        /// shares it.
        /// </summary>
        public string atext = null;
        public string btext = null;
        public string ctext = null;
        public string dtext = null;
        private string pattern = @"^[0-9]{0,9}$";
        /// <summary>
        /// Enabled states of the main form's start and stop buttons, captured in Load and written
        /// back in FormClosed.
        /// </summary>
        public bool btnstarte = false;
        public bool btnstope = false;
        /// <summary>
        /// Set only when Load found the read timer running and stopped it, so FormClosed restarts
        /// the timer in just that case.
        /// </summary>
        public bool isstart = false;
        public Device_Setting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Appends each address without clearing the list first, so a second call would list every
        /// address twice. Load calls it once.
        /// </summary>
        public void BindAddress()
        {
            foreach (_1W485.Models.Device obj in _1W485.Models.DeviceCollection.devicelist)
            {
                this.cboaddress.Items.Add(obj.Address);
            }

        }
        //显示保存的内容
        public void BindText()
        {
            //绑定A通道
            this.txtxishu.Text = _RF4432.Properties.Settings.Default.ACoefficient.ToString();
            // FindString returns -1 when no item starts with the saved sign text. Setting
            // SelectedIndex to -1 then leaves the box with no selection instead of throwing.
            int index = this.cbofuhao.FindString(_RF4432.Properties.Settings.Default.Asign, 0);
           
            this.cbofuhao.SelectedIndex = index;
            this.txtvalue.Text = _RF4432.Properties.Settings.Default.AValue.ToString();

            //绑定B通道
            this.txtBc.Text = _RF4432.Properties.Settings.Default.BCoefficient.ToString();
            int index1 = this.cbobsigae.FindString(_RF4432.Properties.Settings.Default.Bsign, 0);
            this.cbobsigae.SelectedIndex = index1;
            this.txtBv.Text = _RF4432.Properties.Settings.Default.BValue.ToString();

            //绑定C通道
            this.txtCc.Text = _RF4432.Properties.Settings.Default.CCoefficient.ToString();
            string c= _RF4432.Properties.Settings.Default.Csign;
            int index2 = this.cboCsigae.FindString( _RF4432.Properties.Settings.Default.Csign,0);
            this.cboCsigae.SelectedIndex = index2;
            this.txtCv.Text = _RF4432.Properties.Settings.Default.CValue.ToString();

            //绑定D通道
            this.txtDc.Text = _RF4432.Properties.Settings.Default.DCoefficient.ToString();
            int index3 = this.cboDsigae.FindString(_RF4432.Properties.Settings.Default.Dsign,0);
            this.cboDsigae.SelectedIndex = index3;
            this.txtDv.Text = _RF4432.Properties.Settings.Default.DValue.ToString();
            // Units true means Celsius across this form: the label shows C, stored calibrations
            // are shown unchanged and typed values are not converted. When Units is false, values
            // are shown and read in Fahrenheit.
            if (_RF4432.Properties.Settings.Default.Units)
                this.lblunit.Text = "C";
            else
                this.lblunit.Text = "F";

        }

        private void Device_Setting_Load(object sender, EventArgs e)
        {
            this.BindText();
            this.BindAddress();
            // The tab stays disabled until an address is chosen, because the probe handlers need
            // this.device.
            this.tabControl1.Enabled = false;
            // Stops the main form's periodic read while this dialog is open. The message is
            // English when Language is true and Chinese otherwise, the same rule every message box
            // here follows.
            if (this.mianForm.TimerReadData.Enabled == true)
            {
                this.mianForm.TimerReadData.Enabled = false;
                this.isstart = true;
                if (_RF4432.Properties.Settings.Default.Language)
                    this.mianForm.txtMessageBox.AppendText("Device to stop functioning...\n");
                else
                    this.mianForm.txtMessageBox.AppendText("设备停止运行...\n");
            }
            // These are saved here so FormClosed can put the buttons back exactly as they were.
            this.btnstarte = this.mianForm.btnStart.Enabled;
            this.btnstope = this.mianForm.btnStop.Enabled;


        }

        /// <summary>
        /// Adds the ProbeId only of probes whose type is exactly "DS18b20" or "FM75", with a
        /// case-sensitive match. It does not clear the list, so the caller must clear it first.
        /// </summary>
        public void BindProbes(_1W485.Models.Device device)
        {
            
            foreach (_1W485.Models.Probe probe in device.Probelist)
            {
                if (probe.Probetype == "DS18b20"||probe.Probetype=="FM75")
                {
                    this.cbo18b20s.Items.Add(probe.ProbeId);
                }
            }
            
        }
        private void cboaddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cboaddress.Text != "")
            {
                // BindControl runs before BindProbes and clears the probe list, so switching
                // address replaces the previous device's probes instead of adding to them.
                this.BindControl();
                this.device = _1W485.Models.DeviceCollection.GetDeviceByAddress(this.cboaddress.Text);

                this.BindProbes(this.device);
                // Resets obs whenever the selected device changes.
                this.obs = null;



            }
        }
        public void BindControl()
        {
                       
            this.tabControl1.Enabled = true;
            // Clearing here is what keeps BindProbes from piling up entries across address
            // changes.
            this.cbo18b20s.Items.Clear();
     

        }

        /// <summary>
        /// Only scans the device's probes for the given id. It leaves every control and field as it
        /// was, whether or not the probe is found.
        /// </summary>
        public void BindDS2413(string id, _1W485.Models.Device device)
        {
            foreach (_1W485.Models.Probe probe in device.Probelist)
            {
                if (probe.ProbeId == id)
                {
                    if (probe.AIoState == null)
                    {
                        return;
                    }
                }
            }
        }

        private void cbo2413s_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void rdbaoff_Click(object sender, EventArgs e)
        {
        }

        private void rdbboff_Click(object sender, EventArgs e)
        {
        }

        private void rdbano_Click(object sender, EventArgs e)
        {
        }

        private void rdbbno_Click(object sender, EventArgs e)
        {
        }

        private void Device_Setting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the main form's isgetfouse flag every time this dialog closes.
            this.mianForm.isgetfouse = false;
            if (this.isstart == true)
            {
                // Restarts reading only if Load had stopped it, so a timer that was already off
                // stays off.
                this.mianForm.TimerReadData.Enabled = true;         
                if (_RF4432.Properties.Settings.Default.Language)
                {
                    this.mianForm.txtMessageBox.AppendText("Device Runing...\n");
                }
                else
                {
                    this.mianForm.txtMessageBox.AppendText("运行设备...\n");
                }
            }
            this.mianForm.btnStop.Enabled = this.btnstope;
            this.mianForm.btnStart.Enabled = this.btnstarte;

        }

      public  void cleartext()
        {
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
        }

        public bool checktext()
        {
            return false;
        }
        public void getjizhun(ref string aji, ref string bji, ref string cji, ref string dji)
        {
        }

        /// <summary>
        /// Replaces each argument whose trimmed text is "16" with "0" and leaves the others as they
        /// are. For example, " 16 " becomes "0" and "15" stays "15".
        /// </summary>
        public void GetBits(ref string abit, ref string bbit, ref string cbit, ref string dbit)
        {
            if (abit.Trim() == "16")
            {
                    abit = "0";               
            }
            if (bbit.Trim() == "16")
            {
                bbit = "0"; 
            }
            if (cbit.Trim() == "16")
            {
                cbit = "0";
              
            }
            if (dbit.Trim() == "16")
            {
                dbit = "0";
            }
                
        }

        private void btnConvert_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Returns the first probe whose ProbeId equals id by exact string comparison, or null when
        /// the device has no such probe.
        /// </summary>
        public Models.Probe GetProbeByid(string id, _1W485.Models.Device device)
        {
            _1W485.Models.Probe prob = null;

            foreach (_1W485.Models.Probe probe in device.Probelist)
            {
                if (id == probe.ProbeId)
                {
                    prob = probe;
                    break;
                }
            }

            return prob;
        }
        public void BindDS2450(string id, _1W485.Models.Device device)
        {
        }

        private void cbo2450s_SelectedIndexChanged(object sender, EventArgs e)
        {
        }


        private void txtabots_TextChanged(object sender, EventArgs e)
        {
            // Works on whichever TextBox raised the event, so one handler can serve several boxes
            // through the shared atext.
            TextBox t = (TextBox)sender;
            // At most nine digits only, so "-3", "1.5" or a number too long for an int never reach
            // Convert.ToInt32.
            Match result = Regex.Match(t.Text, this.pattern);
            if (result.Success)
            {
                if (t.Text == "")
                {
                    // Emptying the box forgets the remembered value, so a later rejected edit
                    // leaves the box empty.
                    this.atext = null;
                }

                else if (1 <= Convert.ToInt32(t.Text) && Convert.ToInt32(t.Text) < 17)
                {
                    this.atext = t.Text;
                    t.Text = this.atext;
                }
                else
                {
                    // Example: with atext "12", typing "125" fails the 1 to 16 test, so the box
                    // goes back to "12" with the caret before its last character. Setting Text
                    // raises this handler again, and the restored value then passes.
                    t.Text = atext;
                    if (atext != null)
                        t.SelectionStart = t.Text.Length - 1;
                }
            }
            else
            {
                // Input with a non-digit such as "a" or "-" ends up here. Restoring a null atext
                // empties the box.
                t.Text = atext;
                if (atext != null)
                    t.SelectionStart = t.Text.Length - 1;

            }

        }

        private void cbo18b20s_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbo18b20s.Text != "")
            {
                // The probe box lists ProbeIds, so its Text is the key for the lookup.
                _1W485.Models.Probe probe = this.GetProbeByid(this.cbo18b20s.Text, this.device);
                // The hint ranges match the checks in button2_Click. FM75 takes -5 to 5 C (23 to
                // 41 F) with one decimal, and DS18b20 takes whole numbers from 0 to 15 C (32 to 59
                // F).
                if (probe.Probetype == "FM75")
                {
                    if (!_RF4432.Properties.Settings.Default.Language)
                    {
                        if (_RF4432.Properties.Settings.Default.Units)
                            lbltishi.Text = "保留一位小数(-5C--5C)";
                        else
                            lbltishi.Text = "保留一位小数(23F--41F)";
                    }
                    else
                    {
                        if (_RF4432.Properties.Settings.Default.Units)
                            lbltishi.Text = "One decimal place(-5C--5C)";
                        else
                            lbltishi.Text = "One decimal place(23F--41F)";
                      
                    }
                }
                    

                else if (probe.Probetype == "DS18b20")
                {
                    if (!_RF4432.Properties.Settings.Default.Language)
                    {
                        if (_RF4432.Properties.Settings.Default.Units)
                            lbltishi.Text = "整数(0C-15C)";
                        else
                            lbltishi.Text = "整数(32F-59F)";

                    }
                    else
                    {
                        if (_RF4432.Properties.Settings.Default.Units)
                            lbltishi.Text = "Integer(0C-15C)";
                        else
                            lbltishi.Text = "Integer(32F-59F)";

                    }
                }
                  
                if (probe == null)
                {
                    return;
                }
                // Enables the calibration write button only after a probe has been found.
                this.button2.Enabled = true;
                this.lbl18b20name.Text = probe.ProbeName;
                this.lbltype.Text = probe.Probetype;
                double value2;
                if (_RF4432.Properties.Settings.Default.Units)
                    this.txttemp.Text = probe.Calibration.ToString();
                else {
                    // Calibration is stored in Celsius and shown in Fahrenheit as 32 + C × 1.8, so
                    // 5 shows as 41.
                    value2 = 32.0 + probe.Calibration * 1.8;
                    this.txttemp.Text = value2.ToString();
                }
                
            }
        }

        /// <summary>
        /// Parses the channel A coefficient and value boxes. errtype records which parse failed, so
        /// that box gets focus and has its text selected.
        /// </summary>
        public bool checkint()
        {
            bool flag = false;
            int errtype = 0;
            try
            {
                // Both boxes must parse as Int32 here. Empty text or a coefficient such as 1.5
                // throws, and the coefficient box gets focus.
                double value = Convert.ToInt32(this.txtxishu.Text);
                errtype = 1;
                double value1 = Convert.ToInt32(this.txtvalue.Text);
                errtype = 2;
                flag = true;
            }
            catch (Exception es)
            {
                flag = false;
                if (errtype == 0)
                {
                    this.txtxishu.Focus();
                    this.txtxishu.SelectAll();
                }
                else if (errtype == 1)
                {
                    this.txtvalue.Focus();
                    this.txtvalue.SelectAll();

                }
            }
            return flag;
            
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (checkint())
            {
                // The value is saved as an int and the coefficient as a double. Both texts have
                // already passed checkint.
                _RF4432.Properties.Settings.Default.AValue = Convert.ToInt32(this.txtvalue.Text);
                _RF4432.Properties.Settings.Default.ACoefficient = Convert.ToDouble(this.txtxishu.Text);
                // The sign is saved as the combo box text, which BindText later finds again with
                // FindString.
                _RF4432.Properties.Settings.Default.Asign = this.cbofuhao.Text;
                _RF4432.Properties.Settings.Default.Save();
                if (_RF4432.Properties.Settings.Default.Language)
                    MessageBox.Show("Save successfully!");
                 else
                    MessageBox.Show("保存成功!");

            }
        }
  

        /// <summary>
        /// Returns true when the calibration box parses as a double. On failure it focuses the box
        /// and selects its text.
        /// </summary>
        public bool checkxiaotext()
        {
            bool flag = false;
            try
            {
                double value2 = Convert.ToDouble(this.txttemp.Text);

                flag = true;
            }
            catch (Exception es)
            {
                this.txttemp.Focus();
                this.txttemp.SelectAll();
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Turns the calibration text into a Celsius code: the digits of the absolute value
        /// followed by one suffix digit. The suffix gives the sign and whether the value had a
        /// fraction.
        /// </summary>
        public int GetFMxiaozhunvalue()
        {
            // Fahrenheit input is converted first, to the hundredths that the code can carry.
            // Example: 41F gives (41 - 32) / 1.8 = 5.
            double temp = Convert.ToDouble(this.txttemp.Text);
            if (!_RF4432.Properties.Settings.Default.Units)
            {
                // Rounding also removes floating noise. 33.8F gives (1.8000000000000007) / 1.8,
                // which rounds to exactly 1, so it is treated as a whole number and encodes as 14.
                temp = Math.Round((temp - 32) / 1.8, 2);
            }
            int digits = 0;
            // Works on the absolute value, because the sign is carried by the suffix digit and not
            // by the digits.
            string text = Math.Abs(temp).ToString();
            int point = text.IndexOf('.');
            string code = "";
            if (point > -1)
            {
                string fraction = text.Substring(point + 1);
                if (fraction.Length > 0)
                {
                    // Scales by 10 to the number of decimal digits. Example: 2.5 gives digits = 25,
                    // which encodes as "250" = 250, and -0.5 encodes as "53" = 53.
                    digits = Convert.ToInt32(Math.Abs(temp) * (Math.Pow(10, (fraction.Length))));
                }


                // Suffixes for values with a fraction: 2 for between 0 and 1, 0 for above 1, 1 for
                // below -1 and 3 for between -1 and 0. For example, 0.25 gives digits 25, which
                // encodes as "252" = 252, and -1.5 encodes as "151" = 151.
                if (temp > 0 && temp < 1)
                {

                    code = code + digits.ToString() + "2";

                }

                if (temp > 1)
                {
                    code = code + digits.ToString() + "0";


                }
                if (temp < -1)
                {
                    code = code + digits.ToString() + "1";


                }

                if (temp > -1 && temp < 0)
                {
                    code = code + digits.ToString() + "3";
                }

            }

            else
            {
                // Whole numbers have no '.', so they use suffix 4 when positive and 5 when
                // negative, and 0 encodes as just "0". For example, 3 gives "34" = 34 and -2 gives
                // "25" = 25.
                digits = Convert.ToInt32(Math.Abs(temp));
                if (temp == 0)
                {

                    code = "0";

                }
                else if (temp > 0)
                {

                    code = code + digits.ToString() + "4";

                }

                else
                {

                    code = code + digits.ToString() + "5";

                }

            }
            // The code is parsed back to an int for the range check and the write in
            // button2_Click.
            return Convert.ToInt32(code);
        }

        
        /// <summary>
        /// Validates the calibration text, checks it against the selected probe type's range, and
        /// sends it to the device. On success it also updates the local probe's Calibration.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (checkxiaotext())
            {
                if (this.device != null)
                {
                    _1W485.Models.Probe probe = this.GetProbeByid(this.cbo18b20s.Text, this.device);
                    if (probe == null)
                    {
                        return;
                    }
                    bool st = false;

                    
                   
                    double value2;
                    if (probe.Probetype == "FM75")
                    {

                        value2 = Convert.ToDouble(this.txttemp.Text);

                        if (!_RF4432.Properties.Settings.Default.Units)
                        {
                            value2 = (value2 - 32) / 1.8;
                        }
                        // The range test runs in Celsius after the unit conversion, so 42F (about
                        // 5.56 C) is refused.
                        if (value2 < -5 || value2 > 5)
                        {
                            if (!_RF4432.Properties.Settings.Default.Language)
                                MessageBox.Show("数据太大或数据太小,请重新设置！");
                        
                            else
                                MessageBox.Show("Data is too large or too small data, please re-set!");

                            return;
                        }
                        int xiaozhunvalue = GetFMxiaozhunvalue();
                        // Codes above 255 are refused. With one decimal, 2.5 encodes as 250 and
                        // passes, 2.6 encodes as 260 and is refused, and a whole 4 encodes as 44
                        // and passes.
                        if (xiaozhunvalue > 255)
                        {
                            if (!_RF4432.Properties.Settings.Default.Language)
                                MessageBox.Show("数据太大或数据太小,请重新设置！");
                          
                            else
                             MessageBox.Show("Data is too large or too small data, please re-set!");
                       
                            
                            return;
                        }
                        // For FM75, the probe's ID text is parsed as an int and passed with the
                        // encoded value and the device address. A non-numeric ID makes
                        // Convert.ToInt32 throw here.
                        st = _1W485.ADL.DeviceADL.WriteFMxiaozhun(this.mianForm.spcom, Convert.ToInt32(this.cbo18b20s.Text), xiaozhunvalue, this.cboaddress.Text);
                    }
                    else if (probe.Probetype == "DS18b20")
                    {
                        // DS18b20 takes only whole numbers, so any '.' in the text is refused
                        // before parsing.
                        int indexTemp = this.txttemp.Text.IndexOf('.');

                        int dstemp = 0;

                        if (indexTemp == -1)
                        {
                            dstemp = Convert.ToInt32(this.txttemp.Text);
                            if (!_RF4432.Properties.Settings.Default.Units)
                            {
                                // The (int) cast truncates toward zero. So 59F gives 15, 40F gives
                                // 4.44 and then 4, and 33F gives 0, all inside the 0 to 15 range.
                                dstemp = (int)((dstemp - 32) / 1.8);
                            }
                            if (dstemp < 0 || dstemp > 15)
                            {
                                this.txttemp.Focus();
                                this.txttemp.SelectAll();
                                if (!_RF4432.Properties.Settings.Default.Language)
                                {
                                    MessageBox.Show("值已经超过指定的范围");
                                }
                                else
                                {
                                    MessageBox.Show( "Value has exceeded the specified range");
                                }
                               
                              
                                return;
                            }
                        }

                        else
                        {
                            if (!_RF4432.Properties.Settings.Default.Language)
                            {
                                MessageBox.Show("请输入整数！");
                            }
                            else {
                                MessageBox.Show("Please enter an integer");
                            }
                           
                            this.txttemp.Focus();
                            this.txttemp.SelectAll();
                            return;
                        }

                     // For DS18b20, the probe's position in the probe box (SelectedIndex) is
                     // passed, not its ID as in the FM75 branch.
                     st= _1W485.ADL.DeviceADL.WriteRF18b20(this.mianForm.spcom, this.cbo18b20s.SelectedIndex, dstemp, this.cboaddress.Text);
                    }
                    // st stays false if neither branch ran, which leads to the failure message.
                    if (st == true)
                    {
                        //修改本地probe
                        value2 = Convert.ToDouble(this.txttemp.Text);
                        if (!_RF4432.Properties.Settings.Default.Units)
                        {
                            value2 = (value2 - 32) / 1.8;
                        }
                        // The local value is taken from the typed text without truncation. So 40F
                        // is stored as about 4.44 C while the DS18b20 branch sent 4.
                        probe.Calibration = value2;
                        if (_RF4432.Properties.Settings.Default.Language)
                            MessageBox.Show("Successfully set!");
                        else
                            MessageBox.Show("设置成功!");
                      
                    }
                    else
                    {
                        if (_RF4432.Properties.Settings.Default.Language)
                            MessageBox.Show("Setting failure!");
                         else
                            MessageBox.Show("设置失败!");
                       
                    }
                }
            }
        }

        /// <summary>
        /// Clears a box when it is left holding the value 1. "01" also parses to 1 and is cleared.
        /// </summary>
        private void txtabots_Leave(object sender, EventArgs e)
        {
            TextBox t = (TextBox)sender;
            if (t.Text != "" && t.Text != null)
            {
                if (Convert.ToInt32(t.Text) == 1)
                {
                    t.Text = "";
                }
            }
        }

        /// <summary>
        /// Checks the channel B coefficient and value boxes as doubles. errtype picks the box that
        /// failed, which then gets focus and has its text selected.
        /// </summary>
        public bool checkB()
        {
            bool flag = false;
            int errtype = 0;
            try
            {
                double value = Convert.ToDouble(this.txtBc.Text);
                errtype = 1;
                double value1 = Convert.ToDouble(this.txtBv.Text);
                flag = true;
            }
            catch (Exception es)
            {
                if (errtype == 0)
                {
                    this.txtBc.Focus();
                    this.txtBc.SelectAll();
                }
                else
                {
                    this.txtBv.Focus();
                    this.txtBv.SelectAll();
                }
                flag = false;
            }
            return flag;
          
        }

        

        /// <summary>
        /// Does the same check as checkB for any coefficient and value box pair. Channels C and D
        /// use it.
        /// </summary>
        public bool check(TextBox txtboxc, TextBox txtboxv)
        {
            bool flag = false;
            int errtype = 0;
            try
            {
                double value = Convert.ToDouble(txtboxc.Text);
                errtype = 1;
                double value1 = Convert.ToDouble(txtboxv.Text);
                flag = true;
            }
            catch (Exception es)
            {
                if (errtype == 0)
                {
                    txtboxc.Focus();
                    txtboxc.SelectAll();
                }
                else
                {
                    txtboxv.Focus();
                    txtboxv.SelectAll();
                }
                flag = false;
            }
            return flag;

        }

        /// <summary>
        /// Bound to btnbsave. It saves channel B's coefficient, sign text and value to settings
        /// after checkB passes.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            //添加修正值
            if (checkB())
            {
                double value = Convert.ToDouble(this.txtBc.Text);
                double value2 = Convert.ToDouble(this.txtBv.Text);
                _RF4432.Properties.Settings.Default.BCoefficient = value;
                _RF4432.Properties.Settings.Default.Bsign = this.cbobsigae.Text;
                _RF4432.Properties.Settings.Default.BValue = value2;
                // Save persists all changed settings, not only the channel B fields.
                _RF4432.Properties.Settings.Default.Save();
                if (_RF4432.Properties.Settings.Default.Language)
                    MessageBox.Show("Save successfully!");
                else
                    MessageBox.Show("保存成功!");
               
            }
        }

        /// <summary>
        /// Saves channel C the same way as channel B, using the shared check.
        /// </summary>
        private void btncsave_Click(object sender, EventArgs e)
        {
            //添加修正值
            if (check(txtCc, txtCv))
            {
                double value = Convert.ToDouble(this.txtCc.Text);
                double value2 = Convert.ToDouble(this.txtCv.Text);
                _RF4432.Properties.Settings.Default.CCoefficient = value;
                _RF4432.Properties.Settings.Default.Csign = this.cboCsigae.Text;
                _RF4432.Properties.Settings.Default.CValue = value2;
                _RF4432.Properties.Settings.Default.Save();
                if (_RF4432.Properties.Settings.Default.Language)
                    MessageBox.Show("Save successfully!");
                else
                    MessageBox.Show("保存成功!");
              
            }
        }

        /// <summary>
        /// Saves channel D the same way, using txtDc, cboDsigae and txtDv.
        /// </summary>
        private void btndsave_Click(object sender, EventArgs e)
        {
            if (check(txtDc, txtDv))
            {
                double value = Convert.ToDouble(this.txtDc.Text);
                double value2 = Convert.ToDouble(this.txtDv.Text);
                _RF4432.Properties.Settings.Default.DCoefficient = value;
                _RF4432.Properties.Settings.Default.Dsign = this.cboDsigae.Text;
                _RF4432.Properties.Settings.Default.DValue = value2;
                _RF4432.Properties.Settings.Default.Save();
                if (_RF4432.Properties.Settings.Default.Language)
                    MessageBox.Show("Save successfully!");
                else
                    MessageBox.Show("保存成功!");
              
            }
        }


        public void clear2413()
        {
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {

        }

    }
}
