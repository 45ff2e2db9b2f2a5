/*
 * Shows a dialog that probes addresses one at a time on MianForm's shared serial port spcom. The
 * click handler reopens spcom on the chosen port and hands the scan to a background thread. That
 * thread probes each address and sends every UI change and each registration back to the UI thread
 * through Invoke. Once the range is done, the device file and the port setting are written, so a
 * scan closed early saves neither.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using _1W485.ADL;
using Properties = _RF4432.Properties;

namespace _1W485
{
    /// <summary>
    /// Scans a range of addresses on a port, adds every device found through AddDevice.ADD, then
    /// saves the device list to Address.xml and the port to ComName.
    /// </summary>
    public class SearchDevices : Form
    {
        /// <summary>
        /// Load and the click handler use this without a null check, so the caller sets it before
        /// showing the dialog.
        /// </summary>
        public MianForm mianForm = null;
        private ComboBox cboport = new ComboBox();
        private NumericUpDown numfrom = new NumericUpDown();
        private NumericUpDown numto = new NumericUpDown();
        private Button btnsearch = new Button();
        private ProgressBar progress = new ProgressBar();
        private ListBox lstfound = new ListBox();
        private Label lblstate = new Label();

        public SearchDevices()
        {
            bool en = Properties.Settings.Default.Language;
            Name = "SearchDevices";
            Text = en ? "Search devices" : "搜索设备";
            BackColor = Color.FromArgb(204, 232, 207);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(330, 250);
            AddLabel(en ? "Port:" : "端口:", 12, 15, 95);
            cboport.DropDownStyle = ComboBoxStyle.DropDownList;
            cboport.SetBounds(110, 12, 100, 21);
            // Only COM1 to COM20 are offered, so a port with a higher number cannot be chosen.
            for (int i = 1; i <= 20; i++)
                cboport.Items.Add("COM" + i);
            cboport.SelectedIndex = 0;
            AddLabel(en ? "Address from:" : "起始地址:", 12, 45, 95);
            numfrom.SetBounds(110, 42, 60, 21);
            AddLabel(en ? "to:" : "至:", 178, 45, 30);
            numto.SetBounds(212, 42, 60, 21);
            // Addresses run from 1 to 255, and the default range covers all of them.
            numfrom.Minimum = numto.Minimum = 1;
            numfrom.Maximum = numto.Maximum = 255;
            numto.Value = 255;
            btnsearch.Text = en ? "Search" : "搜索";
            btnsearch.SetBounds(232, 10, 80, 25);
            btnsearch.Click += new EventHandler(btnsearch_Click);
            progress.SetBounds(12, 75, 300, 18);
            lblstate.SetBounds(12, 100, 300, 18);
            lstfound.SetBounds(12, 122, 300, 115);
            Controls.AddRange(new Control[] { cboport, numfrom, numto, btnsearch, progress, lblstate, lstfound });
            Load += new EventHandler(SearchDevices_Load);
        }

        private void AddLabel(string text, int x, int y, int width)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(x, y, width, 18);
            Controls.Add(label);
        }

        private void SearchDevices_Load(object sender, EventArgs e)
        {
            // Polling stops so the scan has the port to itself, as in the Add dialog.
            if (mianForm.TimerReadData.Enabled)
                mianForm.btnStop.PerformClick();
            // Each port the system reports that is also in the list gets selected in turn, so the
            // last match wins. If none match, COM1 stays selected.
            foreach (string s in System.IO.Ports.SerialPort.GetPortNames())
                if (cboport.FindStringExact(s) >= 0)
                    cboport.SelectedIndex = cboport.FindStringExact(s);
        }

        private void btnsearch_Click(object sender, EventArgs e)
        {
            // SerialPort throws when PortName is set on an open port, so the port is closed first.
            if (mianForm.spcom.IsOpen)
                mianForm.spcom.Close();
            mianForm.spcom.PortName = cboport.Text;
            // Nothing is scanned when BindCom returns false.
            if (!mianForm.BindCom())
                return;
            // When the range is reversed, to is raised to from, so "from 10 to 5" scans address 10
            // alone.
            int from = (int)numfrom.Value, to = (int)Math.Max(numfrom.Value, numto.Value);
            btnsearch.Enabled = false;
            lstfound.Items.Clear();
            // A minimum one below the first address makes the bar move on the first step: for 1 to
            // 255 it spans 0 to 255 and shows 1 first.
            progress.Minimum = from - 1;
            progress.Maximum = to;
            // The probes run off the UI thread so the dialog stays responsive. As a background
            // thread, the scan does not keep the process alive once the program exits.
            Thread scan = new Thread(() => Scan(from, to, cboport.Text));
            scan.IsBackground = true;
            scan.Start();
        }

        private void Scan(int from, int to, string port)
        {
            bool en = Properties.Settings.Default.Language;
            try
            {
                for (int i = from; i <= to; i++)
                {
                    // Addresses below 10 get a leading zero, so 7 becomes "07" while 42 stays
                    // "42".
                    string address = i < 10 ? "0" + i : i.ToString();
                    // Invoke waits until the UI thread has run the delegate. The captured i
                    // therefore still holds this address, and the progress is shown before the
                    // probe starts.
                    Invoke((MethodInvoker)delegate
                    {
                        progress.Value = i;
                        lblstate.Text = (en ? "Searching " : "正在搜索 ") + address;
                    });
                    // The probe runs on the scan thread over the same spcom that MianForm polls,
                    // which is why Load stops polling first.
                    if (DeviceADL.IsExist(address, mianForm.spcom))
                        Invoke((MethodInvoker)delegate
                        {
                            lstfound.Items.Add(address);
                            // Runs on the UI thread for each address that answered, in ascending
                            // order.
                            mianForm.add.ADD(address, mianForm);
                        });
                }
                Invoke((MethodInvoker)delegate
                {
                    // Runs once, after the last address has been probed.
                    XMLOperating.CreateNode(mianForm.xmlurl);
                    Models.DeviceCollection.ComName = port;
                    Properties.Settings.Default.ComName = port;
                    Properties.Settings.Default.Save();
                    lblstate.Text = (en ? "Devices found: " : "找到设备: ") + lstfound.Items.Count;
                    btnsearch.Enabled = true;
                });
            }
            catch (InvalidOperationException)
            {
                // The window was closed during the scan.
            }
        }
    }
}
