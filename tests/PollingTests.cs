/*
 * Drives the main window through a test harness: each test starts the main form with
 * Harness.Start, and most add a device by address and then either click Start and wait on the
 * real-time window or call Harness.Poll to force single read cycles. Child windows are looked up
 * by device address in the Forms dictionaries (shilist for real-time, loglist for logs, currtlist
 * for curves), and their controls are reached through slash-separated name paths. Settings.Default
 * values are changed before the device is added or between polls, so the order of those steps
 * matters. Every test stops the main form in finally.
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
    public class PollingTests
    {
        /// <summary>
        /// Walks a path such as "gbcls/plinfo/lblxinhao" one name at a time, searching only the
        /// direct children of the current control at each step and taking the first match; a
        /// missing name leaves an empty result array, and indexing it throws
        /// IndexOutOfRangeException.
        /// </summary>
        static Control Find(Control parent, string path)
        {
            foreach (string name in path.Split('/'))
                parent = parent.Controls.Find(name, false)[0];
            return parent;
        }

        /// <summary>
        /// Returns the text of the rhtdatas control inside the real-time window for the given
        /// address; the tests look in it for one tab-separated line per probe.
        /// </summary>
        static string RealTimeText(string address)
        {
            return Find(Forms.shilist[address], "gbcls/rhtdatas").Text;
        }

        [Fact]
        public void StartPollsAndRealTimeWindowFollowsTheDevice()
        {
            MianForm main = Harness.Start();
            try
            {
                Harness.AddDevice(main, "05");
                main.btnStart.PerformClick();
                // Readings arrive from the running poll, so the test waits on the condition rather
                // than reading once; 25.50C is the first reading for probe F0.
                Harness.Until(() => RealTimeText("05").Contains("F0\t\t25.50C"));
                Assert.Equal("93.62％", Find(Forms.shilist["05"], "gbcls/plinfo/lblxinhao").Text);
                Assert.Equal("3300.00", Find(Forms.shilist["05"], "gbcls/plinfo/lblvt").Text);
                // After F0 rises from 25.50 to 31.25, its line is expected to read latest 31.25,
                // highest 31.25 and lowest 25.50; B1 is set to 150 and its line is expected to
                // show error instead of a value.
                Harness.SetTemperature("05", "F0", 31.25);
                Harness.SetTemperature("05", "B1", 150);
                Harness.Until(() => RealTimeText("05").Contains("F0\t\t31.25C\t31.25C\t25.50C"));
                Assert.Contains("B1\t\terror", RealTimeText("05"));
                main.btnStop.PerformClick();
                // Stop is expected to leave the read timer disabled.
                Assert.False(main.TimerReadData.Enabled);
            }
            finally { Harness.Stop(main); }
        }

        [Fact]
        public void RelayButtonsSwitchTheDeviceRelay()
        {
            MianForm main = Harness.Start();
            try
            {
                Harness.AddDevice(main, "05");
                Device device = DeviceCollection.devicelist.Single();
                RadioButton on = (RadioButton)Find(Forms.shilist["05"], "gbcls/plinfo/gbrelay/On");
                // The first click runs on a closed port renamed to COM9 and the second on COM1, so
                // the messages starting with 设置 are expected in that order: the failure text
                // first, then the success text.
                main.spcom.Close();
                main.spcom.PortName = "COM9";
                on.PerformClick();
                main.spcom.PortName = "COM1";
                on.PerformClick();
                Assert.Equal(new[] { "设置失败!", "设置成功!" }, Harness.Messages.Where(m => m.StartsWith("设置")));
                // Switching the relay is expected to leave the read timer off, since polling was
                // never started in this test.
                Assert.False(main.TimerReadData.Enabled);
                // Reads the relay back from the device, so the assertion checks the device state
                // rather than the radio button.
                DeviceADL.ReadRelay(main.spcom, device);
                Assert.True(device.Relay);
                ((RadioButton)Find(Forms.shilist["05"], "gbcls/plinfo/gbrelay/Off")).PerformClick();
                DeviceADL.ReadRelay(main.spcom, device);
                Assert.False(device.Relay);
            }
            finally { Harness.Stop(main); }
        }

        [Fact]
        public void PollingResumesAfterTheRelayButtonAbortedARunningRead()
        {
            MianForm main = Harness.Start();
            try
            {
                Harness.AddDevice(main, "05");
                main.btnStart.PerformClick();
                // Waits until the read thread is running, so the relay click lands while a read is
                // in progress.
                Harness.Until(() => main.threadReadData != null && main.threadReadData.IsAlive);
                ((RadioButton)Find(Forms.shilist["05"], "gbcls/plinfo/gbrelay/On")).PerformClick();
                // A new F0 value reaching the window shows that polling went on after the relay
                // click cut the running read short.
                Harness.SetTemperature("05", "F0", 31.25);
                Harness.Until(() => RealTimeText("05").Contains("F0\t\t31.25C"));
            }
            finally { Harness.Stop(main); }
        }

        [Fact]
        public void LogStopsAtMaxLogNumOrRestartsWhenClearIsOn()
        {
            MianForm main = Harness.Start();
            try
            {
                // The limit is set before the device is added; after four polls only three rows
                // remain, the new-row placeholder being subtracted when the grid shows one.
                Settings.Default.MaxLogNum = 3;
                Harness.AddDevice(main, "06");
                DataGridView grid = (DataGridView)Find(Forms.loglist["06"], "gvlogs");
                Assert.Equal(new[] { "NO", "Time", "B0", "B1", "B2" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                for (int i = 0; i < 4; i++) Harness.Poll(main);
                Assert.Equal(3, grid.Rows.Count - (grid.AllowUserToAddRows ? 1 : 0));
                // Column 2 is B0, after NO and Time, and its third row holds 20.00C.
                Assert.Equal("20.00C", grid.Rows[2].Cells[2].Value);
                Assert.Contains("06日志记录数超过设置的最大记录数，将不再记录。", main.txtMessageBox.Text);
                // With clearing on, the next poll empties the grid and starts numbering at 1
                // instead of refusing the row.
                Settings.Default.IsLogClear = true;
                Harness.Poll(main);
                Assert.Equal(1, grid.Rows[0].Cells[0].Value);
                Assert.Equal(1, grid.Rows.Count - (grid.AllowUserToAddRows ? 1 : 0));
            }
            finally { Harness.Stop(main); }
        }

        [Fact]
        public void CsvFileGetsHeaderAndRowsAndMaxFileNumStartsANewFile()
        {
            MianForm main = Harness.Start();
            try
            {
                Settings.Default.WriteDataText = true;
                Settings.Default.MaxFileNum = 2;
                Harness.AddDevice(main, "06");
                Device device = DeviceCollection.devicelist.Single();
                // The first file name is captured before polling, because the test expects
                // device.FileName to change once MaxFileNum rows are written.
                string first = Path.Combine(Settings.Default.FilePath, device.FileName);
                System.Threading.Thread.Sleep(1000);
                Harness.Poll(main);
                Harness.Poll(main);
                string[] lines = File.ReadAllLines(first);
                Assert.Equal("NO,Time,B0,B1,B2", lines[0]);
                // With MaxFileNum 2, two polls give the header plus two rows; the first row ends
                // with the B0, B1 and B2 readings.
                Assert.Equal(3, lines.Length);
                Assert.StartsWith("2,", lines[2]);
                Assert.EndsWith(",20.00C,21.50C,19.75C", lines[1]);
                Assert.NotEqual(first, Path.Combine(Settings.Default.FilePath, device.FileName));
                Harness.Poll(main);
                // The third poll writes to the new file, whose first data row is numbered 1 again.
                Assert.StartsWith("1,", File.ReadAllLines(Path.Combine(Settings.Default.FilePath, device.FileName))[1]);
            }
            finally { Harness.Stop(main); }
        }

        [Fact]
        public void CurveGrowsOnePointPerPollUpToMaxCurveNum()
        {
            MianForm main = Harness.Start();
            try
            {
                Settings.Default.MaxCurveNum = 2;
                Harness.AddDevice(main, "05");
                AxTeeChart.AxTChart chart = (AxTeeChart.AxTChart)Find(Forms.currtlist["05"], "Curve");
                // The chart has one series per probe of device 05, in the order F0, F2, B0, B1.
                Assert.Equal(new[] { "F0", "F2", "B0", "B1" }, Enumerable.Range(0, chart.SeriesCount).Select(chart.SeriesTitleLegend));
                // Three polls against a limit of 2 leave two points per series; series 2 is B0 and
                // its second point is 22.25, and the limit message is expected in the message box.
                for (int i = 0; i < 3; i++) Harness.Poll(main);
                Assert.Equal(2, chart.Series(0).Points.Count);
                Assert.Equal(22.25f, chart.Series(2).Points[1].Y);
                Assert.Contains("05曲线记录值个数超过设置的最大记录个数,将不会继续记录.", main.txtMessageBox.Text);
                Settings.Default.IsCurveClear = true;
                // With clearing on, the chart is reset and the poll adds one fresh point.
                Harness.Poll(main);
                Assert.Single(chart.Series(0).Points);
            }
            finally { Harness.Stop(main); }
        }

        [Fact]
        public void SidebarButtonCollapsesAndRestores()
        {
            MianForm main = Harness.Start();
            try
            {
                Button move = Harness.Field<Button>(main, "btnmove");
                int width = Harness.Field<Splitter>(main, "splitter1").Width;
                // Collapsing narrows splitter1 to the button's width, hides panel1 and shows ">";
                // the second click restores the width read before and shows panel2.
                move.PerformClick();
                Assert.Equal(move.Width, Harness.Field<Splitter>(main, "splitter1").Width);
                Assert.False(Harness.Field<Panel>(main, "panel1").Visible);
                Assert.Equal(">", move.Text);
                move.PerformClick();
                Assert.Equal(width, Harness.Field<Splitter>(main, "splitter1").Width);
                Assert.True(Harness.Field<Panel>(main, "panel2").Visible);
            }
            finally { Harness.Stop(main); }
        }

        [Fact]
        public void RealTimeRulesAverageFahrenheitAndSignal()
        {
            MianForm main = Harness.Start();
            try
            {
                Harness.AddDevice(main, "06");
                Device device = DeviceCollection.devicelist.Single();
                Probe b0 = device.Probelist[0];
                // Each BindShi call records one reading: after 20, 24 and 25, the B0 line is
                // expected to read latest 25, highest 25, lowest 20 and average (20+24+25)/3 = 23.
                b0.Tem = 20; main.BindShi(device);
                b0.Tem = 24; main.BindShi(device);
                b0.Tem = 25; main.BindShi(device);
                Harness.Pump(100);
                Assert.Equal(23, b0.Avgtem);
                Assert.Contains("B0\t\t25.00C\t25.00C\t20.00C\t23.00C", RealTimeText("06"));
                Assert.Equal("70.21％", Find(Forms.shilist["06"], "gbcls/plinfo/lblxinhao").Text);
                // With Units false the same values are shown in Fahrenheit: 25 C gives 25 × 9/5 +
                // 32 = 77 F and 20 C gives 68 F.
                Settings.Default.Units = false;
                main.BindShi(device);
                Harness.Pump(100);
                Assert.Contains("B0\t\t77.00F\t77.00F\t68.00F\t74.30F", RealTimeText("06"));
            }
            finally { Harness.Stop(main); }
        }
    }
}
