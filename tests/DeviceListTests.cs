/*
 * Drives the device list through the program's own windows against the simulated receivers 05 and
 * 06. On a clean start, 05 has FM75 probes F0 and F2 and DS18B20 probes B0 and B1, and 06 has B0
 * to B2. The tests check that the device collection, tree, menus, per-device windows and the saved
 * Address.xml stay in step. Most tests start the main form through Harness and stop it in finally,
 * which resets the shared static state between tests. One test instead pairs two ptys with socat
 * and plays the receiver itself to split a reply in time.
 */
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using _1W485;
using _1W485.Models;
using _RF4432.Properties;
using Xunit;

namespace RF4432.Tests
{
    public class DeviceListTests
    {
        /// <summary>
        /// Returns the value attribute of every address element in the saved Address.xml, in
        /// document order.
        /// </summary>
        static string[] SavedAddresses()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Harness.DataDir, "Address.xml"));
            return doc.GetElementsByTagName("address").Cast<XmlNode>().Select(n => n.Attributes["value"].Value).ToArray();
        }

        [Fact]
        public void SearchAddsEveryDeviceFoundAndSavesThemWithThePort()
        {
            MianForm main = Harness.Start();
            try
            {
                // A clean start with no saved devices opens the search window as an MDI child; the
                // restart test checks that it stays closed once a device is saved.
                Form search = main.MdiChildren.First(f => f.Name == "SearchDevices");
                Harness.Field<ComboBox>(search, "cboport").SelectedItem = "COM1";
                Harness.Field<NumericUpDown>(search, "numto").Value = 7;
                Harness.Field<Button>(search, "btnsearch").PerformClick();
                // Both receivers, 05 and 06, are found; the wait ends once 06 appears in
                // Address.xml.
                Harness.Until(() => File.ReadAllText(Path.Combine(Harness.DataDir, "Address.xml")).Contains("06"), 30000);
                Assert.Equal(new[] { "05", "06" }, SavedAddresses());
                Assert.Equal("COM1", Settings.Default.ComName);
                // Child counts follow the probes in the temperature file: 05 has F0, F2, B0 and
                // B1, and 06 has B0, B1 and B2.
                Assert.Equal(4, main.tvdevicelist.Nodes[0].Nodes["05"].Nodes.Count);
                Assert.Equal(3, main.tvdevicelist.Nodes[0].Nodes["06"].Nodes.Count);
                // One entry per device found.
                Assert.Equal(2, main.tsmshi.DropDownItems.Count);
            }
            finally { Harness.Stop(main); }
        }

        [Fact]
        public void AddBuildsTheDeviceWithItsProbesWindowsAndFile()
        {
            MianForm main = Harness.Start();
            try
            {
                Harness.AddDevice(main, "05");
                Device device = DeviceCollection.GetDeviceByAddress("05");
                // The device lists its FM75 probes before its DS18B20 probes, while the tree shows
                // them in name order.
                Assert.Equal(new[] { "F0", "F2", "B0", "B1" }, device.Probelist.Select(p => p.ProbeName));
                Assert.Equal(new[] { "B0", "B1", "F0", "F2" }, main.tvdevicelist.Nodes[0].Nodes["05"].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.NotNull(main.tsmlogin.DropDownItems["05"]);
                // Adding also registers one window of each kind under the address in the static
                // Forms lists, which Harness clears on every start.
                Assert.True(Forms.shilist.ContainsKey("05") && Forms.loglist.ContainsKey("05") && Forms.currtlist.ContainsKey("05"));
                // The device's data file is written under Settings.Default.FilePath.
                Assert.True(File.Exists(Path.Combine(Settings.Default.FilePath, device.FileName)));
                Assert.Equal(new[] { "05" }, SavedAddresses());
            }
            finally { Harness.Stop(main); }
        }

        [Fact]
        public void AddOfAnAbsentAddressSaysSoAndAddsNothing()
        {
            MianForm main = Harness.Start();
            try
            {
                Harness.AddDevice(main, "09");
                // No simulated receiver answers at 09, so the add stops at the not-found message.
                Assert.Contains("设备不存在！", Harness.Messages);
                Assert.Empty(DeviceCollection.devicelist);
                Assert.Empty(main.tvdevicelist.Nodes[0].Nodes);
            }
            finally { Harness.Stop(main); }
        }

        /// <summary>
        /// Fills and submits the change-address dialog as a user would, reaching its private
        /// controls by reflection.
        /// </summary>
        static void ChangeAddress(MianForm main, string address, string newaddress)
        {
            UpdateDevice up = new UpdateDevice { MdiParent = main, mianForm = main };
            up.Show();
            Harness.Field<ComboBox>(up, "comboBox1").SelectedItem = address;
            Harness.Field<TextBox>(up, "textBox1").Text = newaddress;
            Harness.Field<Button>(up, "button1").PerformClick();
            up.Close();
        }

        [Fact]
        public void ChangeAddressMovesDeviceTreeMenusWindowsAndFile()
        {
            MianForm main = Harness.Start();
            try
            {
                Harness.AddDevice(main, "06");
                // The new address is typed as 9 and kept padded to two digits, 09, which also
                // becomes the key of the tree node, menu item and windows.
                ChangeAddress(main, "06", "9");
                Assert.Contains("修改成功!", Harness.Messages);
                Assert.Equal("09", DeviceCollection.devicelist.Single().Address);
                Assert.Equal(3, main.tvdevicelist.Nodes[0].Nodes["09"].Nodes.Count);
                Assert.Null(main.tvdevicelist.Nodes[0].Nodes["06"]);
                Assert.Equal("09", main.tsmshi.DropDownItems["09"].Text);
                Assert.Equal("09-Log", Forms.loglist["09"].Text);
                Assert.Equal(new[] { "09" }, SavedAddresses());
                // Both IsExist calls query the receiver over the port, so they show that the
                // change reached the device itself.
                Assert.True(_1W485.ADL.DeviceADL.IsExist("09", main.spcom));
                Assert.False(_1W485.ADL.DeviceADL.IsExist("06", main.spcom));
            }
            finally
            {
                // The simulated receiver keeps its new address in memory for as long as it runs,
                // and later tests expect 06, so it is moved back here whether or not the asserts
                // pass.
                _1W485.ADL.DeviceADL.UpdateAddress("09", "06", main.spcom);
                Harness.Stop(main);
            }
        }

        [Fact]
        public void ChangeToATakenOrOutOfRangeAddressIsRefused()
        {
            MianForm main = Harness.Start();
            try
            {
                Harness.AddDevice(main, "05");
                Harness.AddDevice(main, "06");
                // Both 5 and 005 name the taken address 05, so each is refused with the same
                // message.
                ChangeAddress(main, "06", "5");
                ChangeAddress(main, "06", "005");
                Assert.Equal(2, Harness.Messages.Count(m => m == "05设备已存在!"));
                UpdateDevice up = new UpdateDevice { MdiParent = main, mianForm = main };
                up.Show();
                // 300 is out of range; the text box clears it at once and the button stays
                // disabled.
                Harness.Field<TextBox>(up, "textBox1").Text = "300";
                Assert.Equal("", Harness.Field<TextBox>(up, "textBox1").Text);
                Assert.False(Harness.Field<Button>(up, "button1").Enabled);
                up.Close();
                // The receiver still answers at 06, so neither refused change reached it.
                Assert.True(_1W485.ADL.DeviceADL.IsExist("06", main.spcom));
            }
            finally { Harness.Stop(main); }
        }

        [Fact]
        public void AReplyThatComesInTwoPartsIsReadWhole()
        {
            // socat creates its links in the current directory, so COM8 and split-tty sit in the
            // link directory beside COM1.
            Directory.SetCurrentDirectory(Harness.Link);
            // COM8 is the program's end of the pty pair and split-tty is the receiver's end.
            Process link = Process.Start("socat", "pty,raw,echo=0,link=COM8 pty,raw,echo=0,link=split-tty");
            try
            {
                Harness.Until(() => File.Exists("COM8") && File.Exists("split-tty"));
                using (SerialPort receiver = new SerialPort("split-tty", 38400))
                using (SerialPort port = new SerialPort("COM8", 38400))
                {
                    receiver.Open();
                    // Plays the receiver: it waits for the request, then sends the address byte
                    // alone and the rest 250 ms later. IsExist passes only if it keeps reading
                    // until both parts have arrived.
                    new Thread(() =>
                    {
                        while (receiver.BytesToRead == 0) Thread.Sleep(5);
                        receiver.Write(new byte[] { 0x05 }, 0, 1);
                        Thread.Sleep(250);
                        receiver.Write(new byte[] { 0x04, 0x02, 0x05, 0x02, 0x00, 0x00 }, 0, 6);
                    }).Start();
                    Assert.True(_1W485.ADL.DeviceADL.IsExist("05", port));
                }
            }
            finally { link.Kill(); }
        }

        [Fact]
        public void RestartAddsSavedDevicesAndStartsPolling()
        {
            // The first run saves device 05 and COM1 as the port. The second start keeps the data
            // directory and settings, so the program restores the device and starts its read timer
            // without opening a search window.
            MianForm first = Harness.Start();
            Harness.AddDevice(first, "05");
            Settings.Default.ComName = "COM1";
            Settings.Default.Save();
            Harness.Stop(first);
            MianForm main = Harness.Start(clean: false);
            try
            {
                Assert.Equal("05", DeviceCollection.devicelist.Single().Address);
                Assert.NotNull(main.tvdevicelist.Nodes[0].Nodes["05"]);
                Assert.True(main.TimerReadData.Enabled);
                Assert.DoesNotContain(main.MdiChildren, f => f.Name == "SearchDevices");
            }
            finally { Harness.Stop(main); }
        }
    }
}
