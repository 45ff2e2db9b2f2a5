/*
 * Tests the e-mail window and the texts it sends. Account fills the window with an account on
 * localhost and empties Maildir/new in the link directory, where each sent message arrives as one
 * file; Mails reads those files back. The mail tests start the program clean, add device 05, poll
 * it so its probes hold readings, turn on periodic or alarm mail, and inspect the bodies. The rest
 * call sendmsg, checkemail and the interval method directly and check the returned text, the
 * recorded message boxes and the labels.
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
    public class MailTests
    {
        /// <summary>
        /// Each delivered message is one file in this folder.
        /// </summary>
        static readonly string maildir = Path.Combine(Harness.Link, "Maildir", "new");

        static string[] Mails()
        {
            return Directory.Exists(maildir) ? Directory.GetFiles(maildir).Select(File.ReadAllText).ToArray() : new string[0];
        }

        /// <summary>The e-mail window filled in for the mail stand-in's account.</summary>
        static NewEmail Account(MianForm main, string to = "ops@example.com")
        {
            // Clearing old messages first lets the tests count mails from zero.
            foreach (string f in Directory.Exists(maildir) ? Directory.GetFiles(maildir) : new string[0]) File.Delete(f);
            NewEmail mail = Harness.Child<NewEmail>(main);
            Harness.Field<TextBox>(mail, "tbx_sendEMailName").Text = "rf4432";
            Harness.Field<TextBox>(mail, "tbx_sendEMailPassword").Text = "secret";
            Harness.Field<TextBox>(mail, "textBox5").Text = "example.com";
            Harness.Field<ComboBox>(mail, "comboBox_emailType").Text = "example.com";
            Harness.Field<TextBox>(mail, "textBox4").Text = "localhost";
            Harness.Field<TextBox>(mail, "tBx_sendName").Text = "Lab";
            Harness.Field<TextBox>(mail, "tbx_receviceEmailName").Text = to;
            return mail;
        }

        [Fact]
        public void ApplySavesTheAccount()
        {
            MianForm main = Harness.Start();
            try
            {
                NewEmail mail = Account(main);
                Harness.Field<TextBox>(mail, "tbx_receviceEmailName2").Text = "boss@example.com";
                Harness.Field<Button>(mail, "btn_applyemail").PerformClick();
                // Reloading from the saved store shows the click persisted the values, not just
                // set them in memory.
                Settings.Default.Reload();
                Assert.Equal(new[] { "rf4432", "secret", "example.com", "localhost", "ops@example.com", "boss@example.com" },
                    new[] { Settings.Default.fromemail, Settings.Default.fromemailpassword, Settings.Default.mailpop3smtp, Settings.Default.popsmtp, Settings.Default.toemail, Settings.Default.toemail2 });
            }
            finally { Harness.Stop(main); }
        }

        [Fact]
        public void PeriodicMailCarriesEveryReading()
        {
            MianForm main = Harness.Start();
            try
            {
                Harness.AddDevice(main, "05");
                // One poll fills in the probes' temperatures, which the mail reports.
                Harness.Poll(main);
                NewEmail mail = Account(main);
                Harness.Field<CheckBox>(mail, "checkBox_Emailenable").Checked = true;
                Harness.Field<CheckBox>(mail, "checkBox_1by1").Checked = true;
                // Setting Checked in code does not raise Click, so the Click handler that starts
                // periodic mail is called directly.
                Harness.Call(mail, "checkBox_1by1_Click", null, null);
                Harness.Until(() => Harness.Field<Label>(mail, "lb_allmail").Text == "1/1", 20000);
                string sent = Mails().Single();
                Assert.Contains("Subject: RF4432: Lab", sent);
                Assert.Contains("Device:05:", sent);
                // Periodic mail writes temperatures in their shortest form, 25.5C and 23C, unlike
                // the two decimals of alarm mail.
                Assert.Contains("ID:0\tName:F0\tTemp:25.5C", sent);
                Assert.Contains("Name:B1\tTemp:23C", sent);
            }
            finally { Harness.Stop(main); }
        }

        [Fact]
        public void AlarmMailHoldsOnlyTheProbesInAlarm()
        {
            MianForm main = Harness.Start();
            try
            {
                Harness.AddDevice(main, "05");
                Harness.Poll(main);
                Settings.Default.IsAlerting = true;
                // With per-probe limits of 20 and 30, B0 at 22.25 is over its limit and F0 at 25.5
                // is not, so only B0 should appear.
                DeviceCollection.devicelist[0].Probelist.First(p => p.ProbeName == "B0").AlarmTemp = 20;
                DeviceCollection.devicelist[0].Probelist.First(p => p.ProbeName == "F0").AlarmTemp = 30;
                NewEmail mail = Account(main);
                Harness.Field<CheckBox>(mail, "checkBox_Emailenable").Checked = true;
                Harness.Field<CheckBox>(mail, "checkBox_AlarmSend").Checked = true;
                Harness.Call(mail, "checkBox_AlarmSend_Click", null, null);
                Harness.Until(() => Mails().Length == 1, 20000);
                Assert.Contains("Name:B0,\tTem:22.25C", Mails()[0]);
                Assert.DoesNotContain("Name:F0", Mails()[0]);
                // Adding 06 leads to a second mail, and both mails name device 05.
                Harness.AddDevice(main, "06");
                Harness.Until(() => Mails().Length == 2, 20000);
                Assert.All(Mails(), m => Assert.Contains("Device:05", m));
                // Switching alarms off while alarm mail is on is expected to bring up a warning
                // and untick the box.
                Settings.Default.IsAlerting = false;
                Harness.Until(() => Harness.Messages.Contains("未开启报警设置!"));
                Assert.False(Harness.Field<CheckBox>(mail, "checkBox_AlarmSend").Checked);
            }
            finally { Harness.Stop(main); }
        }

        [Fact]
        public void PollAlarmSwitchesRelayAndSoundAndMails()
        {
            MianForm main = Harness.Start();
            try
            {
                Harness.AddDevice(main, "05");
                Account(main);
                // Sets a global limit of 30 for all probes with the relay, sound and mail actions
                // on. F2 is then raised from 26 to 35 to cross that limit.
                Settings.Default.IsAllAlerting = true;
                Settings.Default.TemAlerting = "30";
                Settings.Default.RelayStateFunction = Settings.Default.SoundFunction = Settings.Default.EmailFunction = true;
                AxWMPLib.AxWindowsMediaPlayer player = Harness.Field<AxWMPLib.AxWindowsMediaPlayer>(main, "axWindowsMediaPlayer1");
                Device device = DeviceCollection.devicelist.Single();
                Harness.SetTemperature("05", "F2", 35);
                Harness.Poll(main);
                Assert.True(player.Playing);
                Assert.Equal(Settings.Default.SoundPath, player.URL);
                // The relay state is read back from the receiver over the port, so this checks
                // that the switch command reached it.
                DeviceADL.ReadRelay(main.spcom, device);
                Assert.True(device.Relay);
                Harness.Until(() => Mails().Length == 1, 20000);
                Assert.Contains("Device:05", Mails()[0]);
                // Alarm mail writes temperatures with two decimals.
                Assert.Contains("ProbeName:F2\tTemp:35.00C", Mails()[0]);
                // Back at 26, below the limit of 30, the next poll stops the sound and switches
                // the relay off.
                Harness.SetTemperature("05", "F2", 26);
                Harness.Poll(main);
                Assert.False(player.Playing);
                DeviceADL.ReadRelay(main.spcom, device);
                Assert.False(device.Relay);
            }
            finally { Harness.Stop(main); }
        }

        [Fact]
        public void SendmsgLetsPerProbeLimitsShadowTheGlobalOnes()
        {
            MianForm main = Harness.Start();
            try
            {
                Device device = new Device { Address = "05" };
                // F0 has its own limit of 50; F2 has none and falls back on the global limit.
                device.Probelist.Add(new Probe { ProbeId = "0", ProbeName = "F0", Tem = 40, AlarmTemp = 50 });
                device.Probelist.Add(new Probe { ProbeId = "2", ProbeName = "F2", Tem = 40 });
                Settings.Default.TemAlerting = "30";
                Settings.Default.IsAlerting = true;
                // At 40 with a global limit of 30, F2 is listed but F0 is not, since it is under
                // its own limit of 50. With the global limit at 45, neither probe is listed.
                Assert.Equal("Send alarm\nDevice:05\nID:2\tProbeName:F2\tTemp:40.00C\tMaxTemp:0.00C\tMinTemp:0.00C\t0.00C\t\n", main.sendmsg(device));
                Settings.Default.TemAlerting = "45";
                Assert.Equal("Send alarm\nDevice:05\n", main.sendmsg(device));
                // With Units false, F0 at 60 is over its limit of 50 and is shown in Fahrenheit:
                // 60 × 9 / 5 + 32 = 140.
                Settings.Default.Units = false;
                device.Probelist[0].Tem = 60;
                Assert.Contains("ProbeName:F0\tTemp:140.00F", main.sendmsg(device));
            }
            finally { Harness.Stop(main); }
        }

        [Fact]
        public void CheckemailSaysWhatIsMissingOrMalformed()
        {
            MianForm main = Harness.Start();
            try
            {
                // An empty recipient is refused first.
                NewEmail mail = Account(main, "");
                Assert.False(mail.checkemail(0));
                Harness.Field<TextBox>(mail, "tbx_receviceEmailName").Text = "ops.example.com";
                Assert.False(mail.checkemail(0));
                Harness.Field<TextBox>(mail, "tbx_receviceEmailName").Text = "ops@example.com";
                Assert.True(mail.checkemail(0));
                Harness.Field<TextBox>(mail, "tbx_sendEMailPassword").Text = "";
                // checkemail(1) with no password returns false without a message box and writes
                // its notice to the main window's text instead; the two recorded boxes come from
                // the earlier calls.
                Assert.False(mail.checkemail(1));
                Assert.Equal(new[] { "请输入接收邮箱", "邮箱1格式不正确" }, Harness.Messages);
                Assert.EndsWith("请输入发送的Email", main.txtMessageBox.Text);
                EvleNoHelp help = new EvleNoHelp();
                // validAtSym refuses a second @.
                Assert.False(help.validAtSym("a@@b"));
                Assert.True(help.validAtSym("a@b"));
            }
            finally { Harness.Stop(main); }
        }

        [Fact]
        public void IntervalSliderHasSecondMinuteAndHourBands()
        {
            MianForm main = Harness.Start();
            try
            {
                NewEmail mail = Harness.Child<NewEmail>(main);
                HScrollBar bar = Harness.Field<HScrollBar>(mail, "hScrollBar_EmailInterval");
                // Slider positions 60, 75 and 121 fall in the seconds, minutes and hours bands:
                // 60000 ms is 60 s, 900000 ms is 15 min and 3600000 ms is 1 h. The unit words are
                // checked exactly as the window writes them.
                foreach (var band in new[] { new { value = 60, ms = "60000", unit = "seconds" }, new { value = 75, ms = "900000", unit = "minuts" }, new { value = 121, ms = "3600000", unit = "hours" } })
                {
                    bar.Value = band.value;
                    Harness.Call(mail, "hScrollBar2EmailTimerInterval");
                    Assert.Equal(band.ms, Harness.Field<Label>(mail, "label_timer1by1emailInterval").Text);
                    Assert.Equal(band.unit, Harness.Field<TextBox>(mail, "textBox_S_M_H").Text);
                }
            }
            finally { Harness.Stop(main); }
        }
    }
}
