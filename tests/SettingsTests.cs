/*
 * Opens the general settings and device-setting windows of the main form and checks that their
 * buttons validate input, write Settings.Default, Address.xml or the device, and change the
 * running forms. Windows are mostly opened by invoking the menu click handler by name through
 * Harness.Call and then fetching the MDI child, and their controls are reached by field name with
 * Harness.Field. Several tests depend on the order of edits before a save, such as choosing an
 * address before a probe or switching units before reading a converted value. The calibration test
 * rewrites the device slots it changed in its finally block.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using _1W485;
using _1W485.ADL;
using _1W485.Models;
using _RF4432.Properties;
using Xunit;

namespace RF4432.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Invokes the general-settings menu handler with null sender and arguments, then returns
        /// the Setting child window it opened.
        /// </summary>
        static Setting OpenSetting(MianForm main)
        {
            Harness.Call(main, "通用设置ToolStripMenuItem_Click", null, null);
            return Harness.Child<Setting>(main);
        }

        static void Save(Setting set)
        {
            // Saving is done by clicking btnSave, so the form's own validation runs as it would
            // for a user.
            Harness.Field<Button>(set, "btnSave").PerformClick();
        }

        [Fact]
        public void GeneralSettingsAreSavedAndApplied()
        {
            MianForm main = Harness.Start();
            try
            {
                Harness.AddDevice(main, "05");
                Harness.Poll(main);
                AxTeeChart.AxTChart chart = (AxTeeChart.AxTChart)Forms.currtlist["05"].Controls.Find("Curve", false)[0];
                Setting set = OpenSetting(main);
                // rbUnits1 selects Fahrenheit, so after saving Units becomes false; numericUpDown1
                // feeds TimeLag.
                Harness.Field<RadioButton>(set, "rbUnits1").Checked = true;
                Harness.Field<NumericUpDown>(set, "numericUpDown1").Value = 3;
                Harness.Field<TextBox>(set, "tbxMaxLog").Text = "5";
                Harness.Field<TextBox>(set, "txtMaxCurve").Text = "6";
                Harness.Field<TextBox>(set, "txtFileMax").Text = "7";
                Harness.Field<CheckBox>(set, "cbxDataWireText").Checked = true;
                // Saving is expected to clear the curve points collected by the poll above while
                // keeping the four probe series.
                Save(set);
                Assert.Contains("保存成功!", Harness.Messages);
                Assert.False(Settings.Default.Units);
                Assert.Empty(chart.Series(0).Points);
                Assert.Equal(new[] { "F0", "F2", "B0", "B1" }, Enumerable.Range(0, chart.SeriesCount).Select(chart.SeriesTitleLegend));
                Assert.Equal(new[] { 3, 5, 6, 7 }, new[] { Settings.Default.TimeLag, Settings.Default.MaxLogNum, Settings.Default.MaxCurveNum, Settings.Default.MaxFileNum });
                Assert.True(Settings.Default.WriteDataText);
                // A TimeLag of 3 sets the read timer to 3 × 1000 = 3000 ms.
                Assert.Equal(3000, main.TimerReadData.Interval);
                // Reload reads the stored settings back, showing MaxFileNum was saved and not only
                // set in memory.
                Settings.Default.Reload();
                Assert.Equal(7, Settings.Default.MaxFileNum);
            }
            finally { Harness.Stop(main); }
        }

        [Fact]
        public void ZeroOrNonNumericLimitsAreRefused()
        {
            MianForm main = Harness.Start();
            try
            {
                Setting set = OpenSetting(main);
                // Zero is refused with its own message; an empty file limit together with a
                // non-numeric log limit gives one generic number message, and no other message is
                // expected.
                Harness.Field<TextBox>(set, "txtFileMax").Text = "0";
                Save(set);
                Harness.Field<TextBox>(set, "txtFileMax").Text = "";
                Harness.Field<TextBox>(set, "tbxMaxLog").Text = "abc";
                Save(set);
                Assert.Equal(new[] { "文件最大记录数不能为0", "请输入合法的数字" }, Harness.Messages);
            }
            finally { Harness.Stop(main); }
        }

        [Fact]
        public void AlarmLimitsAreSavedAndPerProbeOnesReadBackFromAddressXml()
        {
            MianForm first = Harness.Start();
            Harness.AddDevice(first, "05");
            Harness.AddDevice(first, "06");
            Settings.Default.ComName = "COM1";
            Setting set = OpenSetting(first);
            // chbisall with txtbaojin and txtchizhi sets the limits for all probes; button1 stores
            // them as strings in TemAlerting and SluggishTemp.
            Harness.Field<CheckBox>(set, "chbisall").Checked = true;
            Harness.Field<TextBox>(set, "txtbaojin").Text = "40";
            Harness.Field<TextBox>(set, "txtchizhi").Text = "5";
            Harness.Field<Button>(set, "button1").PerformClick();
            Assert.Equal(new[] { "40", "5" }, new[] { Settings.Default.TemAlerting, Settings.Default.SluggishTemp });
            Harness.Field<CheckBox>(set, "chbisziding").Checked = true;
            Harness.Field<ComboBox>(set, "cboaddress").SelectedItem = "05";
            Harness.Field<ComboBox>(set, "cboprobes").SelectedItem = "B0";
            Harness.Field<TextBox>(set, "txtprobebao").Text = "30.5";
            Harness.Field<TextBox>(set, "txtprobechi").Text = "10";
            // Of the four button2 clicks only this first one, with numeric values for 05/B0, is
            // expected to succeed; the two with "abc" and the one after switching to address 06
            // must give no success message.
            Harness.Field<Button>(set, "button2").PerformClick();
            Harness.Field<TextBox>(set, "txtprobebao").Text = "abc";
            Harness.Field<Button>(set, "button2").PerformClick();
            Harness.Field<TextBox>(set, "txtprobebao").Text = "30.5";
            Harness.Field<TextBox>(set, "txtprobechi").Text = "abc";
            Harness.Field<Button>(set, "button2").PerformClick();
            Harness.Field<ComboBox>(set, "cboaddress").SelectedItem = "06";
            Harness.Field<TextBox>(set, "txtprobechi").Text = "1";
            Harness.Field<Button>(set, "button2").PerformClick();
            Assert.Single(Harness.Messages, "设置成功！");
            // The per-probe limits are written as attributes in Address.xml under the data
            // directory.
            Assert.Contains("AlarmTemp=\"30.5\" SluggishTemp=\"10\"", File.ReadAllText(Path.Combine(Harness.DataDir, "Address.xml")));
            Harness.Stop(first);
            // Restarting without cleaning keeps Address.xml and the settings, so the new form is
            // expected to load 30.5 and 10 back into probe B0 of device 05 and keep both alerting
            // flags on.
            MianForm main = Harness.Start(clean: false);
            try
            {
                Probe b0 = DeviceCollection.GetDeviceByAddress("05").Probelist.First(p => p.ProbeName == "B0");
                Assert.Equal(30.5, b0.AlarmTemp);
                Assert.Equal(10, b0.SluggishTemp);
                Assert.True(Settings.Default.IsAlerting && Settings.Default.IsAllAlerting);
            }
            finally { Harness.Stop(main); }
        }

        [Fact]
        public void EnglishChosenAndSavedSwitchesTheWindows()
        {
            MianForm main = Harness.Start();
            try
            {
                Setting set = OpenSetting(main);
                // rbLanguage2 selects English; after saving Language is true and the main form's
                // menu and tree texts switch at once.
                Harness.Field<RadioButton>(set, "rbLanguage2").Checked = true;
                Save(set);
                Assert.Contains("Save Succeed!You change the language, whether to restart the program", Harness.Messages);
                Assert.True(Settings.Default.Language);
                Assert.Equal("Device", Harness.Field<ToolStripMenuItem>(main, "tsmdevice").Text);
                Assert.Equal("Device list", main.tvdevicelist.Nodes[0].Text);
                // Forms created after the switch are expected to build their labels in English as
                // well.
                using (AddDevice add = new AddDevice())
                    Assert.Equal("Port:", Harness.Field<Label>(add, "label1").Text);
                using (NewMSN msn = new NewMSN())
                    Assert.Equal("Contacts", Harness.Field<TreeView>(msn, "tVContactor").Nodes[0].Text);
            }
            finally { Harness.Stop(main); }
        }

        /// <summary>
        /// Picks a probe by index in cbo18b20s, types the value and clicks button2 to write it for
        /// the selected address.
        /// </summary>
        static void Calibrate(Device_Setting ds, int probe, string value)
        {
            Harness.Field<ComboBox>(ds, "cbo18b20s").SelectedIndex = probe;
            Harness.Field<TextBox>(ds, "txttemp").Text = value;
            Harness.Field<Button>(ds, "button2").PerformClick();
        }

        [Fact]
        public void CalibrationIsWrittenToTheDeviceAndReadBack()
        {
            MianForm main = Harness.Start();
            try
            {
                Harness.AddDevice(main, "05");
                Harness.Call(main, "设备设置ToolStripMenuItem_Click", null, null);
                Device_Setting ds = Harness.Child<Device_Setting>(main);
                Harness.Field<ComboBox>(ds, "cboaddress").SelectedItem = "05";
                // Values 2 and 1.5 are accepted; 20 gives the range message and 9 the size
                // message, in that order.
                Calibrate(ds, 2, "2");
                Calibrate(ds, 0, "1.5");
                Calibrate(ds, 3, "20");
                Calibrate(ds, 1, "9");
                Assert.Equal(new[] { "设置成功!", "设置成功!", "值已经超过指定的范围", "数据太大或数据太小,请重新设置！" }, Harness.Messages);
                // A fresh Device is filled straight from the port, so the checks see what the
                // device holds rather than the cached list.
                Device device = new Device { Address = "05" };
                DeviceADL.GetRFProbe(device, main.spcom);
                DeviceADL.GetRFxiaozhun(device, main.spcom);
                string msg = "";
                DeviceADL.GetRFData(device, main.spcom, ref msg);
                Assert.Equal(1.5, device.Probelist[0].Calibration);
                Assert.Equal(27, device.Probelist[0].Tem);
                Assert.Equal(24.25, device.Probelist[2].Tem);
                Assert.Equal(23, device.Probelist[3].Tem);
            }
            finally
            {
                // Writes 255 back to the two slots that took a value above, probe index 2 and
                // calibration index 0, on device 05.
                DeviceADL.WriteRF18b20(main.spcom, 2, 255, "05");
                DeviceADL.WriteFMxiaozhun(main.spcom, 0, 255, "05");
                Harness.Stop(main);
            }
        }

        [Fact]
        public void ChannelCoefficientsAreSavedAndShownAgain()
        {
            MianForm main = Harness.Start();
            try
            {
                Device_Setting ds = new Device_Setting { MdiParent = main, mianForm = main };
                ds.Show();
                Harness.Field<TextBox>(ds, "txtxishu").Text = "2";
                Harness.Field<ComboBox>(ds, "cbofuhao").SelectedItem = "-";
                Harness.Field<TextBox>(ds, "txtvalue").Text = "3";
                Harness.Field<Button>(ds, "button1").PerformClick();
                ds.Close();
                Assert.Equal("-", Settings.Default.Asign);
                // With coefficient 2, sign "-" and value 3 saved, jisuan(2, "A") is expected to
                // return 1.0.
                Assert.Equal(1.0, main.jisuan(2, "A"));
                // A second window must show the saved values in its boxes again.
                ds = new Device_Setting { MdiParent = main, mianForm = main };
                ds.Show();
                Assert.Equal("2", Harness.Field<TextBox>(ds, "txtxishu").Text);
                Assert.Equal("-", Harness.Field<ComboBox>(ds, "cbofuhao").Text);
                Assert.Equal("3", Harness.Field<TextBox>(ds, "txtvalue").Text);
            }
            finally { Harness.Stop(main); }
        }

        [Fact]
        public void CalibrationCodeRoundTripsThroughCaozuodata()
        {
            // Each value is encoded by GetFMxiaozhunvalue and decoded with caozuodata; endstr
            // chooses the form: "4" a positive whole number, "5" a negative one, "0" or "2" a
            // positive fraction and any other a negative fraction, whose digits are divided by 10
            // to the power count.
            using (Device_Setting ds = new Device_Setting())
                foreach (double value in new[] { 2.5, -1.5, 0.5, -0.5, 3, -2 })
                {
                    Harness.Field<TextBox>(ds, "txttemp").Text = value.ToString();
                    int code = ds.GetFMxiaozhunvalue();
                    Device device = new Device();
                    string endstr = "";
                    int count = 0;
                    // The cast to byte passes only the low 8 bits of the code to the decoder.
                    int? digits = DeviceADL.caozuodata((byte)code, ref endstr, ref count);
                    double decoded = endstr == "4" ? digits.Value : endstr == "5" ? -digits.Value
                        : (endstr == "0" || endstr == "2" ? 1 : -1) * digits.Value / System.Math.Pow(10, count);
                    Assert.Equal(value, decoded);
                }
            // With Units false the input is read in Fahrenheit, and 32.45 is expected to encode as
            // 252; Units is set back to true afterwards.
            Settings.Default.Units = false;
            using (Device_Setting ds = new Device_Setting())
            {
                Harness.Field<TextBox>(ds, "txttemp").Text = "32.45";
                Assert.Equal(252, ds.GetFMxiaozhunvalue());
            }
            Settings.Default.Units = true;
        }

        [Fact]
        public void CheckSetNeedsAGlobalLimitWhenAllProbeAlertingIsOn()
        {
            MianForm main = Harness.Start();
            try
            {
                // With no alerting on the check is expected to fail; turning on IsAlerting makes
                // it pass, and turning on IsAllAlerting without a global limit makes it fail
                // again.
                Assert.False(main.checkset());
                Settings.Default.IsAlerting = true;
                Assert.True(main.checkset());
                Settings.Default.IsAllAlerting = true;
                Assert.False(main.checkset());
                Assert.False(main.checkset());
                // The two failing calls above are expected to leave just one message.
                Assert.Equal(new[] { "没有设置所有探头预警值!" }, Harness.Messages);
                // Setting the global SluggishTemp is enough for the check to pass.
                Settings.Default.SluggishTemp = "5";
                Assert.True(main.checkset());
            }
            finally { Harness.Stop(main); }
        }

        [Fact]
        public void UnitButtonsConvertTheLimitBoxes()
        {
            MianForm main = Harness.Start();
            try
            {
                Setting set = OpenSetting(main);
                Harness.Field<TextBox>(set, "txtbaojin").Text = "100";
                Harness.Field<TextBox>(set, "txtchizhi").Text = "abc";
                // Switching to Fahrenheit converts numeric boxes, 100 × 9/5 + 32 = 212, leaves the
                // non-numeric box as it was and sets the unit label to F; switching back gives 100
                // again.
                Harness.Field<RadioButton>(set, "rbUnits1").Checked = true;
                Assert.Equal("212", Harness.Field<TextBox>(set, "txtbaojin").Text);
                Assert.Equal("abc", Harness.Field<TextBox>(set, "txtchizhi").Text);
                Assert.Equal("F", Harness.Field<Label>(set, "lblunit1").Text);
                Harness.Field<RadioButton>(set, "rbUnits2").Checked = true;
                Assert.Equal("100", Harness.Field<TextBox>(set, "txtbaojin").Text);
            }
            finally { Harness.Stop(main); }
        }
    }
}
